/*
 * Runs the fighter select screens and the per-frame fight loop for the game class. Each menu is
 * drawn and its pad input read in the same call every frame. The single-player screen lets player
 * one lock a fighter, sets up the opponent and, after a short delay, moves to the next game state.
 * The versus screen lets both players lock fighters on their own, then lets player one pick a
 * scene before moving on. Both screens share the class fields for cursors, locked choices and
 * selection times. UpdateGame advances fighters, AI, control and score, and DrawGameScene renders
 * the scene with the toon effect, an optional depth pass and bloom.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using GalriTia;

namespace MelsaRo
{
    public partial class XyFunkyPunch : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Draws the single-player select screen and handles player one's input. The cursor can
        /// move only until a fighter is locked. Once locked, the screen waits 1.6 units of GetTime
        /// from fighterSelectTime and then calls SetGameState(nextState). Cancel returns to
        /// prevState whether or not a fighter is locked.
        /// </summary>
        private void UpdateFighter1SelectUI(GameTime gameTime, XyGameState nextState, XyGameState prevState)
        {
            // Only fighter indices below this count can be locked in, and icons at or above it are
            // drawn greyed. Trial mode lowers it to 2, so only the first two fighters are
            // playable.
            int numberOfplayersOffline = 12;


            if (Guide.IsTrialMode == true)
            {
                numberOfplayersOffline = 2;
            }


            // keep in limits
            if (fighter1MenuSelect >= (int)XyGameFighters.NbrFighters)
            {
                // This clamp runs before drawing because fighter1MenuSelect indexes fighterShots
                // below, so the index must be valid whatever value the field holds on entry.
                fighter1MenuSelect = (int)XyGameFighters.NbrFighters - 1;
            }
            else if (fighter1MenuSelect < 0)
            {
                fighter1MenuSelect = 0;
            }




            // show enemy
            Vector2 pos = new Vector2(500, 270);
            Vector2 center = new Vector2(0.5f, 0.5f);
            Color align = new Color(205, 205, 205, 255);
            Vector2 distSelect = new Vector2(330, 0);
            // The left panel shows player one's highlighted fighter: a translucent blue backing,
            // the portrait and the enum name under it.
            ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkTall, new Color(0, 0, 255, 100), pos - distSelect + new Vector2(0, 90), new Vector2(270, 550), false, true);
            Color tempCol = new Color(255, 174, 0, 255);
            if (fighter1MenuSelect < (int)XyGameFighters.NbrFighters)
            {
                ALLETIX.Alletix.Instance.drawSprite(fighterShots[fighter1MenuSelect], new Color(255, 255, 255, 255), pos - distSelect + new Vector2(0, 90), new Vector2(200, 450), false, true);
                ALLETIX.Alletix.Instance.drawFont(((XyGameFighters)fighter1MenuSelect).ToString(), tempCol, pos - distSelect + new Vector2(0, 320), center * 2, true, true);
            }
            else
            {
                ALLETIX.Alletix.Instance.drawSprite(fighterShots[fighter1MenuSelect], new Color(115, 115, 115, 255), pos - distSelect + new Vector2(0, 90), new Vector2(200, 450), false, true);
            }







            // show player
            ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkTall, new Color(0, 0, 255, 100), pos + distSelect + new Vector2(0, 90), new Vector2(270, 550), false, true);

            // The right panel shows fighter2MenuSelect, which is set to the chosen opponent when
            // player one locks in. It appears once player one has locked in a survival game, or
            // whenever fighter2Selected is set.
            if ((fighter1Selected == true && gameType == XyGameType.eSurvival) || fighter2Selected == true)
            {

                ALLETIX.Alletix.Instance.drawSprite(fighterShots[fighter2MenuSelect], new Color(255, 255, 255, 255), pos + distSelect + new Vector2(0, 90), new Vector2(200, 450), false, true);
                tempCol = new Color(255, 174, 0, 255);
                ALLETIX.Alletix.Instance.drawFont(((XyGameFighters)fighter2MenuSelect).ToString(), tempCol, pos + distSelect + new Vector2(0, 320), center * 2, true, true);
            }

            ALLETIX.Alletix.Instance.drawSprite(gameSplash, Color.White, new Vector2(500, 130), new Vector2(500, 250), true, true);

            // select ui
            ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkWide, new Color(0, 0, 255, 100), pos, new Vector2(350, 55), false, true);
            ALLETIX.Alletix.Instance.drawFont("Select Fighter", Color.Red, pos, new Vector2(0.65f, 0.65f), true, true);




            // Grid layout: gap is 92, so base_pos.X is 500 - 184 - 46 = 270. Because pos is
            // advanced before each draw, the four columns sit at x 362, 454, 546 and 638, centred
            // on 500.
            Vector2 iconSize = new Vector2(80, 80);
            float gap = iconSize.X + 12;
            Vector2 base_pos = new Vector2(500 - gap * 2 - gap / 2, 355);
            pos = base_pos;
            align = new Color(100, 100, 100, 255);


            for (int i = 0; i < (int)XyGameFighters.NbrFighters; i++)
            {
                pos += new Vector2(gap, 0);

                tempCol = align;
                // The cursor cell's frame is red once player one has locked the fighter and orange
                // while still choosing. Every other cell gets translucent blue.
                if (fighter1MenuSelect == i)
                {
                    if (fighter1Selected == true)
                    {
                        ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkTall, new Color(255, 0, 0, 255), pos, iconSize + new Vector2(14, 20), false, true);
                    }
                    else
                    {
                        ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkTall, new Color(255, 174, 0, 255), pos, iconSize + new Vector2(14, 20), false, true);
                    }
                }
                else
                {
                    ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkTall, new Color(0, 0, 255, 100), pos, iconSize + new Vector2(14, 20), false, true);
                }


                if (i >= numberOfplayersOffline)
                {
                    // Locked-out fighters differ from playable ones only by the darker grey tint;
                    // the source rectangle is the same for both.
                    ALLETIX.Alletix.Instance.drawSpriteRect(fighterShots[i], new Color(115, 115, 115, 255), pos, iconSize, true, true, new Vector4(0, 128, 255, 255));
                }
                else
                {
                    ALLETIX.Alletix.Instance.drawSpriteRect(fighterShots[i], new Color(255, 255, 255, 255), pos, iconSize, true, true, new Vector4(0, 128, 255, 255));
                }






                if (i != 0)
                {
                    // Wraps after i = 3, 7, 11 and so on: X returns to base_pos and Y steps down
                    // 104 (80 × 1.3), giving rows of four. For example, at i = 3, i + 1 = 4
                    // triggers the wrap. This is why up and down move the cursor by 4.
                    if ((i + 1) % 4 == 0)
                    {
                        pos.X = base_pos.X;
                        pos.Y += iconSize.Y * (1.3f);
                    }
                }
            }




            // Direction input is read only while nothing is locked. Only one direction counts per
            // frame, checked in the order right, left, up, down. The new value may leave the range
            // until the clamp at the end.
            if (fighter1Selected == false)
            {
                if (inputState.IsRight(PlayerOneControl) == true)
                {
                    SetMenuChangeEffects(false);
                    fighter1MenuSelect++;
                }
                else if (inputState.IsLeft(PlayerOneControl) == true)
                {
                    SetMenuChangeEffects(false);
                    fighter1MenuSelect--;
                }
                else if (inputState.IsUp(PlayerOneControl) == true)
                {
                    SetMenuChangeEffects(false);
                    fighter1MenuSelect -= 4;
                }
                else if (inputState.IsDown(PlayerOneControl) == true)
                {
                    SetMenuChangeEffects(false);
                    fighter1MenuSelect += 4;
                }

                if (inputState.IsMenuSelect(PlayerOneControl) == true)
                {
                    // Locking is refused for greyed fighters, so in trial mode selecting index 2
                    // or higher does nothing.
                    if (fighter1MenuSelect < numberOfplayersOffline)
                    {

                        bool noCleanUp = false;
                        // noCleanUp is true when no fighter was locked before (fighter1Select is
                        // -1), when a different fighter is picked, or when the arcade run is at
                        // stage 0. In those cases a fresh enemy list is built for the pick. For
                        // example, at stage 0 with fighter 3 chosen, InitArcadeEnemies(0, 3) runs
                        // and fighter2Select becomes _ArcadeEnemies[0].
                        if (fighter1Select == -1 || fighter1Select != fighter1MenuSelect)
                        {
                            noCleanUp = true;
                        }
                        else if (arcadeState.currentStage == 0 || (arcadeState.currentStage == 0 && gameType == XyGameType.eSurvival))
                        {
                            noCleanUp = true;
                        }

                        // fighter1Select is updated before InitArcadeEnemies so the enemy list is
                        // built for the new pick. fighterSelectTime starts the 1.6 delay checked
                        // further down.
                        fighter1Select = fighter1MenuSelect;
                        fighter1Selected = true;
                        fighterSelectTime = ALLETIX.Alletix.Instance.GetTime();
                        SetMenuChangeEffects(true);

                        if (noCleanUp == true)
                        {
                            InitArcadeEnemies(arcadeState.currentStage, fighter1Select);
                            fighter2Select = _ArcadeEnemies[arcadeState.currentStage];
                        }
                        else
                        {
                            // initialise the players
                            if (gameState == XyGameState.eTrainingMenu)  // when we start training IE not from select menu 
                            {
                                // Re-picking the same fighter past stage 0 keeps the existing
                                // opponent. The exception is the training menu, where a random
                                // opponent and scene are drawn. players[0] is set to player one's
                                // fighter and passed to GetRandomNumber along with the fighter
                                // count and 1.
                                int totalPlayers = (int)XyGameFighters.NbrFighters;
                                players[0] = fighter1Select; // loop through the player array and choose the next player
                                player2.Style = fighter2Select = ALLETIX.Alletix.Instance.GetRandomNumber(totalPlayers, players, 1);
                                currentScene = ALLETIX.Alletix.Instance.GetRandomNumber((int)XyGameScenes.NbrScenes);
                            }
                        

                        }
                        // InitFighters runs on every lock-in, after fighter1Select and
                        // fighter2Select hold their final values.
                        InitFighters();

                        // Copies the opponent into fighter2MenuSelect so the right panel shows it.
                        fighter2MenuSelect = fighter2Select;

                    }
                }
            }
            else if (fighterSelectTime + 1.6f < ALLETIX.Alletix.Instance.GetTime())
            {
                // Once 1.6 units of GetTime have passed since lock-in, this plays the confirm
                // effect and moves to nextState. No input unlocks the fighter on this screen;
                // cancel is the only way out.
                SetMenuChangeEffects(true);
                SetGameState(nextState, gameTime);
            }

            if (inputState.IsMenuCancel(PlayerOneControl) == true)
            {
                // Cancel is checked every frame, including during the post-lock delay. It returns
                // to prevState without clearing fighter1Selected or fighter1Select.
                SetGameState(prevState, gameTime);
            }

            if (fighter1MenuSelect >= (int)XyGameFighters.NbrFighters)
            {
                // This second clamp brings this frame's cursor move back into range. For example,
                // pressing up on index 2 gives -2, which becomes 0.
                fighter1MenuSelect = (int)XyGameFighters.NbrFighters - 1;
            }
            else if (fighter1MenuSelect < 0)
            {
                fighter1MenuSelect = 0;
            }


        }

        /// <summary>
        /// Draws the two-player versus select screen. Each player moves a cursor and locks a
        /// fighter with their own controller. When both are locked, the fighter grid is replaced by
        /// a scene grid that only player one controls. Once a scene is picked and 1.6 units of
        /// GetTime have passed, the state changes to nextState and InitFighters runs.
        /// </summary>
        private void UpdateVersusFighterSelectUI(GameTime gameTime, XyGameState nextState, XyGameState prevState)
        {
            // show enemy
            Vector2 pos = new Vector2(500, 270);
            Vector2 center = new Vector2(0.5f, 0.5f);
            Color align = new Color(205, 205, 205, 255);
            Vector2 distSelect = new Vector2(330, 0);


            // The left panel belongs to player one and the right to player two. Each shows the
            // highlighted portrait, that player's total wins from arcadeState, and READY once
            // locked.
            ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkTall, new Color(0, 0, 255, 105), pos - distSelect + new Vector2(0, 90), new Vector2(270, 550), false, true);
            ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkTall, new Color(0, 0, 255, 105), pos + distSelect + new Vector2(0, 90), new Vector2(270, 550), false, true);




            Color tempCol = new Color(255, 174, 0, 255);
            if (fighter1MenuSelect < (int)XyGameFighters.NbrFighters)
            {
                ALLETIX.Alletix.Instance.drawSprite(fighterShots[fighter1MenuSelect], new Color(255, 255, 255, 255), pos - distSelect + new Vector2(0, 90), new Vector2(200, 450), false, true);
                ALLETIX.Alletix.Instance.drawFont("Wins " + arcadeState.player1TotalWins, 
                    new Color(255, 0, 0, 255), 
                    pos - distSelect + new Vector2(0, 280), center, true, true);
                if (fighter1Selected == true)
                {
                    ALLETIX.Alletix.Instance.drawFont("READY", new Color(255, 0, 0, 255), pos - distSelect - new Vector2(0, 100), center, true, true);
                }
            }
            else
            {

                ALLETIX.Alletix.Instance.drawSprite(fighterShots[fighter1MenuSelect], new Color(115, 115, 115, 255), pos - distSelect + new Vector2(0, 90), new Vector2(200, 450), false, true);
            }

            if (fighter2MenuSelect < (int)XyGameFighters.NbrFighters)
            {
                ALLETIX.Alletix.Instance.drawSprite(fighterShots[fighter2MenuSelect], new Color(255, 255, 255, 255), pos + distSelect + new Vector2(0, 90), new Vector2(200, 450), false, true);
                ALLETIX.Alletix.Instance.drawFont("Wins " + arcadeState.player2TotalWins, new Color(255, 0, 0, 255), pos + distSelect + new Vector2(0, 280), center, true, true);
                if (fighter2Selected == true)
                {
                    ALLETIX.Alletix.Instance.drawFont("READY", new Color(255, 0, 0, 255), pos + distSelect - new Vector2(0, 100), center, true, true);
                }

            }
            else
            {
                ALLETIX.Alletix.Instance.drawSprite(fighterShots[fighter2MenuSelect], new Color(115, 115, 115, 255), pos + distSelect + new Vector2(0, 90), new Vector2(200, 450), false, true);
            }





            ALLETIX.Alletix.Instance.drawSprite(gameSplash, Color.White, new Vector2(500, 130), new Vector2(500, 250), true, true);

            // While either player is still choosing, the fighter grid is drawn. Once both are
            // locked, the scene grid takes its place. Cancelling a lock brings the fighter grid
            // back on the next frame.
            if (fighter1Selected == false || fighter2Selected == false)
            {
                // select fighter

                // select ui
                ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkWide, new Color(0, 0, 255, 105), pos, new Vector2(350, 55), false, true);
                ALLETIX.Alletix.Instance.drawFont("Select Fighter", Color.Red, pos, new Vector2(0.65f, 0.65f), true, true);




                Vector2 iconSize = new Vector2(80, 80);
                float gap = iconSize.X + 12;
                Vector2 base_pos = new Vector2(500 - gap * 2 - gap / 2, 355);
                pos = base_pos;
                align = new Color(100, 100, 100, 255);
                for (int i = 0; i < (int)XyGameFighters.NbrFighters; i++)
                {
                    pos += new Vector2(gap, 0);
                    tempCol = align;
                    // The frame tint shows whose cursor is on a cell: cyan when both are, orange
                    // for player one, green for player two, and translucent blue otherwise. The
                    // portrait itself is not tinted by cursor.
                    if (fighter2MenuSelect == fighter1MenuSelect && fighter1MenuSelect == i)
                    {
                        tempCol = new Color(0, 255, 255, 255);
                    }
                    else if (fighter1MenuSelect == i)
                    {
                        tempCol = new Color(255, 174, 0, 255);
                    }
                    else if (fighter2MenuSelect == i)
                    {
                        tempCol = new Color(0, 255, 0, 255);
                    }
                    else
                    {
                        tempCol = new Color(0, 0, 255, 105);
                    }
                    ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkTall, tempCol, pos, iconSize + new Vector2(14, 20), false, true);

                    // Trial mode greys fighters from index 2 up, matching the rule further down
                    // that only indices below 2 can be locked.
                    if (Guide.IsTrialMode == true && i >= 2)
                    {
                        ALLETIX.Alletix.Instance.drawSpriteRect(fighterShots[i], new Color(155, 155, 155, 255), pos, iconSize, true, true, new Vector4(0, 128, 255, 255));

                    }
                    else
                    {
                        ALLETIX.Alletix.Instance.drawSpriteRect(fighterShots[i], new Color(255, 255, 255, 255), pos, iconSize, true, true, new Vector4(0, 128, 255, 255));
                    }





                    if (i != 0)
                    {
                        if ((i + 1) % 4 == 0)
                        {
                            pos.X = base_pos.X;
                            pos.Y += iconSize.Y * (1.3f);
                        }
                    }
                }

            }
            else
            {
                // scene selction
                ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkWide, new Color(0, 0, 255, 105), pos, new Vector2(350, 55), false, true);
                ALLETIX.Alletix.Instance.drawFont("Select Scene", Color.Red, pos, new Vector2(0.65f, 0.65f), true, true);




                // Scene grid layout: gap is 112 and base_pos.X is 500 - 168 - 56 = 276, so the
                // three columns sit at x 388, 500 and 612.
                Vector2 iconSize = new Vector2(80, 80);
                float gap = iconSize.X + 32;
                Vector2 base_pos = new Vector2(500 - gap * (1.50f) - gap / 2, 355);
                pos = base_pos;
                align = new Color(100, 100, 100, 255);

                for (int i = 0; i < (int)XyGameScenes.NbrScenes; i++)
                {
                    pos += new Vector2(gap, 0);
                    tempCol = new Color(0, 0, 255, 105);
                    if (versusSceneSelect == i)
                    {
                        if (versusSceneSelected == true)
                        {
                            tempCol = new Color(255, 0, 0, 255);
                        }
                        else
                        {
                            tempCol = new Color(255, 174, 0, 255);
                        }
                    }



                    ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkTall, tempCol, pos, iconSize + new Vector2(14, 20), false, true);





                    ALLETIX.Alletix.Instance.drawSprite(sceneShots[i], new Color(255, 255, 255, 255), pos, iconSize, true, true);


                    // update pointer
                    if (i == 2 || i == 5)
                    {
                        // Wrapping after i = 2 and i = 5 gives rows of three. This matches the ±3
                        // step used for up and down below.
                        pos.X = base_pos.X;
                        pos.Y += iconSize.Y * (1.3f);
                    }
                }




                // Scene selection reads only player one's controller and stops once a scene is
                // locked.
                if (versusSceneSelected == false)
                {
                    // update selection
                    if (inputState.IsRight(PlayerOneControl) == true)
                    {
                        SetMenuChangeEffects(false);
                        versusSceneSelect++;
                    }
                    else if (inputState.IsLeft(PlayerOneControl) == true)
                    {
                        SetMenuChangeEffects(false);
                        versusSceneSelect--;
                    }
                    else if (inputState.IsUp(PlayerOneControl) == true)
                    {
                        SetMenuChangeEffects(false);
                        versusSceneSelect -= 3;
                    }
                    else if (inputState.IsDown(PlayerOneControl) == true)
                    {
                        SetMenuChangeEffects(false);
                        versusSceneSelect += 3;
                    }

                    // keep in limits
                    if (versusSceneSelect >= (int)XyGameScenes.NbrScenes)
                    {
                        // For example, pressing up from scene 1 gives -2, which is clamped to 0.
                        versusSceneSelect = (int)XyGameScenes.NbrScenes - 1;
                    }
                    else if (versusSceneSelect < 0)
                    {
                        versusSceneSelect = 0;
                    }

                    if (inputState.IsMenuSelect(PlayerOneControl) == true)
                    {
                        // The chosen scene is stored both in arcadeState.currentStage and in
                        // currentScene. versusSceneSelectTime starts the delay checked at the end
                        // of the method.
                        arcadeState.currentStage = versusSceneSelect;
                        currentScene = arcadeState.currentStage;
                        versusSceneSelected = true;
                        versusSceneSelectTime = ALLETIX.Alletix.Instance.GetTime();
                        SetMenuChangeEffects(true);
                    }
                }

            }




            // update fighter selection
            if (fighter1Selected == false)
            {
                // While player one is unlocked, directions move the cursor by the same rules as
                // the single-player screen. The scene branch above reads the same controller but
                // only runs when both are locked, so one press never moves both cursors.
                if (inputState.IsRight(PlayerOneControl) == true)
                {
                    SetMenuChangeEffects(false);
                    fighter1MenuSelect++;
                }
                else if (inputState.IsLeft(PlayerOneControl) == true)
                {
                    SetMenuChangeEffects(false);
                    fighter1MenuSelect--;
                }
                else if (inputState.IsUp(PlayerOneControl) == true)
                {
                    SetMenuChangeEffects(false);
                    fighter1MenuSelect -= 4;
                }
                else if (inputState.IsDown(PlayerOneControl) == true)
                {
                    SetMenuChangeEffects(false);
                    fighter1MenuSelect += 4;
                }

                // keep in limits
                if (fighter1MenuSelect >= (int)XyGameFighters.NbrFighters)
                {
                    fighter1MenuSelect = (int)XyGameFighters.NbrFighters - 1;
                }
                else if (fighter1MenuSelect < 0)
                {
                    fighter1MenuSelect = 0;
                }
            }
            else
            {
                // cancel
                if (inputState.IsMenuCancel(PlayerOneControl, false) == true)
                {
                    // Cancel unlocks player one but leaves fighter1Select as it was; the next lock
                    // overwrites it.
                    fighter1Selected = false;
                }
            }

            if (fighter2Selected == false)
            {
                // Player two's cursor follows the same rules on PlayerTwoControl, with its own
                // clamp and cancel.
                if (inputState.IsRight(PlayerTwoControl) == true)
                {
                    SetMenuChangeEffects(false);
                    fighter2MenuSelect++;
                }
                else if (inputState.IsLeft(PlayerTwoControl) == true)
                {
                    SetMenuChangeEffects(false);
                    fighter2MenuSelect--;
                }
                else if (inputState.IsUp(PlayerTwoControl) == true)
                {
                    SetMenuChangeEffects(false);
                    fighter2MenuSelect -= 4;
                }
                else if (inputState.IsDown(PlayerTwoControl) == true)
                {
                    SetMenuChangeEffects(false);
                    fighter2MenuSelect += 4;
                }

                // keep in limits
                if (fighter2MenuSelect >= (int)XyGameFighters.NbrFighters)
                {
                    fighter2MenuSelect = (int)XyGameFighters.NbrFighters - 1;
                }
                else if (fighter2MenuSelect < 0)
                {
                    fighter2MenuSelect = 0;
                }
            }
            else
            {
                // cancel
                if (inputState.IsMenuCancel(PlayerTwoControl, false) == true)
                {
                    fighter2Selected = false;
                }
            }


            if (fighter1Selected == false || fighter2Selected == false)
            {
                // select fighters
                if (Guide.IsTrialMode == true)
                {
                    // In trial mode only indices 0 and 1 can be locked, and both players may lock
                    // the same fighter. Each lock restarts fighterSelectTime.
                    if (inputState.IsMenuSelect(PlayerOneControl) == true && fighter1MenuSelect < 2)
                    {
                        fighter1Select = fighter1MenuSelect;
                        fighter1Selected = true;
                        fighterSelectTime = ALLETIX.Alletix.Instance.GetTime();
                        SetMenuChangeEffects(true);
                    }

                    if (inputState.IsMenuSelect(PlayerTwoControl) == true && fighter2MenuSelect < 2)
                    {
                        fighter2Select = fighter2MenuSelect;
                        fighter2Selected = true;
                        fighterSelectTime = ALLETIX.Alletix.Instance.GetTime();
                        SetMenuChangeEffects(true);
                    }
                }
                else
                {
                    // The full game allows indices below 12, the same limit as
                    // numberOfplayersOffline on the single-player screen.
                    if (inputState.IsMenuSelect(PlayerOneControl) == true && fighter1MenuSelect < 12)
                    {
                        fighter1Select = fighter1MenuSelect;
                        fighter1Selected = true;
                        fighterSelectTime = ALLETIX.Alletix.Instance.GetTime();
                        SetMenuChangeEffects(true);
                    }

                    if (inputState.IsMenuSelect(PlayerTwoControl) == true && fighter2MenuSelect < 12)
                    {
                        fighter2Select = fighter2MenuSelect;
                        fighter2Selected = true;
                        fighterSelectTime = ALLETIX.Alletix.Instance.GetTime();
                        SetMenuChangeEffects(true);
                    }
                }
            }
            else if (versusSceneSelected == true && versusSceneSelectTime + 1.6f < ALLETIX.Alletix.Instance.GetTime())
            {
                // This runs only when both fighters and a scene are locked and the scene delay has
                // passed. Here InitFighters is called after SetGameState, whereas the
                // single-player screen calls it at lock-in.
                SetMenuChangeEffects(true);
                SetGameState(nextState, gameTime);
                InitFighters();
            }

            if (inputState.IsMenuExit(PlayerOneControl) == true || inputState.IsMenuExit(PlayerTwoControl) == true)
            {
                // Either controller can leave. The cursors reset to 0 and 5 so the players start
                // on different fighters next time. The lock flags and the scene choice are left as
                // they are.
                SetGameState(prevState, gameTime);

                // reset select menu for next time
                fighter1MenuSelect = 0;
                fighter2MenuSelect = 5;
            }
        }

        /// <summary>
        /// Renders the 3D scene each frame. It sets render states and positions the camera, then
        /// optionally renders a depth pass for SSAO. It then draws the scene and particles with the
        /// toon effect and finishes with bloom.
        /// </summary>
        private void DrawGameScene(GameTime gameTime)
        {
            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            graphics.GraphicsDevice.RasterizerState = RasterizerState.CullNone;
            graphics.GraphicsDevice.BlendState = BlendState.NonPremultiplied;



            // Outside arcade play, this method does the timing and FPS update, fixes the camera at
            // (0, 5, 20) looking at (0, 5, 0), and updates the background. In arcade play only
            // UpdateCamera runs here; the background update happens in UpdateGame.
            if (gameState != XyGameState.eArcadePlay)
            {
                ALLETIX.Alletix.Instance.gameTime = gameTime;
                ALLETIX.Alletix.Instance.UpdateFPS(Window);

                Vector3 cameraPosn = new Vector3(0, 5.0f, 20.0f);
                ALLETIX.Alletix.Instance.graphics.eyePoint = cameraPosn;
                ALLETIX.Alletix.Instance.graphics.lookAt = new Vector3(0, 5.0f, 0);

                // draw background
                mScene.Update();
            }
            else
            {
                UpdateCamera();
            }

            // Culling switches from none to clockwise for the 3D passes.
            graphics.GraphicsDevice.RasterizerState = RasterizerState.CullClockwise;
            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;

            // toon shader take over

            GraphicsDevice.SamplerStates[0] = SamplerState.LinearWrap;

            // cell is passed to the toon effect before any drawing, so both the depth pass and the
            // colour pass use it.
            toonEffect.Parameters["Cell"].SetValue(cell);

            // The SSAO depth pass is skipped while slow time is active.
            if (!ALLETIX.Alletix.Instance.timings.isSlowTime)
                bloom.renderWithSSAO = true;
            else
                bloom.renderWithSSAO = false;
            if (bloom.renderWithSSAO == true)
            {
                // drawingToDepth is set only between InitRenderDepth and EndRenderDepth, then
                // cleared so the colour draw below runs in normal mode.
                mScene.mScene.drawingToDepth = true;
                bloom.InitRenderDepth();
                mScene.mScene.drawObject(toonEffect, XyObjectSpace.XyObjectDrawStyle.eDrawNormal);
                bloom.EndRenderDepth();
                mScene.mScene.drawingToDepth = false;
            }

            graphics.GraphicsDevice.BlendState = BlendState.NonPremultiplied;
            mScene.Draw(toonEffect, XyObjectSpace.XyObjectDrawStyle.eDrawNormal);

            // Particles are drawn after the scene, and bloom.Draw comes last, after both.
            DrawParticles(gameTime);

            //Bloom
            bloom.Draw(gameTime);
            //End Bloom
        }

        /// <summary>
        /// Copies player one's stats into arcadeState and recomputes the score from them each call.
        /// The score is 200 per funky point plus 10 per point of health taken, minus 10 per point
        /// of health lost, plus 500 per win. For example, 3 points, 50 taken, 20 lost and 2 wins
        /// give 600 + 500 - 200 + 1000 = 1900. A player who loses more health than they take can
        /// score below zero.
        /// </summary>
        private void UpdateScore()
        {
            arcadeState.healthTaken = player1.HealthTaken;
            arcadeState.healthLost = player1.HealthLost;
            arcadeState.funkyPoints = player1.FunkyPoints;
            arcadeState.wins = arcadeState.player1TotalWins;
            arcadeState.score = (player1.FunkyPoints * (200)) + (player1.HealthTaken * (10)) - (player1.HealthLost * (10)) + (arcadeState.wins * (500));
        }

        /// <summary>
        /// Advances one frame of a fight. Nothing runs while paused, including the exit check.
        /// Otherwise it updates timing, the background, fighter positions, facing and specials. It
        /// then runs control and AI by game state, and ends with score, skill belts and skill
        /// messages.
        /// </summary>
        private void UpdateGame(GameTime gameTime)
        {
            if (ALLETIX.Alletix.Instance.timings.paused == true)
            {
                return;
            }

            //Part of the Bloom Update
            graphics.GraphicsDevice.RasterizerState = RasterizerState.CullNone;
            graphics.GraphicsDevice.BlendState = BlendState.NonPremultiplied;
            //End Bloom

            ALLETIX.Alletix.Instance.gameTime = gameTime;
            ALLETIX.Alletix.Instance.UpdateFPS(Window);
            

            // EXIT
            if (inputState.IsMenuExit(PlayerOneControl, false) == true)
            {
                // Exit stops any playing music and writes gameState directly rather than calling
                // SetGameState. The rest of this frame still runs, and the switch below matches no
                // case under the new state.
                if (CurrentMusic != null)
                    ALLETIX.Alletix.Instance.Audio.StopMusic();
                gameState = XyGameState.eCompanySplashLoad;
            }

            // background
            mScene.Update();

            // Confinement and body collision run twice in turn before facing is worked out, so
            // facing uses the settled positions.
            ConfineFighters();
            UpdateFighterBodyCollision();
            ConfineFighters();
            UpdateFighterBodyCollision();
            UpdateFighterFacing();

            // fighter specials
            UpdateFighterSpecials(player1);
            UpdateFighterSpecials(player2);

            // Control depends on the game state; any state not listed here updates no control or
            // AI.
            switch (gameState)
            {
                case XyGameState.eOnlinePlay:
                    // Online play drives only player one's local control, passing true as the
                    // extra argument.
                    UpdateFighterControl(gameTime, PlayerOneControl, true);
                    break;
                case XyGameState.eTrainingBasic:
                case XyGameState.eTrainingPractice:
                    // Training calls UpdateFighterAI for both fighters and reads player one's pad.
                    // It also keeps both fighters topped up: any health or energy below 60 is
                    // reset to 100, so neither can be knocked out here.
                    UpdateFighterAI(player1, player2);
                    UpdateFighterAI(player2, player1);

                    // update player
                    UpdateFighterControl(gameTime, PlayerOneControl);

                    if (player1.GameStats.health < 60)
                        player1.GameStats.health = 100;
                    if (player2.GameStats.health < 60)
                        player2.GameStats.health = 100;
                    if (player1.GameStats.energy < 60)
                        player1.GameStats.energy = 100;
                    if (player2.GameStats.energy < 60)
                        player2.GameStats.energy = 100;

                    break;

                case XyGameState.eArcadePlay:
                    // update enemy ai
                    UpdateFighterAI(player1, player2);
                    // Arcade play calls UpdateFighterAI for both fighters. It reads a pad only for
                    // a fighter whose AIControlled is false.
                    UpdateFighterAI(player2, player1);

                    // update player
                    if (player1.AIControlled == false)
                        UpdateFighterControl(gameTime, PlayerOneControl);
                    if (player2.AIControlled == false)
                        UpdateFighterControl(gameTime, PlayerTwoControl);

                    break;
            }

            // The score is recomputed after all control updates, so it reflects this frame's
            // stats.
            UpdateScore();

            UpdateSkillBelts();

            DisplayNewSkillMessage();
        }
    }
}
