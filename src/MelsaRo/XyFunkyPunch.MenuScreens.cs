/*
 * Draws and drives the front-end menus of a fighting game: training, options, the
 * skills-and-scores hub, the high score table and the skill belt gallery. Each Draw method runs
 * once per frame and handles player one's input for that frame, drawing the screen in the same
 * call. Most methods share optionMenuCur as the highlighted row and leave the screen through
 * SetGameState. ModifyValueLeftRight is the shared helper for adjusting a bounded integer with
 * left and right. The options screen writes audio and difficulty settings straight into shared
 * state and hands the save data to SetSaveData when the player backs out.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

using ALLETIX;
using GalriTia;

namespace MelsaRo
{
    public partial class XyFunkyPunch : Microsoft.Xna.Framework.Game
    {
		/// <summary>
		/// Adjusts Val by change when player one presses right or left, then clamps it into 0..max.
		/// Right wins if both read as pressed, because left is only tested in the else branch.
		/// Clamping happens after the step, so with max 100 and change 10, a value of 95 goes to
		/// 105 and then back to 100, and 5 pressed left goes to -5 and then to 0. The change effect
		/// still plays when the value was already at a limit and ends up unchanged.
		/// </summary>
		void ModifyValueLeftRight(ref int Val, int max, int change)
		{
			if(inputState.IsRight(PlayerOneControl,false))
			{
				Val += change;
				SetMenuChangeEffects(false);
			}
			else if(inputState.IsLeft(PlayerOneControl,false))
			{
				Val -= change;
				SetMenuChangeEffects(false);
			}
			// The upper and lower clamps are separate checks, so a negative max would end with Val
			// at 0, because the lower clamp runs last.
			if(Val > max)
			{
				Val = max;
			}
			if(Val <0)
			{
				Val = 0;
			}
		}		
		
		/// <summary>
		/// Two-row menu whose rows differ only in the game type they set before the fighter select
		/// screen. Input is read before anything is drawn, so a selection changes state in the same
		/// frame the menu was last shown.
		/// </summary>
		void DrawTrainingMenu(GameTime gameTime)
		{
			Color c = new Color(255,255,0,255);
			// The 1 is the highest row index of the two options drawn below.
			ModifyValueUpDown(ref optionMenuCur,1);
			
			if(inputState.IsMenuSelect(PlayerOneControl,false))
			{
				switch(optionMenuCur)
				{
					// Player one is human and player two is AI-controlled. Player two is marked as
					// already chosen, so only player one picks a fighter on the next screen. The
					// arcade state is reset so no earlier match carries over.
					case 0:
						
						AIControl1 = false;
						AIControl2 = true;
						arcadeState.ResetGame();
						gameType = XyGameType.eTutorial;
						fighter1Selected = false;
						fighter2Selected = true;
						SetMenuChangeEffects(true);
														SetGameState(XyGameState.eTrainingFighterSelect,gameTime);
					break;
					// The same setup as row 0 except that the game type is set to practice.
					case 1:
						AIControl1 = false;
						AIControl2 = true;
						arcadeState.ResetGame();
						gameType = XyGameType.ePractice;
						fighter1Selected = false;
						fighter2Selected = true;
						SetMenuChangeEffects(true);
														SetGameState(XyGameState.eTrainingFighterSelect,gameTime);
					break;
				}
			} 
			Alletix.Instance.drawSprite(Alletix.Instance.ui.bk,new Color(55,55,255,50),new Vector2(500,350),new Vector2(500,400),true,true);
			Alletix.Instance.drawFont("Training",new Color(255,0,0,255),new Vector2(500,215),new Vector2(0.85f,0.85f),true,true);
			Alletix.Instance.drawSprite(menuIcons[0],new Color(255,255,255,155),new Vector2(320,235),new Vector2(120,120),true,true);
			Alletix.Instance.drawSprite(menuIcons[0],new Color(255,255,255,155),new Vector2(680,235),new Vector2(120,120),true,true);
			
			Vector2 loc = new Vector2(512,350);
			int space = 80;
			// Each pass draws one row 80 units below the previous one, so the rows sit at Y 350
			// and 430. The highlighted row uses the bright orange and the others use the dim
			// olive.
			for(int i =0; i < 2; i ++)
			{
				if(optionMenuCur == i)
				{
					c = (new Color(255,174,0,255));
				}
				else
				{
					c = (new Color(105,105,0,255));
				}
				switch(i)
				{
					case 0:
						Alletix.Instance.drawFont("Basic Training",c, loc,new Vector2(0.7f,0.7f),true,true);
					break;
					case 1:
						Alletix.Instance.drawFont("Practice",c, loc,new Vector2(0.7f,0.7f),true,true);
					break;
				}
				loc.Y += space;
			}
			
			
			// Cancel is tested after drawing, so the menu is still drawn in the frame it is
			// dismissed.
			if(inputState.IsMenuCancel(PlayerOneControl,false))
			{
				SetGameState(XyGameState.eMainMenu,gameTime);
			}	
		}				
		
		/// <summary>
		/// Four-row settings menu whose rows are labels at X 200 with their value at X 650. The
		/// selected row takes its own left, right or select input from inside the draw loop. Its
		/// text has already been drawn with the old value by then, so an adjustment shows up in the
		/// next frame.
		/// </summary>
		void DrawOptionsMenu(GameTime gameTime)
		{
			Color c = new Color(255,255,0,255);
			// The 3 is the highest of the four row indices 0 to 3.
			ModifyValueUpDown(ref optionMenuCur,3);
			
			Alletix.Instance.drawSprite(Alletix.Instance.ui.bk,new Color(55,55,255,50),new Vector2(500,350),new Vector2(800,550),true,true);
			Alletix.Instance.drawFont("Options",new Color(255,0,0,255),new Vector2(500,135),new Vector2(0.85f,0.85f),true,true);
			Alletix.Instance.drawSprite(menuIcons[6],new Color(255,255,255,155),new Vector2(220,155),new Vector2(120,120),true,true);
			Alletix.Instance.drawSprite(menuIcons[6],new Color(255,255,255,155),new Vector2(780,155),new Vector2(120,120),true,true);
			
			Vector2 loc = new Vector2(200,220);
			int space = 80;
			for(int i =0; i < 4; i ++)
			{
				if(optionMenuCur == i)
				{
					c = (new Color(255,174,0,255));
				}
				else
				{
					c = (new Color(105,105,0,255));
				}
				
				switch(i)
				{
					case 0:
						Alletix.Instance.drawFont("Music Volume",c, loc,new Vector2(0.7f,0.7f),true,false);
						Alletix.Instance.drawFont("< " + Alletix.Instance.Audio.musicVolume.ToString() + " >",c, new Vector2(650,loc.Y),new Vector2(0.7f,0.7f),true,false);
						if(optionMenuCur == i)
						{
							// The volume moves in steps of 10 within 0..100. It is then mapped
							// onto the MediaPlayer's 0..1 range. The cast to float happens before
							// the division, so 70 becomes 0.7; integer division would give 0 for
							// anything under 100.
							ModifyValueLeftRight(ref Alletix.Instance.Audio.musicVolume, 100, 10);
							MediaPlayer.Volume =(float) Alletix.Instance.Audio.musicVolume / 100;
						}
					break;
					case 1:
						Alletix.Instance.drawFont("Sfx Volume",c, loc,new Vector2(0.7f,0.7f),true,false);
						Alletix.Instance.drawFont("< " + Alletix.Instance.Audio.sfxVolume.ToString() + " >",c, new Vector2(650,loc.Y),new Vector2(0.7f,0.7f),true,false);
						if(optionMenuCur == i)
						{
							// Only the stored sfx volume changes here. Nothing else in this method
							// uses it.
							ModifyValueLeftRight(ref Alletix.Instance.Audio.sfxVolume, 100, 10);
						}
					break;
					case 2:
						{
						Alletix.Instance.drawFont("Difficulty",c, loc,new Vector2(0.7f,0.7f),true,false);
						Alletix.Instance.drawFont("< " + _Difficulty.ToString() + " >",c, new Vector2(650,loc.Y),new Vector2(0.7f,0.7f),true,false);
						if(optionMenuCur == i)
						{
							// The helper clamps the difficulty to 0..10.
							ModifyValueLeftRight(ref _Difficulty, 10, 1);
						}
						// This check raises 0 back to 1, so the effective range is 1..10; pressing
						// left at 1 leaves it at 1. It runs every frame, whether or not the row is
						// selected.
						if(_Difficulty < 1) _Difficulty = 1;
						}
					break;					
					case 3:
						Alletix.Instance.drawFont("Clear Save Games",c, loc,new Vector2(0.7f,0.7f),true,false);
					// Select only acts while this row is highlighted. The save data is
					// re-initialised first and then passed to SetSaveData, so the reset values are
					// what get stored.
					if((optionMenuCur == i) && inputState.IsMenuSelect(PlayerOneControl,false))
					{
						saveData.init();
						SetSaveData();
						SetMenuChangeEffects(false);
					}
					break;
				}
				loc.Y += space;
			}
			
			
			// Leaving the options screen calls SetGameState and then passes the current save data
			// to SetSaveData. The volume and difficulty changes made here reach it only on this
			// path.
			if(inputState.IsMenuCancel(PlayerOneControl,false))
			{
				SetGameState(XyGameState.eMainMenu,gameTime);
				SetSaveData();
			}	
			
			
	    }		
		
		/// <summary>
		/// Hub menu with two rows that lead to the high score table and the skill belt gallery. It
		/// uses the same select-then-draw-then-cancel order as the training menu.
		/// </summary>
		void DrawSkillsAndScores(GameTime gameTime)
		{
			Color c = new Color(255,255,0,255);
			
			ModifyValueUpDown(ref optionMenuCur,1);
			
			if(inputState.IsMenuSelect(PlayerOneControl,false))
			{
				switch(optionMenuCur)
				{
					case 0:
						SetMenuChangeEffects(true);
														SetGameState(XyGameState.eDrawScores,gameTime);
					break;
					case 1:
						SetMenuChangeEffects(true);
														SetGameState(XyGameState.eDrawSkills,gameTime);
					break;
				}
			} 
			Alletix.Instance.drawSprite(Alletix.Instance.ui.bk,new Color(55,55,255,50),new Vector2(500,350),new Vector2(800,400),true,true);
			Alletix.Instance.drawFont("Skills and Scores",new Color(255,0,0,255),new Vector2(500,215),new Vector2(0.85f,0.85f),true,true);
			Alletix.Instance.drawSprite(menuIcons[5],new Color(255,255,255,155),new Vector2(200,230),new Vector2(120,120),true,true);
			Alletix.Instance.drawSprite(menuIcons[5],new Color(255,255,255,155),new Vector2(800,230),new Vector2(120,120),true,true);
			
			Vector2 loc = new Vector2(512,350);
			int space = 80;
			for(int i =0; i < 2; i ++)
			{
				if(optionMenuCur == i)
				{
					c = (new Color(255,174,0,255));
				}
				else
				{
					c = (new Color(105,105,0,255));
				}
				switch(i)
				{
					case 0:
						Alletix.Instance.drawFont("High Scores",c, loc,new Vector2(0.7f,0.7f),true,true);
					break;
					case 1:
						Alletix.Instance.drawFont("Skill Belts",c, loc,new Vector2(0.7f,0.7f),true,true);
					break;
				}
				loc.Y += space;
			}
			
			
			if(inputState.IsMenuCancel(PlayerOneControl,false))
			{
				SetGameState(XyGameState.eMainMenu,gameTime);
			}	
	    }		
			
		/// <summary>
		/// Read-only table with no row selection; the only input it handles is cancel, which
		/// returns to the hub. Both score arrays must hold at least ten entries.
		/// </summary>
		void DrawHighScores(GameTime gameTime)
		{
			Vector2 loc = new Vector2(500,100);
			// dir offsets the two columns 180 units either side of the centre X 500, so arcade
			// scores sit at X 320 and survival scores at X 680.
			Vector2 dir = new Vector2(180,0);
			Alletix.Instance.drawSprite(Alletix.Instance.ui.bkTall,new Color(55,55,255,50),new Vector2(500,350),new Vector2(800,600),true,true);
			Alletix.Instance.drawFont("High Scores",new Color(255,0,0,255),loc,new Vector2(0.8f,0.8f),true,true);
			Alletix.Instance.drawSprite(menuIcons[5],new Color(255,255,255,155),new Vector2(220,loc.Y+20),new Vector2(120,120),true,true);
			Alletix.Instance.drawSprite(menuIcons[5],new Color(255,255,255,155),new Vector2(780,loc.Y+20),new Vector2(120,120),true,true);
			
			// The title is at Y 100, the column headings at 180 and the first score row at 240.
			// With a spacing of 40, the tenth row lands at Y 600.
			loc.Y += 80;			
			Alletix.Instance.drawFont("Arcade",new Color(255,174,0,255),loc - dir,new Vector2(0.6f,0.6f),true,true);
			Alletix.Instance.drawFont("Survival",new Color(255,174,0,255),loc + dir,new Vector2(0.6f,0.6f),true,true);
			
			loc.Y += 60;
			for(int i = 0; i < 10; i ++)
			{
				Alletix.Instance.drawFont(saveData.arcadeHighScores[i].ToString(),new Color(255,174,0,255),loc - dir,new Vector2(0.6f,0.6f),true,true);
				Alletix.Instance.drawFont(saveData.survivalHighScores[i].ToString(),new Color(255,174,0,255),loc + dir,new Vector2(0.6f,0.6f),true,true);
				loc.Y += 40;
			}
			if(inputState.IsMenuCancel(PlayerOneControl,false))
			{
				SetGameState(XyGameState.eSkillsAndScores,gameTime);
			}		
	    }				
		
		/// <summary>
		/// Gallery of twelve fighter portraits browsed with left and right. The selected belt's
		/// name and requirement are shown beneath the portraits, and a closing message is added
		/// once every task is complete. fighterShots and saveData.tasks must each hold at least
		/// twelve entries.
		/// </summary>
		void DrawSkillBelts(GameTime gameTime)
		{
			// Left and right move the selection across indices 0..11, one portrait at a time, and
			// stop at either end.
			ModifyValueLeftRight(ref skillsMenuCur,11,1);
			
			Vector2 loc = new Vector2(500,100);
			Vector2 dir = new Vector2(180,0);
			Alletix.Instance.drawSprite(Alletix.Instance.ui.bkTall,new Color(55,55,255,50),new Vector2(500,350),new Vector2(800,600),true,true);
			Alletix.Instance.drawFont("Skill Belts",Color.Red,loc,new Vector2(0.8f,0.8f),true,true);
			Alletix.Instance.drawSprite(menuIcons[5],new Color(255,255,255,155),new Vector2(220,loc.Y+20),new Vector2(120,120),true,true);
			Alletix.Instance.drawSprite(menuIcons[5],new Color(255,255,255,155),new Vector2(780,loc.Y+20),new Vector2(120,120),true,true);
			
			// textLoc is fixed at (500, 350) for the description text. loc is then moved to (170,
			// 200) to start the portrait row.
			loc.Y = 300;
			Vector2 textLoc = loc + new Vector2(0,50);
			loc.X = 170;
			loc.Y = 200;
			
			bool allComplete = true;
			
			// Each portrait is drawn 30 below loc, and loc steps 60 to the right per fighter, so
			// the portraits run from X 170 to X 830.
			for(int i = 0; i < 12 ; i++)
			{
				// Any single incomplete task clears allComplete, so the closing message needs all
				// twelve tasks to be set.
				if(!saveData.tasks[i]) 
					allComplete = false;
					
				Color thisCol = new Color(255,255,255,130);
				Vector2 scale = new Vector2(50,100);
				// The selected portrait is drawn fully opaque and at 80 by 160 instead of the
				// translucent 50 by 100 used for the others.
				if(i == skillsMenuCur)
				{
					thisCol = Color.White;
					scale = new Vector2(80,160);
				}
				
				Alletix.Instance.drawSprite(fighterShots[i],thisCol,loc + new Vector2(0,30),scale,true,true);
				// A completed belt gets the check icon drawn in red over the portrait, at the same
				// position and scale, so it grows with the selection.
				if(saveData.tasks[i])
				Alletix.Instance.drawSprite(checkIcon,Color.Red,loc + new Vector2(0,30),scale,true,true);
				loc.X += 60;
				
				// Each description line moves textLoc down 70 units, so the three lines fall at Y
				// 350, 420 and 490.
				int yDir = 70;
				if(i == skillsMenuCur)
				{				
					// Only the selected index enters this switch, so at most one description block
					// is drawn per frame. The index is matched against the fighter enumeration's
					// integer values, and an index that matches none of the cases draws no
					// description.
					switch(i)
					{
						case (int)XyGameFighters.Carla:
							Alletix.Instance.drawFont("Diva Belt",Color.Red,textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
							Alletix.Instance.drawFont("Win 4 Games in Arcade with Carla",new Color(255,174,0,255),textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
							Alletix.Instance.drawFont("Any Difficulty",new Color(255,174,0,255),textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;

						break;
						case (int)XyGameFighters.Darius:
							Alletix.Instance.drawFont("Baller Belt",Color.Red,textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
							Alletix.Instance.drawFont("Complete Arcade with Darius",new Color(255,174,0,255),textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
							Alletix.Instance.drawFont("At Difficulty 3 or better",new Color(255,174,0,255),textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
						break;
						case (int)XyGameFighters.Darlene:
							Alletix.Instance.drawFont("Green Belt",Color.Red,textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
							Alletix.Instance.drawFont("Complete Arcade with Darlene",new Color(255,174,0,255),textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
							Alletix.Instance.drawFont("At Difficulty 3 or better",new Color(255,174,0,255),textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
						break;
						case (int)XyGameFighters.Davis:
							Alletix.Instance.drawFont("Slugger Belt",Color.Red,textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
							Alletix.Instance.drawFont("Win 3 Rounds in Survival with Davis",new Color(255,174,0,255),textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
							Alletix.Instance.drawFont("At Difficulty 3 or better",new Color(255,174,0,255),textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
						break;
						case (int)XyGameFighters.Jack:
							Alletix.Instance.drawFont("Ninja Belt",Color.Red,textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
							Alletix.Instance.drawFont("Win 5 Rounds in Survival",new Color(255,174,0,255),textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
							Alletix.Instance.drawFont("At Difficulty 6 or better",new Color(255,174,0,255),textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
						break;
						case (int)XyGameFighters.Julisa:
							Alletix.Instance.drawFont("Cheer Belt",Color.Red,textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
							Alletix.Instance.drawFont("Complete Arcade with Julisa",new Color(255,174,0,255),textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
							Alletix.Instance.drawFont("At Difficulty 5 or better",new Color(255,174,0,255),textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
						break;
						case (int)XyGameFighters.Klyde:
							Alletix.Instance.drawFont("Punk Belt",Color.Red,textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
							Alletix.Instance.drawFont("Complete Arcade with Klyde",new Color(255,174,0,255),textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
							Alletix.Instance.drawFont("At Difficulty 5 or better",new Color(255,174,0,255),textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
						break;
						case (int)XyGameFighters.Lee:
							Alletix.Instance.drawFont("Speed Belt",Color.Red,textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
							Alletix.Instance.drawFont("Get a 10 hit Combo with Lee",new Color(255,174,0,255),textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
							Alletix.Instance.drawFont("Air Kick, Down+X,A,Y,B, Spin Kick",new Color(255,174,0,255),textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
						break;
						case (int)XyGameFighters.Mad:
							Alletix.Instance.drawFont("Defense Belt",Color.Red,textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
							Alletix.Instance.drawFont("Win 1 Arcade Round with Full Health",new Color(255,174,0,255),textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
							Alletix.Instance.drawFont("With Emotimon At Any Difficulty",new Color(255,174,0,255),textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
						break;
						case (int)XyGameFighters.Max:
							Alletix.Instance.drawFont("Fire Belt",Color.Red,textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
							Alletix.Instance.drawFont("Complete Arcade with Max",new Color(255,174,0,255),textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
							Alletix.Instance.drawFont("At Difficulty 8",new Color(255,174,0,255),textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
						break;
						case (int)XyGameFighters.Roddric:
							Alletix.Instance.drawFont("Funk Belt",Color.Red,textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
							Alletix.Instance.drawFont("Win 5 Survival Rounds with Roddric",new Color(255,174,0,255),textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
							Alletix.Instance.drawFont("At Difficulty 8 or better",new Color(255,174,0,255),textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
						break;
						case (int)XyGameFighters.Vincent:
							Alletix.Instance.drawFont("Black Belt",Color.Red,textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
							Alletix.Instance.drawFont("Win 5 Survival Rounds with Vincent",new Color(255,174,0,255),textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
							Alletix.Instance.drawFont("At Difficulty 10",new Color(255,174,0,255),textLoc,new Vector2(0.6f,0.6f),true,true);textLoc.Y += yDir;
						break;
					}
				}
			}			
		
			// The two closing lines sit at Y 545 and 595, below the last description line at 490.
			// The second line drawn appears above the first.
			if(allComplete)
			{
				Alletix.Instance.drawFont("All Skill Belts are Complete",new Color(255,255,0,255),new Vector2(500,595),new Vector2(0.6f,0.6f),true,true);
				Alletix.Instance.drawFont("You are the ULTIMATE FUNKY WARRIOR!",new Color(255,255,0,255),new Vector2(500,545),new Vector2(0.6f,0.6f),true,true);
			}
			
			// Cancel returns to the skills-and-scores hub, not to the main menu. skillsMenuCur is
			// not reset here, so the previous selection is kept on return.
			if(inputState.IsMenuCancel(PlayerOneControl,false))
			{
				SetGameState(XyGameState.eSkillsAndScores,gameTime);
			}			
	    }						
	}
}
