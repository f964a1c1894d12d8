/*
 * Runs the fighter logic for each frame and the game's loading helpers. UpdateFighterControl reads
 * one pad through inputState and turns it into SetAnim calls on the fighter that pad controls. It
 * tests inputs in a fixed priority and returns at the first match. UpdateMovesComplete checks
 * player1's current set, or the first four entries of curCombo, against the current tutorial step.
 * ConfineFighters, UpdateFighterFacing, UpdateFighterSpecials and UpdateFighterAI work on player1
 * and player2 directly. Draw, not Update, calls UpdateState, so game state advances once per drawn
 * frame, while the Load methods set up the camera, effects, scenes with their music, fighters and
 * random colors.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace MelsaRo
{
    public partial class XyFunkyPunch : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Drives one frame of the step-by-step tutorial. Until every move is done, it runs the
        /// current move's prompt and checks for completion. Once curTutorialMove reaches
        /// TutorialMoves.eNbrTutorialMoves, it shows the finish panel instead. The progress counter and combo
        /// recorder are updated in both cases.
        /// </summary>
        private void UpdateMovesComplete(GameTime gameTime)
        {
            Vector2 vPosition = new Vector2(500, 150);

            // The finish branch is chosen once curTutorialMove has reached or passed the count
            // value. Any lower value goes to the switch, which draws that step's prompt through
            // UpdateTutorial on every frame.
            if (curTutorialMove >= TutorialMoves.eNbrTutorialMoves)
            {
                        // The finish panel sits at (500,400), below the progress bar drawn at
                        // (500,60) at the end of the method. The box is the bkWide sprite in blue
                        // at alpha 105 of 255 and is drawn before the yellow title text.
                        vPosition = new Vector2(500, 400);
                        ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkWide, new Color(0, 0, 255, 105), vPosition, new Vector2(500, 100), false, true);
                        ALLETIX.Alletix.Instance.drawFont("TUTORIAL COMPLETE", Color.Yellow, vPosition, new Vector2(0.65f, 0.65f), true, true);
                        DrawAControl("Continue");

                        // Accepting sets the move index back to eStandingQuickAttack1, swaps to
                        // the FunkyPunch track and changes the state to the training menu.
                        // StopMusic runs before PlayMusic so the tutorial track is stopped before
                        // the menu track starts.
                        if (inputState.IsMenuSelect(PlayerOneControl, false))
                        {
                            curTutorialMove = TutorialMoves.eStandingQuickAttack1;
                            ALLETIX.Alletix.Instance.Audio.StopMusic();
                            ALLETIX.Alletix.Instance.Audio.PlayMusic("FunkyPunch");
                            SetGameState(XyGameState.eTrainingMenu, gameTime);
                        }
            }
            else
            switch (curTutorialMove)
            {
                // Every case has the same shape. UpdateTutorial is the first operand of &&, so it
                // runs every frame and shows the prompt. The cycle and player1's current set are
                // checked only when it returns true. A match moves curTutorialCycle to Completion,
                // plays PartialComplete and stamps curCycleStart with the current time.
                // curTutorialMove is not advanced in this method.
                case TutorialMoves.eBlockHigh:
                    if ((UpdateTutorial(XyMoves.BlockHighHard, "Block High", "Hit B")) &&
                         (curTutorialCycle == TutorialCycle.ExecuteMove) &&
                         (player1.GetCurrentAnim() == (int)XyMoves.BlockHighHard))
                    {
                        curTutorialCycle = TutorialCycle.Completion;
                        ALLETIX.Alletix.Instance.Audio.PlaySound("PartialComplete");
                        curCycleStart = ALLETIX.Alletix.Instance.GetTime();

                    }
                    break;
                // This checks the same BlockHighHard set as eBlockHigh. Only the title passed to
                // UpdateTutorial differs.
                case TutorialMoves.eBlockHigh2:
                    if ((UpdateTutorial(XyMoves.BlockHighHard, "Block High From Air", "Hit B")) &&
                         (curTutorialCycle == TutorialCycle.ExecuteMove) &&
                         (player1.GetCurrentAnim() == (int)XyMoves.BlockHighHard))
                    {
                        curTutorialCycle = TutorialCycle.Completion;
                        ALLETIX.Alletix.Instance.Audio.PlaySound("PartialComplete");
                        curCycleStart = ALLETIX.Alletix.Instance.GetTime();

                    }
                    break;
                // Completion needs player1 in BlockLowHard at a moment when UpdateTutorial returns
                // true and the cycle is ExecuteMove.
                case TutorialMoves.eBlockLow:
                    if ((UpdateTutorial(XyMoves.BlockLowHard, "Block Low", "Hit B")) &&
                         (curTutorialCycle == TutorialCycle.ExecuteMove) &&
                         (player1.GetCurrentAnim() == (int)XyMoves.BlockLowHard))
                    {
                        curTutorialCycle = TutorialCycle.Completion;
                        ALLETIX.Alletix.Instance.Audio.PlaySound("PartialComplete");
                        curCycleStart = ALLETIX.Alletix.Instance.GetTime();

                    }
                    break;
                // This checks the same BlockLowHard set as eBlockLow, with a different title.
                case TutorialMoves.eBlockLow2:
                    if ((UpdateTutorial(XyMoves.BlockLowHard, "Block A Low Combo", "Hit B")) &&
                         (curTutorialCycle == TutorialCycle.ExecuteMove) &&
                         (player1.GetCurrentAnim() == (int)XyMoves.BlockLowHard))
                    {
                        curTutorialCycle = TutorialCycle.Completion;
                        ALLETIX.Alletix.Instance.Audio.PlaySound("PartialComplete");
                        curCycleStart = ALLETIX.Alletix.Instance.GetTime();

                    }
                    break;
                // This step passes when player1 is in HighHardAttack2 with inPowerBreaker set.
                // UpdateFighterControl produces that pair when B1 and B2 are held together with no
                // direction and SetAnim accepts the set. A plain B2 press also reaches
                // HighHardAttack2 but does not set the flag.
                case TutorialMoves.eBlockBreaker1:
                    if ((UpdateTutorial(XyMoves.BlockBreaker1, "Block Breaker 1", "Hit B")) &&
                         (curTutorialCycle == TutorialCycle.ExecuteMove) &&
                         (player1.GetCurrentAnim() == (int)XyMoves.HighHardAttack2)&&(player1.inPowerBreaker))
                    {
                        curTutorialCycle = TutorialCycle.Completion;
                        ALLETIX.Alletix.Instance.Audio.PlaySound("PartialComplete");
                        curCycleStart = ALLETIX.Alletix.Instance.GetTime();

                    }
                    break;
                // This is the crouching breaker. UpdateFighterControl sets LowHardAttack2 and
                // inPowerBreaker for Down with B1 and B2 and no R1, but only when SetAnim returns
                // true.
                case TutorialMoves.eBlockBreaker2:
                    if ((UpdateTutorial(XyMoves.BlockBreaker2, "Block Breaker 2", "Hit B")) &&
                         (curTutorialCycle == TutorialCycle.ExecuteMove) &&
                         (player1.GetCurrentAnim() == (int)XyMoves.LowHardAttack2)&&(player1.inPowerBreaker))
                    {
                        curTutorialCycle = TutorialCycle.Completion;
                        ALLETIX.Alletix.Instance.Audio.PlaySound("PartialComplete");
                        curCycleStart = ALLETIX.Alletix.Instance.GetTime();

                    }
                    break;
                // HighQuickAttack1 is the set UpdateFighterControl starts for B3 when no direction
                // is held.
                case TutorialMoves.eStandingQuickAttack1:
                    if ((UpdateTutorial(XyMoves.HighQuickAttack1, "High Quick Attack 1", "Hit B")) &&
                        (curTutorialCycle == TutorialCycle.ExecuteMove) &&
                        (player1.GetCurrentAnim() == (int)XyMoves.HighQuickAttack1))
                    {
                        curTutorialCycle = TutorialCycle.Completion;
                        ALLETIX.Alletix.Instance.Audio.PlaySound("PartialComplete");
                        curCycleStart = ALLETIX.Alletix.Instance.GetTime();
                    }
                    break;
                // HighQuickAttack2 is the standing set started by B1 alone, with no direction
                // held.
                case TutorialMoves.eStandingQuickAttack2:
                    if ((UpdateTutorial(XyMoves.HighQuickAttack2, "High Quick Attack 2", "Hit A")) &&
                        (curTutorialCycle == TutorialCycle.ExecuteMove) &&
                        (player1.GetCurrentAnim() == (int)XyMoves.HighQuickAttack2))
                    {
                        curTutorialCycle = TutorialCycle.Completion;
                        ALLETIX.Alletix.Instance.Audio.PlaySound("PartialComplete");
                        curCycleStart = ALLETIX.Alletix.Instance.GetTime();                        
                    }
                    break;
                // HighHardAttack1 is the standing set started by B4 alone, with no direction held.
                case TutorialMoves.eStandingHardAttack1:
                    if ((UpdateTutorial(XyMoves.HighHardAttack1, "High Hard Attack 1", "Hit Y")) &&
                        (curTutorialCycle == TutorialCycle.ExecuteMove) &&
                        (player1.GetCurrentAnim() == (int)XyMoves.HighHardAttack1))
                    {
                        curTutorialCycle = TutorialCycle.Completion;
                        ALLETIX.Alletix.Instance.Audio.PlaySound("PartialComplete");
                        curCycleStart = ALLETIX.Alletix.Instance.GetTime();
                    }
                    break;
                // HighHardAttack2 is started by B2 alone, and also by B1 with B2. Either way the
                // check here passes, since it does not look at inPowerBreaker.
                case TutorialMoves.eStandingHardAttack2:
                    if ((UpdateTutorial(XyMoves.HighHardAttack2, "High Hard Attack 2", "Hit X")) &&
                        (curTutorialCycle == TutorialCycle.ExecuteMove) &&
                        (player1.GetCurrentAnim() == (int)XyMoves.HighHardAttack2))
                    {
                        curTutorialCycle = TutorialCycle.Completion;
                        ALLETIX.Alletix.Instance.Audio.PlaySound("PartialComplete");
                        curCycleStart = ALLETIX.Alletix.Instance.GetTime();

                    }
                    break;
                // LowQuickAttack1 comes from Down with B3 while R1 is not held.
                case TutorialMoves.eCrouchingQuickAttack1:
                    if ((UpdateTutorial(XyMoves.LowQuickAttack1, "Low Quick Attack 1", "Hit Down + B")) &&
                        (curTutorialCycle == TutorialCycle.ExecuteMove) &&
                        (player1.GetCurrentAnim() == (int)XyMoves.LowQuickAttack1))
                    {
                        curTutorialCycle = TutorialCycle.Completion;
                        ALLETIX.Alletix.Instance.Audio.PlaySound("PartialComplete");
                        curCycleStart = ALLETIX.Alletix.Instance.GetTime();
                    }
                    break;
                // LowQuickAttack2 comes from Down with B1 while R1 is not held.
                case TutorialMoves.eCrouchingQuickAttack2:
                    if ((UpdateTutorial(XyMoves.LowQuickAttack2, "Low Quick Attack 2", "Hit Down + A")) &&
                        (curTutorialCycle == TutorialCycle.ExecuteMove) &&
                        (player1.GetCurrentAnim() == (int)XyMoves.LowQuickAttack2))
                    {
                        curTutorialCycle = TutorialCycle.Completion;
                        ALLETIX.Alletix.Instance.Audio.PlaySound("PartialComplete");
                        curCycleStart = ALLETIX.Alletix.Instance.GetTime();
                    }
                    break;
                // LowHardAttack1 comes from Down with B4 while R1 is not held.
                case TutorialMoves.eCrouchingHardAttack1:
                    if ((UpdateTutorial(XyMoves.LowHardAttack1, "Low Hard Attack 1", "Hit Down + Y")) &&
                        (curTutorialCycle == TutorialCycle.ExecuteMove) &&
                        (player1.GetCurrentAnim() == (int)XyMoves.LowHardAttack1))
                    {
                        curTutorialCycle = TutorialCycle.Completion;
                        ALLETIX.Alletix.Instance.Audio.PlaySound("PartialComplete");
                        curCycleStart = ALLETIX.Alletix.Instance.GetTime();
                    }
                    break;
                // LowHardAttack2 comes from Down with B2, and also from Down with B1 and B2, which
                // also passes here.
                case TutorialMoves.eCrouchingHardAttack2:
                    if ((UpdateTutorial(XyMoves.LowHardAttack2, "Low Hard Attack 2", "Hit Down + X")) &&
                        (curTutorialCycle == TutorialCycle.ExecuteMove) &&
                        (player1.GetCurrentAnim() == (int)XyMoves.LowHardAttack2))
                    {
                        curTutorialCycle = TutorialCycle.Completion;
                        ALLETIX.Alletix.Instance.Audio.PlaySound("PartialComplete");
                        curCycleStart = ALLETIX.Alletix.Instance.GetTime();
                    }
                    break;
                // AirQuickAttack1 is started by B1 or B3 while player1's current set is airborne,
                // so the player has to jump first.
                case TutorialMoves.eAirAttack1:
                    if ((UpdateTutorial(XyMoves.AirQuickAttack1, "Air Quick Attack", "Hit Up Then X")) &&
                        (curTutorialCycle == TutorialCycle.ExecuteMove) &&
                        (player1.GetCurrentAnim() == (int)XyMoves.AirQuickAttack1))
                    {
                        curTutorialCycle = TutorialCycle.Completion;
                        ALLETIX.Alletix.Instance.Audio.PlaySound("PartialComplete");
                        curCycleStart = ALLETIX.Alletix.Instance.GetTime();
                    }
                    break;
                // AirQuickAttack2 is started by B2 or B4 while airborne.
                case TutorialMoves.eAirAttack2:
                    if ((UpdateTutorial(XyMoves.AirQuickAttack2, "Air Hard Attack", "Hit Up Then A")) &&
                        (curTutorialCycle == TutorialCycle.ExecuteMove) &&
                        (player1.GetCurrentAnim() == (int)XyMoves.AirQuickAttack2))
                    {
                        curTutorialCycle = TutorialCycle.Completion;
                        ALLETIX.Alletix.Instance.Audio.PlaySound("PartialComplete");
                        curCycleStart = ALLETIX.Alletix.Instance.GetTime();
                    }
                    break;
                // Special1 is started by B1 while pushing toward the opponent. Which stick
                // direction counts as forward depends on which side of the opponent player1
                // stands.
                case TutorialMoves.eSpecial1:
                    if ((UpdateTutorial(XyMoves.Special1, "Special 1", "Hit Forward + A")) &&
                        (curTutorialCycle == TutorialCycle.ExecuteMove) &&
                        (player1.GetCurrentAnim() == (int)XyMoves.Special1))
                    {
                        curTutorialCycle = TutorialCycle.Completion;
                        ALLETIX.Alletix.Instance.Audio.PlaySound("PartialComplete");
                        curCycleStart = ALLETIX.Alletix.Instance.GetTime();
                    }
                    break;
                // Special2 is started by B2 while pushing toward the opponent.
                case TutorialMoves.eSpecial2:
                    if ((UpdateTutorial(XyMoves.Special2, "Special 2", "Hit Forward + B")) &&
                        (curTutorialCycle == TutorialCycle.ExecuteMove) &&
                        (player1.GetCurrentAnim() == (int)XyMoves.Special2))
                    {
                        curTutorialCycle = TutorialCycle.Completion;
                        ALLETIX.Alletix.Instance.Audio.PlaySound("PartialComplete");
                        curCycleStart = ALLETIX.Alletix.Instance.GetTime();
                    }
                    break;
                // Super1 needs B4 and B2 together while pushing toward the opponent.
                case TutorialMoves.eSuper1:
                    if ((UpdateTutorial(XyMoves.Super1, "Super", "Hit Foward +B+Y")) &&
                        (curTutorialCycle == TutorialCycle.ExecuteMove) &&
                        (player1.GetCurrentAnim() == (int)XyMoves.Super1))
                    {
                        curTutorialCycle = TutorialCycle.Completion;
                        ALLETIX.Alletix.Instance.Audio.PlaySound("PartialComplete");
                        curCycleStart = ALLETIX.Alletix.Instance.GetTime();
                    }
                    break;
                // GroundRoll is started by L2, which UpdateFighterControl tests right after R2 and
                // before any other input.
                case TutorialMoves.eShadowEvade:
                    if ((UpdateTutorial(XyMoves.GroundRoll, "Shadow Evade", "Hit L2")) &&
                        (curTutorialCycle == TutorialCycle.ExecuteMove) &&
                        (player1.GetCurrentAnim() == (int)XyMoves.GroundRoll))
                    {
                        curTutorialCycle = TutorialCycle.Completion;
                        ALLETIX.Alletix.Instance.Audio.PlaySound("PartialComplete");
                        curCycleStart = ALLETIX.Alletix.Instance.GetTime();
                    }
                    break;
                // Dance1 is started by R2, the first input UpdateFighterControl tests, so it
                // overrides anything else pressed in that frame.
                case TutorialMoves.eFunkRecharge:
                    if ((UpdateTutorial(XyMoves.Dance1, "Funk Recharge", "Hit R2")) &&
                        (curTutorialCycle == TutorialCycle.ExecuteMove) &&
                        (player1.GetCurrentAnim() == (int)XyMoves.Dance1))
                    {
                        curTutorialCycle = TutorialCycle.Completion;
                        ALLETIX.Alletix.Instance.Audio.PlaySound("PartialComplete");
                        curCycleStart = ALLETIX.Alletix.Instance.GetTime();
                    }
                    break;
                // This step checks the recorded combo instead of the current set. curComboMove >=
                // 4 is tested before any indexing, so curCombo[0..3] are read only once four moves
                // are recorded, and only those first four entries matter. Example: with no
                // direction held, B3, B1, B4, B2 start HighQuickAttack1, HighQuickAttack2,
                // HighHardAttack1, HighHardAttack2. If they are recorded in that order, the step
                // passes.
                case TutorialMoves.eStandingCombo:
                    if ((UpdateTutorial(XyMoves.HighKickPunchCombo, "High 4 Hit Combo", "Hit R2")) &&
                        (curTutorialCycle == TutorialCycle.ExecuteMove) &&
                        (curComboMove >= 4) && (curCombo[0] == (int)XyMoves.HighQuickAttack1) && (curCombo[1] == (int)XyMoves.HighQuickAttack2) 
                        && (curCombo[2] == (int)XyMoves.HighHardAttack1) && (curCombo[3] == (int)XyMoves.HighHardAttack2))
                    {
                        curTutorialCycle = TutorialCycle.Completion;
                        ALLETIX.Alletix.Instance.Audio.PlaySound("PartialComplete");
                        curCycleStart = ALLETIX.Alletix.Instance.GetTime();
                    }
                    break;
                // This is the same four-entry check with the low sets, that is B3, B1, B4, B2 each
                // pressed with Down held and no R1.
                case TutorialMoves.eCrouchingCombo:
                    if ((UpdateTutorial(XyMoves.LowKickPunchCombo, "Low 4 Hit Combo", "Hit R2")) &&
                        (curTutorialCycle == TutorialCycle.ExecuteMove) &&
                        (curComboMove >= 4) && (curCombo[0] == (int)XyMoves.LowQuickAttack1) && (curCombo[1] == (int)XyMoves.LowQuickAttack2)
                        && (curCombo[2] == (int)XyMoves.LowHardAttack1) && (curCombo[3] == (int)XyMoves.LowHardAttack2))
                    {
                        curTutorialCycle = TutorialCycle.Completion;
                        ALLETIX.Alletix.Instance.Audio.PlaySound("PartialComplete");
                        curCycleStart = ALLETIX.Alletix.Instance.GetTime();
                    }
                    break;
                // The first three entries match the standing combo, and the fourth must be
                // Special1, which is a forward push with B1.
                case TutorialMoves.eStandingSpecialCombo:
                    if ((UpdateTutorial(XyMoves.Special1Combo, "Special1 Combo", "Hit R2")) &&
                        (curTutorialCycle == TutorialCycle.ExecuteMove) &&
                        (curComboMove >= 4) && (curCombo[0] == (int)XyMoves.HighQuickAttack1) && (curCombo[1] == (int)XyMoves.HighQuickAttack2)
                        && (curCombo[2] == (int)XyMoves.HighHardAttack1) && (curCombo[3] == (int)XyMoves.Special1))
                    {
                        curTutorialCycle = TutorialCycle.Completion;
                        ALLETIX.Alletix.Instance.Audio.PlaySound("PartialComplete");
                        curCycleStart = ALLETIX.Alletix.Instance.GetTime();
                    }
                    break;
                // The first three entries match the standing combo, and the fourth must be
                // Special2, which is a forward push with B2.
                case TutorialMoves.eStandingCrouchinCombo:
                    if ((UpdateTutorial(XyMoves.Special2Combo, "Special2 Combo", "Hit R2")) &&
                        (curTutorialCycle == TutorialCycle.ExecuteMove) &&
                        (curComboMove >= 4) && (curCombo[0] == (int)XyMoves.HighQuickAttack1) && (curCombo[1] == (int)XyMoves.HighQuickAttack2)
                        && (curCombo[2] == (int)XyMoves.HighHardAttack1) && (curCombo[3] == (int)XyMoves.Special2))
                    {
                        curTutorialCycle = TutorialCycle.Completion;
                        ALLETIX.Alletix.Instance.Audio.PlaySound("PartialComplete");
                        curCycleStart = ALLETIX.Alletix.Instance.GetTime();
                    }
                    break;
                // The first three entries match the standing combo and the fourth must be Super1.
                // This case alone stops the music and plays FullComplete instead of
                // PartialComplete.
                case TutorialMoves.eSuperCombo:
                    if ((UpdateTutorial(XyMoves.SuperCombo, "Super Combo", "Hit R2")) &&
                        (curTutorialCycle == TutorialCycle.ExecuteMove) &&
                        (curComboMove >= 4) && (curCombo[0] == (int)XyMoves.HighQuickAttack1) && (curCombo[1] == (int)XyMoves.HighQuickAttack2)
                        && (curCombo[2] == (int)XyMoves.HighHardAttack1) && (curCombo[3] == (int)XyMoves.Super1))
                    {
                        curTutorialCycle = TutorialCycle.Completion;
                        ALLETIX.Alletix.Instance.Audio.StopMusic();
                        ALLETIX.Alletix.Instance.Audio.PlaySound("FullComplete");
                        curCycleStart = ALLETIX.Alletix.Instance.GetTime();
                    }
                    break;
                // Any other value does nothing here, but the progress bar and combo recorder below
                // still run.
                default:
                    break;
            }

            // The counter prints the enum's integer value as the number of steps done. For
            // example, value 5 with a count of 22 prints "Completed 5/22". On the finish panel the
            // value is at least the count. After the finish panel resets the index, this same
            // frame already shows the reset value.
            int curMove = (int)curTutorialMove;
            int maxMoves = (int)TutorialMoves.eNbrTutorialMoves;
            vPosition = new Vector2(500, 60);
            ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkWide, new Color(0, 0, 255, 105), vPosition, new Vector2(400, 80), false, true);
            ALLETIX.Alletix.Instance.drawFont("Completed " + curMove + "/" + maxMoves, Color.Orange, vPosition, new Vector2(0.7f, 0.7f), true, true);
            // UpdateComboRecorder runs last, so the combo checks above read curCombo as it stood
            // before this frame's call.
            UpdateComboRecorder(gameTime);            
        }

        /// <summary>
        /// Reads one pad and starts a move for the fighter that pad controls. Every branch except
        /// the high block returns right after SetAnim, so the first matching test wins. The order
        /// of priority is R2 and L2, forward specials, air attacks, jumps, crouch moves, R1/L1
        /// runs, blocks, walks, the return to idle and then standing attacks. Reordering these
        /// tests changes which move a combined input produces.
        /// </summary>
        private void UpdateFighterControl(GameTime gameTime, PlayerIndex playerControl, bool online = false)
        {            
            Fighter localFighter = player1;
            Fighter remoteFighter = player2;

            // Online, the side depends only on GameCreator, not on playerControl: the creator owns
            // player1 and the other machine owns player2. Offline, PlayerTwoControl drives player2
            // and any other index keeps player1.
            if (online)
            {
                if (GameCreator)
                {
                    localFighter = player1;
                    remoteFighter = player2;
                }
                else
                {
                    localFighter = player2;
                    remoteFighter = player1;
                }
            }
            else if (playerControl == PlayerTwoControl)
            {
                localFighter = player2;
                remoteFighter = player1;
            }

            // This is passed to every direction and button test except the R2 and L2 tests, and it
            // is true for the whole method.
            bool joystickSelect = true;

            // AIControl1 ends input parsing for any playerControl, including calls made for player
            // two.
            if (AIControl1)
            {
                return; //Don't parse controller
            }

            // R2 and L2 are tested first and take false instead of joystickSelect. Whichever is
            // down overrides every other input in the frame.
            if (inputState.IsR2Pressed(playerControl, false))
            {                
                localFighter.SetAnim((int)XyMoves.Dance1);
                return;
            }
            else if (inputState.IsL2Pressed(playerControl, false))
            {
                localFighter.SetAnim((int)XyMoves.GroundRoll);
                return;
            }

            

            // isFacingRight is true when the local fighter is at or to the right of the opponent
            // on X, so pushing toward the opponent means pushing Left. Example: local X 4 and
            // remote X -2 give true, and equal X also gives true.
            bool isFacingRight = true;
            if (localFighter.posOrient.position.X < remoteFighter.posOrient.position.X)
            {
                isFacingRight = false;
            }



            // triedF1 marks a push toward the opponent and triedB1 a push away from it. With the
            // example above, Left sets triedF1 and Right sets triedB1.
            bool triedF1 = false;
            if ((isFacingRight) && inputState.IsLeft(playerControl, joystickSelect))
            {
                triedF1 = true;
            }
            else if ((!isFacingRight) && inputState.IsRight(playerControl, joystickSelect))
            {
                triedF1 = true;
            }


            bool triedB1 = false;
            if ((isFacingRight) && inputState.IsRight(playerControl, joystickSelect))
            {
                triedB1 = true;
            }
            else if ((!isFacingRight) && inputState.IsLeft(playerControl, joystickSelect))
            {
                triedB1 = true;
            }

               
            // Forward specials are tested before air attacks. A forward push with B1 or B2 in the
            // air therefore starts a special, not an air attack.
            if (triedF1)
            {
                // The two-button special must be tested before the single-button ones. Otherwise
                // B2 alone would match first and the super could never fire.
                if (inputState.IsB4Pressed(playerControl, joystickSelect) &&
                    inputState.IsB2Pressed(playerControl, joystickSelect))
                {
                    localFighter.SetAnim((int)XyMoves.Super1);
                    return;
                }
                else if (inputState.IsB1Pressed(playerControl, joystickSelect))
                {                    
                    localFighter.SetAnim((int)XyMoves.Special1);
                    return;
                }
                else if (inputState.IsB2Pressed(playerControl, joystickSelect))
                {
                    localFighter.SetAnim((int)XyMoves.Special2);
                    return;
                }
            }

            // While airborne, any face button starts an air attack and returns. The jump, crouch
            // and standing tests below never run mid-air while a button is down.
            if (localFighter.GetCurrentSet().standingState == XyAnimSpace.XyAnimStandingState.eAir)
            {
                if (inputState.IsB1Pressed(playerControl, joystickSelect) || 
                    inputState.IsB3Pressed(playerControl, joystickSelect))
                {
                    localFighter.SetAnim((int)XyMoves.AirQuickAttack1);
                    return;
                }
                else if (inputState.IsB2Pressed(playerControl, joystickSelect) ||
                         inputState.IsB4Pressed(playerControl, joystickSelect))
                {                    
                    localFighter.SetAnim((int)XyMoves.AirQuickAttack2);
                    return;
                }
            }

            // Only R1 blocks jumping, so with L1 alone Up still jumps. Forward beats backward,
            // which beats straight up, when both flags could apply.
            if (!inputState.IsR1Pressed(playerControl, joystickSelect))
            {
                if (inputState.IsUp(playerControl, joystickSelect) && triedF1)
                {                    
                    localFighter.SetAnim((int)XyMoves.JumpForward);
                    return;
                }
                else if (inputState.IsUp(playerControl, joystickSelect) && triedB1)
                {
                    localFighter.SetAnim((int)XyMoves.JumpBackward);
                    return;
                }
                else if (inputState.IsUp(playerControl, joystickSelect))
                {
                    localFighter.SetAnim((int)XyMoves.JumpUp);
                    return;
                }
            }

            // Down without R1 always returns from this block, with or without a button, so no test
            // below ever sees plain Down. B1 with B2 is tested before B1 or B2 alone for the same
            // reason given for the super.
            if (inputState.IsDown(playerControl, joystickSelect) && (!inputState.IsR1Pressed(playerControl, joystickSelect)))
            {                
                if (inputState.IsB1Pressed(playerControl, joystickSelect) &&
                    inputState.IsB2Pressed(playerControl, joystickSelect))
                {
                    // inPowerBreaker and the BlockBreaker sound follow only when SetAnim returns
                    // true, so a refused set leaves the flag as it was.
                    if (localFighter.SetAnim((int)XyMoves.LowHardAttack2))
                    {
                        ALLETIX.Alletix.Instance.Audio.PlaySound("BlockBreaker");
                        localFighter.inPowerBreaker = true;
                    }
                    return;
                }
                else if (inputState.IsB3Pressed(playerControl, joystickSelect))
                {
                    localFighter.SetAnim((int)XyMoves.LowQuickAttack1);
                    return;
                }
                else if (inputState.IsB1Pressed(playerControl, joystickSelect))
                {
                    localFighter.SetAnim((int)XyMoves.LowQuickAttack2);
                    return;
                }
                else if (inputState.IsB4Pressed(playerControl, joystickSelect))
                {
                    localFighter.SetAnim((int)XyMoves.LowHardAttack1);
                    return;
                }
                else if (inputState.IsB2Pressed(playerControl, joystickSelect))
                {
                    localFighter.SetAnim((int)XyMoves.LowHardAttack2);
                    return;
                }
                else
                {
                    // Down with no button holds the crouch. Looping is forced on the crouch set so the
                    // crouch does not end while Down stays held. It is set after SetAnim on the
                    // shared set object.
                    localFighter.SetAnim((int)XyMoves.IdleCrouching);
                    localFighter.animContainer.animSets[(int)XyMoves.IdleCrouching].looping = true;                    
                    return;
                }
            }
            else if ((inputState.IsR1Pressed(playerControl, joystickSelect)||
                inputState.IsL1Pressed(playerControl,joystickSelect))&& (inputState.IsRight(playerControl, joystickSelect)))
            {
                // With R1 or L1 held, the stick turns the fighter to a fixed yaw in radians before
                // the looping Run set. 1.54 is about a quarter turn, 3.14 about a half turn
                // and 0 faces the default way. Right, Left, Down and Up are tested in that order,
                // so diagonals resolve to the earlier one.
                localFighter.posOrient.eulerRot.Y = 1.54f;
                localFighter.SetAnim((int)XyMoves.Run);
                localFighter.animContainer.animSets[(int)XyMoves.Run].looping = true;
                return;
            }
            else if ((inputState.IsR1Pressed(playerControl, joystickSelect)||
                inputState.IsL1Pressed(playerControl,joystickSelect)) && (inputState.IsLeft(playerControl, joystickSelect)))
            {
                localFighter.posOrient.eulerRot.Y = -1.54f;
                localFighter.SetAnim((int)XyMoves.Run);
                localFighter.animContainer.animSets[(int)XyMoves.Run].looping = true;
                return;
            }
            else if ((inputState.IsR1Pressed(playerControl, joystickSelect)||
                inputState.IsL1Pressed(playerControl,joystickSelect)) && (inputState.IsDown(playerControl, joystickSelect)))
            {
                localFighter.posOrient.eulerRot.Y = 0.0f;
                localFighter.SetAnim((int)XyMoves.Run);
                localFighter.animContainer.animSets[(int)XyMoves.Run].looping = true;
                return;
            }
            else if ((inputState.IsR1Pressed(playerControl, joystickSelect)||
                inputState.IsL1Pressed(playerControl,joystickSelect)) && (inputState.IsUp(playerControl, joystickSelect)))
            {
                localFighter.posOrient.eulerRot.Y = 3.14f;
                localFighter.SetAnim((int)XyMoves.Run);
                localFighter.animContainer.animSets[(int)XyMoves.Run].looping = true;
                return;
            }
            else if ((inputState.IsR1Pressed(playerControl, joystickSelect)||
                inputState.IsL1Pressed(playerControl,joystickSelect)) && ((localFighter.animContainer.currentSet == (int)XyMoves.Run) ||
                (localFighter.animContainer.currentSet == (int)XyMoves.StepForward) ||
                (localFighter.animContainer.currentSet == (int)XyMoves.StepBackward) ||
                (localFighter.animContainer.currentSet == (int)XyMoves.IdleCrouching)))
            {                
                // With R1 or L1 held and no direction, any Run, step or crouch set drops straight
                // to IdleStanding and the frame ends. This stops a run once the stick is released.
                localFighter.SetAnim((int)XyMoves.IdleStanding);
                return;
            }

            // defending becomes true only when the opponent's current set is an air, high or low
            // attack and the local fighter is standing or crouching. Once it is true, walking is
            // skipped this frame even if back is not held.
            bool defending = false;

            if ((remoteFighter.GetCurrentSet().animType == XyAnimSpace.XyAnimType.eAttackAir) ||
                (remoteFighter.GetCurrentSet().animType == XyAnimSpace.XyAnimType.eAttackHigh) ||
                (remoteFighter.GetCurrentSet().animType == XyAnimSpace.XyAnimType.eAttackLow))
            {
                if ((localFighter.GetCurrentSet().standingState == XyAnimSpace.XyAnimStandingState.eStanding) ||
                    (localFighter.GetCurrentSet().standingState == XyAnimSpace.XyAnimStandingState.eCrouching))
                {
                    defending = true;
                    // triedB2 repeats the away-from-opponent test used for triedB1, now inside the
                    // defending case.
                    bool triedB2 = false;

                    if ((isFacingRight) && inputState.IsRight(playerControl, joystickSelect))
                    {
                        triedB2 = true;
                    }
                    else if ((!isFacingRight) && inputState.IsLeft(playerControl, joystickSelect))
                    {
                        triedB2 = true;
                    }


                    // Holding back blocks: low if Down is also held, high otherwise. The
                    // high block does not return, so the button checks further down can still
                    // replace it in the same frame.
                    if ((triedB2) && (localFighter.GetCurrentSet().standingState != XyAnimSpace.XyAnimStandingState.eAir))
                    {
                        if (inputState.IsDown(playerControl, joystickSelect))
                        {                            
                            localFighter.SetAnim((int)XyMoves.BlockLowHold);
                            return;
                        }
                        else
                        {                            
                            localFighter.SetAnim((int)XyMoves.BlockHighHold);
                        }
                    }

                }
            }

            // Walking is relative to the opponent: toward them is StepForward, away is StepBackward, mirrored
            // by facing.
            if (!defending && isFacingRight)
            {
                if (inputState.IsLeft(playerControl, joystickSelect))
                {                    
                    localFighter.SetAnim((int)XyMoves.StepForward);
                    return;
                }
                else if (inputState.IsRight(playerControl, joystickSelect))
                {                    
                    localFighter.SetAnim((int)XyMoves.StepBackward);
                    return;
                }
            }
            else if (!defending)
            {
                if (inputState.IsRight(playerControl, joystickSelect))
                {                    
                    localFighter.SetAnim((int)XyMoves.StepForward);
                    return;
                }
                else if (inputState.IsLeft(playerControl, joystickSelect))
                {                    
                    localFighter.SetAnim((int)XyMoves.StepBackward);
                    return;
                }
            }

            // When no direction is held, movement and crouch sets go back to IdleStanding. This is what
            // stops walking or crouching once the stick is released.
            if ((localFighter.animContainer.currentSet == (int)XyMoves.Run) || (localFighter.animContainer.currentSet == (int)XyMoves.StepForward)||
                (localFighter.animContainer.currentSet == (int)XyMoves.StepBackward) || (localFighter.animContainer.currentSet == (int)XyMoves.IdleCrouching))
            {                
                localFighter.SetAnim((int)XyMoves.IdleStanding);
                return;
            }

            // With Down held, this returns without a move, so Down never combines with the
            // standing attacks below.
            if (inputState.IsDown(playerControl, joystickSelect))
            {
                return;
            }
            else if (inputState.IsB1Pressed(playerControl, joystickSelect) &&
                inputState.IsB2Pressed(playerControl, joystickSelect))
            {
                // B1 with B2 must be tested before the single B1 and B2 tests, or B1 alone would
                // match first. As in the crouching version, the flag and sound follow only a
                // successful SetAnim.
                if (localFighter.SetAnim((int)XyMoves.HighHardAttack2))
                {
                    ALLETIX.Alletix.Instance.Audio.PlaySound("BlockBreaker");
                    localFighter.inPowerBreaker = true;
                }
                return;
            }
            else if (inputState.IsB3Pressed(playerControl, joystickSelect))
            {                
                // Single buttons map to the standing chain. B3, B1, B4 and B2 give
                // HighQuickAttack1, HighQuickAttack2, HighHardAttack1 and HighHardAttack2, the
                // order the standing combo tutorial step checks for.
                localFighter.SetAnim((int)XyMoves.HighQuickAttack1);
                return;
            }
            else if (inputState.IsB1Pressed(playerControl, joystickSelect))
            {                
                localFighter.SetAnim((int)XyMoves.HighQuickAttack2);
                return;
            }
            else if (inputState.IsB4Pressed(playerControl, joystickSelect))
            {                
                localFighter.SetAnim((int)XyMoves.HighHardAttack1);
                return;
            }
            else if (inputState.IsB2Pressed(playerControl, joystickSelect))
            {                
                localFighter.SetAnim((int)XyMoves.HighHardAttack2);
                return;
            }
            else
            {
                return;
            }
           
        }

        /// <summary>
        /// Turns each fighter toward the other only while its current set's allowSetFacing is true,
        /// so sets with it false keep their heading. player1 is turned first, and player2 then aims
        /// at player1's position.
        /// </summary>
        private void UpdateFighterFacing()
        {
            if (player1.GetCurrentSet().allowSetFacing)
            {
                player1.setFacing(player2.posOrient.position);
            }

            if (player2.GetCurrentSet().allowSetFacing)
            {
                player2.setFacing(player1.posOrient.position);
            }
        }



        /// <summary>
        /// Clamps both fighters to X in [-30, 30] and Z in [-0.1, 0.1], which keeps them on a
        /// narrow strip along X. Example: X 32.5 becomes 30 and Z -0.4 becomes -0.1, while X -12 is
        /// left alone.
        /// </summary>
        private void ConfineFighters()
        {
            float zLimit = 0.1f;            
            float xLimit = 30.0f;           
            if (player1.posOrient.position.X < -xLimit)
            {
                player1.posOrient.position.X = -xLimit;
            }
            if (player1.posOrient.position.X > xLimit)
            {
                player1.posOrient.position.X = xLimit;
            }
            if (player1.posOrient.position.Z < -zLimit)
            {
                player1.posOrient.position.Z = -zLimit;
            }
            if (player1.posOrient.position.Z > zLimit)
            {
                player1.posOrient.position.Z = zLimit;
            }

            if (player2.posOrient.position.X < -xLimit)
            {
                player2.posOrient.position.X = -xLimit;
            }
            if (player2.posOrient.position.X > xLimit)
            {
                player2.posOrient.position.X = xLimit;
            }
            if (player2.posOrient.position.Z < -zLimit)
            {
                player2.posOrient.position.Z = -zLimit;
            }
            if (player2.posOrient.position.Z > zLimit)
            {
                player2.posOrient.position.Z = zLimit;
            }

            // syncExtra is called only after every clamp on both fighters, so it sees the clamped
            // positions.
            player1.syncExtra();
            player2.syncExtra();

        }

        /// <summary>
        /// Passes the fighter and mProjMan to fighterInit.UpdateSpecial.
        /// </summary>
        private void UpdateFighterSpecials(Fighter fighter)
        {
            fighterInit.UpdateSpecial(fighter, mProjMan);
        }

        /// <summary>
        /// AI runs only for a fighter flagged AIControlled and only while its opponent isAlive.
        /// Once the opponent is dead, this method stops calling UpdateAI.
        /// </summary>
        private void UpdateFighterAI(Fighter fighter, Fighter opponent)
        {
            if ((fighter.AIControlled) && (opponent.isAlive()))
            {
                fighterInit.UpdateAI(fighter, opponent, mProjMan);
            }
        }

       
        /// <summary>
        /// This does nothing but call the base. Game logic runs from Draw through UpdateState.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {   
            base.Update(gameTime);
        }

        /// <summary>
        /// Draw both advances and renders the game. It refreshes the shared graphics values, then
        /// calls UpdateState. Because state moves forward here, any frame the framework skips
        /// drawing to catch up also skips the game update.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice device = graphics.GraphicsDevice;
            // The aspect ratio comes from the viewport, so 1280 by 720 gives about 1.78. It is
            // recomputed each frame, so a viewport change takes effect on the next draw.
            ALLETIX.Alletix.Instance.graphics.aspectRatio = (float)device.Viewport.Width /
                                             (float)device.Viewport.Height;            
            // gameTime is stored on the shared instance before UpdateState, so code reading it
            // during the update gets this frame's time.
            ALLETIX.Alletix.Instance.gameTime = gameTime;

            // Diagnostics are cleared before the frame's work, so entries gathered during
            // UpdateState belong to this frame alone.
            ALLETIX.Alletix.Instance.diagnostics.clear();

            graphics.PreferMultiSampling = false;
            // DepthStencilState.None turns off depth testing and depth writes for what is drawn
            // after it, unless other code sets another state.
            device.DepthStencilState = DepthStencilState.None;

            
           
            UpdateState(gameTime);

            base.Draw(gameTime);
        }

        /// <summary>
        /// Places the camera 20 units out along +Z at height 5, looking level at (0,5,0). It then
        /// loads the Cell texture, creates the SpriteBatch on the graphics device and loads the
        /// three effects.
        /// </summary>
        void LoadShaders()
        {            
            ALLETIX.Alletix.Instance.graphics.eyePoint = new Vector3(0, 5, 20);
            ALLETIX.Alletix.Instance.graphics.lookAt = new Vector3(0, 5, 0);
            cell = Content.Load<Texture2D>("Content/Cell");
            spriteBatch = new SpriteBatch(graphics.GraphicsDevice);           
            
            toonEffect = content.Load<Effect>("Content/CartoonEffect");
            distortEffect = content.Load<Effect>("Content/Distorters");
            trailEffect = content.Load<Effect>("Content/TrailEffect");

        }


        /// <summary>
        /// Loads the PurpleMountain scene for the menus without starting any music, unlike
        /// LoadScene.
        /// </summary>
        void LoadUIScene()
        {            
            ALLETIX.Alletix.Instance.GetRandomNumber((int)XyGameScenes.NbrScenes);

            mScene.LoadScene(XyGameScenes.PurpleMountain);
        }

        /// <summary>
        /// Loads the scene and starts its track. The value PlayMusic returns is stored in
        /// SceneMusic at the scene's index, then copied to CurrentMusic, and the index is returned.
        /// Example: CityPark plays TheChase and returns (int)XyGameScenes.CityPark. SceneMusic
        /// needs an entry for every scene index passed in.
        /// </summary>
        int LoadScene(XyGameScenes scene)
        {
            switch (scene)
            {
                case XyGameScenes.Slabtown:
                    mScene.LoadScene(XyGameScenes.Slabtown);
                    SceneMusic[(int)scene] = ALLETIX.Alletix.Instance.Audio.PlayMusic("OffBeat");
                    break;
                case XyGameScenes.Oakdale:
                    mScene.LoadScene(XyGameScenes.Oakdale);
                    SceneMusic[(int)scene] = ALLETIX.Alletix.Instance.Audio.PlayMusic("Kickit");
                    break;
                case XyGameScenes.CityCenter:
                    mScene.LoadScene(XyGameScenes.CityCenter);
                    SceneMusic[(int)scene] = ALLETIX.Alletix.Instance.Audio.PlayMusic("Interesting");
                    break;
                case XyGameScenes.Cinema6:
                    mScene.LoadScene(XyGameScenes.Cinema6);
                    SceneMusic[(int)scene] = ALLETIX.Alletix.Instance.Audio.PlayMusic("Where");
                    break;
                case XyGameScenes.BallCourt:
                    mScene.LoadScene(XyGameScenes.BallCourt);
                    SceneMusic[(int)scene] = ALLETIX.Alletix.Instance.Audio.PlayMusic("FingerRoll");                    
                    break;
                case XyGameScenes.CityPark:
                    mScene.LoadScene(XyGameScenes.CityPark);
                    SceneMusic[(int)scene] = ALLETIX.Alletix.Instance.Audio.PlayMusic("TheChase");
                    break;
                case XyGameScenes.Ellenwood:
                    mScene.LoadScene(XyGameScenes.Ellenwood);
                    SceneMusic[(int)scene] = ALLETIX.Alletix.Instance.Audio.PlayMusic("Hoodie");
                    break;
                case XyGameScenes.GoldenGate:
                    mScene.LoadScene(XyGameScenes.GoldenGate);
                    SceneMusic[(int)scene] = ALLETIX.Alletix.Instance.Audio.PlayMusic("Precipice");
                    break;
                case XyGameScenes.PurpleMountain:
                    mScene.LoadScene(XyGameScenes.PurpleMountain);
                    SceneMusic[(int)scene] = ALLETIX.Alletix.Instance.Audio.PlayMusic("PurpleMountain");
                break;
            };
            
      
            // This is read after the switch, so a scene value with no case loads nothing and takes
            // whatever SceneMusic already holds at that index.
            CurrentMusic = SceneMusic[(int)scene];
            return (int)scene;
            

        }

        /// <summary>
        /// i is cast straight to XyGameFighters, so callers must pass a value that names a fighter.
        /// </summary>
        void LoadFighter(Fighter fighter,int i)
        {     
            fighterInit.InitFighter(fighter, (XyGameFighters)i);            
        }

        /// <summary>
        /// Fills color in place through ref, with random RGB and an opaque alpha of 1. dimmer
        /// halves each channel, so a draw of 6200 gives 0.62 × 0.5 = 0.31. If
        /// GetRandomNumber(10000) returns 0 to 9999, every channel stays below 0.5.
        /// </summary>
        protected void InitColor(ref Vector4 color)
        {
            float dimmer = 0.5f;
           
            color.X = ((float)ALLETIX.Alletix.Instance.GetRandomNumber(10000)/10000.0f) * dimmer;
            color.Y = ((float)ALLETIX.Alletix.Instance.GetRandomNumber(10000) / 10000.0f) * dimmer;
            color.Z = ((float)ALLETIX.Alletix.Instance.GetRandomNumber(10000) / 10000.0f) * dimmer;
            color.W = 1.0f;
        }
    }
}
