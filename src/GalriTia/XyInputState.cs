/*
 * Keeps keyboard and gamepad snapshots for four player slots so callers can tell a fresh press
 * from a held one. Update must run once per frame before any query; it moves each current snapshot
 * into the last one and then polls. Each per-player test compares the two snapshots, and each
 * any-player overload loops over the slots. The named actions (menu, B1–B4, shoulders, triggers,
 * directions) OR a keyboard key with one or more gamepad buttons. Passing allowRepeat turns the
 * edge test into a held test.
 */
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace GalriTia
{
    public class XyInputState
    {
        /// <summary>
        /// Sizes all four snapshot arrays and bounds every loop. Slots 0 to 3 are cast directly to
        /// PlayerIndex.
        /// </summary>
        public const int MaxInputs = 4;

        /// <summary>
        /// Indexed by (int)PlayerIndex and overwritten by each Update.
        /// </summary>
        public readonly KeyboardState[] CurrentKeyboardStates;
        public readonly GamePadState[] CurrentGamePadStates;

        /// <summary>
        /// Holds the snapshot from the previous Update. Until the first Update, both sets hold
        /// default struct values.
        /// </summary>
        public readonly KeyboardState[] LastKeyboardStates;
        public readonly GamePadState[] LastGamePadStates;

        public XyInputState()
        {
            CurrentKeyboardStates = new KeyboardState[MaxInputs];
            CurrentGamePadStates = new GamePadState[MaxInputs];

            LastKeyboardStates = new KeyboardState[MaxInputs];
            LastGamePadStates = new GamePadState[MaxInputs];
        }

        #region Properties

        /// <summary>
        /// The menu properties check every slot with repeat off, so a fresh press by any player
        /// counts.
        /// </summary>
        public bool MenuUp
        {
            get
            {
                return IsNewKeyPress(Keys.Up, false) || IsNewButtonPress(Buttons.DPadUp, false) || IsNewButtonPress(Buttons.LeftThumbstickUp, false);
            }
        }

        public bool MenuDown
        {
            get 
            {
                return IsNewKeyPress(Keys.Down, false) || IsNewButtonPress(Buttons.DPadDown, false) || IsNewButtonPress(Buttons.LeftThumbstickDown, false);
            }
        }

        public bool MenuSelect
        {
            get
            {
                return IsNewKeyPress(Keys.Space, false) || IsNewKeyPress(Keys.Enter, false) || IsNewButtonPress(Buttons.A, false) || IsNewButtonPress(Buttons.Start, false);
            }
        }

        public bool MenuCancel
        {
            get
            {
                return IsNewKeyPress(Keys.Escape, false) || IsNewButtonPress(Buttons.B, false) || IsNewButtonPress(Buttons.Back, false);
            }
        }

        /// <summary>
        /// Escape and Back also satisfy MenuCancel, and Start also satisfies MenuSelect, so one
        /// press can trigger more than one of these properties; the order in which callers test
        /// them decides which wins.
        /// </summary>
        public bool PauseGame
        {
            get
            {
                return IsNewKeyPress(Keys.Escape, false) || IsNewButtonPress(Buttons.Back, false) || IsNewButtonPress(Buttons.Start, false);
            }
        }
        #endregion

        /// <summary>
        /// Reads the latest state of the keyboard and gamepad.
        /// </summary>
        public void Update()
        {
            for (int i = 0; i < MaxInputs; i++)
            {
                // The copy must come before polling. If the order were swapped, last would equal
                // current and no press would ever register as new.
                LastKeyboardStates[i] = CurrentKeyboardStates[i];
                LastGamePadStates[i] = CurrentGamePadStates[i];

                CurrentKeyboardStates[i] = Keyboard.GetState((PlayerIndex)i);
                CurrentGamePadStates[i] = GamePad.GetState((PlayerIndex)i);
            }
        }

        /// <summary>
        /// Helper for checking if a key was newly pressed during this update
        /// by any player.
        /// </summary>
        public bool IsNewKeyPress(Keys key, bool allowRepeat)
        {
            for (int i = 0; i < MaxInputs; i++)
            {
                // The loop stops at the first slot that matches and does not report which player
                // it was.
                if (IsNewKeyPress(key,(PlayerIndex)i,allowRepeat))
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsNewKeyPress(Keys key, PlayerIndex playerIndex, bool allowRepeat)
        {
            if (!allowRepeat)
            {
                // This needs the key down now and up in the previous snapshot. For a key held
                // across two updates, the second update sees down/down and returns false.
                return CurrentKeyboardStates[(int)playerIndex].IsKeyDown(key) && LastKeyboardStates[(int)playerIndex].IsKeyUp(key);
            }

            // With repeat on, a held key reports true on every frame.
            return CurrentKeyboardStates[(int)playerIndex].IsKeyDown(key);
        }

        public bool IsNewButtonPress(Buttons button, bool allowRepeat)
        {
            for (int i = 0; i < MaxInputs; i++)
            {
                if (IsNewButtonPress(button, (PlayerIndex)i, allowRepeat))
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsNewButtonPress(Buttons button, PlayerIndex playerIndex, bool allowRepeat)
        {
            // Repeat mode skips the thumbstick rule below and only checks whether the button is
            // down.
            if (allowRepeat)
            {
                return CurrentGamePadStates[(int)playerIndex].IsButtonDown(button);
            }
            
            switch (button)
            {
                case Buttons.LeftThumbstickUp:
                case Buttons.LeftThumbstickDown:
                case Buttons.LeftThumbstickLeft:
                case Buttons.LeftThumbstickRight:
                    // A left-stick direction counts as new only if all four directions were up
                    // last frame. Rolling the stick from Left straight to Up gives false for Up,
                    // because Left was down last frame. The stick must pass through neutral before
                    // another direction registers.
                    if (CurrentGamePadStates[(int)playerIndex].IsButtonDown(button) &&
                        LastGamePadStates[(int)playerIndex].IsButtonUp(Buttons.LeftThumbstickUp) &&
                        LastGamePadStates[(int)playerIndex].IsButtonUp(Buttons.LeftThumbstickDown) &&
                        LastGamePadStates[(int)playerIndex].IsButtonUp(Buttons.LeftThumbstickLeft) &&
                        LastGamePadStates[(int)playerIndex].IsButtonUp(Buttons.LeftThumbstickRight))
                    {
                        return true;
                    }
                    return false;
            }
            
            // Every other button, right-stick directions included, is edge-tested on its own.
            return CurrentGamePadStates[(int)playerIndex].IsButtonDown(button) && LastGamePadStates[(int)playerIndex].IsButtonUp(button);
        }

        /// <summary>
        /// Checks for a "menu select" input action by the given player.
        /// </summary>
        public bool IsMenuSelect(PlayerIndex playerIndex, bool allowRepeat = false)
        {
            return IsNewKeyPress(Keys.Space, playerIndex, allowRepeat) ||
                   IsNewKeyPress(Keys.Enter, playerIndex, allowRepeat) ||
                   IsNewButtonPress(Buttons.A,  playerIndex, allowRepeat) ||
                   IsNewButtonPress(Buttons.Start, playerIndex, allowRepeat);
        }

        /// <summary>
        /// Narrower than IsMenuSelect: only Enter or Start count.
        /// </summary>
        public bool IsMenuStart(PlayerIndex playerIndex, bool allowRepeat)
        {
            return IsNewKeyPress(Keys.Enter, playerIndex, allowRepeat) ||
                   IsNewButtonPress(Buttons.Start, playerIndex, allowRepeat);
        }

        /// <summary>
        /// Checks for a "menu cancel" input action by the given player.
        /// </summary>
        public bool IsMenuCancel(PlayerIndex playerIndex, bool allowRepeat = false)
        {
            return IsNewKeyPress(Keys.Escape, playerIndex, allowRepeat) ||
                   IsNewButtonPress(Buttons.B, playerIndex, allowRepeat) || 
                   IsNewButtonPress(Buttons.Back, playerIndex, allowRepeat);
        }

        /// <summary>
        /// Same as IsMenuCancel but without the B button.
        /// </summary>
        public bool IsMenuExit(PlayerIndex playerIndex, bool allowRepeat = false)
        {
            return IsNewKeyPress(Keys.Escape, playerIndex, allowRepeat) ||
                   IsNewButtonPress(Buttons.Back, playerIndex, allowRepeat);
        }

        public bool IsB1Pressed(PlayerIndex playerIndex, bool allowRepeat)
        {
            // B1 to B4 each pair a letter key (A, S, D, F) with a face button and a right-stick
            // direction. The stick direction takes the plain per-button edge path, not the
            // left-stick neutral rule.
            return IsNewKeyPress(Keys.A, playerIndex, allowRepeat) ||
                    IsNewButtonPress(Buttons.A, playerIndex, allowRepeat) ||
                    IsNewButtonPress(Buttons.RightThumbstickDown, playerIndex, allowRepeat);
        }

        public bool IsB2Pressed(PlayerIndex playerIndex, bool allowRepeat)
        {
            return IsNewKeyPress(Keys.S, playerIndex, allowRepeat) ||
                   IsNewButtonPress(Buttons.B, playerIndex, allowRepeat) ||
                   IsNewButtonPress(Buttons.RightThumbstickRight, playerIndex, allowRepeat);
        }

        public bool IsB3Pressed(PlayerIndex playerIndex, bool allowRepeat)
        {
            return IsNewKeyPress(Keys.D, playerIndex, allowRepeat) ||
                   IsNewButtonPress(Buttons.X, playerIndex, allowRepeat) ||
                   IsNewButtonPress(Buttons.RightThumbstickLeft, playerIndex, allowRepeat);
        }

        public bool IsB4Pressed(PlayerIndex playerIndex, bool allowRepeat)
        {
            return IsNewKeyPress(Keys.F, playerIndex, allowRepeat) ||
                   IsNewButtonPress(Buttons.Y, playerIndex, allowRepeat) ||
                   IsNewButtonPress(Buttons.RightThumbstickUp, playerIndex, allowRepeat);
        }

        public bool IsR1Pressed(PlayerIndex playerIndex, bool allowRepeat)
        {
            // The shoulder and trigger actions pair E, R, Q and W with RightShoulder,
            // RightTrigger, LeftShoulder and LeftTrigger. A trigger is judged through its Buttons
            // value, so the framework decides when it counts as pressed.
            return IsNewKeyPress(Keys.E, playerIndex, allowRepeat) ||
                   IsNewButtonPress(Buttons.RightShoulder, playerIndex, allowRepeat);
        }

        public bool IsR2Pressed(PlayerIndex playerIndex, bool allowRepeat)
        {
            return IsNewKeyPress(Keys.R, playerIndex, allowRepeat) ||
                            IsNewButtonPress(Buttons.RightTrigger, playerIndex, allowRepeat);         
        }

        public bool IsL1Pressed(PlayerIndex playerIndex, bool allowRepeat)
        {
            return IsNewKeyPress(Keys.Q, playerIndex, allowRepeat) ||
                   IsNewButtonPress(Buttons.LeftShoulder, playerIndex, allowRepeat);
        }

        public bool IsL2Pressed(PlayerIndex playerIndex, bool allowRepeat)
        {
            return IsNewKeyPress(Keys.W, playerIndex, allowRepeat) ||
                   IsNewButtonPress(Buttons.LeftTrigger, playerIndex, allowRepeat);
        }

        public bool IsUp(PlayerIndex playerIdx, bool allowRepeat = false)
        {
            // The direction tests combine arrow keys, D-pad and the left stick. The stick part
            // follows the all-directions-neutral rule in IsNewButtonPress.
            return IsNewKeyPress(Keys.Up, playerIdx, allowRepeat) ||
                   IsNewButtonPress(Buttons.DPadUp, playerIdx, allowRepeat) ||
                   IsNewButtonPress(Buttons.LeftThumbstickUp, playerIdx, allowRepeat);
        }

        public bool IsDown(PlayerIndex playerIdx, bool allowRepeat = false)
        {
            return IsNewKeyPress(Keys.Down, playerIdx, allowRepeat) ||
                   IsNewButtonPress(Buttons.DPadDown, playerIdx, allowRepeat) ||
                   IsNewButtonPress(Buttons.LeftThumbstickDown, playerIdx, allowRepeat);
        }

        public bool IsLeft(PlayerIndex playerIdx, bool allowRepeat = false)
        {
            return IsNewKeyPress(Keys.Left, playerIdx, allowRepeat) ||
                   IsNewButtonPress(Buttons.DPadLeft, playerIdx, allowRepeat) ||
                   IsNewButtonPress(Buttons.LeftThumbstickLeft, playerIdx, allowRepeat);
        }

        public bool IsRight(PlayerIndex playerIdx, bool allowRepeat = false)
        {
            return IsNewKeyPress(Keys.Right, playerIdx, allowRepeat) ||
                   IsNewButtonPress(Buttons.DPadRight, playerIdx, allowRepeat) ||
                   IsNewButtonPress(Buttons.LeftThumbstickRight, playerIdx, allowRepeat);
        }
    }
}
