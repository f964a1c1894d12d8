/*
 * Runs one fight frame: DrawGame both renders the fight and advances it, updating fighter poses
 * and collision boxes, projectiles, hit tests, particle timers and the end-of-round state before
 * drawing the HUD text. Draw order matters: a depth pass runs first, then the scene, the flattened
 * shadows with depth testing off, the fighters, the trails, the refractive ground-roll effect and
 * the particles. After that comes bloom.Draw, and the text is drawn last. The pause flag lives on
 * Alletix.Instance.timings: DrawGame sets it when Start is pressed, and while it is set DrawGame
 * calls UpdatePauseMenu, which clears it to resume or to quit. UpdateTrialExit is a separate menu
 * screen that either exits the game or returns to the main menu.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Content;
using GalriTia;
using XyObjectSpace;
using BloomPostprocess;
using DistortionSample;
using ALLETIX;


namespace MelsaRo
{
	/// <summary>
	/// This is the main type for your game
	/// </summary>
    public partial class XyFunkyPunch : Microsoft.Xna.Framework.Game
    {
		/// <summary>
		/// The fighter, projectile and collision updates in this method run only as part of this
		/// draw, so the fight logic advances once per call.
		/// </summary>
		void DrawGame(GameTime gameTime)
        {
            // Enable Z-Buffer + Backface
            graphics.GraphicsDevice.RasterizerState = RasterizerState.CullClockwise;
            // The blend and depth states are set before UpdateCamera. The cull mode is then
            // switched to counter-clockwise for the model draws that follow.
            graphics.GraphicsDevice.BlendState = BlendState.NonPremultiplied;
            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;

            UpdateCamera();            

            graphics.GraphicsDevice.RasterizerState = RasterizerState.CullCounterClockwise;
            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;

            // change mode back to wrap to avoid some artifacts while drawing models
            GraphicsDevice.SamplerStates[0] = SamplerState.LinearWrap;

            // The cell value is pushed into toonEffect once, before any draw that uses it this
            // frame.
            toonEffect.Parameters["Cell"].SetValue(cell);

            // Poses are updated before the bounding boxes are rebuilt, so the boxes used for the
            // collision tests later in this frame follow the current pose.
            player1.updateAll( true );
            player2.updateAll( true );

            player1.updateBoneBBXs();
            player1.updateBodyBBX();

            player2.updateBoneBBXs();
            player2.updateBodyBBX();

            // Online games clear both slow-time flags every frame.
            if ( gameType == XyGameType.eOnline ) 
            {
                Alletix.Instance.timings.isSlowTime = false;
                Alletix.Instance.timings.preSlowTime = false;
            }


            // Projectiles are advanced here, well before they are drawn and tested for collision
            // further down.
            mProjMan.UpdateAll();

            // render ssao and depth into buffers

            bloom.renderWithSSAO = true;

            // renderWithSSAO is set true on the line above, so this depth pass runs every frame.
            // The drawingToDepth flags bracket the draws between InitRenderDepth and
            // EndRenderDepth, and they are cleared again so the normal draws below are unaffected.
            if (bloom.renderWithSSAO)
            {
                mScene.mScene.drawingToDepth = true;
                player1.drawingToDepth = true;
                player2.drawingToDepth = true;

                bloom.InitRenderDepth();

                mScene.mScene.drawObject(this.toonEffect, XyObjectDrawStyle.eDrawNormal );
                player1.drawObject(this.toonEffect, XyObjectDrawStyle.eDrawNormal );
                player2.drawObject(this.toonEffect, XyObjectDrawStyle.eDrawNormal );

                bloom.EndRenderDepth();

                mScene.mScene.drawingToDepth = false;
                player1.drawingToDepth = false;
                player2.drawingToDepth = false;
            }
            

            // GoldenGate draws the whole scene in one eDrawNormal pass. Other scenes are split:
            // eDrawToCenter here, and eDrawFromCenter after the fighters and trails.
            if (mScene.SceneFile == XyGameScenes.GoldenGate )
            {
 
                mScene.Draw( this.toonEffect, XyObjectDrawStyle.eDrawNormal );
            }
            else
            {
                mScene.Draw(this.toonEffect, XyObjectDrawStyle.eDrawToCenter);
            }


            // draw shadows

            Vector3 lightDirection = new Vector3(-15.0f, 10.0f, 15.0f);
            // Create a shadow projection matrix.
            Plane groundPlane = new Plane(Vector3.Up, 0.0f);
            // CreateShadow flattens geometry onto the y = 0 ground plane along the normalized
            // light direction. The shadows are drawn in a flat dark grey of 0.1 with full alpha.
            Matrix shadow = Matrix.CreateShadow(Vector3.Normalize(lightDirection),
                                                groundPlane);            

            // Depth testing is off while the flattened shadows and echoes are drawn, and it is
            // restored before the fighters themselves are drawn.
            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.None;


            player1.drawAsShadow(this.toonEffect, shadow, new Vector4(0.1f, 0.1f, 0.1f, 1.0f));
            player2.drawAsShadow(this.toonEffect, shadow, new Vector4(0.1f, 0.1f, 0.1f, 1.0f));

            player1.drawEcho(this.toonEffect);
            player2.drawEcho(this.toonEffect);

            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;


            // draw players
            player1.drawAll(this.toonEffect);            
            player2.drawAll(this.toonEffect);            

            // draw character trails
            graphics.GraphicsDevice.RasterizerState = RasterizerState.CullClockwise;

            // Hand trails are drawn with clockwise culling, which stays in effect through the
            // particle setup until it is reset below.
            player1.DrawAttackPartTrails(trailEffect, null, 1, true); // punching hand trails
            player2.DrawAttackPartTrails(trailEffect, null, 1, true); // punching hand trails

            // This is the second half of the split scene draw for scenes other than GoldenGate,
            // drawn after the fighters and trails.
            if ( mScene.SceneFile != XyGameScenes.GoldenGate )
            {
                mScene.Draw(this.toonEffect, XyObjectDrawStyle.eDrawFromCenter);
            }


            // draw ground roll effect ( glowy shpere shockwave )
            if ( player1.IsCurSet( XyMoves.GroundRoll ) || player2.IsCurSet( XyMoves.GroundRoll ) )
            {
                // The distortion Begin/End pair runs only when at least one fighter is in
                // GroundRoll, and it wraps the glass draw of each fighter that is.
                distort.Begin(gameTime);            

                // Draw meshes with refractive surface and
                // alpha blending enabled.
                if ( player1.IsCurSet( XyMoves.GroundRoll ) )
                {
                    player1.drawAsGlass2(distortEffect, dispMap);
                }
                if ( player2.IsCurSet( XyMoves.GroundRoll ) )
                {
                    player2.drawAsGlass2(distortEffect, dispMap);
                }


                distort.End(gameTime);
            }



            // These are debug drawings of each fighter's bone boxes and body boxes, with the body
            // boxes drawn in red.
            if (fighterCollisionDebug == true)
            {
                player1.drawBoneBBXs();
                player1.bodyBonesBbxWorld.draw(player1.basicEffect);
                player1.bodyBbxWorld.draw(player1.basicEffect, new Vector3(1.0f, 0.0f, 0.0f));

                player2.drawBoneBBXs();
                player2.bodyBonesBbxWorld.draw(player1.basicEffect);
                player2.bodyBbxWorld.draw(player1.basicEffect, new Vector3(1.0f, 0.0f, 0.0f));
            }


            // draw particles
            graphics.GraphicsDevice.BlendState = BlendState.NonPremultiplied;


            // generate some blue stars above fighters in a power breaker
            if ( this.lastBreakerEmission > 2.0f )
            {
                // The particles spawn tdiff, that is 3 units, above the fighter's position.
                float tdiff = 3.0f;
                if ( player1.inPowerBreaker && player1.animContainer.time < 2.0f )
                {
                    this.danceEmittor1.SetColor( Color.LightBlue );
                    this.danceEmittor1.AddParticles(1, player1.posOrient.position + new Vector3(0.0f, tdiff, 0.0f));

                    this.danceEmittor2.SetColor( Color.CornflowerBlue );
                    this.danceEmittor2.AddParticles(1, player1.posOrient.position + new Vector3(0.0f, tdiff, 0.0f));                
                }

                if ( player2.inPowerBreaker && player2.animContainer.time < 2.0f )
                {
                    this.danceEmittor1.SetColor( Color.LightBlue );
                    this.danceEmittor1.AddParticles(1, player2.posOrient.position + new Vector3(0.0f, tdiff, 0.0f));

                    this.danceEmittor2.SetColor( Color.CornflowerBlue );
                    this.danceEmittor2.AddParticles(1, player2.posOrient.position + new Vector3(0.0f, tdiff, 0.0f ));                
                }

                lastBreakerEmission = 0.0f;
            }
            else
            {
                lastBreakerEmission += Alletix.Instance.timings.actualDelta;
            }
            
            // Dance emission uses the same timer pattern with a threshold of 10. Each dancing
            // fighter gets four particles: green and purple from danceEmittor1, then yellow and
            // tomato from danceEmittor2. SetColor is called before each AddParticles.
            if ( this.lastDanceEmission > (10) )
            {
                if ( player1.animContainer.currentSet == (uint)XyAnimSets.eDance )
                {
                    this.danceEmittor1.SetColor( Color.Green );
                    this.danceEmittor1.AddParticles(1, player1.posOrient.position + new Vector3(0.0f, 3.0f, 0.0f));

                    this.danceEmittor1.SetColor( Color.Purple );
                    this.danceEmittor1.AddParticles(1, player1.posOrient.position + new Vector3(0.0f, 3.0f, 0.0f));

                    this.danceEmittor2.SetColor( Color.Yellow );
                    this.danceEmittor2.AddParticles(1, player1.posOrient.position + new Vector3(0.0f, 3.0f, 0.0f));                

                    this.danceEmittor2.SetColor( Color.Tomato );
                    this.danceEmittor2.AddParticles(1, player1.posOrient.position + new Vector3(0.0f, 3.0f, 0.0f));                
                }

                if ( player2.animContainer.currentSet == (uint)XyAnimSets.eDance )
                {
                    this.danceEmittor1.SetColor( Color.Green );
                    this.danceEmittor1.AddParticles(1, player2.posOrient.position + new Vector3(0.0f, 3.0f, 0.0f));

                    this.danceEmittor1.SetColor( Color.Purple );
                    this.danceEmittor1.AddParticles(1, player2.posOrient.position + new Vector3(0.0f, 3.0f, 0.0f));

                    this.danceEmittor2.SetColor( Color.Yellow );
                    this.danceEmittor2.AddParticles(1, player2.posOrient.position + new Vector3(0.0f, 3.0f, 0.0f));                

                    this.danceEmittor2.SetColor( Color.Tomato );
                    this.danceEmittor2.AddParticles(1, player2.posOrient.position + new Vector3(0.0f, 3.0f, 0.0f));                
                }

                lastDanceEmission = 0;
            }
            else
            {
                lastDanceEmission += Alletix.Instance.timings.actualDelta;
            }

            // draw particles
            graphics.GraphicsDevice.RasterizerState = RasterizerState.CullCounterClockwise;
            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;

            // change mode back to wrap to avoid some artifacts while drawing models
            GraphicsDevice.SamplerStates[0] = SamplerState.LinearWrap;

            // draw projectiles
            mProjMan.DrawAll(this.toonEffect, false);

			Vector3 projectilePos1=new Vector3();
			Vector3 projectilePos2 = new Vector3();

			// Slots 0 and 1 are queried separately. A position is written to its emitter only when
			// that projectile is active, but SetActive always runs, so the emitter switches off as
			// soon as its projectile is gone.
			bool proj1Active = mProjMan.GetActiveProjectilePos( 0, ref projectilePos1 );
			bool proj2Active = mProjMan.GetActiveProjectilePos( 1, ref projectilePos2 );

			if ( proj1Active == true )
			{
				particleEmittorProj1.SetPos(projectilePos1);
			}

			if ( proj2Active == true )
			{
				particleEmittorProj2.SetPos(projectilePos2);
			}
 		                   
			particleEmittorProj1.SetActive(proj1Active);
			particleEmittorProj2.SetActive(proj2Active);

			Vector3 projectileCollisionPoint = new Vector3();
			// A projectile collision triggers the screen distortion and the block sound, and
			// spawns one large block particle plus five small ones at the hit point.
			if (mProjMan.UpdateProjectileCollision(ref projectileCollisionPoint) == true)
			{
                bloom.SetDistortion( new Vector2(0.5f));

                Alletix.Instance.Audio.PlaySound("BlockLight");

				this.blockEmittorLarge.AddParticles(1, projectileCollisionPoint);
                this.blockEmittor.AddParticles( 5, projectileCollisionPoint );
            }            

			// update fighter bodies
            if (gameType == XyGameType.eOnline)
            {
                // Online, GameCreator decides the roles. One direction goes through
                // UpdateFighterCollision and the other through UpdateFighterCollisionProj.
                if (GameCreator == true)
                {
                    UpdateFighterCollision(player1, player2, PlayerTwoControl);
                    UpdateFighterCollisionProj(player2, player1, PlayerOneControl);
                }
                else
                {
                    UpdateFighterCollision(player2, player1, PlayerOneControl);
                    UpdateFighterCollisionProj(player1, player2, PlayerTwoControl);
                }
            }
            else
            {
                // Offline, isPlayer1 is reassigned every frame, and both directions use
                // UpdateFighterCollision.
                player1.isPlayer1 = true;
                player2.isPlayer1 = false;

                UpdateFighterCollision(player1, player2, PlayerTwoControl);
                UpdateFighterCollision(player2, player1, PlayerOneControl);
            }                


            // Body-to-body collision runs after the hit tests in both directions.
            UpdateFighterBodyCollision();

            graphics.PreferMultiSampling = false;
            DrawParticles(gameTime);

            // draw bars

            

            player1.DrawHealth(0, fighterShots[player1.Style], arcadeState.player1Wins);
            player2.DrawHealth(1, fighterShots[player2.Style], arcadeState.player2Wins);


            // This block runs on every frame in which a fighter is down. Only the first frame
            // changes state, because the later frames are no longer in eArcadePlay or eOnlinePlay.
            // The alive flags are set on every such frame.
            if (player1.isAlive() == false || player2.isAlive() == false)
            {
                if ( this.gameState == XyGameState.eArcadePlay )
                {
                    SetGameState(XyGameState.eArcadePostFight1, gameTime);

                    bloom.SetDistortion( new Vector2(0.5f) );

                    if ( this.gameType == XyGameType.eSurvival )
                    {
                        // Survival carries player1's stats into the next fight with a bonus of 10,
                        // capped at 100. For example, a health of 95 becomes 105 and is capped to
                        // 100, while 40 becomes 50.
                        survivalHealthRemaining = player1.GameStats.health + 10;
                        survivalEnergyRemaining = player1.GameStats.energy + 10;

                        if ( survivalEnergyRemaining > 100 )
                        {
                            survivalEnergyRemaining = 100;
                        }

                        if ( survivalHealthRemaining > 100 )
                        {
                            survivalHealthRemaining = 100;
                        }
                    }
                }

                if ( this.gameState == XyGameState.eOnlinePlay )
                {
                    SetGameState(XyGameState.eOnlinePostFight1, gameTime);

                    bloom.SetDistortion( new Vector2(0.5f) );
                }

                if ( player1.isAlive() == false )
                {
                     player1.animContainer.alive = false;
                }

                if ( player2.isAlive() == false )
                {
                    player2.animContainer.alive = false;
                }

            }


            // bloom.Draw is called after the 3D scene, the particles and the health bars. All of
            // the text below is drawn after it.
            bloom.Draw(gameTime);          
            

            Vector2 bkScale= new Vector2(0.5f     ,  0.5f);

            // A combo counter appears only from 2 hits up. Player1's is drawn at x = 800 and
            // player2's at x = 200.
            if (player1.hitComboCount > 1)
            {
                Alletix.Instance.drawFont(player1.hitComboCount.ToString() + " Hit COMBO", new Color(0, 255, 255, 255), new Vector2(800.0f, 190.0f), bkScale, true, true);
            }

            if (player2.hitComboCount > 1)
            {
                Alletix.Instance.drawFont(player2.hitComboCount.ToString() + " Hit COMBO", new Color(0, 255, 255, 255), new Vector2(200.0f, 190.0f), bkScale, true, true);
            }

            if ( this.gameType == XyGameType.eSurvival )
            {
                string scoreReport = null;
                scoreReport = "" + arcadeState.player1TotalWins + " WINS";
                Alletix.Instance.drawFont(scoreReport, new Color(255, 255, 0, 255), new Vector2(500.0f, 80.0f), bkScale * 1.2f, true, true);              
            }
            
            if (gameType == XyGameType.eArcade )
            {
                string scoreReport = null;
                scoreReport = "Score " + arcadeState.score;
                Alletix.Instance.drawFont( scoreReport, new Color(255, 255, 0, 255), new Vector2(500.0f, 80.0f), bkScale * 1.2f, true, true);              

                // currentStage counts from zero, so the first stage shows as 1/9.
                scoreReport = "Stage " + (arcadeState.currentStage + 1) + "/9";
                Alletix.Instance.drawFont( scoreReport, new Color(255, 174, 0, 255), new Vector2(200.0f, 620.0f), bkScale, true, true);              
            }

            switch (gameState)
			{
                case XyGameState.eOnlinePreFight1:
                case XyGameState.eArcadePreFight1:
                {
                    string playerReady;

                    // currentRound counts from zero, so the first round shows as ROUND 1.
                    playerReady = "ROUND " + (arcadeState.currentRound + 1);

                    Alletix.Instance.drawFont(playerReady, Color.BlueViolet, new Vector2(500, 400), new Vector2(1.0f, 1.0f), true, true);
                    Alletix.Instance.drawFont("READY", Color.Yellow, new Vector2(500.0f, 200.0f), new Vector2(1.3f, 1.3f), true, true);

                    // Dance looping is switched off before each fight. It is switched back on only
                    // for the winner in the post-fight states.
                    player1.animContainer.animSets[(uint)XyAnimSets.eDance].looping = false;
                    player2.animContainer.animSets[(uint)XyAnimSets.eDance].looping = false;
                    break;
                }

                case XyGameState.eOnlinePreFight2:
                case XyGameState.eArcadePreFight2:
                {
                    Alletix.Instance.drawFont("THROW DOWN", Color.Red, new Vector2(500.0f, 200.0f), new Vector2(1.3f, 1.3f), true, true);
                    break;
                }

                case XyGameState.eArcadePostFight1:
                {
                    // player1 wins if alive, otherwise player2 if alive. If both are down, player1
                    // is shown as the winner.
                    Fighter winningFighter;

                    if ( player1.isAlive() == true )
                    {
                        winningFighter = player1;
                    }
                    else if ( player2.isAlive() == true )
                    {
                        winningFighter = player2;
                    }
                    else
                    {
                        winningFighter = player1;
                    }


                    Alletix.Instance.drawFont( ((XyGameFighters)winningFighter.Style).ToString() + "  WINS", Color.Yellow, new Vector2(500, 200), new Vector2(1.3f, 1.3f), true, true);

                    // The winner starts a looping dance only when its current set is of type
                    // eNormal and SinceStateChange reports 4.0 has passed. A winner at zero health
                    // or below is raised to 1.
                    if ( winningFighter.GetCurrentSet().animType == XyAnimSetType.eNormal )
                    {
                        if ( SinceStateChange(4.0f, gameTime ) == true )
                        {
                            winningFighter.SetAnim( (int)XyAnimSets.eDance );
                            winningFighter.animContainer.animSets[(uint)XyAnimSets.eDance].looping = true;

                            if (winningFighter.GameStats.health <= 0.0f)
                            {
                                winningFighter.GameStats.health = 1.0f;
                            }
                        }
                    }

                    break;
                }

            case XyGameState.eOnlinePostFight1:
				{
                    Fighter winningFighter;

                    // Before the winner is picked, the health of a fighter whose alive flag was
                    // cleared at the knockout is forced to 0, so health agrees with that flag.
                    if (player1.animContainer.alive == false )
                    {
                        player1.GameStats.health = 0;
                    }
                    else if (player2.animContainer.alive == false)
                    {
                        player2.GameStats.health = 0;
                    }

                    if (player1.isAlive() == true )
                    {
                        winningFighter = player1;
                    }
                    else if (player2.isAlive() == true)
                    {
                        winningFighter = player2;
                    }
                    else
                    {
                        winningFighter = player1;
                    }


                    Alletix.Instance.drawFont(((XyGameFighters)winningFighter.Style).ToString() + "  WINS", Color.Yellow, new Vector2(500, 200), new Vector2(1.3f, 1.3f), true, true);

                    if (winningFighter.GetCurrentSet().animType == XyAnimSetType.eNormal)
                    {
                        if (SinceStateChange(4.0f, gameTime) == true)
                        {
                            winningFighter.SetAnim( (int)XyAnimSets.eDance );
                            winningFighter.animContainer.animSets[(uint)XyAnimSets.eDance].looping = true;

                            if (winningFighter.GameStats.health <= 0.0f)
                            {
                                winningFighter.GameStats.health = 1.0f;
                            }
                        }
                    }

					break;
				}

                // The play states draw no banner.
                case XyGameState.eOnlinePlay:
                case XyGameState.eArcadePlay:
                {
                    break;
                }

            }


            // Pausing is handled only in arcade play and training practice, and only
            // PlayerOneControl can pause.
            if ((this.gameState == XyGameState.eArcadePlay) || ( this.gameState == XyGameState.eTrainingPractice ) )
            {
                if (Alletix.Instance.timings.paused == true)
                {
                    UpdatePauseMenu(gameTime);
                }
                else
                {
                    if ( inputState.IsMenuStart( PlayerOneControl, false ) == true )
                    {
                        // actualDelta is zeroed together with setting paused, so anything reading
                        // it later in this frame sees no elapsed time.
                        Alletix.Instance.timings.actualDelta = 0;
                        Alletix.Instance.timings.paused = true;
                    }
                }
                
            }


}



        /// <summary>
        /// Each button is checked independently, so more than one of the actions below can run in a
        /// single call.
        /// </summary>
        void UpdateTrialExit(GameTime gameTime)
        {
            DrawNag();

            Alletix.Instance.drawFont("A to Exit", Color.Green, new Vector2(200.0f, 650.0f), new Vector2(0.5f, 0.5f), true, true);
            if (inputState.IsB1Pressed(PlayerOneControl, false) == true)
            {
                this.Exit();
            }

            if (inputState.IsB3Pressed(PlayerOneControl, false) == true)
            {
                // The marketplace opens only if a gamer is signed in on PlayerIndex.One. Otherwise
                // the press does nothing.
                if (Gamer.SignedInGamers[PlayerIndex.One] != null)
                {
		            ShowMarketplace();

					SetGameState(XyGameState.eMainMenu, gameTime);
                }
            }

            if (inputState.IsB2Pressed(PlayerOneControl, false) == true)
            {
                SetGameState(XyGameState.eMainMenu, gameTime);
            }
        }

        /// <summary>
        /// The pause overlay is redrawn on every call while paused. Select is checked before
        /// Cancel, so if both are pressed in the same frame the game resumes.
        /// </summary>
        void UpdatePauseMenu(GameTime gameTime)
        {
			Vector2 mousePos;
            mousePos.X = 500;
			mousePos.Y = 350;
			Vector2 popupSize;
            popupSize.X = 1100;
			popupSize.Y = 800;

			Vector2 mousePos2;
            mousePos2.X = 500;
			mousePos2.Y = 380;

			Vector2 popupSize2;
            popupSize2.X = 700;
			popupSize2.Y = 450;

			// A blue backing sprite with alpha 135 out of 255 is drawn first, and the controls
			// image is drawn on top of it.
			Alletix.Instance.drawSprite(Alletix.Instance.ui.bkTall, new Color(0,0,255,135), mousePos, popupSize, true, true);

            Alletix.Instance.drawSprite(Alletix.Instance.ui.controls, Color.White, mousePos2, popupSize2, true, true);


            Alletix.Instance.drawFont("Start to Continue", Color.Yellow, new Vector2(500.0f, 65.0f), new Vector2(0.7f, 0.7f), true, true);
            Alletix.Instance.drawFont("B or Back to Exit", Color.Red, new Vector2(500.0f, 105.0f), new Vector2(0.7f, 0.7f), true, true);

            if ( inputState.IsMenuSelect(PlayerOneControl, false) == true )
            {
                Alletix.Instance.timings.paused = false;
                return;
            }

            // Quitting clears the pause flag, returns to eCompanySplashDraw, stops the music and
            // ends any network session.
            if (inputState.IsMenuCancel(PlayerOneControl, false) == true)
            {
                Alletix.Instance.timings.paused = false;
                SetGameState(XyGameState.eCompanySplashDraw, gameTime);

                Alletix.Instance.Audio.StopMusic();

                KillNetworkSession();
            }


        }


    }
}
