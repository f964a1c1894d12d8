/*
 * Records the sequence of distinct animations player1 plays while in an attack set and draws that
 * sequence as rows of button icons next to a translucent "Input" panel. UpdateComboRecorder
 * updates the shared curCombo array and its count curComboMove, then draws the panel and calls
 * DrawMove once per recorded entry, in recording order. DrawMove maps one entry, cast to XyMoves,
 * to a fixed run of sprites from the buttons array laid out left to right. Because recording
 * happens before drawing, each call shows the state after that call's recording step.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using ALLETIX;

namespace MelsaRo
{
    public partial class XyFunkyPunch : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Draws the icon sequence for one move with its first icon centred at pos; a value that
        /// matches none of the cases below draws nothing, since the switch has no default branch.
        /// </summary>
        void DrawMove( int move, Vector2 pos ) 
		{
            // Every icon is drawn 50 by 50, the same as the horizontal step, so consecutive icons
            // within one move sit edge to edge.
            Vector2 iconSize = new Vector2( 50, 50 );
            // Multiples of this step place the n-th icon of a move: offSet * 2 is 100 pixels right
            // of pos, offSet * 5 is 250.
            Vector2 offSet = new Vector2( 50, 0 );

            // The caller passes recorded animation values as int, so they are read here as XyMoves
            // members.
            switch( ( XyMoves )move )
			{
                case XyMoves.AirQuickAttack1:
                    Alletix.Instance.drawSprite( buttons[ 8 ], Color.White, pos, iconSize, true, true );
                    Alletix.Instance.drawSprite( buttons[ 0 ], Color.White, pos + offSet, iconSize, true, true );
                    break;
                case XyMoves.AirQuickAttack2:
                    Alletix.Instance.drawSprite( buttons[ 8 ], Color.White, pos, iconSize, true, true );
                    Alletix.Instance.drawSprite( buttons[ 1 ], Color.White, pos + offSet, iconSize, true, true );
                    break;
                
                // This case draws a yellow text label at half scale instead of a button icon.
                case XyMoves.BlockHighHold:
                    Alletix.Instance.drawFont( "Idle", Color.Yellow, pos, new Vector2( 0.5f, 0.5f ), true, true );
                    break;
                case XyMoves.BlockLowHold:
                    Alletix.Instance.drawSprite( buttons[ 9 ], Color.White, pos, iconSize, true, true );
                    break;
                    
                case XyMoves.BlockBreaker1:
                    Alletix.Instance.drawSprite( buttons[ 1 ], Color.White, pos, iconSize, true, true );
                    Alletix.Instance.drawSprite( buttons[ 0 ], Color.White, pos + offSet, iconSize, true, true );
                    break;
                case XyMoves.BlockBreaker2:
                    Alletix.Instance.drawSprite( buttons[ 9 ], Color.White, pos, iconSize, true, true );
                    Alletix.Instance.drawSprite( buttons[ 1 ], Color.White, pos + offSet, iconSize, true, true );
                    Alletix.Instance.drawSprite( buttons[ 0 ], Color.White, pos + offSet * 2, iconSize, true, true );
                    break;

                case XyMoves.Dance1:
                    Alletix.Instance.drawSprite( buttons[ 5 ], Color.White, pos, iconSize, true, true );
                    break;
                
                case XyMoves.GroundRoll:
                    Alletix.Instance.drawSprite( buttons[ 7 ], Color.White, pos, iconSize, true, true );
                    break;

                case XyMoves.HighHardAttack1:
                    Alletix.Instance.drawSprite( buttons[ 3 ], Color.White, pos, iconSize, true, true );
                    break;
                case XyMoves.HighHardAttack2:
                    Alletix.Instance.drawSprite( buttons[ 1 ], Color.White, pos, iconSize, true, true );
                    break;

                // Four-icon moves span offsets 0 to 150, so the last icon is centred 150 pixels
                // right of pos.
                case XyMoves.HighKickPunchCombo:
                    Alletix.Instance.drawSprite( buttons[ 2 ], Color.White, pos, iconSize, true, true );
                    Alletix.Instance.drawSprite( buttons[ 0 ], Color.White, pos + offSet, iconSize, true, true );
                    Alletix.Instance.drawSprite( buttons[ 3 ], Color.White, pos + offSet * 2, iconSize, true, true );
                    Alletix.Instance.drawSprite( buttons[ 1 ], Color.White, pos + offSet * 3, iconSize, true, true );
                    break;

                case XyMoves.HighQuickAttack1:
                    Alletix.Instance.drawSprite( buttons[ 2 ], Color.White, pos, iconSize, true, true );
                    break;
                case XyMoves.HighQuickAttack2:
                    Alletix.Instance.drawSprite( buttons[ 0 ], Color.White, pos, iconSize, true, true );
                    break;
                   
                case XyMoves.LowHardAttack1:
                    Alletix.Instance.drawSprite( buttons[ 9 ], Color.White, pos, iconSize, true, true );
                    Alletix.Instance.drawSprite( buttons[ 3 ], Color.White, pos + offSet, iconSize, true, true );
                    break;
                case XyMoves.LowHardAttack2:
                    Alletix.Instance.drawSprite( buttons[ 9 ], Color.White, pos, iconSize, true, true );
                    Alletix.Instance.drawSprite( buttons[ 1 ], Color.White, pos + offSet, iconSize, true, true );
                    break;

                // The longest ground sequence: five icons at offsets 0, 50, 100, 150 and 200.
                case XyMoves.LowKickPunchCombo:
                    Alletix.Instance.drawSprite( buttons[ 9 ], Color.White, pos, iconSize, true, true );
                    Alletix.Instance.drawSprite( buttons[ 2 ], Color.White, pos + offSet, iconSize, true, true );
                    Alletix.Instance.drawSprite( buttons[ 0 ], Color.White, pos + offSet * 2, iconSize, true, true );
                    Alletix.Instance.drawSprite( buttons[ 3 ], Color.White, pos + offSet * 3, iconSize, true, true );
                    Alletix.Instance.drawSprite( buttons[ 1 ], Color.White, pos + offSet * 4, iconSize, true, true );
                    break;
                
                case XyMoves.LowQuickAttack1:
                    Alletix.Instance.drawSprite( buttons[ 9 ], Color.White, pos, iconSize, true, true );
                    Alletix.Instance.drawSprite( buttons[ 2 ], Color.White, pos + offSet, iconSize, true, true );
                    break;
                case XyMoves.LowQuickAttack2:
                    Alletix.Instance.drawSprite( buttons[ 9 ], Color.White, pos, iconSize, true, true );
                    Alletix.Instance.drawSprite( buttons[ 0 ], Color.White, pos + offSet, iconSize, true, true );
                    break;

                case XyMoves.Special1:
                    Alletix.Instance.drawSprite( buttons[ 11 ], Color.White, pos, iconSize, true, true );
                    Alletix.Instance.drawSprite( buttons[ 0 ], Color.White, pos + offSet, iconSize, true, true );
                    break;
                case XyMoves.Special2:
                    Alletix.Instance.drawSprite( buttons[ 11 ], Color.White, pos, iconSize, true, true );
                    Alletix.Instance.drawSprite( buttons[ 1 ], Color.White, pos + offSet, iconSize, true, true );
                    break;
                
                case XyMoves.Special1Combo:
                    Alletix.Instance.drawSprite( buttons[ 2 ], Color.White, pos, iconSize, true, true );
                    Alletix.Instance.drawSprite( buttons[ 0 ], Color.White, pos + offSet, iconSize, true, true );
                    Alletix.Instance.drawSprite( buttons[ 3 ], Color.White, pos + offSet * 2, iconSize, true, true );
                    Alletix.Instance.drawSprite( buttons[ 11 ], Color.White, pos + offSet * 3, iconSize, true, true );
                    Alletix.Instance.drawSprite( buttons[ 0 ], Color.White, pos + offSet * 4, iconSize, true, true );
                    break;
                case XyMoves.Special2Combo:
                    Alletix.Instance.drawSprite( buttons[ 2 ], Color.White, pos, iconSize, true, true );
                    Alletix.Instance.drawSprite( buttons[ 0 ], Color.White, pos + offSet, iconSize, true, true );
                    Alletix.Instance.drawSprite( buttons[ 3 ], Color.White, pos + offSet * 2, iconSize, true, true );
                    Alletix.Instance.drawSprite( buttons[ 11 ], Color.White, pos + offSet * 3, iconSize, true, true );
                    Alletix.Instance.drawSprite( buttons[ 1 ], Color.White, pos + offSet * 4, iconSize, true, true );
                    break;
                
                case XyMoves.Super1:
                    Alletix.Instance.drawSprite( buttons[ 11 ], Color.White, pos, iconSize, true, true );
                    Alletix.Instance.drawSprite( buttons[ 1 ], Color.White, pos + offSet, iconSize, true, true );
                    Alletix.Instance.drawSprite( buttons[ 3 ], Color.White, pos + offSet * 2, iconSize, true, true );
                    break;

                // Six icons, the most of any case here, spanning offsets 0 to 250.
                case XyMoves.SuperCombo:
                    Alletix.Instance.drawSprite( buttons[ 2 ], Color.White, pos, iconSize, true, true );
                    Alletix.Instance.drawSprite( buttons[ 0 ], Color.White, pos + offSet, iconSize, true, true );
                    Alletix.Instance.drawSprite( buttons[ 3 ], Color.White, pos + offSet * 2, iconSize, true, true );
                    Alletix.Instance.drawSprite( buttons[ 11 ], Color.White, pos + offSet * 3, iconSize, true, true );
                    Alletix.Instance.drawSprite( buttons[ 1 ], Color.White, pos + offSet * 4, iconSize, true, true );
                    Alletix.Instance.drawSprite( buttons[ 3 ], Color.White, pos + offSet * 5, iconSize, true, true );
                    break;
            }
        }

        /// <summary>
        /// Records and then draws in the same call, so it has to run wherever both the player state
        /// and sprite drawing are available.
        /// </summary>
        void UpdateComboRecorder( GameTime gameTime )
		{
            // Leaving an attack set resets the count to zero, which hides the whole row at once;
            // the old values stay in curCombo but are overwritten by the next attack.
            if( !player1.GetCurrentSet().IsAttack() )
				curComboMove = 0;
			else if( curComboMove < maxComboMoves - 1 )
			{
                // An animation is appended only when the list is empty or it differs from the last
                // recorded entry, so one animation held across many calls counts once, while A, B,
                // A is still recorded as three entries.
                if( ( curComboMove > 0 && curCombo[ curComboMove - 1 ] != player1.GetCurrentAnim() )
                    || curComboMove == 0 )
				{
                    // Recording stops once curComboMove reaches maxComboMoves - 1, so at most
                    // maxComboMoves - 1 entries are kept; with maxComboMoves = 8, entries fill
                    // slots 0 through 6.
                    curCombo[ curComboMove ] = player1.GetCurrentAnim();
                    curComboMove++;
                }
            }

            // Half extents of the panel; doubled on the next call to a 100 by 70 size.
            Vector2 halfSize = new Vector2( 50, 35 );
            Vector2 pos = new Vector2( 230, 140 );

            // The alpha byte is 255 * 0.412 = 105.06, truncated by the cast to 105, giving a blue
            // panel at roughly 41% opacity.
            Alletix.Instance.drawSprite( Alletix.Instance.ui.bkWide, new Color( (byte)0, (byte)0, (byte)255, ( byte )( 255 * 0.412f ) ), pos, halfSize * 2, false, true );
            // The label uses the same pos as the panel, so both share one reference point.
            Alletix.Instance.drawFont( "Input", Color.Red, pos, new Vector2( 0.55f, 0.55f ), true, true );

            // With no entries recorded, only the panel and label are drawn.
            if( curComboMove > 0 )
			{
                // Moves the first entry 90 pixels right of the panel position, to x = 320.
                pos.X += 90;

                Vector2 size = new Vector2( 50, 50 );

                // Entries are drawn in the order they were recorded, from index 0 up to
                // curComboMove - 1.
                for( int i = 0; i < curComboMove; i++ )
				{
                    DrawMove( curCombo[ i ], pos );
                    
                    // Each new entry starts 100 pixels further right (size.X * 2), whatever the
                    // number of icons its move draws; with three entries they start at x = 320,
                    // 420 and 520.
                    pos.X += size.X * 2;
                }
            }
        }
    }
}
