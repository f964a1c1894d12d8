/*
 * Runs the online lobby screens and the network traffic behind them. On the players screen each
 * side marks itself ready; a shared fighter and scene picker follows, and each screen can move on
 * to a next state or back to a previous one. The side that created the session (GameCreator)
 * drives fighter 1, the scene choice and the latency probe, while the other side drives fighter 2,
 * so each input handler branches on that flag. UpdateNetworkSession sends the local selection
 * state through the shared packetWriter, updates the session and then reads incoming packets.
 * During play, SendPlayerChangeStates pushes fighter state stamped with an index that it shares
 * with the latency probe. Leaving either lobby screen clears all selection flags and ends the
 * session.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;

namespace MelsaRo
{
    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    public partial class XyFunkyPunch : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Draws the players screen and handles readiness for one frame. The local player only
        /// changes its own flag: onlineFighter1Ready on the host, onlineFighter2Ready on the other
        /// side. The other flag is not changed here. Once both flags are true, input for readiness
        /// is no longer read, and the state changes to nextState after a 0.1 second pause measured
        /// from versusSceneSelectTime.
        /// </summary>
        private void UpdateOnlineShowPlayers(GameTime gameTime, XyGameState nextState, XyGameState prevState)
        {

            ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bk, new Color(0,0,255, 105), new Vector2(500, 350), new Vector2(600, 500), false, true);
            Gamer gamerHost = GetGamer(true);
            Gamer gamerClient = GetGamer(false);
            Gamer gamer1 = gamerHost;
            Gamer gamer2 = gamerClient;

            // On the host, the host's gamertag is in the top row. On the other side the two rows
            // are swapped, while ready1 and ready2 stay bound to onlineFighter1Ready and
            // onlineFighter2Ready.
            if(!GameCreator)
            {
                gamer2 = gamerHost;
                gamer1 = gamerClient;
            }
            string ready1 = "Ready";
            string ready2 = "Ready";
            
            if(!onlineFighter1Ready)
            {
                ready1 = "Not Ready";
            }

            if(!onlineFighter2Ready)
            {
                ready2 = "Not Ready";
            }

            //
            //
            ALLETIX.Alletix.Instance.drawFont(gamer1.Gamertag.ToString(), new Color(255, 255, 0, 255), new Vector2(400, 250), new Vector2(0.7f, 0.7f), true, true);
            ALLETIX.Alletix.Instance.drawFont(ready1, new Color(255, 0, 0, 255), new Vector2(600, 250), new Vector2(0.7f, 0.7f), true, true);
            ALLETIX.Alletix.Instance.drawFont(gamer2.Gamertag.ToString(), new Color(255, 255, 0, 255), new Vector2(400, 350), new Vector2(0.7f, 0.7f), true, true);
            ALLETIX.Alletix.Instance.drawFont(ready2, new Color(255, 0, 0, 255), new Vector2(600, 350), new Vector2(0.7f, 0.7f), true, true);

            // test for lag
            ComputeLatency();

            // display lag results
            DisplayLatencyPreGame();
            //
            //
            if (!onlineFighter1Ready || !onlineFighter2Ready)
            {

                // Cancel is checked before select, so if both fire in the same frame the flag ends
                // up true.
                if (GameCreator)
                {
                    if (inputState.IsMenuCancel(PlayerOneControl, false))
                    {
                        onlineFighter1Ready = false;
                    }

                    if (inputState.IsMenuSelect(PlayerOneControl, false))
                    {
                        onlineFighter1Ready = true;
                    }
                }
                else
                {
                    if (inputState.IsMenuCancel(PlayerOneControl, false))
                    {
                        onlineFighter2Ready = false;
                    }

                    if (inputState.IsMenuSelect(PlayerOneControl, false))
                    {
                        onlineFighter2Ready = true;
                    }
                }

                // Runs in the frame where this branch first sees both flags true. The time stamped
                // here starts the 0.1 second delay that the else branch below waits for.
                if(onlineFighter1Ready && onlineFighter2Ready)
                {
                    SetMenuChangeEffects(true);
                    versusSceneSelectTime = ALLETIX.Alletix.Instance.GetTime();
                }
            }
            else
            {
                // For example, if versusSceneSelectTime was set at 10.00 s, the switch happens on
                // the first frame where GetTime() exceeds 10.10.
                if(versusSceneSelectTime + 0.1f < ALLETIX.Alletix.Instance.GetTime())
                {
                    SetMenuChangeEffects(true);
                    SetGameState(nextState, gameTime);
                }
            }

            // Exit is checked every frame, even after both sides are ready, and returns to
            // prevState. ResetSelectedAndReady then also ends the network session.
            if (inputState.IsMenuExit(PlayerOneControl, false))
            {
                SetGameState(prevState, gameTime);
                ResetSelectedAndReady();
            }            
        }

        /// <summary>
        /// Host-only latency probe; the other side does nothing here. Two timers share
        /// LatencyCheckSentTime. More than 1 second after the last stamp, the sent flag is cleared
        /// and the stamp renewed; more than 0.5 seconds after that, a new probe goes out. Traced
        /// from a reset at T: send just after T+0.5, reset just after T+1.5, next send just after
        /// T+2.0, so probes go out about every 1.5 seconds.
        /// </summary>
        private void ComputeLatency()
        {
            if(GameCreator)
            {
                if(ALLETIX.Alletix.Instance.GetTime() - LatencyCheckSentTime > 1)
                {
                    LatencyCheckSent = false;
                    LatencyCheckSentTime = ALLETIX.Alletix.Instance.GetTime();
                }

                if(!LatencyCheckSent && LatencyCheckSentTime + 0.5f < ALLETIX.Alletix.Instance.GetTime())
                {
                    LocalNetworkGamer gamer = GetLocalGamer();

                    LatencyCheckSentTime = ALLETIX.Alletix.Instance.GetTime();

                    // The loop body runs once. Each probe carries the packet type, the host's
                    // current LatencyTime and lastSentIndex as a short, and is sent with
                    // SendDataOptions.None, so it has no delivery guarantee.
                    for (int i = 0; i < 1; ++i)
                    {
                        packetWriter.Write((int)FP_PACKET_TYPE.eFP_LATENCY_CHECK);

                        packetWriter.Write(LatencyTime);

                        packetWriter.Write((short)lastSentIndex);

                        gamer.SendData(packetWriter, SendDataOptions.None);
                    }

                    LatencyCheckSent = true;
                    // lastSentIndex is also stamped on fighter state packets in
                    // SendPlayerChangeState, so probes and state packets advance one shared
                    // counter.
                    lastSentIndex++;
                }
                
            }
        }

        /// <summary>
        /// Shows the latency figure and a verdict under the players screen, and sets the frame rate
        /// baseline from it. Above 0.08 the text is red "Laggy", above 0.04 yellow "good",
        /// otherwise green; for example, 0.05 gives yellow.
        /// </summary>
        private void DisplayLatencyPreGame()
        {
            Color col = new Color(0, 255, 0, 255);
            string msg = "Gameplay should be great";

            if (LatencyTime > 0.08f)
            {
                col = new Color(255, 0, 0, 255);
                msg = "Gameplay will be Laggy";
            }
            else if (LatencyTime > 0.04f)
            {
                col = new Color(200, 200, 0, 255);
                msg = "Gameplay should be good";
            }

            // A LatencyTime of zero is taken as not measured yet: only "Testing Connection" is
            // drawn and fpsBaseLine is left as it was.
            if (LatencyTime != 0)
            {
                // The "##.###" pattern drops leading zeros, so 0.05 prints as ".05" followed by "
                // ms".
                ALLETIX.Alletix.Instance.drawFont("Current Lag " + LatencyTime.ToString("##.###") + " ms" , col, new Vector2(500, 465), new Vector2(0.6f, 0.6f), true, true);
                ALLETIX.Alletix.Instance.drawFont(msg, col, new Vector2(500, 520), new Vector2(0.5f, 0.5f), true, true);
                // Above 0.1 the baseline drops from 30 to 24, which is the 20% reduction the
                // message names. At or below 0.1 it is set back to 30, so the baseline follows the
                // latest reading on every call.
                if(LatencyTime > 0.1f)
                {
                    ALLETIX.Alletix.Instance.drawFont("Reducing Game Speed by 20% Due to Network Lag" , Color.Red, new Vector2(500, 620), new Vector2(0.6f, 0.6f), true, true);
                    ALLETIX.Alletix.Instance.timings.fpsBaseLine = 24;
                }
                else
                {
                    ALLETIX.Alletix.Instance.timings.fpsBaseLine = 30;
                }

            }
            else
            {
                ALLETIX.Alletix.Instance.drawFont("Testing Connection", col, new Vector2(500, 465), new Vector2(0.6f, 0.6f), true, true);
            }           
        }

        /// <summary>
        /// In-match version of the latency readout. It uses the same color thresholds and the same
        /// 24/30 baseline switch, drawn smaller near the bottom of the screen, with the green faded
        /// to alpha 125.
        /// </summary>
        private void DisplayLatencyDuringGame()
        {
            Color col = new Color(0, 255, 0, 125);
            Vector2 pos = new Vector2(500, 650);

            if (LatencyTime > 0.08f)
            {
                col = new Color(255, 0, 0, 255);
            }
            else if (LatencyTime > 0.04f)
            {
                col = new Color(200, 200, 0, 255);
            }

            if (LatencyTime != 0)
            {
                ALLETIX.Alletix.Instance.drawFont("Lag " + LatencyTime.ToString("##.###") + " ms", col, pos, new Vector2(0.5f, 0.5f), true, true);
                if (LatencyTime > 0.1f)
                {
                    ALLETIX.Alletix.Instance.drawFont("Reducing Game Speed by 20% Due to Network Lag", Color.Red, new Vector2(500, 610), new Vector2(0.4f, 0.4f), true, true);
                    ALLETIX.Alletix.Instance.timings.fpsBaseLine = 24;
                }
                else
                {
                    ALLETIX.Alletix.Instance.timings.fpsBaseLine = 30;
                }

            }
            else
            {

                // With no reading yet, only the "Lag " label is drawn and fpsBaseLine is not
                // touched.
                ALLETIX.Alletix.Instance.drawFont("Lag ", col, pos, new Vector2(0.5f, 0.5f), true, true);
            }
        }

        /// <summary>
        /// Returns the lobby to its starting flags: it clears both ready flags, the scene and
        /// fighter confirmations and WaitingForPlayer, then ends the network session. The menu
        /// cursors and versusSceneSelect are not cleared here; the fighter select exit path resets
        /// the cursors itself before calling this.
        /// </summary>
        private void ResetSelectedAndReady()
        {
            onlineFighter1Ready = false;
            onlineFighter2Ready = false;
            //
            versusSceneSelected = false;
            fighter1Selected = false;
            fighter2Selected = false;
            WaitingForPlayer = false;
            //
            KillNetworkSession();
        }

        /// <summary>
        /// Draws and drives the fighter and scene picker for one frame. Phase one shows a fighter
        /// grid of rows of four until both fighter1Selected and fighter2Selected are true. Phase
        /// two shows a 3 by 3 scene grid that only the host can move and confirm. Each side moves
        /// only its own cursor, fighter1MenuSelect on the host and fighter2MenuSelect otherwise.
        /// The state advances to nextState 0.1 seconds after the scene is confirmed, and
        /// InitFighters runs right after that change.
        /// </summary>
        private void UpdateOnlineFighterSelectUI(GameTime gameTime, XyGameState nextState, XyGameState prevState)
        {
            Vector2 center1 = new Vector2(500, 270);
            Vector2 titleScale = new Vector2(0.5f, 0.5f);
            //
            //
            Color textColor = new Color(205, 205, 205, 255);
            //
            Vector2 playerLeft = new Vector2(40, 35);
            // playerRight has a negative Y and is subtracted, so the right panel gets the same +35
            // vertical offset as the left one and is shifted 40 to the left; for example, the
            // right background lands at (690, 35).
            Vector2 playerRight = new Vector2(40, -35);
            //
            //
            // Player1 Panel
            ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkTall, new Color(0, 0, 255, 105), new Vector2(0, 0) + playerLeft, new Vector2(270, 600), false, false);
            // fighterShots is indexed directly by the cursor, which the movement code below clamps
            // to 0..11.
            ALLETIX.Alletix.Instance.drawSprite(fighterShots[fighter1MenuSelect], new Color(255, 255, 255, 155), new Vector2(15, 15) + playerLeft, new Vector2(240, 450), false, false);
            Color textColor4Fighter = new Color(255, 255, 0, 255);
            // The name shown is the XyGameFighters member whose value equals the cursor index.
            ALLETIX.Alletix.Instance.drawFont(((XyGameFighters)(fighter1MenuSelect)).ToString(), textColor4Fighter, new Vector2(140, 500) + playerLeft, titleScale * 2.0f, true, true);
            //
            ALLETIX.Alletix.Instance.drawFont("Wins " + arcadeState.player1TotalWins, new Color(255, 0, 0, 255), new Vector2(140, 554) + playerLeft, titleScale, true, true);
            //
            if (fighter1Selected)
            {
                ALLETIX.Alletix.Instance.drawFont("Player1 READY", new Color(255, 0, 0, 255), new Vector2(137, 50) + playerLeft, titleScale, true, true);
            }
            //
            //
            // Player2 Panel
            ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkTall, new Color(0, 0, 255, 105), new Vector2(730, 0) - playerRight, new Vector2(270, 600), false, false);
            ALLETIX.Alletix.Instance.drawSprite(fighterShots[fighter2MenuSelect], new Color(255, 255, 255, 155), new Vector2(745, 15) - playerRight, new Vector2(240, 450), false, false);
            Color textColor4Fighter2 = new Color(255, 255, 0, 255);
            ALLETIX.Alletix.Instance.drawFont(((XyGameFighters)(fighter2MenuSelect)).ToString(), textColor4Fighter2, new Vector2(860, 500) - playerRight, titleScale * 2.0f, true, true);
            ALLETIX.Alletix.Instance.drawFont("Wins " + arcadeState.player2TotalWins, new Color(255, 0, 0, 255), new Vector2(850, 554) - playerRight, titleScale, true, true);
            if (fighter2Selected)
            {
                ALLETIX.Alletix.Instance.drawFont("Player2 READY", new Color(255, 0, 0, 255), new Vector2(863, 50) - playerRight, titleScale, true, true);
            }
            //
            ALLETIX.Alletix.Instance.drawSprite(gameSplash, Color.White, new Vector2(500, 130), new Vector2(500, 250), true, true);
            //
            //
            if (!fighter1Selected || !fighter2Selected)
            {
                ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkWide, new Color(0, 0, 255, 105), center1, new Vector2(350, 55), false, true);
                ALLETIX.Alletix.Instance.drawFont("Select Fighter", new Color(255, 0, 0, 255), center1, new Vector2(0.65f, 0.65f), true, true);
                //
                Vector2 fighterIconsSize = new Vector2(80,80);
                float fighter1IconStep = fighterIconsSize.X + 12; ;
                // Icon centers step 92 pixels (80 wide plus a 12 gap). The start is X = 500 - 184
                // - 46 = 270, and the step is added before each icon is drawn. So the first column
                // sits at 362, and a row of four covers 362, 454, 546 and 638, centered on 500.
                Vector2 fighter1IconStart = new Vector2(500 - (2.0f * fighter1IconStep) - (fighter1IconStep / 2), 355);
                //
                center1 = fighter1IconStart;
                Color colorSpacer = new Color(100, 100, 100, 255);
                Color fighterBorder = colorSpacer;
                //
                for (int i = 0; i < (int)XyGameFighters.NbrFighters; ++i)
                {
                    center1 = center1 + new Vector2(fighter1IconStep, 0);
                    // Border colors: cyan when both cursors are on this slot, yellow for the
                    // host's cursor, green for the other side's cursor, and translucent blue
                    // otherwise.
                    if ((fighter2MenuSelect == fighter1MenuSelect) && (fighter1MenuSelect == i))
                    {
                        fighterBorder = new Color(0, 255, 255, 255);
                    }
                    else if (fighter1MenuSelect == i)
                    {
                        fighterBorder = new Color(255, 255, 0, 255);
                    }
                    else if (fighter2MenuSelect == i)
                    {
                        fighterBorder = new Color(0, 255, 0, 255);
                    }
                    else
                    {
                        fighterBorder = new Color(0, 0, 255, 105);
                    }

                    // The tall panel is drawn 14 by 20 larger than the icon and sits behind it to
                    // form the border.
                    ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkTall, fighterBorder, center1, fighterIconsSize + new Vector2(14, 20) , false, true);


                    // Slots above index 12 are drawn with a grey tint instead of white.
                    if (i > 12)
                    {
                        ALLETIX.Alletix.Instance.drawSpriteRect(fighterShots[i], new Color(155,155,155,255), center1, fighterIconsSize, true, true, new Vector4(0, 128, 255, 255));
                    }
                    else
                    {
                        ALLETIX.Alletix.Instance.drawSpriteRect(fighterShots[i], new Color(255, 255, 255, 255), center1, fighterIconsSize, true, true, new Vector4(0,128,255, 255));
                    }



                    // Wraps after slots 3, 7 and 11. X returns to 270, so the next icon lands at
                    // 362 again, and Y moves down by 104 (80 × 1.3), giving rows at Y 355, 459 and
                    // 563.
                    if (i != 0)
                    {
                        if ((i + 1) % 4 == 0)
                        {
                            center1.X = fighter1IconStart.X;
                            center1.Y = center1.Y + (fighterIconsSize.Y * 1.3f);
                        }
                    }
                }

            }
            else
            {
                ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkWide, new Color(0, 0, 255, 105), center1, new Vector2(350, 55), false, true);
                ALLETIX.Alletix.Instance.drawFont("Select Scene", new Color(255, 0, 0, 255), center1, new Vector2(0.65f, 0.65f), true, true);
                //
                Vector2 doorIconsSize = new Vector2(80, 80);
                float doorIconStep = doorIconsSize.X + 32; ;
                // Scene icons step 112 (80 plus a 32 gap). The start is X = 500 - 168 - 56 = 276,
                // so the three columns sit at 388, 500 and 612.
                Vector2 doorIconStart = new Vector2(500 - (1.5f * doorIconStep) - (doorIconStep / 2), 355);
                //
                center1 = doorIconStart;
                Color colorSpacer = new Color(100, 100, 100, 255);
                //
                for (int i = 0; i < 9; ++i)
                {
                    center1 = center1 + new Vector2(doorIconStep, 0);
                    Color selectColor = new Color(0, 0, 255, 105);
                    // The highlighted scene is yellow while still being chosen and red once
                    // confirmed.
                    if(versusSceneSelect == i)
                    { 
                        if(versusSceneSelected == true)
                        {
                            selectColor = new Color(255, 0, 0, 255);
                        }
                        else
                        {
                            selectColor = new Color(255, 255, 0, 255);
                        }
                    }
                    
                    ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkTall, selectColor, center1, doorIconsSize + new Vector2(14, 20), false, true);

                    ALLETIX.Alletix.Instance.drawSprite(sceneShots[i], new Color(255, 255, 255, 255), center1, doorIconsSize, true, true);

                    // Wraps after scenes 2 and 5, turning nine icons into three rows at Y 355, 459
                    // and 563.
                    if (i == 2 || i == 5)
                    {
                        center1.X = doorIconStart.X;
                        center1.Y = center1.Y + (doorIconsSize.Y * 1.3f);
                    }
                }


                if(!versusSceneSelected)
                {
                    // Only the host moves and confirms the scene. On the other side the grid is
                    // drawn, but versusSceneSelect and versusSceneSelected are not changed here.
                    if (GameCreator) 
                    {
                        if (inputState.IsRight(PlayerOneControl, false))
                        {
                            SetMenuChangeEffects(false);
                            versusSceneSelect++;
                        }
                        else if (inputState.IsLeft(PlayerOneControl, false))
                        {
                            SetMenuChangeEffects(false);
                            versusSceneSelect--;
                        }
                        else if (inputState.IsUp(PlayerOneControl, false))
                        {
                            SetMenuChangeEffects(false);
                            // Up and down move by a row of three, left and right by one. The clamp
                            // below stops at 0 and 8 rather than wrapping: Down from 7 gives 10,
                            // which becomes 8, and Left from 3 goes to 2 at the end of the row
                            // above.
                            versusSceneSelect = versusSceneSelect - 3;
                        }
                        else if (inputState.IsDown(PlayerOneControl, false))
                        {
                            SetMenuChangeEffects(false);
                            versusSceneSelect = versusSceneSelect + 3;
                        }
                          
                        if (versusSceneSelect > 8)
                        {
                            versusSceneSelect = 8;
                        }
                        else if (versusSceneSelect < 0)
                        {
                            versusSceneSelect = 0;
                        }
                        //
                        if (inputState.IsMenuSelect(PlayerOneControl, false))
                        {
                            // Confirming resets the arcade stage, stores the scene as both
                            // arcadeState.currentStage and currentScene, and stamps the time that
                            // the 0.1 second check further down waits on.
                            arcadeState.ResetStage();

                            arcadeState.currentStage = versusSceneSelect;
                            currentScene = arcadeState.currentStage;
                            versusSceneSelected = true;
                            versusSceneSelectTime = ALLETIX.Alletix.Instance.GetTime(); 
                            SetMenuChangeEffects(true);
                        }
                    }
                }
            }
            //
            //
            if (GameCreator)
            {
                // Cursor rules: one step for left or right, four for up or down (one grid row),
                // clamped to 0..11 with no wrap; for example, Down from 9 gives 13, which becomes
                // 11. Once this side has confirmed, movement stops and Cancel clears the
                // confirmation instead.
                if (!fighter1Selected)
                {
                    if (inputState.IsRight(PlayerOneControl, false))
                    {
                        SetMenuChangeEffects(false);
                        fighter1MenuSelect++;
                    }
                    else if (inputState.IsLeft(PlayerOneControl, false))
                    {
                        SetMenuChangeEffects(false);
                        fighter1MenuSelect--;
                    }
                    else if (inputState.IsUp(PlayerOneControl, false))
                    {
                        SetMenuChangeEffects(false);
                        fighter1MenuSelect -= 4;
                    }
                    else if (inputState.IsDown(PlayerOneControl, false))
                    {
                        SetMenuChangeEffects(false);
                        fighter1MenuSelect += 4;
                    }
                    if (fighter1MenuSelect > 11)
                    {
                        fighter1MenuSelect = 11;
                    }
                    else if (fighter1MenuSelect < 0)
                    {
                        fighter1MenuSelect = 0;
                    }
                }
                else if (inputState.IsMenuCancel(PlayerOneControl, false))
                {
                    fighter1Selected = false;
                }
            }
            else
            {
                // Same cursor, clamp and cancel rules for the other side, applied to
                // fighter2MenuSelect and fighter2Selected.
                if (!fighter2Selected)
                {
                    if (inputState.IsRight(PlayerOneControl, false))
                    {
                        SetMenuChangeEffects(false);
                        fighter2MenuSelect++;
                    }
                    else if (inputState.IsLeft(PlayerOneControl, false))
                    {
                        SetMenuChangeEffects(false);
                        fighter2MenuSelect--;
                    }
                    else if (inputState.IsUp(PlayerOneControl, false))
                    {
                        SetMenuChangeEffects(false);
                        fighter2MenuSelect -= 4;
                    }
                    else if (inputState.IsDown(PlayerOneControl, false))
                    {
                        SetMenuChangeEffects(false);
                        fighter2MenuSelect += 4;
                    }

                    if (fighter2MenuSelect > 11)
                    {
                        fighter2MenuSelect = 11;
                    }
                    else if (fighter2MenuSelect < 0)
                    {
                        fighter2MenuSelect = 0;
                    }
                }
                else if (inputState.IsMenuCancel(PlayerOneControl, false))
                {
                    fighter2Selected = false;
                }

            }
            //
            //
            if(!fighter1Selected || !fighter2Selected)
            {
                // Confirm runs after the movement code, so a Select press in the same frame as a
                // move confirms the moved cursor. The scene code above only ran if both fighters
                // were already confirmed when this frame began, so the press that completes the
                // pair does not also confirm a scene.
                if (GameCreator)
                {
                    if (inputState.IsMenuSelect(PlayerOneControl, false) && fighter1MenuSelect <= 12)
                    {
                        // Host confirm copies the cursor to fighter1Select, stamps
                        // fighterSelectTime and resets the whole arcade game. The other side's
                        // confirm below only resets the stage.
                        fighter1Select = fighter1MenuSelect;
                        fighter1Selected = true;
                        fighterSelectTime = ALLETIX.Alletix.Instance.GetTime();
                        SetMenuChangeEffects(true);


                        // Call arcade code over here to set up the player selected
                        arcadeState.ResetGame();

                    }
                }
                else
                {
                    if (inputState.IsMenuSelect(PlayerOneControl, false) && fighter2MenuSelect <= 12)
                    {
                        fighter2Select = fighter2MenuSelect;
                        fighter2Selected = true;
                        fighterSelectTime = ALLETIX.Alletix.Instance.GetTime();
                        SetMenuChangeEffects(true);

                        arcadeState.ResetStage();
                    }
                }

            }
            else
            {
                // For example, a scene confirmed at 20.00 s changes the state on the first frame
                // after 20.10 s, and InitFighters runs right after SetGameState.
                if(versusSceneSelected && versusSceneSelectTime + 0.1f < ALLETIX.Alletix.Instance.GetTime())
                {
                    SetMenuChangeEffects(true);
                    SetGameState(nextState, gameTime);

                    InitFighters();
                }
            }

            // return back to the previous state
            if (inputState.IsMenuExit(PlayerOneControl, false))
            {
                SetGameState(prevState, gameTime);
                // Exit puts the cursors back on their starting slots, 0 for fighter 1 and 5 for
                // fighter 2, before the shared reset ends the session.
                fighter1MenuSelect = 0;
                fighter2MenuSelect = 5; 

                ResetSelectedAndReady();
            }
        }

        // This function runs every frame to check if game has lost connection with other player
        private void UpdateNetworkDisconnect()
        {
            // SetGameState takes a GameTime and this method receives none, so a new one is passed.
            GameTime tempGameTime = new GameTime();

            // A missing session counts as a lost connection, and nothing else is checked.
            if(networkSession == null)
            {
                SetGameState(XyGameState.eOnlineConnectionLost, tempGameTime);
                return;
            }

            // Fewer than two gamers in the session counts as the peer having left. The host also
            // ends the session before switching to eOnlineConnectionLost; the other side only
            // switches state.
            if (networkSession.AllGamers.Count < 2)
            {
                if (GameCreator)
                {
                    KillNetworkSession();
                }

                SetGameState(XyGameState.eOnlineConnectionLost, tempGameTime);
            }
        }

        /// <summary>
        /// Network pump. Each local gamer first sends its selection packet, then the session is
        /// updated, then incoming packets are read for each local gamer. Without a session nothing
        /// happens.
        /// </summary>
        private void UpdateNetworkSession()
        {
            if (networkSession == null)
            {
                return;
            }

            foreach (LocalNetworkGamer gamer in networkSession.LocalGamers)
            {
                SendLocalGamerInfo(gamer);
            }

            networkSession.Update();
            
            // The field is checked again after Update, so the read loop is skipped if it has
            // become null by then.
            if (networkSession == null)
            {
                return;
            }

            // Read any packets that might have arrived.
            foreach (LocalNetworkGamer gamer in networkSession.LocalGamers)
            {
                ReadIncomingPackets(gamer);
            }
        }

        /// <summary>
        /// Copies this side's fighter, cursor and confirm flag into the FP_Player held in the
        /// gamer's Tag. Then, only on the players and fighter select screens, it sends a select
        /// packet. The Tag is expected to hold an FP_Player, since the as-cast gives null for
        /// anything else.
        /// </summary>
        private void SendLocalGamerInfo(LocalNetworkGamer gamer)
        {
            //
            FP_Player player = gamer.Tag as FP_Player;
            //
            if (GameCreator)
            {
                player.Fighter = player1;
                // The cursor is narrowed to char for the Tag copy, which holds the 0..11 range
                // without loss.
                player.UIFighterSelect = (char)fighter1MenuSelect;
                player.UIFighterSelected = fighter1Selected;
            }
            else
            {
                player.Fighter = player2;
                player.UIFighterSelect = (char)fighter2MenuSelect;
                player.UIFighterSelected = fighter2Selected;
            }
            //
            //
            switch(gameState)
            {
                case XyGameState.eOnlineShowPlayers:
                case XyGameState.eOnlineFighterSelect:
                    {

                        // Field order is type, cursor (int), confirmed (bool), scene index (int),
                        // scene confirmed (bool) and ready (bool), and the reader has to consume
                        // them in this order. Both sides send the scene fields, though only the
                        // host changes them on the select screen.
                        if(GameCreator)
                        {
                            packetWriter.Write((int)FP_PACKET_TYPE.eFP_FIGHTER_SELECT_CHANGE);

                            packetWriter.Write((int)fighter1MenuSelect);

                            packetWriter.Write((bool)fighter1Selected);

                            packetWriter.Write((int)versusSceneSelect);

                            packetWriter.Write((bool)versusSceneSelected);

                            packetWriter.Write((bool)onlineFighter1Ready);
                        }
                        else
                        {
                            packetWriter.Write((int)FP_PACKET_TYPE.eFP_FIGHTER_SELECT_CHANGE);

                            packetWriter.Write((int)fighter2MenuSelect);

                            packetWriter.Write((bool)fighter2Selected);

                            packetWriter.Write((int)versusSceneSelect);

                            packetWriter.Write((bool)versusSceneSelected);

                            packetWriter.Write((bool)onlineFighter2Ready);
                        }



                        // Send the data to all remote players.
                        gamer.SendData(packetWriter, SendDataOptions.Reliable);
                    }
                    break;
            }
            

        }

        /// <summary>
        /// Sends at most one fighter state update per call, and only when this side's flag is
        /// raised: sendPlayer1State on the host, sendPlayer2State otherwise. The flag is cleared
        /// after sending, so another update needs it raised again. A null player skips sending and
        /// leaves the flag set.
        /// </summary>
        public void SendPlayerChangeStates()
        {
            if(GameCreator)
            {
                
                if (player1 != null && ALLETIX.Alletix.Instance.sendPlayer1State)
                {
                    SendPlayerChangeState();
                    ALLETIX.Alletix.Instance.sendPlayer1State = false;
                }
            }    
            else
            {
                if (player2 != null && ALLETIX.Alletix.Instance.sendPlayer2State)
                {
                    SendPlayerChangeState();
                    ALLETIX.Alletix.Instance.sendPlayer2State = false;
                }
            }
        }

        // returns the first local gamer of the session
        private LocalNetworkGamer GetLocalGamer()
        {
            // Requires networkSession to be non-null. Returns null when no gamer in LocalGamers
            // reports IsLocal.
            LocalNetworkGamer gamerPlayer = null;
            foreach (LocalNetworkGamer gamer in networkSession.LocalGamers)
            {
                if(gamer.IsLocal)
                {
                    gamerPlayer = gamer;
                    break;
                }
            }

            if(gamerPlayer == null)
            {
                return null;
            }

            return gamerPlayer;
        }

        

        /// <summary>
        /// Sends this side's fighter state during eOnlinePlay. The packet holds position, animation
        /// set and time, energy, health, the current set's positional animation flag, data and
        /// time, and the power breaker flag, followed by lastSentIndex. All three copies carry the
        /// same index, which advances by one only after the loop. Outside eOnlinePlay nothing is
        /// written and the index stays the same.
        /// </summary>
        public void SendPlayerChangeState()
        {
            LocalNetworkGamer gamerPlayer = GetLocalGamer();

            // send the same player state three times per send period
            for (int i = 0; i < 3; ++i)
            {
                
                if(gameState == XyGameState.eOnlinePlay)
                {
                    if (GameCreator)
                    {
                        packetWriter.Write((int)FP_PACKET_TYPE.eFP_FIGHTER_STATE_CHANGE);

                        packetWriter.Write(player1.posOrient.position);

                        packetWriter.Write(player1.animContainer.currentSet);

                        packetWriter.Write(player1.animContainer.time);

                        packetWriter.Write(player1.GameStats.energy);

                        packetWriter.Write(player1.GameStats.health);

                        packetWriter.Write((bool)player1.GetCurrentSet().usePosAnim);

                        packetWriter.Write(player1.GetCurrentSet().posAnim);

                        packetWriter.Write(player1.GetCurrentSet().posAnimTime);

                        packetWriter.Write((bool)player1.inPowerBreaker);
                        
                    }
                    else // player2
                    {

                        packetWriter.Write((int)FP_PACKET_TYPE.eFP_FIGHTER_STATE_CHANGE);

                        packetWriter.Write(player2.posOrient.position);

                        packetWriter.Write(player2.animContainer.currentSet);

                        packetWriter.Write(player2.animContainer.time);

                        packetWriter.Write(player2.GameStats.energy);

                        packetWriter.Write(player2.GameStats.health);

                        packetWriter.Write((bool)player2.GetCurrentSet().usePosAnim);

                        packetWriter.Write(player2.GetCurrentSet().posAnim);

                        packetWriter.Write(player2.GetCurrentSet().posAnimTime);

                        packetWriter.Write((bool)player2.inPowerBreaker);

                    }

                    // Written as a short, so past 32767 the unchecked cast wraps; for example, a
                    // lastSentIndex of 32768 is sent as -32768.
                    packetWriter.Write((short)lastSentIndex);

                    // SendDataOptions.None gives no delivery or ordering guarantee, so each of the
                    // three copies may or may not arrive, and not necessarily in order.
                    gamerPlayer.SendData(packetWriter, SendDataOptions.None);
                }
            }

            //
            // increment how many events where sent to verify it is newer than last event in XyInputSpace
            if (gameState == XyGameState.eOnlinePlay)
            {
                lastSentIndex++;
            }

        }

    }
}
