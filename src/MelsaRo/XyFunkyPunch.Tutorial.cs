/*
 * Draws one step of a move tutorial each frame and advances its timed state machine. Each call
 * draws the description banner, then the part for the current TutorialCycle: a READY screen that
 * places both fighters, an execute phase that either draws the move's input or drives player2 as
 * an attacker in block lessons, and a completion banner that moves on to the next TutorialMoves
 * value. Then come a right-hand input hint chosen by the move and a left-hand note chosen by
 * matching descStr exactly. curTutorialCycle and curTutorialMove are shared with the caller, and
 * phase timing is read from curCycleStart, which this method never sets.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MelsaRo
{
    public partial class XyFunkyPunch : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Renders the tutorial for move with caption descStr and returns true only if
        /// curTutorialCycle is ExecuteMove at the end of the call; moveStr is not read here.
        /// </summary>
        private bool UpdateTutorial(XyMoves move, string descStr, string moveStr)
        {
            Vector2 labelPos = new Vector2(500.0f, 600.0f);
            // The description banner is drawn in every phase, before the switch, so it shows under
            // every other element; it is a semi-transparent blue 400x80 sprite centred at
            // (500,600) with descStr drawn at half scale on it.
            ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkWide, new Color(0, 0, 255, 105), labelPos, new Vector2(400.0f, 80.0f), false, true);
            ALLETIX.Alletix.Instance.drawFont(descStr, Color.SkyBlue, labelPos, new Vector2(0.5f, 0.5f), true, true);

            // Only Description and Completion move the state forward, each after its own delay
            // counted from curCycleStart; ExecuteMove never changes the cycle here.
            switch (curTutorialCycle)
            {
                // READY phase: resets both fighters to a fixed face-off each frame, so anything
                // that moved them before this phase is undone until the delay passes.
                case TutorialCycle.Description:
                    {
                        labelPos = new Vector2(500.0f, 500.0f);
                        ALLETIX.Alletix.Instance.drawFont("READY", Color.LightSkyBlue, labelPos - new Vector2(0.0f, 200.0f), new Vector2(0.75f, 0.75f), true, true);

                        // Half of the gap between the fighters: 2.5 puts them 5 units apart, and
                        // the block lessons use 5.0, putting them 10 apart, so player2 must first
                        // close in during ExecuteMove.
                        float dist = 2.5f;
                        if (curTutorialMove == TutorialMoves.eBlockHigh || curTutorialMove == TutorialMoves.eBlockHigh2 || curTutorialMove == TutorialMoves.eBlockLow || curTutorialMove == TutorialMoves.eBlockLow2)
                        {
                            dist = 5.0f;
                        }

                        // The two fighters get opposite Y rotations of 1.54 so they turn toward
                        // each other, player1 on the negative X side and player2 on the positive
                        // side.
                        player1.scale = new Vector3(1.0f, 1.0f, 1.0f);
                        player1.posOrient.eulerRot.Y = 1.54f;
                        player1.posOrient.position = new Vector3(-dist, 0.0f, 0.0f);

                        player2.scale = new Vector3(1.0f, 1.0f, 1.0f);
                        player2.posOrient.eulerRot.Y = -1.54f;
                        player2.posOrient.position = new Vector3(dist, 0.0f, 0.0f);

                        // After more than 2 seconds past curCycleStart the cycle steps to the next
                        // enum value; because the return check comes after the switch, the call
                        // that makes the step already returns true.
                        if ((curCycleStart + 2.0) < ALLETIX.Alletix.Instance.GetTime()) 
                        {
                            curTutorialCycle = curTutorialCycle + 1;
                        }

                        break;
                    }
                // Execute phase: block lessons animate player2 as the opponent, and every other
                // lesson draws the move's input with DrawMove.
                case TutorialCycle.ExecuteMove:
                    {
                        // The default "Hit" position is (450,540); the shift to X 370 below
                        // applies to combo moves.
                        labelPos = new Vector2(450.0f, 540.0f);
                        // The combo moves, from eStandingCombo on, draw the "Hit" label 80 pixels
                        // further left, so this depends on the order of the TutorialMoves values.
                        if (curTutorialMove >= TutorialMoves.eStandingCombo)
                        {
                            labelPos.X = 370.0f;
                        }

                        ALLETIX.Alletix.Instance.drawFont("Hit", Color.LightSkyBlue, labelPos, new Vector2(0.6f, 0.6f), true, true);

                        {
                            // For the plain high and low blocks, player2 steps forward while more
                            // than 5 units from player1, then plays one hard attack:
                            // HighHardAttack2 for eBlockHigh and LowHardAttack2 for eBlockLow.
                            if (curTutorialMove == TutorialMoves.eBlockHigh || curTutorialMove == TutorialMoves.eBlockLow)
                            {
                                // Distance is the length of the vector between the two positions;
                                // starting 10 apart, player2 keeps stepping until the gap is 5 or
                                // less.
                                if (ALLETIX.Alletix.Instance.graphics.Magnitude(player2.posOrient.position - player1.posOrient.position) > 5.0f)
                                {
                                    player2.SetAnim((int)XyMoves.StepForward);
                                }
                                else if (curTutorialMove == TutorialMoves.eBlockHigh || curTutorialMove == TutorialMoves.eBlockHigh2)
                                {
                                    player2.SetAnim((int)XyMoves.HighHardAttack2);
                                }
                                else
                                {
                                    player2.SetAnim((int)XyMoves.LowHardAttack2);
                                }
                            }
                            else if (curTutorialMove == TutorialMoves.eBlockHigh2)
                            {
                                // Air block lesson: player2 jumps forward while farther than 5
                                // units, and once within range it switches to AirQuickAttack2 only
                                // if the jump animation is still current, so the attack starts
                                // mid-jump.
                                if (ALLETIX.Alletix.Instance.graphics.Magnitude(player2.posOrient.position - player1.posOrient.position) > 5.0f)
                                {
                                    player2.SetAnim((int)XyMoves.JumpForward);
                                }
                                else if (player2.GetCurrentAnim() == (int)XyMoves.JumpForward)
                                {
                                    player2.SetAnim((int)XyMoves.AirQuickAttack2);
                                }
                            }
                            else if (curTutorialMove == TutorialMoves.eBlockLow2)
                            {
                                // Low combo lesson: player2 runs in while farther than 5 units,
                                // and when in range each frame moves it one link along the chain
                                // IdleStanding, LowQuickAttack1, LowQuickAttack2, LowHardAttack1,
                                // LowHardAttack2, keyed on the animation that is current.
                                if (ALLETIX.Alletix.Instance.graphics.Magnitude(player2.posOrient.position - player1.posOrient.position) > 5.0f)
                                {
                                    player2.SetAnim((int)XyMoves.Run);
                                }
                                else if (player2.GetCurrentAnim() == (int)XyMoves.IdleStanding)
                                {
                                    player2.SetAnim((int)XyMoves.LowQuickAttack1);
                                }
                                else if (player2.GetCurrentAnim() == (int)XyMoves.LowQuickAttack1)
                                {
                                    player2.SetAnim((int)XyMoves.LowQuickAttack2);
                                }
                                else if (player2.GetCurrentAnim() == (int)XyMoves.LowQuickAttack2)
                                {
                                    player2.SetAnim((int)XyMoves.LowHardAttack1);
                                }
                                else if (player2.GetCurrentAnim() == (int)XyMoves.LowHardAttack1)
                                {
                                    player2.SetAnim((int)XyMoves.LowHardAttack2);
                                }
                            }
                            else
                            {
                                // The move's input is drawn 60 pixels right of the "Hit" label, at
                                // (510,540) normally or (430,540) for combo moves.
                                DrawMove((int)move, labelPos + new Vector2(60.0f, 0.0f));
                            }
                        }

                        break;
                    }
                // Completion phase: a wider 550x80 banner at (500,225) shows descStr followed by "
                // Complete" in yellow.
                case TutorialCycle.Completion:
                    {
                        labelPos = new Vector2(500.0f, 225.0f);
                        ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkWide, new Color((byte)0, (byte)0, (byte)255, (byte)105), labelPos, new Vector2(550.0f, 80.0f), false, true);
                        ALLETIX.Alletix.Instance.drawFont(descStr + " Complete", Color.Yellow, labelPos, new Vector2(0.55f, 0.55f), true, true);

                 
                        // After 3.5 seconds past curCycleStart the next lesson begins; the step
                        // goes to the next TutorialMoves value, so the order of that enum sets the
                        // lesson order.
                        if ((curCycleStart + 3.5) < ALLETIX.Alletix.Instance.GetTime())
                        {
                            curTutorialMove = curTutorialMove + 1;
                            // Going back to Description puts the next lesson through READY again,
                            // where both fighters are reset.
                            curTutorialCycle = TutorialCycle.Description;
                        }
                        break;
                    }
                // Any other cycle value draws only the description banner and the side panels, and
                // the method then returns false.
                default:
                    {
                        break;
                    }
            }

            // The right-hand hint panel is centred on X 820; text starts at Y 350 and most hints
            // step down 80 pixels per line, while the shared 300x250 background is centred at
            // (820,425) to sit behind the lines.
            labelPos = new Vector2(820.0f, 350.0f); 
            XyMoves localMove = move;
            // The hint depends only on move, in every phase; moves not listed here get no
            // right-hand panel.
            switch (localMove)
            {
                // Both kick-punch combos get hints: this one lists the four face buttons to press
                // in sequence, and LowKickPunchCombo below says to hold down during the combo.
                case XyMoves.HighKickPunchCombo:

                    ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkWide, new Color((byte)0, (byte)0, (byte)255, (byte)50), new Vector2(820.0f, 425.0f), new Vector2(300.0f, 250.0f), false, true);

                    ALLETIX.Alletix.Instance.drawFont("Just Hit", Color.Red, labelPos, new Vector2(0.65f, 0.65f), true, true);
                    labelPos.Y = labelPos.Y + 80.0f;
                    ALLETIX.Alletix.Instance.drawFont("X,A,Y,B", Color.Red, labelPos, new Vector2(0.65f, 0.65f), true, true);
                    labelPos.Y = labelPos.Y + 80.0f;
                    ALLETIX.Alletix.Instance.drawFont("in Order", Color.Red, labelPos, new Vector2(0.65f, 0.65f), true, true);
                    break;

                // Both air quick attacks share the same up-then-attack hint.
                case XyMoves.AirQuickAttack1:
                case XyMoves.AirQuickAttack2:
                    ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkWide, new Color((byte)0, (byte)0, (byte)255, (byte)50), new Vector2(820.0f, 425.0f), new Vector2(300.0f, 250.0f), false, true);

                    ALLETIX.Alletix.Instance.drawFont("UP Then", Color.Red, labelPos, new Vector2(0.65f, 0.65f), true, true);
                    labelPos.Y = labelPos.Y + 80.0f;
                    ALLETIX.Alletix.Instance.drawFont("Attack ", Color.Red, labelPos, new Vector2(0.65f, 0.65f), true, true);
                    break;

                // All four low attacks share one hint, so the low quick and hard variants are
                // taught with the same input description.
                case XyMoves.LowQuickAttack1:
                case XyMoves.LowQuickAttack2:
                case XyMoves.LowHardAttack1:
                case XyMoves.LowHardAttack2:
                    ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkWide, new Color((byte)0, (byte)0, (byte)255, (byte)50), new Vector2(820.0f, 425.0f), new Vector2(300.0f, 250.0f), false, true);

                    ALLETIX.Alletix.Instance.drawFont("Hold Down", Color.Red, labelPos, new Vector2(0.65f, 0.65f), true, true);
                    labelPos.Y = labelPos.Y + 80.0f;
                    ALLETIX.Alletix.Instance.drawFont("Then Attack", Color.Red, labelPos, new Vector2(0.65f, 0.65f), true, true);
                    break;

                // Specials and the super use a smaller 0.5 text scale, with the last line in
                // yellow.
                case XyMoves.Special1:
                case XyMoves.Special2:
                case XyMoves.Super1:
                    ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkWide, new Color((byte)0, (byte)0, (byte)255, (byte)50), new Vector2(820.0f, 425.0f), new Vector2(300.0f, 250.0f), false, true);
                    
                    ALLETIX.Alletix.Instance.drawFont("Hit Attack", Color.Red, labelPos, new Vector2(0.5f, 0.5f), true, true);
                    labelPos.Y = labelPos.Y + 80.0f;
                    ALLETIX.Alletix.Instance.drawFont("And Forward", Color.Red, labelPos, new Vector2(0.5f, 0.5f), true, true);
                    labelPos.Y = labelPos.Y + 80.0f;
                    ALLETIX.Alletix.Instance.drawFont("Together", Color.Yellow, labelPos, new Vector2(0.5f, 0.5f), true, true);
                    break;

                // GroundRoll and Dance1 differ only in which trigger they name.
                case XyMoves.GroundRoll:
                    ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkWide, new Color((byte)0, (byte)0, (byte)255, (byte)50), new Vector2(820.0f, 425.0f), new Vector2(300.0f, 250.0f), false, true);

                    ALLETIX.Alletix.Instance.drawFont("Use The", Color.Red, labelPos, new Vector2(0.65f, 0.65f), true, true);
                    labelPos.Y = labelPos.Y + 80.0f;
                    ALLETIX.Alletix.Instance.drawFont("Left Trigger", Color.Red, labelPos, new Vector2(0.65f, 0.65f), true, true);
                    labelPos.Y = labelPos.Y + 80.0f;
                    break;

                case XyMoves.Dance1:
                    ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkWide, new Color((byte)0, (byte)0, (byte)255, (byte)50), new Vector2(820.0f, 425.0f), new Vector2(300.0f, 250.0f), false, true);

                    ALLETIX.Alletix.Instance.drawFont("Use The", Color.Red, labelPos, new Vector2(0.65f, 0.65f), true, true);
                    labelPos.Y = labelPos.Y + 80.0f;
                    ALLETIX.Alletix.Instance.drawFont("Right Trigger", Color.Red, labelPos, new Vector2(0.65f, 0.65f), true, true);
                    labelPos.Y = labelPos.Y + 80.0f;
                    break;
                case XyMoves.LowKickPunchCombo:
                    {
                        ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkWide, new Color((byte)0, (byte)0, (byte)255, (byte)50), new Vector2(820.0f, 425.0f), new Vector2(300.0f, 250.0f), false, true);

                        ALLETIX.Alletix.Instance.drawFont("Hold Down", Color.Red, labelPos, new Vector2(0.65f, 0.65f), true, true);
                        labelPos.Y = labelPos.Y + 80.0f;
                        ALLETIX.Alletix.Instance.drawFont("During Combo", Color.Red, labelPos, new Vector2(0.65f, 0.65f), true, true);

                        break;
                    }
            }

            // The left-hand note panel mirrors the right one at X 180, using the same background
            // size and Y layout.
            labelPos = new Vector2(180.0f, 350.0f); 

            // Left notes are chosen by exact, case-sensitive comparison of descStr with fixed
            // captions, so a caption that differs by even a character shows no note; each block
            // tests different strings, so at most one note is drawn per frame.
            if ((descStr == "Block Breaker 1") || (descStr == "Block Breaker 2"))
            {
                ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkWide, new Color((byte)0, (byte)0, (byte)255, (byte)50), new Vector2(labelPos.X, 425.0f), new Vector2(300.0f, 250.0f), false, true);

                ALLETIX.Alletix.Instance.drawFont("Block Breakers", Color.Red, labelPos, new Vector2(0.5f, 0.5f), true, true);
                labelPos.Y = labelPos.Y + 80.0f;
                ALLETIX.Alletix.Instance.drawFont("CAN NOT BE", Color.Red, labelPos, new Vector2(0.65f, 0.65f), true, true);
                labelPos.Y = labelPos.Y + 80.0f;
                ALLETIX.Alletix.Instance.drawFont("BLOCKED!", Color.Yellow, labelPos, new Vector2(0.65f, 0.65f), true, true);
                labelPos.Y = labelPos.Y + 80.0f;
            }
            // Both high-block captions, ground and air, share the hold-back note.
            if ((descStr == "Block High") || (descStr == "Block High From Air"))
            {
                ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkWide, new Color((byte)0, (byte)0, (byte)255, (byte)50), new Vector2(labelPos.X, 425.0f), new Vector2(300.0f, 250.0f), false, true);

                ALLETIX.Alletix.Instance.drawFont("Stand and Hold", Color.Red, labelPos, new Vector2(0.65f, 0.65f), true, true);
                labelPos.Y = labelPos.Y + 80.0f;
                ALLETIX.Alletix.Instance.drawFont("Back To", Color.Red, labelPos, new Vector2(0.65f, 0.65f), true, true);
                labelPos.Y = labelPos.Y + 80.0f;
                ALLETIX.Alletix.Instance.drawFont("Block HIGH", Color.Yellow, labelPos, new Vector2(0.65f, 0.65f), true, true);
                labelPos.Y = labelPos.Y + 80.0f;
            }
            // Both low-block captions share the hold-down note, including the combo lesson driven
            // by player2 above.
            if ((descStr == "Block Low") || (descStr == "Block A Low Combo"))
            {
                ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkWide, new Color((byte)0, (byte)0, (byte)255, (byte)50), new Vector2(labelPos.X, 425.0f), new Vector2(300.0f, 250.0f), false, true);

                ALLETIX.Alletix.Instance.drawFont("Just Hold", Color.Red, labelPos, new Vector2(0.65f, 0.65f), true, true);
                labelPos.Y = labelPos.Y + 80.0f;
                ALLETIX.Alletix.Instance.drawFont("Down To", Color.Red, labelPos, new Vector2(0.65f, 0.65f), true, true);
                labelPos.Y = labelPos.Y + 80.0f;
                ALLETIX.Alletix.Instance.drawFont("Block LOW", Color.Yellow, labelPos, new Vector2(0.65f, 0.65f), true, true);
                labelPos.Y = labelPos.Y + 80.0f;
            }
            // The Funk Recharge note uses the standard three-line, 80-pixel layout with the last
            // line in yellow.
            if (descStr == "Funk Recharge")
            {
                ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkWide, new Color((byte)0, (byte)0, (byte)255, (byte)50), new Vector2(labelPos.X, 425.0f), new Vector2(300.0f, 250.0f), false, true);

                ALLETIX.Alletix.Instance.drawFont("Funk Recharge", Color.Red, labelPos, new Vector2(0.65f, 0.65f), true, true);
                labelPos.Y = labelPos.Y + 80.0f;
                ALLETIX.Alletix.Instance.drawFont("Restores", Color.Red, labelPos, new Vector2(0.65f, 0.65f), true, true);
                labelPos.Y = labelPos.Y + 80.0f;
                ALLETIX.Alletix.Instance.drawFont("ENERGY!", Color.Yellow, labelPos, new Vector2(0.65f, 0.65f), true, true);
                labelPos.Y = labelPos.Y + 80.0f;
            }

            // Energy cost notes use 50-pixel line spacing and scale 0.55, so three lines take 100
            // pixels instead of 160; the first line repeats descStr itself.
            if ((descStr == "Special 1") || (descStr == "Special 2")  || (descStr == "Shadow Evade"))
            {
                ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkWide, new Color((byte)0, (byte)0, (byte)255, (byte)50), new Vector2(labelPos.X, 425.0f), new Vector2(300.0f, 250.0f), false, true);

                ALLETIX.Alletix.Instance.drawFont(descStr, Color.Orange, labelPos, new Vector2(0.55f, 0.55f), true, true);
                labelPos.Y = labelPos.Y + 50.0f;
                ALLETIX.Alletix.Instance.drawFont("Uses 10 Energy", Color.Orange, labelPos, new Vector2(0.55f, 0.55f), true, true);
                labelPos.Y = labelPos.Y + 50.0f;
                ALLETIX.Alletix.Instance.drawFont("Points", Color.Orange, labelPos, new Vector2(0.55f, 0.55f), true, true);
             }

            // The super note has the same layout as the special notes and states a cost of 30
            // energy instead of 10.
            if (descStr == "Super")
            {
                ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkWide, new Color((byte)0, (byte)0, (byte)255, (byte)50), new Vector2(labelPos.X, 425.0f), new Vector2(300.0f, 250.0f), false, true);

                ALLETIX.Alletix.Instance.drawFont(descStr, Color.Orange, labelPos, new Vector2(0.55f, 0.55f), true, true);
                labelPos.Y = labelPos.Y + 50.0f;
                ALLETIX.Alletix.Instance.drawFont("Uses 30 Energy", Color.Orange, labelPos, new Vector2(0.55f, 0.55f), true, true);
                labelPos.Y = labelPos.Y + 50.0f;
                ALLETIX.Alletix.Instance.drawFont("Points", Color.Orange, labelPos, new Vector2(0.55f, 0.55f), true, true);
            }

            // The caller gets true only during the execute phase, which this state machine never
            // leaves on its own.
            if (curTutorialCycle == TutorialCycle.ExecuteMove)
            {
                return true;
            }

            return false;
        }
    }
}
