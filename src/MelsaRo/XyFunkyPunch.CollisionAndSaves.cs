/*
 * Sets up the two fighters for a match, resolves body, projectile and melee contact between them
 * each frame, steers the camera between them, and loads and saves scores and settings on an Xbox
 * storage device. InitFighters picks styles and AI flags from the game mode, and LoadFighters then
 * loads those styles and sets handicap, body boxes and start positions, so InitFighters must run
 * first. The collision methods read shared state such as gameType, gameState, inputState and the
 * projectile manager, and turn a hit or block result into particles, bloom distortion, slow time
 * and online hit messages. Saving and loading share the storageDevice and result fields: LoadStart
 * begins an asynchronous device selector, UpdateGameLoad or SetSaveData finishes it, and saveData
 * is written and read in one fixed binary order.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Media;
using XyAnimSpace;

namespace MelsaRo
{
    public partial class XyFunkyPunch : Game
    {
        /// <summary>
        /// Builds fresh Fighter objects and chooses each side's style from gameType; some modes
        /// also choose the scene and the AI level. Styles come from fighter1Select and
        /// fighter2Select, the arcade enemy table or random picks, and are written back to those
        /// selection fields at the end. LoadFighters relies on the Style values set here.
        /// </summary>
        protected void InitFighters()
        {                
			player1 = new Fighter();
			player2 = new Fighter();
			int ss = ALLETIX.Alletix.Instance.GetRandomNumber(3);
			
            // Number of fighter styles, taken from the count member of XyGameFighters and used as
            // the range for the random style picks below.
            int nbrFighters = (int)XyGameFighters.NbrFighters;
            switch (gameType)
            {
                case XyGameType.eTutorial:
                {
                    // Tutorial keeps both sides under human control and uses both menu selections
                    // unchanged.
                    AIControl1 = false;
                    AIControl2 = false;
				    player1.AIControlled = false;
				    player2.AIControlled = false;
				    player1.Style = fighter1Select;
				    player2.Style = fighter2Select;
				    break;
                }
                case XyGameType.ePractice:
                {
                    AIControl1 = false;
                    AIControl2 = true;
				    player1.AIControlled = false;
				    player2.AIControlled = true;
				    player1.Style = fighter1Select;
				    // Slot 0 of players holds player 1's style, and the array is passed to the
				    // random pick with 1 as the third argument; player 2's style and the scene are
				    // then chosen at random, and the AI is fixed at level 3.
				    players[0] = fighter1Select;
				    player2.Style = ALLETIX.Alletix.Instance.GetRandomNumber(nbrFighters, players, 1);
                    currentScene = ALLETIX.Alletix.Instance.GetRandomNumber((int)XyGameScenes.NbrScenes);
                    player2.AIControl.Level = 3;
				    break;
                }
                case XyGameType.eArcade:
                {
				    player1.AIControlled = false;
				    player2.AIControlled = true;
				    player1.Style = fighter1Select;
                    players[0] = fighter1Select;
                    // Arcade opponents come from _ArcadeEnemies at index currentStage + 1, so the
                    // table needs an entry one past every stage that can be reached.
                    player2.Style = _ArcadeEnemies[arcadeState.currentStage + 1];
                    fighter2Select = player2.Style;
				    // The AI level rises with stage and difficulty and uses integer division:
				    // difficulty 3 at stage 2 gives (3 + 2 + 1) / 2 = 3, and at stage 5 gives (3 +
				    // 5 + 1) / 2 = 4.
				    player2.AIControl.Level = (_Difficulty + arcadeState.currentStage + 1) / 2;
				    break;
                }
                case XyGameType.eSurvival:
                {
				    player1.AIControlled = false;
				    player2.AIControlled = true;
				    // Survival uses the same enemy table as arcade, but its AI level is fixed at 8
				    // whatever the difficulty or stage.
				    player2.AIControl.Level = 8;			    
				    player1.Style = fighter1Select;
                    players[0] = fighter1Select;
                    player2.Style = _ArcadeEnemies[arcadeState.currentStage + 1];
                    fighter2Select = player2.Style;
				    break;
                }
                case XyGameType.eVersus:
                {
				    // Versus and online take both styles straight from the selections; their AI
				    // flags come only from AIControl1 and AIControl2, applied after the switch.
				    player1.Style = fighter1Select;
				    player2.Style = fighter2Select;
				    break;
                }
                case XyGameType.eOnline:
                {
				    player1.Style = fighter1Select;
				    player2.Style = fighter2Select;
				    break;
                }
                case XyGameType.eAIDemo:
                {
				    // The AI demo picks player 1's style at random and stores it in players[0]
				    // before picking player 2 with the same call that practice uses. It also picks
				    // a random scene.
				    int o = ALLETIX.Alletix.Instance.GetRandomNumber(nbrFighters);
				
                    players[0] = o;                    
                    int t=ALLETIX.Alletix.Instance.GetRandomNumber(nbrFighters, players, 1);
                    currentScene = ALLETIX.Alletix.Instance.GetRandomNumber((int)XyGameScenes.NbrScenes);
				    player1.AIControlled = true;
				    player2.AIControlled = true;
                    player1.Style = o;
				    player2.Style = t;
				    break;
                }
            }
			// Writing the final styles back keeps fighter1Select and fighter2Select equal to what
			// will be loaded, including random and arcade picks.
			fighter1Select = player1.Style;
			fighter2Select = player2.Style;
			
			// These two fields decide the final AI flags and replace whatever the switch assigned
			// to the fighters. Tutorial and practice set the fields in their own cases. Arcade,
			// survival, versus, online and demo keep whatever values the fields already held.
			player1.AIControlled = AIControl1;
			player2.AIControlled = AIControl2;

			Vector4 player1Color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
			Vector4 player2Color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
			// Records the styles this match starts with in pl1PrevStyle and pl2PrevStyle.
			pl1PrevStyle = player1.Style;
			pl2PrevStyle = player2.Style;


        }

        /// <summary>
        /// Loads the models for the styles chosen by InitFighters, then sets the handicap, the
        /// local body boxes, the start positions and the player-1 flag. It reads player1 and
        /// player2, so InitFighters must have run first.
        /// </summary>
        protected void LoadFighters()
        {

			LoadFighter(player1, player1.Style);
			LoadFighter(player2, player2.Style);
                        
            if ((gameType == XyGameType.eArcade)||(gameType == XyGameType.eSurvival))
            {
                // In arcade and survival, player 1's handicap scales with difficulty using float
                // division. Difficulty 0 gives 0.5, difficulty 3 gives 0.5 + 0.6 * 0.5 = 0.8, and
                // difficulty 5 gives 1.0. Every other mode uses 1.0.
                player1.Handicap = (0.5f + (_Difficulty / 5.0f * 0.5f));
            }
            else
            {
                player1.Handicap = 1.0f;
            }
            
            // Both body boxes are the same square prism in the fighter's local space: half-width
            // fighterBodyBBXRadius on X and Z, and height 8 from y = 0 upward. A BBscale of 1
            // leaves them unscaled. With a radius of 1.5 the box spans -1.5 to 1.5 on X and Z.
            float BBscale = 1.0f;
			float fighterBody_BBX_Radius = fighterBodyBBXRadius * BBscale;
			float fighterBody_BBY_Height = 8.0f * BBscale;
			//create a bounding box for bodyBbxWorld;
			player1.bodyBbxLocal.SetActive(true);
			player2.bodyBbxLocal.SetActive(true);

			//player1
			player1.bodyBbxLocal.topFace.p1 = new Vector3(-fighterBody_BBX_Radius,fighterBody_BBY_Height,-fighterBody_BBX_Radius);
			player1.bodyBbxLocal.topFace.p2 = new Vector3(fighterBody_BBX_Radius,fighterBody_BBY_Height,-fighterBody_BBX_Radius);
			player1.bodyBbxLocal.topFace.p3 = new Vector3(fighterBody_BBX_Radius,fighterBody_BBY_Height,fighterBody_BBX_Radius);
			player1.bodyBbxLocal.topFace.p4 = new Vector3(-fighterBody_BBX_Radius,fighterBody_BBY_Height,fighterBody_BBX_Radius);

			player1.bodyBbxLocal.bottomFace.p1 = new Vector3(-fighterBody_BBX_Radius,0.0f,-fighterBody_BBX_Radius);
			player1.bodyBbxLocal.bottomFace.p2 = new Vector3(fighterBody_BBX_Radius,0.0f,-fighterBody_BBX_Radius);
			player1.bodyBbxLocal.bottomFace.p3 = new Vector3(fighterBody_BBX_Radius,0.0f,fighterBody_BBX_Radius);
			player1.bodyBbxLocal.bottomFace.p4 = new Vector3(-fighterBody_BBX_Radius,0.0f,fighterBody_BBX_Radius);

			//player2
			player2.bodyBbxLocal.topFace.p1 = new Vector3(-fighterBody_BBX_Radius,fighterBody_BBY_Height,-fighterBody_BBX_Radius);
			player2.bodyBbxLocal.topFace.p2 = new Vector3(fighterBody_BBX_Radius,fighterBody_BBY_Height,-fighterBody_BBX_Radius);
			player2.bodyBbxLocal.topFace.p3 = new Vector3(fighterBody_BBX_Radius,fighterBody_BBY_Height,fighterBody_BBX_Radius);
			player2.bodyBbxLocal.topFace.p4 = new Vector3(-fighterBody_BBX_Radius,fighterBody_BBY_Height,fighterBody_BBX_Radius);

			player2.bodyBbxLocal.bottomFace.p1 = new Vector3(-fighterBody_BBX_Radius,0.0f,-fighterBody_BBX_Radius);
			player2.bodyBbxLocal.bottomFace.p2 = new Vector3(fighterBody_BBX_Radius,0.0f,-fighterBody_BBX_Radius);
			player2.bodyBbxLocal.bottomFace.p3 = new Vector3(fighterBody_BBX_Radius,0.0f,fighterBody_BBX_Radius);
			player2.bodyBbxLocal.bottomFace.p4 = new Vector3(-fighterBody_BBX_Radius,0.0f,fighterBody_BBX_Radius);

			//fighters's initial position
			player1.scale = new Vector3(1.0f,1.0f,1.0f);
			// Player 1 starts at x = -5 and player 2 at x = +5, ten units apart on the X axis,
			// with Y rotations of equal size and opposite sign.
			player1.posOrient.eulerRot.Y = 1.54f;
			player1.posOrient.position = new Vector3(-5.0f,0.0f,0.0f);
			player2.scale = new Vector3(1.0f,1.0f,1.0f);
			player2.posOrient.eulerRot.Y = -1.54f;
			player2.posOrient.position = new Vector3(5.0f,0.0f,0.0f);
			// The collision methods read isPlayer1 for the basic-training rule, under which the
			// second player never blocks.
			player1.isPlayer1 = true;
			ALLETIX.Alletix.Instance.sendPlayer1State = true;
            // In a mirror match only player 2 is recoloured through setGroupMtrlColor, so the two
            // identical models differ; fighters with different styles keep their default
            // materials.
            if (player1.Style == player2.Style) 
            { 
                player2.setGroupMtrlColor(null, new Vector4(1.0f, 0.81f, 0.48f, 1.0f), new Vector4(1.0f, 1.0f, 1.0f, 1.0f)); 
            }
        }

        /// <summary>
        /// Pushes overlapping fighters apart along the X axis. It acts only when both current
        /// animation sets allow collision and the world bone boxes touch. The size of the push
        /// comes from the flat distance between the two positions, not from the boxes.
        /// </summary>
        private void UpdateFighterBodyCollision()
        {
            player1.bodyBbxWorld.isActive = true;
            player2.bodyBbxWorld.isActive = true;
            //update body colisions 
            if (player1.GetCurrentSet().checkColl && player2.GetCurrentSet().checkColl)
            {
                if (player1.bodyBonesBbxWorld.checkCollision(player2.bodyBonesBbxWorld))
                {
                    //do the collion check on the x-z plane
                    Vector3 pos1 = player1.posOrient.position;
                    Vector3 pos2 = player2.posOrient.position;
                    pos1.Y = 0.0f;
                    pos2.Y = 0.0f;

                    Vector3 diffPos = pos2 - pos1;
                    // Overlap is two body radii minus the flat distance. A radius of 1.5 and a
                    // distance of 2 give 3 - 2 = 1, so each fighter moves 0.5 and, when they are
                    // lined up on X, they end 3 apart. Zero or a negative value means no overlap,
                    // and nothing moves.
                    float overLap = (fighterBodyBBXRadius * 2.0f) - ALLETIX.Alletix.Instance.graphics.Magnitude(diffPos);
                    if (overLap > 0)
                    {
                        diffPos.Normalize();
                        if (float.IsNaN(diffPos.X))// if players are exactly ontop of each other
                        {
                            diffPos = new Vector3(1.0f, 0.0f, 0.0f);
                        }
                        // current fighter pos correction

                        diffPos *= (overLap * 0.50f);
                        float distanceTravel = overLap * 0.5f;
                        // Only X is changed, by half the overlap for each fighter, moving each
                        // away from the other. When both X values are equal, the else branch sends
                        // player 1 toward +X and player 2 toward -X.
                        if (player1.posOrient.position.X<player2.posOrient.position.X)
                        {
                            player1.posOrient.position.X -= distanceTravel;
                            player2.posOrient.position.X += distanceTravel;
                        }
                        else
                        {
                            player1.posOrient.position.X += distanceTravel;
                            player2.posOrient.position.X -= distanceTravel;
                        }
                    }
                }
            }
		
        }
        /// <summary>
        /// Handles a projectile striking fighter2, with fighter1 as the attacker and playerControl
        /// as the pad read for a human defender's block input. The block decision matches the
        /// projectile part of UpdateFighterCollision. Here, though, the result only produces
        /// particles, projectile removal and bloom, with no online message, defeat handling or slow
        /// time.
        /// </summary>
        private void UpdateFighterCollisionProj(Fighter fighter1,Fighter fighter2,PlayerIndex playerControl)
        {
            bool checkblock = false;
            bool facingRight = false;
            // facingRight is true when the defender stands left of the attacker. A human defender
            // then blocks by holding left, away from the attacker, and holds right in the opposite
            // case.
            if (fighter2.posOrient.position.X<fighter1.posOrient.position.X)
            {
                facingRight = true;
        	}

            // The projectile index used below is read from lastProjToCollide after this check. The
            // defender's current set must also allow collision.
            if ((mProjMan.CheckCollisionFighter(fighter2))&&(fighter2.GetCurrentSet().checkColl))
            {
                //check fighter defence
                checkblock = false;
                // Only a defender in an eNULL or eMotion set and below height 0.2 decides a block
                // at this point. An AI defender asks GetAIBlockDecision. A human blocks unless
                // they are the second player in basic training; online play always blocks, and
                // otherwise the away direction must be held. A defender in an eBlock set always
                // blocks, and any other set takes the hit.
                if ((fighter2.GetCurrentSet().animType == XyAnimType.eNULL) || (fighter2.GetCurrentSet().animType == XyAnimType.eMotion))
                {
                    if (fighter2.posOrient.position.Y < 0.2f)// if the fighter is standing on the ground
                    {
                        if (fighter2.AIControlled)
                        {
                            if (fighter2.GetAIBlockDecision() == Fighter.XyBlockDecision.Block)
                            {
                                checkblock = true;
                            }
                        }
                        else
                        {
                            if ((gameState == XyGameState.eTrainingBasic) && (fighter2.isPlayer1 == false))
                            {
                                checkblock = false;
					        }
                            else if (gameType == XyGameType.eOnline)
                            {
                                //make online 2 player a block able game
                                checkblock = true;
                            }
                            else if (facingRight == true)
                            {
                                if (inputState.IsLeft(playerControl, true))
                                {
                                    checkblock = true;
                                }
                            }
                            else
                            {
                                if (inputState.IsRight(playerControl, true))
                                {
                                    checkblock = true;
                                }
                            }

                        }
                    }
                }
                else if (fighter2.GetCurrentSet().animType == XyAnimType.eBlock)
                {
                    checkblock = true;
                }

                int currentProjectile = mProjMan.lastProjToCollide;
                // The projectile's hitData is passed by ref, so any change setHitResult makes
                // stays on the projectile list entry whose NbrHits and MaxHits are compared below.
                Fighter.hitResut result = fighter2.setHitResult(fighter1, ref mProjMan.projectileList[currentProjectile].hitData, checkblock);
                switch (result)
                {
                        case Fighter.hitResut.nothing:
                    {
                        // A result of nothing ends the method with no effects.
                        return;
                    }
                    case Fighter.hitResut.hit:
                    {
            					
                        // A hit spawns one large burst at the projectile's position, plus small
                        // particles with SetColor changed between calls, giving two each in green,
                        // purple and yellow.
                        hitEmittorLarge.AddParticles(1,
                                                     mProjMan.projectileList[currentProjectile].getPos());
                        hitEmittor.SetColor(Color.Green);
                        hitEmittor.AddParticles(2, mProjMan.projectileList[currentProjectile].getPos());
                        hitEmittor.SetColor(Color.Purple);
                        hitEmittor.AddParticles(2, mProjMan.projectileList[currentProjectile].getPos());
                        hitEmittor.SetColor(Color.Yellow);
                        hitEmittor.AddParticles(2, mProjMan.projectileList[currentProjectile].getPos());
                        // A destructable projectile is removed once NbrHits reaches MaxHits; one
                        // that is not destructable stays after any number of hits.
                        if (mProjMan.projectileList[currentProjectile].hitData.NbrHits >=
                            mProjMan.projectileList[currentProjectile].hitData.MaxHits &&
                            mProjMan.projectileList[currentProjectile].destructable)
                        {
                            mProjMan.projectileList[currentProjectile].kill();
                        }
                        bloom.SetDistortion(new Vector2(0.5f, 0.5f));
                        break;
                    }
                case Fighter.hitResut.block:
                    {
                        // A block gives one large and ten small block particles and uses the same
                        // removal rule for the projectile.
                        blockEmittorLarge.AddParticles(1,
                                                       mProjMan.projectileList[currentProjectile].getPos());
                        blockEmittor.AddParticles(10, mProjMan.projectileList[currentProjectile].getPos());
                        if ((mProjMan.projectileList[currentProjectile].hitData.NbrHits >=
                             mProjMan.projectileList[currentProjectile].hitData.MaxHits) &&
                            mProjMan.projectileList[currentProjectile].destructable)
                        {
                            mProjMan.projectileList[currentProjectile].kill();
                        }
                        bloom.SetDistortion(new Vector2(0.5f, 0.5f));
                        break;
                    }
                }

            }
        }
        /// <summary>
        /// Resolves one attacker against one defender per call: first any projectile touching
        /// fighter2, then fighter1's melee attack. Unlike UpdateFighterCollisionProj, the
        /// projectile part here also reports hits in online play and starts the defeat sequence
        /// when fighter2 dies. A result of nothing breaks out of the switch, so the melee check
        /// still runs.
        /// </summary>
        private void UpdateFighterCollision(Fighter fighter1,Fighter fighter2,PlayerIndex playerControl)
        {
            bool checkblock = false;
            bool facingRight = false;
            if (fighter2.posOrient.position.X < fighter1.posOrient.position.X)
            {
                facingRight = true;
            }

            //check projectile collisions
            if ((mProjMan.CheckCollisionFighter(fighter2)) && (fighter2.GetCurrentSet().checkColl))
            {
                
                //check fighter defence
                checkblock = false;
                if ((fighter2.GetCurrentSet().animType == XyAnimType.eNULL) ||
                    (fighter2.GetCurrentSet().animType == XyAnimType.eMotion))
                {
                    if (fighter2.posOrient.position.Y < 0.2f)// if the fighter is standing on the ground
                    {
                        if (fighter2.AIControlled)
                        {
                            if (fighter2.GetAIBlockDecision() == Fighter.XyBlockDecision.Block)
                            {
                                checkblock = true;
                            }
                        }
                        else
                        {
                            if ((gameState == XyGameState.eTrainingBasic) && (fighter2.isPlayer1 == false))
                            {
                                checkblock = false;
                            }
                            else if (gameType == XyGameType.eOnline)
                            {
                                //make online 2 player a block able game
                                checkblock = true;
                            }
                            else if (facingRight == true)
                            {
                                if (inputState.IsLeft(playerControl, true))
                                {
                                    checkblock = true;
                                }
                            }
                            else
                            {
                                if (inputState.IsRight(playerControl, true))
                                {
                                    checkblock = true;
                                }
                            }

                        }
                    }
                }
                else if (fighter2.GetCurrentSet().animType == XyAnimType.eBlock)
                {
                    checkblock = true;
                }

                int currentProjectile = mProjMan.lastProjToCollide;
                Fighter.hitResut result = fighter2.setHitResult(fighter1, ref mProjMan.projectileList[currentProjectile].hitData, checkblock);
                switch (result)
                {
                        case Fighter.hitResut.nothing:
                    {
                        break;
                    }
                        case Fighter.hitResut.hit:
                    {
                        hitEmittorLarge.AddParticles(1,
                                                     mProjMan.projectileList[currentProjectile].getPos());
                        hitEmittor.SetColor(Color.Green);
                        hitEmittor.AddParticles(2, mProjMan.projectileList[currentProjectile].getPos());
                        hitEmittor.SetColor(Color.Purple);
                        hitEmittor.AddParticles(2, mProjMan.projectileList[currentProjectile].getPos());
                        hitEmittor.SetColor(Color.Yellow);
                        hitEmittor.AddParticles(2, mProjMan.projectileList[currentProjectile].getPos());
                        if (mProjMan.projectileList[currentProjectile].hitData.NbrHits >=
                            mProjMan.projectileList[currentProjectile].hitData.MaxHits &&
                            mProjMan.projectileList[currentProjectile].destructable)
                        {
                            mProjMan.projectileList[currentProjectile].kill();
                        }
                        bloom.SetDistortion(new Vector2(0.5f, 0.5f));
                        // In online play every hit or block on fighter2 is reported through
                        // SendOpponentHitState.
                        if (gameState == XyGameState.eOnlinePlay)
                        {
                            SendOpponentHitState();
                        }
                        //check if the fighter is dead
                        if (!fighter2.isAlive())
                        {
                            // On a defeat, offline games call SetSlowTime with 3.0 and 0.1, while
                            // online play skips slow time.
                            if (gameState != XyGameState.eOnlinePlay)
                            {
                                ALLETIX.Alletix.Instance.SetSlowTime(3.0f, 0.1f);
                            }
                            //disable background animation
                            fighter2.animContainer.currentSet = 29;
                            // Resetting time to frameStart makes the set chosen above play from
                            // its first frame.
                            fighter2.animContainer.time = fighter2.animContainer.animSets[fighter2.animContainer.currentSet].frameStart;
                        }

                        break;
                    }
                        case Fighter.hitResut.block:
                    {
                        blockEmittorLarge.AddParticles(1,
                                                       mProjMan.projectileList[currentProjectile].getPos());
                        blockEmittor.AddParticles(10, mProjMan.projectileList[currentProjectile].getPos());
                        if ((mProjMan.projectileList[currentProjectile].hitData.NbrHits >=
                            mProjMan.projectileList[currentProjectile].hitData.MaxHits) &&
                            mProjMan.projectileList[currentProjectile].destructable)
                        {
                            mProjMan.projectileList[currentProjectile].kill();
                        }
                        bloom.SetDistortion(new Vector2(0.5f, 0.5f));
                        // Blocks run the same online report and defeat check as hits.
                        if (gameState == XyGameState.eOnlinePlay)
                        {
                            SendOpponentHitState();
                        }
                        //check if the fighter is dead
                        if (!fighter2.isAlive())
                        {
                            if (gameState != XyGameState.eOnlinePlay)
                            {
                                ALLETIX.Alletix.Instance.SetSlowTime(3.0f, 0.1f);
                            }
                            //disable background animation
                            fighter2.animContainer.currentSet = 29;
                            fighter2.animContainer.time = fighter2.animContainer.animSets[fighter2.animContainer.currentSet].frameStart;
                        }

                        break;
                    }
                }
            }
            //check attacks/hits
            if(fighter1.IsAttacking()&&fighter2.GetCurrentSet().checkColl)
            {
                // A melee check needs an attacking fighter1, a defender whose set allows
                // collision, and an attack set whose AttackPart1 is not -1.
                if (fighter1.GetCurrentSet().hitData.AttackPart1 != -1)
                {
                    //check for collison on 1 or 2 point
                    int checkpart1 = fighter2.checkCollision(fighter1, fighter1.GetAttackPart(0));
                    // checkCollision returns a bone index of fighter2 or -1. Attack parts 0 and 1
                    // are both tested, and either one touching counts as contact.
                    int checkpart2 = fighter2.checkCollision(fighter1, fighter1.GetAttackPart(1));
                    if ((checkpart1 != -1) || (checkpart2 != -1))
                    {
                        // CurrentAttackLanded is set only for sets that have interrupt animations,
                        // and it is set whatever the block result turns out to be.
                        if (fighter1.GetCurrentSet().interrupts.nbrInterruptAnims > 0)
                        {
                            fighter1.CurrentAttackLanded = true;
                        }
                        checkblock = false;
                        // Melee blocking differs from the projectile rules: only a defender in an
                        // eNULL set decides here, with no height test. An AI defender's decision
                        // applies to any attack type. A standing human blocks only high or air
                        // attacks and needs the away direction unless online. A crouching human
                        // blocks high or low attacks without any direction input. In basic
                        // training the second player never blocks.
                        if (fighter2.GetCurrentSet().animType == XyAnimType.eNULL)
                        {
                            if (fighter2.AIControlled)
                            {
                                if (fighter2.GetAIBlockDecision() == Fighter.XyBlockDecision.Block)
                                {
                                    checkblock = true;
                                }
                            }
                            else
                            {
                                if (fighter2.GetCurrentSet().standingState == XyAnimStandingState.eStanding)
                                {
                                    if (fighter1.GetCurrentSet().animType == XyAnimType.eAttackHigh
                                        || fighter1.GetCurrentSet().animType == XyAnimType.eAttackAir)
                                    {
                                        if ((gameState == XyGameState.eTrainingBasic) && (fighter2.isPlayer1 == false))
                                        {
                                            checkblock = false;
                                        }
                                        else if (gameType == XyGameType.eOnline)
                                        {
                                            //make online 2 player a block able game
                                            checkblock = true;
                                        }
                                        else if (facingRight == true)
                                        {
                                            if (inputState.IsLeft(playerControl, true))
                                            {
                                                checkblock = true;
                                            }
                                        }
                                        else
                                        {
                                            if (inputState.IsRight(playerControl, true))
                                            {
                                                checkblock = true;
                                            }
                                        }
                                    }
                                }
                                else if (fighter2.GetCurrentSet().standingState
                                         == XyAnimStandingState.eCrouching)
                                {
                                    if (fighter1.GetCurrentSet().animType == XyAnimType.eAttackHigh
                                        || fighter1.GetCurrentSet().animType
                                        == XyAnimType.eAttackLow)
                                    {
                                        if ((gameState == XyGameState.eTrainingBasic) &&
                                            (fighter2.isPlayer1 == false))
                                        {
                                            checkblock = false;
                                        }
                                        else
                                        {
                                            checkblock = true;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A defender in any other set blocks only while in an eBlock set whose
                            // stance fits the attack. A standing block covers high and air
                            // attacks, and a crouching block covers high and low ones. A high
                            // attack is blockable in both stances, but an air attack against a
                            // crouching block, or a low one against a standing block, gets
                            // through.
                            checkblock = false;
                            if (fighter2.GetCurrentSet().animType == XyAnimType.eBlock)
                            {
                                if (fighter2.GetCurrentSet().standingState == XyAnimStandingState.eStanding)
                                {
                                    if (fighter1.GetCurrentSet().animType == XyAnimType.eAttackHigh
                                        || fighter1.GetCurrentSet().animType == XyAnimType.eAttackAir)
                                    {
                                        checkblock = true;
                                    }
                                }
                                if (fighter2.GetCurrentSet().standingState == XyAnimStandingState.eCrouching)
                                {
                                    if (fighter1.GetCurrentSet().animType == XyAnimType.eAttackHigh
                                        || fighter1.GetCurrentSet().animType == XyAnimType.eAttackLow)
                                    {
                                        checkblock = true;
                                    }
                                }
                            }
                        }
                        // The attacker's current hitData is passed by ref, so any change
                        // setHitResult makes lands on fighter1's current animation set.
                        Fighter.hitResut result =
                            fighter2.setHitResult(fighter1, ref fighter1.GetCurrentSet().hitData, checkblock);
                        Vector3 hitPos = new Vector3();
                        // The effect position is the struck bone of fighter2: part 0's bone when
                        // it touched, otherwise part 1's.
                        if (checkpart1 != -1) { hitPos = fighter2.GetBoneWorldPosition(checkpart1); }
                        else { hitPos = fighter2.GetBoneWorldPosition(checkpart2); }

                        // There is no case for nothing, so that result skips all the effects
                        // below.
                        switch (result)
                        {
                                case Fighter.hitResut.hit:
                            {
                                // A hit uses the same particle pattern as a projectile hit, but at
                                // the struck bone; distortion follows later, and only for the two
                                // specials.
                                hitEmittorLarge.AddParticles(1, hitPos);
                                hitEmittor.SetColor(Color.Green);
                                hitEmittor.AddParticles(2, hitPos);
                                hitEmittor.SetColor(Color.Purple);
                                hitEmittor.AddParticles(2, hitPos);
                                hitEmittor.SetColor(Color.Yellow);
                                hitEmittor.AddParticles(2, hitPos);
                                if (gameState == XyGameState.eOnlinePlay)
                                {
                                    SendOpponentHitState();
                                }
                                //check if the fighter is dead
                                if (!fighter2.isAlive())
                                {
                                    if (gameState != XyGameState.eOnlinePlay)
                                    {
                                        ALLETIX.Alletix.Instance.SetSlowTime(3.0f, 0.1f);
                                    }
                                    //disable background animation
                                    fighter2.animContainer.currentSet = 29;
                                    fighter2.animContainer.time =
                                        fighter2.animContainer.animSets[fighter2.animContainer.currentSet].frameStart;
                                }

                                break;
                            }
                                case Fighter.hitResut.block:
                            {
                                blockEmittorLarge.AddParticles(1, hitPos);
                                blockEmittor.AddParticles(10, hitPos);
                                if (gameState == XyGameState.eOnlinePlay)
                                {
                                    SendOpponentHitState();
                                }
                                //check if the fighter is dead
                                if (!fighter2.isAlive())
                                {
                                    if (gameState != XyGameState.eOnlinePlay)
                                    {
                                        ALLETIX.Alletix.Instance.SetSlowTime(3.0f, 0.1f);
                                    }
                                    //disable background animation
                                    fighter2.animContainer.currentSet = 29;
                                    fighter2.animContainer.time =
                                        fighter2.animContainer.animSets[fighter2.animContainer.currentSet].frameStart;
                                }

                                break;
                            }
                        }

                        //do slow time
                        if (result != Fighter.hitResut.nothing)
                        {
                            // The two specials have stronger screen distortion when they land;
                            // Special2 has a taller distortion.
                            if (fighter1.IsCurSet(XyMoves.Special1)
                                || fighter1.IsCurSet(XyMoves.Special2))
                            {
                                if (fighter1.IsCurSet(XyMoves.Special1))
                                {
                                    bloom.SetDistortion(new Vector2(0.5f, 0.5f));
                                }
                                if (fighter1.IsCurSet(XyMoves.Special2))
                                {
                                    bloom.SetDistortion(new Vector2(0.5f, 0.75f));
                                }
                            }
                            // Slow time comes from the attacking set's slowTime and
                            // slowTimeModifier and applies only when its slowTimeOnHit flag is
                            // set. A defeat earlier in this call may already have called
                            // SetSlowTime with 3.0 and 0.1, and this call comes after it.
                            if (fighter1.GetCurrentSet().slowTimeOnHit)
                            {
                                ALLETIX.Alletix.Instance.SetSlowTime(
                                    fighter1.GetCurrentSet().slowTime,
                                    fighter1.GetCurrentSet().slowTimeModifier);
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Aims the camera midway between the fighters' feet and pulls the eye back as they
        /// separate. Each foot height is the Y of that fighter's world body box bottom corner,
        /// clamped at 0, so a fighter below the floor does not lower the camera.
        /// </summary>
        private void UpdateCamera()
        {
            Vector3 middle = new Vector3();
            middle = new Vector3();
            Vector3 fpos = player1.posOrient.position;
            Vector3 spos = player2.posOrient.position;
            fpos.Y = player1.bodyBbxWorld.bottomFace.p1.Y;
            spos.Y = player2.bodyBbxWorld.bottomFace.p1.Y;
            if (fpos.Y < 0.0f)
                fpos.Y = 0.0f;
            if (spos.Y < 0.0f)
                spos.Y = 0.0f;
            middle += fpos;
            middle += spos;
            middle /= 2.0f;
            // distAp is the full 3D distance between the two foot points, heights included.
            float distAp = ALLETIX.Alletix.Instance.graphics.Magnitude(spos - fpos);
            if (distAp < 0.0f)
                distAp = 0.0f;
            float boomDist = 20.0f;
            float kickDist = 1.4f;	//kick the camera back on attack * kickDist*

			// The field of view is 55 when the graphics width is exactly 960 and 45 for every
			// other width.
			if(ALLETIX.Alletix.Instance.graphics.width==960)
			{
				ALLETIX.Alletix.Instance.graphics.fov = 55.0f;
			}
			else
			{
				ALLETIX.Alletix.Instance.graphics.fov = 45.0f;
			}
			// The eye sits 4.4 above and 20 behind the midpoint. Beyond 15 units apart it moves
			// back a further half unit per unit of distance: a distAp of 21 gives Z = middle.Z +
			// 20 + 3.
			Vector3 dist = new Vector3( 0.0f, 4.4f, boomDist)+middle;
			
			if (distAp > 15)
			{	
				dist.Z=dist.Z+((distAp-15.0f)*0.50f);
			}	
			ALLETIX.Alletix.Instance.graphics.destEyePoint = dist;
			// The look-at point is 5.4 above the midpoint, one unit higher than the eye offset, so
			// the view tilts slightly upward.
			ALLETIX.Alletix.Instance.graphics.destLookAt = new Vector3(0.0f, 5.4f, 0.0f)+middle;
			
		    // Eye X is clamped to the range -20 to 20. The look-at point is not clamped, so near
		    // those limits the camera angles toward the fighters instead of sliding with them.
		    if ((ALLETIX.Alletix.Instance.graphics.destEyePoint.X) > 20)
			{	
				ALLETIX.Alletix.Instance.graphics.destEyePoint.X=20;
			}
			if ((ALLETIX.Alletix.Instance.graphics.destEyePoint.X) < -20)
			{	
				ALLETIX.Alletix.Instance.graphics.destEyePoint.X=-20;
			}
			// The value passed to UpdateCamera grows in steps with distance: 1.4 up to and
			// including 7 apart, 4.2 above 7, and 7.0 above 15.
			float ml = 1.0f;
			if (distAp > 15) { ml = 5.0f; }
			else if (distAp > 7) { ml = 3.0f; }
			ml *= kickDist;
			ALLETIX.Alletix.Instance.graphics.UpdateCamera(ml);



        }

        //loads the device for saving data (on sign in and application startup) for the xbox360
        private void LoadStart()
        {
            // Starts the asynchronous storage device selector for PlayerOneControl only when the
            // Guide is hidden and no device is held. The IAsyncResult kept in result is finished
            // later by UpdateGameLoad or SetSaveData. Any exception is discarded, leaving result
            // and storageDevice as they were.
            try
            {
                if ((!Guide.IsVisible) && (storageDevice == null))
                {
                    result = Guide.BeginShowStorageDeviceSelector(PlayerOneControl, null, null);
                }
            }
            catch 
            {
            }
        }

        /// <summary>
        /// Polled while GameLoadRequested is set. The selector is finished before the device check,
        /// so a device chosen this frame is loaded in the same call. If the selector completes
        /// without a connected device, the request is dropped. While the selector is still open and
        /// no device is held, the request stays pending.
        /// </summary>
        private void UpdateGameLoad()
        {
            if (GameLoadRequested)
            {
                if ((result != null) && (result.IsCompleted))
                {
                    if (storageDevice == null)
                    {
                        // EndShowStorageDeviceSelector runs only when no device is held, and
                        // result is cleared either way so it is never ended twice.
                        storageDevice = Guide.EndShowStorageDeviceSelector(result);
                    }
                    result = null;
                    if ((storageDevice == null) || (!storageDevice.IsConnected))
                    {
                        //return to wait state
                        GameLoadRequested = false;
                    }
                }
                if ((storageDevice != null) && (storageDevice.IsConnected))
                {
                    GetSavedData();
                    GameLoadRequested = false;

                }
            }
        }

        /// <summary>
        /// Autosaves only when player one is signed in. A completed selector is finished here too,
        /// replacing storageDevice with its result. Without a connected device, only a failure line
        /// goes to the console.
        /// </summary>
        private void SetSaveData()
        {
            SignedInGamer gamer = Gamer.SignedInGamers[PlayerIndex.One];
            if (gamer == null)
            {
                return;
            }
            if ((result != null) && (result.IsCompleted))
            {
                storageDevice = Guide.EndShowStorageDeviceSelector(result);
                result = null;
            }
            if ((storageDevice != null) && (storageDevice.IsConnected))
            {
                SaveGameData();
                Console.WriteLine("Game Data AutoSave Complete");
                
            }
            else
            {
                
                Console.WriteLine("Game Data AutoSave Failed");
            }
        }

        /// <summary>
        /// Requires a non-null storageDevice, which UpdateGameLoad checks before calling. Returns
        /// without change when player one is not signed in or the save file does not exist yet.
        /// </summary>
        private void GetSavedData()
        {
            SignedInGamer gamer = Gamer.SignedInGamers[PlayerIndex.One];
            if(gamer==null)
            {
                return;
            }

            // The container name and file name match those in SaveGameData, so both methods use
            // the same file.
            using (StorageContainer container = storageDevice.OpenContainer("FunkyPunchXL"))
            if (container != null)
            { 
                string fileName = Path.Combine(container.Path, "GameData.sav");
                if (!File.Exists(fileName))
                {
                    //doesn't exist, need to save first
                    return;
                }
                using (FileStream file = new FileStream(fileName, FileMode.Open))
                {   // Create the reader for data.
                    using (BinaryReader reader = new BinaryReader(file))
                    {
                        // The read order mirrors SaveGameData exactly: ten arcade scores, ten
                        // survival scores, twelve task flags, then music volume, sfx volume and
                        // difficulty. The two score tables fill the first 80 bytes as four-byte
                        // integers.
                        for (int i = 0; i < 10; i++)
                            saveData.arcadeHighScores[i]=reader.ReadInt32();
                        for (int i = 0; i < 10; i++)
                            saveData.survivalHighScores[i] = reader.ReadInt32();
                        for (int i = 0; i < 12; i++)
                            saveData.tasks[i] = reader.ReadBoolean();
                        saveData.musicVolume = reader.ReadInt32();
                        saveData.sfxVolume = reader.ReadInt32();
                        saveData.difficulty=(int)reader.ReadInt32();
                        reader.Close();
                        // Volumes and difficulty are pushed into the audio system and _Difficulty;
                        // scores and tasks stay in saveData.
                        InitStateFromSaveData();
                    }
                }
            }
           
        }

        /// <summary>
        /// Writes saveData to GameData.sav, replacing any earlier file because FileMode.Create
        /// truncates it. A connected storageDevice is required, and SetSaveData checks for one
        /// before calling.
        /// </summary>
        private void SaveGameData()
        {
            using (StorageContainer container = storageDevice.OpenContainer("FunkyPunchXL"))
            {
                string fileName = Path.Combine(container.Path, "GameData.sav");
                using (FileStream file = new FileStream(fileName, FileMode.Create))
                {
                    using (BinaryWriter writer = new BinaryWriter(file))
                    {
                        // Volume and difficulty are copied from live state first, so the file
                        // holds the current settings; scores and tasks are written as saveData
                        // already holds them.
                        InitSaveDataFromState();	
                        // This field order is the file format that GetSavedData reads. Changing
                        // one side needs the same change on the other, or files written in the old
                        // order would be read out of step.
                        for (int i = 0; i < 10; i++)
                            writer.Write(saveData.arcadeHighScores[i]);
                        for (int i = 0; i < 10; i++)
                            writer.Write(saveData.survivalHighScores[i]);
                        for (int i = 0; i < 12; i++)
                            writer.Write(saveData.tasks[i]);                        
                        writer.Write(saveData.musicVolume);
                        writer.Write(saveData.sfxVolume);
                        writer.Write((int)saveData.difficulty);

                        writer.Close(); 
                    }
                }
            }
        }

        /// <summary>
        /// Sorts arcadeHighScores in descending order with a bubble sort of MAX_SCORES - 1 passes.
        /// Each pass walks from the last slot down to slot 1 and swaps a slot with the one before
        /// it when it is strictly larger. For [3, 7, 5], the first pass gives [7, 3, 5] and the
        /// second [7, 5, 3]. Equal scores are never swapped, so ties keep their order.
        /// </summary>
        private void SortArcadeScores()
        {
            int tmp;
            for (int i = MAX_SCORES - 1; i > 0; i--)
            {
                for (int j = MAX_SCORES - 1; j > 0; j--)
                    if (saveData.arcadeHighScores[j] > saveData.arcadeHighScores[j - 1])
                    {
                        tmp = saveData.arcadeHighScores[j];
                        saveData.arcadeHighScores[j] = saveData.arcadeHighScores[j - 1];
                        saveData.arcadeHighScores[j - 1] = tmp;
                    }
            }
        }
        /// <summary>
        /// Applies the same descending bubble sort as SortArcadeScores to survivalHighScores.
        /// </summary>
        private void SortSurvivalScores()
        {
            int tmp;
            for (int i = MAX_SCORES-1; i > 0; i--)
            {
                for (int j = MAX_SCORES - 1; j > 0; j--)
                    if (saveData.survivalHighScores[j] > saveData.survivalHighScores[j - 1])
                    {
                        tmp = saveData.survivalHighScores[j];
                        saveData.survivalHighScores[j] = saveData.survivalHighScores[j - 1];
                        saveData.survivalHighScores[j - 1] = tmp;
                    }
            }
        }


        /// <summary>
        /// Inserts score into the chosen table and returns its rank index, or -1 when it beats no
        /// entry. The table is sorted first. The first slot holding a smaller score then takes the
        /// new one, and every later entry shifts down, dropping the last. [900, 500, 300] with 600
        /// becomes [900, 600, 500] and returns 1. A score equal to an entry lands below it.
        /// </summary>
        private int AddScore(int score, bool arcadeScore)
        {
            int oldScore = 0;
            int replaced = 0;
            int change = -1;
            // Scores refers to the saveData array itself, so the writes below change the stored
            // table; it reaches disk only on the next save.
            int[] Scores = saveData.arcadeHighScores;
            if (arcadeScore)
            {
                SortArcadeScores();
 
            }
            else if(!arcadeScore)
            {
                SortSurvivalScores();
                Scores = saveData.survivalHighScores;
            }

            //find current position
            for (int i = 0; i < MAX_SCORES; i++)
            {
                if (Scores[i] < score)
                {
                    change = i;
                    oldScore = Scores[i];
                    Scores[i] = score;
                    break;
                }
            }
            if (change != -1)
            {

                // Each later slot takes the value carried from above and passes its own value on,
                // so the last slot's old value is discarded.
                for (int i = change + 1; i < MAX_SCORES; i++)
                {
                    replaced = Scores[i];
                    Scores[i] = oldScore;
                    oldScore = replaced;
                }
            }


            return change;
        }

        private bool SetTaskComplete(int task)
        {
            return false;
        }

        /// <summary>
        /// Copies the three loaded settings from saveData into the audio system and _Difficulty,
        /// the reverse of InitSaveDataFromState.
        /// </summary>
        private void InitStateFromSaveData()
        {
            ALLETIX.Alletix.Instance.Audio.musicVolume = saveData.musicVolume;
            ALLETIX.Alletix.Instance.Audio.sfxVolume = saveData.sfxVolume;
            _Difficulty = saveData.difficulty;
        }
        /// <summary>
        /// Copies the current volumes and difficulty into saveData so SaveGameData writes them.
        /// </summary>
        private void InitSaveDataFromState()
        {			
            saveData.musicVolume=ALLETIX.Alletix.Instance.Audio.musicVolume;
            saveData.sfxVolume=ALLETIX.Alletix.Instance.Audio.sfxVolume;
            saveData.difficulty=_Difficulty;
        }

        /// <summary>
        /// Reads the next four-byte integer from the packet and casts it to FP_PACKET_TYPE,
        /// advancing the reader past it. A value matching no enum member still casts without error.
        /// </summary>
        public FP_PACKET_TYPE GetPacketType(PacketReader pReader)
        {
            return (FP_PACKET_TYPE)pReader.ReadInt32();
        }
    }
}
