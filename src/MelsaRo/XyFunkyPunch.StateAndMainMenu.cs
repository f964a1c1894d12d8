/*
 * Runs the game's per-frame flow as one state machine. UpdateState refreshes input and then
 * switches on gameState to load assets, show the splash and cover screens, run the menus, and
 * load, play and finish arcade, versus, survival, training and online fights. SetGameState and
 * SinceStateChange time the moves between states. Many states draw a screen first and only change
 * state after a delay, so the loading screens appear before the heavy loads start. The main menu
 * is split into two parts: DisplayMainMenu draws the eight-icon grid and moves the cursor, and
 * UpdateMainMenu turns a selection into a game type and a next state. Shared fields such as
 * gameState, gameType, arcadeState, controlMenuItemsCur, PlayerOneControl and the fighters carry
 * choices from one state to the next.
 */
using System;

using ALLETIX;
using GalriTia;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Net;

using BloomPostprocess;
using XyObjectSpace;

namespace MelsaRo
{
    public partial class XyFunkyPunch : Game
    {
        //---------------------------------------------------------------------
        // 
        // Game scenes
        //
        //---------------------------------------------------------------------
        void InitStage( bool loadScene, bool loadFighters )
        {
            //* set the player and enemy start positions for the new combat stage

            player1.posOrient.eulerRot.Y = 1.54f;
            // The two fighters start at x = -5 and x = +5 with opposite yaw values, which places
            // them mirrored across the origin.
            player1.posOrient.position = new Vector3(-5.0f, 0.0f, 0.0f);
            player2.posOrient.eulerRot.Y = -1.54f;
            player2.posOrient.position = new Vector3(5.0f, 0.0f, 0.0f);

            // Stats are reset before the arcade carry-over below, so only the arcade values
            // survive into a new arcade stage.
            player1.GameStats.Init();
            player2.GameStats.Init();

            // In arcade mode, player1's running health-taken, health-lost and points totals are
            // copied from arcadeState, so they build up across stages instead of starting fresh.
            // The win count is mirrored into player1TotalWins.
            if (gameType == XyGameType.eArcade)
            {
                player1.HealthTaken = arcadeState.healthTaken;
                player1.HealthLost = arcadeState.healthLost;
                player1.FunkyPoints = arcadeState.funkyPoints;

                arcadeState.player1TotalWins = arcadeState.wins;
            }

            // Scene indices above 8 wrap back to scene 0, so currentScene stays in the range 0..8
            // when it is used later by LoadScene.
            if (currentScene > 8)
            {
                currentScene = 0;
            }

            // Both fighters' animation containers are marked alive for the new stage.
            player1.animContainer.alive = true;
            player2.animContainer.alive = true;

            bloom.SetDistortion(new Vector2(0.5f));

            // The camera sits 20 units back and 5 units up, looking at the point 5 units up above
            // the origin. The view is level and centred between the fighters at x = -5 and x = +5.
            Vector3 start = new Vector3(  0.0f, 5.0f, 20.0f);

            ALLETIX.Alletix.Instance.graphics.eyePoint = start;
            ALLETIX.Alletix.Instance.graphics.lookAt = new Vector3(  0.0f, 5.0f, 0.0f);
        }

        void UpdateState(GameTime gameTime)
        {
            // Input is refreshed once, before any state runs, so every case below reads this
            // frame's presses.
            inputState.Update();

            switch (gameState)
            {
                // The startup chain runs in order: shaders, company splash load, company splash
                // draw, game splash load, game splash draw, game load, then the cover screen. The
                // load steps each last one frame, and the draw steps wait on SinceStateChange
                // timers.
                case XyGameState.eLoadShaders:
                    {
                        LoadShaders();
                        SetGameState(XyGameState.eCompanySplashLoad, gameTime);
                    }
                    break;
                case XyGameState.eCompanySplashLoad:
                    {
                        // The state moves on first. The texture loaded here is first shown on the
                        // next frame, in eCompanySplashDraw.
                        SetGameState(XyGameState.eCompanySplashDraw, gameTime);
                        //* preload company splash
                        companySplash = this.Content.Load<Texture2D>("Content/UI/CompanySplash");
                    }
                    break;
                case XyGameState.eCompanySplashDraw:
                    {
                        //* draw company splash
                        DrawOverlay();
                        // After 0.25 has passed since this state began, textures, the UI and the
                        // audio content manager are set up in this same frame. The company splash
                        // is still drawn afterwards, so the screen does not go blank during the
                        // loads.
                        if (SinceStateChange(0.25f, gameTime))
                        {
                            SetGameState(XyGameState.eGameSplashLoad, gameTime);

                            LoadTextures();

                            ALLETIX.Alletix.Instance.InitUI();

                            ALLETIX.Alletix.Instance.Audio.content = this.Content;
                        }
                        DrawCompanySplash();
                    }
                    break;
                case XyGameState.eGameSplashLoad:
                    {
                        // The theme starts only when it has never played or when another track is
                        // current. Coming back here from the credits, while the theme is still the
                        // current track, does not restart it.
                        if (ThemeMusic == null || CurrentMusic != ThemeMusic)
                        {
                            ThemeMusic = ALLETIX.Alletix.Instance.Audio.PlayMusic("FunkyPunch");
                            CurrentMusic = ThemeMusic;
                        }

                        //* preload game
                        gameSplash = this.Content.Load<Texture2D>("Content/UI/GameSplash2");
                        coverArt = this.Content.Load<Texture2D>("Content/UI/FPJP2");
                        nag = this.Content.Load<Texture2D>("Content/UI/Nag01");
                        purchaseButton = this.Content.Load<Texture2D>("Content/UI/PurchaseButton");

                        // The state is switched before drawing, so this frame still shows the
                        // company splash while the game splash textures finish loading.
                        SetGameState(XyGameState.eGameSplashDraw, gameTime);
                        
                        //* draw nothing
                        DrawOverlay();
                        DrawCompanySplash();
                    }
                    break;
                case XyGameState.eGameSplashDraw:
                    {
                        DrawOverlay();
                        DrawGameSplash();

                        //* once splash screen is drawn
                        //* extra time to display splash screen also
                        if (SinceStateChange(0.75f, gameTime))
                        {
                            // After the game splash has shown for 0.75, the game moves to asset
                            // loading.
                            SetGameState(XyGameState.eGame1Load, gameTime);

                            // Audio is loaded only while no sound effects exist (nbrSFX is 0), so
                            // later passes through the splash chain skip the reload.
                            // StartBackGroundUpdate and StopBackGroundUpdate bracket the load and
                            // must stay paired.
                            if (ALLETIX.Alletix.Instance.Audio.nbrSFX == 0)
                            {
                                StartBackGroundUpdate(true);
                                    ALLETIX.Alletix.Instance.LoadAudio();
                                StopBackGroundUpdate();
                            }
                        }
                    }
                    break;

                case XyGameState.eGame1Load:
                    {
                        //* preload all assets and models
                        LoadUIScene();
                        // LoadUIScene runs first and LoadStart runs after the state change. The
                        // game splash is drawn between them, so this frame still shows it.
                        SetGameState(XyGameState.eCoverDraw, gameTime);
                        DrawOverlay();
                        DrawGameSplash();

                        LoadStart();
                    }
                    break;
                case XyGameState.eCoverDraw:
                    {
                        DrawGameScene(gameTime);
                        DrawCover();

                        // timeSinceChange adds up the frame deltas. Once it reaches 15 it resets
                        // to 0 and flips drawStart, so "PRESS START" stays visible for one 15-unit
                        // period and hidden for the next.
                        if (timeSinceChange < 15.0f)
                        {
                            timeSinceChange += ALLETIX.Alletix.Instance.timings.actualDelta;
                        }
                        else
                        {
                            timeSinceChange = 0.0f;
                            drawStart = !drawStart;
                        }

                        if (drawStart)
                        {
                            ALLETIX.Alletix.Instance.drawFont("PRESS START", Color.Blue, new Vector2(500.0f, 100.0f), new Vector2(0.65f, 0.65f), true, true);
                        }

                        // All four pads are tested in order, and each hit overwrites player. If
                        // several pads press on the same frame, the highest-numbered one wins.
                        bool foundPlayerControl = false;
                        PlayerIndex player = PlayerIndex.One;
                        if (inputState.IsMenuSelect(PlayerIndex.One, false))
                        {
                            player = PlayerIndex.One;
                            foundPlayerControl = true;
                        }
                        if (inputState.IsMenuSelect(PlayerIndex.Two, false))
                        {
                            player = PlayerIndex.Two;
                            foundPlayerControl = true;
                        }
                        if (inputState.IsMenuSelect(PlayerIndex.Three, false))
                        {
                            player = PlayerIndex.Three;
                            foundPlayerControl = true;
                        }
                        if (inputState.IsMenuSelect(PlayerIndex.Four, false))
                        {
                            player = PlayerIndex.Four;
                            foundPlayerControl = true;
                        }

                        if (foundPlayerControl)
                        {
                            // The pad that pressed start becomes PlayerOneControl.
                            // PlayerTwoControl is pad One, unless pad One pressed start, in which
                            // case it is pad Two. Example: pad Three presses, so player one is
                            // Three and player two is One.
                            PlayerOneControl = player;
                            if (player != PlayerIndex.One)
                                PlayerTwoControl = PlayerIndex.One;
                            else
                                PlayerTwoControl = PlayerIndex.Two;

                            // The state moves to the main menu, and the select effect plays a
                            // sound and a bloom pulse.
                            SetGameState(XyGameState.eMainMenu, gameTime);

                            SetMenuChangeEffects(true);
                        }

                        DrawAControl("Start");
                    }
                    break;
                case XyGameState.eMainMenu:
                    {
                        DrawGameScene(gameTime);

                        // UpdateMainMenu both draws the menu and acts on its input, so it is the
                        // only call needed here besides the background scene.
                        UpdateMainMenu(gameTime);


                        // Multisampling is turned off on every frame spent in this state; several
                        // other menu states do the same.
                        graphics.PreferMultiSampling = false;
                        DrawAControl( "Select" );
                    }
                    break;
                case XyGameState.eTrialExit:
                    {
                        //* Before Exiting
                        DrawGameScene(gameTime);
                        UpdateTrialExit(gameTime);
                    }
                    break;
                case XyGameState.eOptionsEdit:
                    {
                        DrawGameScene(gameTime);
                        DrawOptionsMenu(gameTime);
                        DrawBControl("Back");
                        DrawAControl( "Select" );
                    }
                    break;
                case XyGameState.eSkillsAndScores:
                    {
                        DrawGameScene(gameTime);
                        DrawSkillsAndScores(gameTime);
                        DrawBControl("Back");
                        DrawAControl( "Select" );
                    }
                break;
                case XyGameState.eDrawSkills:
                    {
                        DrawGameScene(gameTime);
                        DrawSkillBelts(gameTime);
                        DrawBControl("Back");
                    }
                    break;
                case XyGameState.eDrawScores:
                    {
                        DrawGameScene(gameTime);
                        DrawHighScores(gameTime);
                        DrawBControl("Back");
                    }
                    break;

                case XyGameState.eTrainingMenu:
                    {
                        DrawGameScene(gameTime);
                        DrawTrainingMenu(gameTime);
                        DrawBControl("Back");
                        DrawAControl( "Select" );
                    }
                    break;
                case XyGameState.eOnlineJoinCreate:
                    {
                        DrawGameScene(gameTime);
                        DrawOnlineJoin(gameTime);
                        DrawBControl("Back");
                        DrawAControl( "Select" );
                    }
                    break;
                case XyGameState.eOnlineConnectionLost:
                    {
                        DrawGameScene(gameTime);

                        //* Background bar
                        ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bk, new Color(0, 0, 255, 105), new Vector2(500.0f, 350.0f), new Vector2(600.0f, 500.0f), false, true);

                        // This screen is shown until player one presses select, which returns to
                        // the join/create screen.
                        ALLETIX.Alletix.Instance.drawFont("Game Session Ended!", Color.Red, new Vector2(500.0f, 300.0f), new Vector2(0.75f, 0.75f), true, true);
                        ALLETIX.Alletix.Instance.drawFont("Connection Failed or", Color.Yellow, new Vector2(500.0f, 400.0f), new Vector2(0.65f, 0.65f), true, true);
                        ALLETIX.Alletix.Instance.drawFont("the other Player Quit", Color.Yellow, new Vector2(500.0f, 500.0f), new Vector2(0.65f, 0.65f), true, true);

                        if (inputState.IsMenuSelect(PlayerOneControl, false))
                        {
                            SetGameState(XyGameState.eOnlineJoinCreate, gameTime);
                        }

                        DrawAControl("Continue");
                    }
                    break;
                case XyGameState.eOnlineShowPlayers:
                    {
                        DrawGameScene(gameTime);
                        // The two extra states passed in are where this screen goes next: fighter
                        // select to move on, join/create to go back.
                        UpdateOnlineShowPlayers(gameTime, XyGameState.eOnlineFighterSelect, XyGameState.eOnlineJoinCreate);

                        UpdateNetworkSession();
                        UpdateNetworkDisconnect();

                        DrawBAControl( 20 );
                    }
                    break;
                case XyGameState.eOnlineFighterSelect:
                    {
                        DrawGameScene(gameTime);
                        UpdateOnlineFighterSelectUI(gameTime,  XyGameState.eOnlineLoad1, XyGameState.eOnlineJoinCreate);

                        // arcadeState.ResetStage is called on every frame while fighter select is
                        // open, so the stage counter is at its reset value when the online load
                        // starts.
                        arcadeState.ResetStage();

                        UpdateNetworkSession();
                        UpdateNetworkDisconnect();

                        DrawBAControl( 600 );
                    }
                    break;
                case XyGameState.eOnlineLoad1:
                    {
                        //* Another Fighter has joined, Load the stage and next state.
                        DrawGameScene(gameTime);

                        //* Fighter Ready Screen
                        DrawFighterPreroundVersus();

                        ALLETIX.Alletix.Instance.drawFont("VS", Color.Orange, new Vector2(500f, 350f), new Vector2(1f, 1f), true, true);
                        ALLETIX.Alletix.Instance.drawFont("LOADING", Color.Red, new Vector2(500f, 550f), new Vector2(1f, 1f), true, true);

                        // The state moves on before InitFighters, but this frame still draws the
                        // versus and LOADING screen.
                        SetGameState(XyGameState.eOnlineLoad2, gameTime);

                        InitFighters();

                        UpdateNetworkSession();
                        UpdateNetworkDisconnect();
                    }
                    break;
                case XyGameState.eOnlineLoad2:
                    {
                        DrawGameScene(gameTime);

                        //* Fighter Ready Screen
                        DrawFighterPreroundVersus();

                        ALLETIX.Alletix.Instance.drawFont("VS", Color.Orange, new Vector2(500f, 350f), new Vector2(1f, 1f), true, true);
                        ALLETIX.Alletix.Instance.drawFont("LOADING", Color.Red, new Vector2(500f, 550f), new Vector2(1f, 1f), true, true);

                        // The heavy load starts only once 0.1 has passed in this state, so the
                        // versus and LOADING screen has been drawn for earlier frames. The
                        // projectile manager is reset before the fighters and scene load.
                        if (SinceStateChange(0.1f, gameTime))
                        {
                            mProjMan.InitAll();

                            //Background thread loading
                            StartBackGroundUpdate(false);
                                LoadFighters();
                                LoadScene((XyGameScenes)currentScene);
                            StopBackGroundUpdate();

                            // OpponentReady is cleared before eOnlineLoad3, so moving past that
                            // state needs a fresh ready signal from the other player.
                            OpponentReady = false;
                            SetGameState(XyGameState.eOnlineLoad3, gameTime);
                        }

                        UpdateNetworkSession();
                        UpdateNetworkDisconnect();
                    }
                    break;
                case XyGameState.eOnlineLoad3:
                    {
                        DrawGameScene(gameTime);

                        //* Fighter Ready Screen
                        DrawFighterPreroundVersus();

                        ALLETIX.Alletix.Instance.drawFont("VS", Color.Orange, new Vector2(500f, 350f), new Vector2(1.5f, 1.5f), true, true);
                        ALLETIX.Alletix.Instance.drawFont("LOADING", Color.Red, new Vector2(500f, 550f), new Vector2(1.5f, 1.5f), true, true);

                        // On every frame this sends the local ready signal and polls for the
                        // opponent's. The fight starts only when both sides have loaded.
                        OnlineSendReady();

                        OnlineUpdateOpponentReady();
                        if (OpponentReady)
                        {
                            SetGameState(XyGameState.eOnlinePreFight1, gameTime);
                        }

                        //* DON'T UpdateNetworkSession(); Session isn't ready to recieve yet
                        //* But must check for Opponent Disconnect
                        UpdateNetworkDisconnect();
                    }
                    break;
                case XyGameState.eOnlinePreFight1:
                    {
                        // The online pre-fight has two timed phases, 2.5 and then 1.0, before
                        // eOnlinePlay. The fight scene keeps drawing and updating, and latency
                        // keeps being measured, during both.
                        if (SinceStateChange(2.5f, gameTime))
                        {
                            SetGameState(XyGameState.eOnlinePreFight2, gameTime);
                        }

                        DrawGame(gameTime);
                        UpdateGame(gameTime);

                        UpdateNetworkSession();
                        UpdateNetworkDisconnect();

                        ComputeLatency();
                        DisplayLatencyDuringGame();
                    }
                    break;
                case XyGameState.eOnlinePreFight2:
                    {
                        if (SinceStateChange(1.0f, gameTime))
                        {
                            SetGameState(XyGameState.eOnlinePlay, gameTime);
                        }

                        DrawGame(gameTime);
                        UpdateGame(gameTime);

                        UpdateNetworkSession();
                        UpdateNetworkDisconnect();

                        ComputeLatency();
                        DisplayLatencyDuringGame();
                    }
                    break;
                case XyGameState.eOnlinePlay:
                    {
                        DrawGame(gameTime);
                        UpdateGame(gameTime);

                        (GameCreator ? player1 : player2).sendOnlineUpdate();
                        SendPlayerChangeStates();

                        UpdateNetworkSession();
                        UpdateNetworkDisconnect();
                    }
                    break;

                // This case has no braces. The fight keeps running, and once 8 has passed since
                // the state began, UpdateArcadeState is called on every frame to decide what
                // follows.
                case XyGameState.eOnlinePostFight1:
                    DrawGame(gameTime);
                    UpdateGame(gameTime);

                    if (SinceStateChange(8.0f, gameTime))
                    {
                        UpdateArcadeState(gameTime);
                    }

                    UpdateNetworkSession();
                    UpdateNetworkDisconnect();

                    ComputeLatency();
                    DisplayLatencyDuringGame();
                break;

                case XyGameState.eOnlineNewGame:
                    DrawGame(gameTime);
                    UpdateOnlineNewGameSelect(gameTime);

                    UpdateNetworkSession();
                    UpdateNetworkDisconnect();

                    ComputeLatency();
                    DisplayLatencyDuringGame();
                break;

                case XyGameState.eArcadeFighterSelect:
                    {
                        DrawGameScene(gameTime);
                        // Only a new arcade run, at stage 0, goes through the pre-story screen.
                        // Later stages and other modes using this screen go straight to loading.
                        // Backing out returns to the main menu.
                        if (arcadeState.currentStage == 0 && gameType == XyGameType.eArcade)
                        {
                            UpdateFighter1SelectUI(gameTime, XyGameState.eArcadePreStory, XyGameState.eMainMenu);
                        }
                        else
                        {
                            UpdateFighter1SelectUI(gameTime, XyGameState.eArcadeLoad, XyGameState.eMainMenu);
                        }

                        DrawBAControl( 20 );
                        graphics.PreferMultiSampling = false;
                    }
                    break;

                case XyGameState.eTrainingFighterSelect:
                    {
                        DrawGameScene(gameTime);

                        // Training reuses the single-fighter select, but backing out returns to
                        // the training menu.
                        UpdateFighter1SelectUI(gameTime, XyGameState.eArcadeLoad, XyGameState.eTrainingMenu);

                        DrawBAControl( 20 );
                    }
                    break;

                case XyGameState.eVersusFighterSelect:
                    {
                        DrawGameScene(gameTime);
                        UpdateVersusFighterSelectUI(gameTime, XyGameState.eArcadeLoad, XyGameState.eMainMenu);

                        graphics.PreferMultiSampling = false;
                        DrawBAControl( 20 );
                    }
                    break;

                case XyGameState.eSurvivalScoreDisplay:
                    DrawGameScene(gameTime);
                    // After the survival score, continuing returns to fighter select.
                    UpdateSurvivalScoreDisplay(gameTime, XyGameState.eArcadeFighterSelect);
                    DrawAControl( "Continue" );
                break;

                case XyGameState.eArcadePreStory:
                    DrawGameScene(gameTime);
                    UpdateArcadePreStory(gameTime, XyGameState.eArcadeLoad);
                    DrawAControl( "Continue" );
                    graphics.PreferMultiSampling = false;
                    break;

                case XyGameState.eArcadeLoad:
                    {
                        //* Last second preloads

                        //* must draw as placeholder
                        DrawGameScene(gameTime);

                        //* Fighter Ready Screen
                        DrawFighterPreroundVersus();

                        ALLETIX.Alletix.Instance.drawFont("VS", Color.Orange, new Vector2(500f, 350f), new Vector2(1.5f, 1.5f), true, true);
                        ALLETIX.Alletix.Instance.drawFont("LOADING", Color.Red, new Vector2(500f, 550f), new Vector2(1.5f, 1.5f), true, true);

                        // This follows the same pattern as the online load: change state, then
                        // InitFighters, while this frame shows the loading screen.
                        SetGameState(XyGameState.eArcadeLoad2, gameTime);

                        InitFighters();           
                    }
                    break;
                case XyGameState.eArcadeLoad2:
                    {

                        DrawGameScene(gameTime);

                        //* Fighter Ready Screen
                        DrawFighterPreroundVersus();

                        ALLETIX.Alletix.Instance.drawFont("VS", Color.Orange, new Vector2(500f, 350f), new Vector2(1.5f, 1.5f), true, true);
                        ALLETIX.Alletix.Instance.drawFont("LOADING", Color.Red, new Vector2(500f, 550f), new Vector2(1.5f, 1.5f), true, true);

                        // Loading waits 0.5 in this state so the versus screen is drawn first.
                        if (SinceStateChange(0.5f, gameTime))
                        {
                            mProjMan.InitAll();

                            //Background thread loading
                            StartBackGroundUpdate( false );
                                // ResetTimings runs inside the background update, before the loads
                                // start.
                                ALLETIX.Alletix.Instance.ResetTimings();

                                float texDelta = ALLETIX.Alletix.Instance.GetTime();

                                LoadFighters();

                                texDelta = ALLETIX.Alletix.Instance.GetTime() - texDelta;

                                // The arcade carry-over from InitStage is applied again after
                                // LoadFighters, so player1 holds the running totals when the fight
                                // begins.
                                if (gameType == XyGameType.eArcade)
                                {
                                    player1.HealthTaken = arcadeState.healthTaken;
                                    player1.HealthLost = arcadeState.healthLost;
                                    player1.FunkyPoints = arcadeState.funkyPoints;

                                    arcadeState.player1TotalWins = arcadeState.wins;
                                }


                                LoadScene((XyGameScenes)currentScene);

                                texDelta = ALLETIX.Alletix.Instance.GetTime() - texDelta;
                            StopBackGroundUpdate();

                            // The game type chooses the state after loading. The fight modes go to
                            // the pre-fight countdown, practice and tutorial go to their training
                            // states, and eOnline leaves the state unchanged because online fights
                            // use their own load states.
                            switch (gameType)
                            {
                                case XyGameType.eArcade:
                                case XyGameType.eVersus:
                                case XyGameType.eAIDemo:
                                case XyGameType.eSurvival:
                                    // In survival, after at least one win, player1 starts with the
                                    // health and energy left over from the last fight instead of
                                    // full values.
                                    if (arcadeState.player1TotalWins != 0 && gameType == XyGameType.eSurvival )
                                    {
                                        player1.GameStats.health = survivalHealthRemaining;
                                        player1.GameStats.energy = survivalEnergyRemaining;
                                    }

                                    SetGameState(XyGameState.eArcadePreFight1, gameTime);
                                    break;
                                case XyGameType.ePractice:
                                    SetGameState(XyGameState.eTrainingPractice, gameTime);
                                break;
                                case XyGameType.eTutorial:
                                    SetGameState(XyGameState.eTrainingBasic, gameTime);
                                    // The tutorial starts at its first move, and the current time
                                    // is stored as the start of that move's cycle.
                                    curTutorialMove = TutorialMoves.eStandingQuickAttack1;
                                    curCycleStart = ALLETIX.Alletix.Instance.GetTime();
                                break;
                                case XyGameType.eOnline:
                                break;
                            }
                            // The return skips UpdateGameLoad at the end of UpdateState for the
                            // frame on which loading finishes.
                            return;
                        }
                    }
                    break;
                case XyGameState.eTrainingBasic:
                    {
                        DrawGame(gameTime);
                        UpdateGame(gameTime);

                        // On top of the normal fight update, the tutorial checks each frame
                        // whether the current move has been done.
                        UpdateMovesComplete( gameTime );
                    }
                    break;
                case XyGameState.eTrainingPractice:
                    {
                        DrawGame(gameTime);
                        UpdateGame(gameTime);
                        // Practice records combos on top of the normal fight update.
                        UpdateComboRecorder( gameTime );

                        ALLETIX.Alletix.Instance.drawFont("PRACTICE", new Color(255,0,0,255), new Vector2(512.0f, 60.0f), new Vector2(0.75f, 0.75f), true, true);
                    }
                    break;
                case XyGameState.eArcadePreFight1:
                    {
                        // The arcade countdown runs 2.5 then 1.0 before eArcadePlay, with the
                        // fight updating throughout.
                        if (SinceStateChange(2.5f, gameTime))
                        {
                            SetGameState(XyGameState.eArcadePreFight2, gameTime);
                        }
                        DrawGame(gameTime);
                        UpdateGame(gameTime);
                    }
                    break;
                case XyGameState.eArcadePreFight2:
                    {
                        if (SinceStateChange(1.0f, gameTime))
                        {
                            SetGameState(XyGameState.eArcadePlay, gameTime);
                        }
                        DrawGame(gameTime);
                        UpdateGame(gameTime);
                    }
                    break;
                case XyGameState.eArcadePlay:
                    DrawGame(gameTime);
                    UpdateGame(gameTime);
                    break;
                case XyGameState.eArcadePostFight1:
                    DrawGame(gameTime);
                    UpdateGame(gameTime);

                    // After the fight ends, 8 must pass before UpdateArcadeState is called on each
                    // frame to choose the next stage or ending.
                    if (SinceStateChange(8.0f, gameTime))
                    {
                        UpdateArcadeState(gameTime);
                    }
                    break;

                case XyGameState.eArcadeEndStory:
                    {
                        DrawGameScene(gameTime);
                        UpdateArcadeEndStory(gameTime, XyGameState.eArcadeDisplayScore);
                        DrawAControl( "Continue" );

                        // Skill belts are updated and any new-skill message is shown during the
                        // end story.
                        UpdateSkillBelts();
                        DisplayNewSkillMessage();

                        graphics.PreferMultiSampling = false;
                    }
                    break;

                case XyGameState.eArcadeDisplayScore:
                    {
                        DrawGameScene(gameTime);
                        UpdateArcadeDisplayScore(gameTime, XyGameState.eArcadeCredits);
                        DisplayNewSkillMessage();
                        DrawAControl( "Continue" );
                    }
                break;

                case XyGameState.eArcadeCredits:
                    // Leaving the credits goes back to eGameSplashLoad and replays the splash
                    // chain. Audio is not reloaded because sound effects already exist.
                    UpdateArcadeEndCredits(gameTime, XyGameState.eGameSplashLoad);
                    DrawAControl( "Continue" );
                break;
            }
            // UpdateGameLoad runs after every state's work, except on the frame on which
            // eArcadeLoad2 returns early.
            UpdateGameLoad();

        }

        /// <summary>
        /// A select plays "Hit1" and starts a bloom distortion pulse. A plain cursor move plays
        /// "Scratch" with no bloom change.
        /// </summary>
        void SetMenuChangeEffects( bool select )
        {
            if( select )
            {
                ALLETIX.Alletix.Instance.Audio.PlaySound("Hit1");
                bloom.SetDistortion( new Vector2(0.5f));
                bloom.changeSpeed = 0.4f;
                bloom.distortion = 0.6f;
            }
            else
            {
                ALLETIX.Alletix.Instance.Audio.PlaySound("Scratch");
            }
        }

        /// <summary>
        /// Draws GetRandomNumber(range) again and again until the result matches none of exclude[0]
        /// to exclude[nbr-1], then returns it. Only the first nbr entries count, so with nbr 0 the
        /// first draw is accepted. The call returns only once a value outside that set comes up.
        /// </summary>
        int GetRandSelect(int range,  int[] exclude, int nbr)
        {
            bool Rand = false;
            int Choice = 0;

            do
            {
                Rand = false; 
                Choice = ALLETIX.Alletix.Instance.GetRandomNumber(range); 

                for (int i = 0; i < nbr; i++)
                {
                    if (exclude[i] == Choice)
                    {
                        Rand = true;
                        break;
                    }
                }
            } while (Rand);
            return Choice;
        }

        /// <summary>
        /// Slot 0 holds the player's fighter. Slots Round+1 through 9 are filled by random picks,
        /// each excluding every earlier slot. Slots 1 through Round keep their earlier values and
        /// are excluded too. Slot 9 is then replaced by the final opponent: 11, or 4 when the
        /// player is fighter 11. Example: Round 0 and player fighter 2 fill slots 1..9, excluding 2
        /// and the earlier picks, and then set slot 9 to 11.
        /// </summary>
        void InitArcadeEnemies( int Round, int curPlayerFighter )
        {
            //* stupid AI !! :-)
            _ArcadeEnemies[0] = curPlayerFighter;

            for (int i = Round+1; i < 10; i++)
            {
                _ArcadeEnemies[i] = GetRandSelect(11, _ArcadeEnemies, i);
            }

            //* one on one clash with final boss
            if (curPlayerFighter == 11)
            {
                _ArcadeEnemies[9] = 4;
            }
            else
            {
                _ArcadeEnemies[9] = 11;

            }

        }

        void DisplayMainMenu( GameTime gameTime )
        {
            // Left and right move the cursor through ModifyValueLeftRight. Up and down jump by 4,
            // the width of one icon row, so they switch rows.
            ModifyValueLeftRight(ref controlMenuItemsCur, 7, 1);
            if (inputState.IsDown(PlayerOneControl, false))
            {
                controlMenuItemsCur += 4;
                SetMenuChangeEffects(false);
            }
            else if (inputState.IsUp(PlayerOneControl, false))
            {
                controlMenuItemsCur -= 4;
                SetMenuChangeEffects(false);
            }

            // Rows are clamped rather than wrapped. Example: cursor 5 moving down gives 9, which
            // is clamped to 7; cursor 2 moving up gives -2, which is clamped to 0.
            if (controlMenuItemsCur > 7)
                controlMenuItemsCur = 7;
            if (controlMenuItemsCur < 0)
                controlMenuItemsCur = 0;

            Vector2 pos = new Vector2(500.0f, 100.0f);
            Vector2 step = new Vector2(180.0f, 0.0f);

            ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkTall, new Color(55, 55, 255, 50), new Vector2(500.0f, 350.0f), new Vector2(600.0f, 630.0f), true, true);

            pos.Y = 550;

            // fontPos is taken while pos is (500, 550), so the selected item's label is always
            // drawn at (500, 600), below both icon rows.
            Vector2 fontPos = pos + new Vector2(0, 50);


            float iconspace = 120;

            // The icons are 120 apart. Row one starts at x = 500 - 120 - 90 = 290 and y = 350. Row
            // two starts at 500 - 120 - 30 = 350, one icon lower, which shifts it half an icon to
            // the right.
            pos.X = 500 - (iconspace) - ( iconspace*0.75f );
            pos.Y = 350.0f;

            for (int i = 0; i < 8; i++)
            {
                Color col = new Color(255, 255, 255, 155);
                Vector2 iconPosShift = new Vector2(0.0f, 30);

                Vector2 iconSize = new Vector2( iconspace, iconspace );

                // The selected icon is drawn 1.2 times larger (144 instead of 120), fully opaque,
                // and 10 pixels higher than the others (a shift of 20 instead of 30).
                if (i == controlMenuItemsCur)
                {
                    iconSize = new Vector2( iconspace * 1.2f, iconspace * 1.2f );
                    col = Color.White;
                    iconPosShift = new Vector2(0.0f, 20);
                }

                ALLETIX.Alletix.Instance.drawSprite(menuIcons[i], col, pos + iconPosShift, iconSize, true, true);

                pos.X = pos.X + iconspace;

                // After the fourth icon (i = 3), the position drops one row and resets to row
                // two's start x.
                if (i == 3)
                {
                    pos.Y = pos.Y + iconspace;

                    pos.X = 500 - (iconspace) - ( iconspace*0.25f );
                }

                // Only the selected item gets a label panel, which shows its name from
                // controlMenuItems at the same index as its icon.
                if (i == controlMenuItemsCur)
                {
                    ALLETIX.Alletix.Instance.drawSprite(ALLETIX.Alletix.Instance.ui.bkTall, new Color(55, 55, 255, 50), fontPos, new Vector2(550.0f, 90.0f), true, true);
                    ALLETIX.Alletix.Instance.drawFont(controlMenuItems[i], Color.Orange, fontPos, new Vector2(0.8f, 0.8f), true, true);
                }
            }
        }

        /// <summary>
        /// The marketplace opens only when no Guide window is already showing. If the platform
        /// raises GamerPrivilegeException, the sign-in screen opens for one pane with online-only
        /// accounts, and the exception text is kept in errorMessage. The method returns true on
        /// every path.
        /// </summary>
        bool ShowMarketplace()
        {
            if (!Guide.IsVisible)
            {
                // Show the marketplace to allow the user to unlock the full game
                try
                {
                    Guide.ShowMarketplace(PlayerIndex.One);
                }
                catch (GamerPrivilegeException except)
                {
                    Guide.ShowSignIn(1, true);
                    errorMessage = except.Message; // Inform user
                }
            }

            return true;
        }

        void UpdateMainMenu(GameTime gameTime)
        {
            Vector2 pos = new Vector2(500.0f, 200.0f);
            Vector2 size = new Vector2(0.6f, 0.6f);
            Color fontColor = new Color(205, 205, 205, 255);
                

            // The labels are built once, on first use. Each index must match menuIcons and the
            // case numbers in the switch below: 0 Training, 1 Arcade, 2 Versus, 3 Survival, 4
            // Online, 5 Skills and Scores, 6 Options, 7 Exit.
            if (controlMenuItems == null)
            {
                controlMenuItems = new string[8];
                controlMenuItems[0] = "Training";
                controlMenuItems[1] = "Arcade";
                controlMenuItems[3] = "Survival";
                controlMenuItems[2] = "Versus";
                controlMenuItems[4] = "Online";
                controlMenuItems[6] = "Options";
                controlMenuItems[5] = "Skills and Scores";
                controlMenuItems[7] = "Exit";
            }


            // The menu is drawn and the cursor moved before the select check, so a select acts on
            // this frame's cursor position.
            DisplayMainMenu( gameTime );

            pos += new Vector2( 0.0f, 100.0f);

            Color drawCol = Color.Blue;
            drawCol = new Color( drawCol.R, drawCol.G, drawCol.B, (byte)105 );

            if (inputState.IsMenuSelect(PlayerOneControl, false))
            {
                switch(controlMenuItemsCur)
                {

                    case 1:
                    {
                        // Arcade and survival give player two to the AI. Versus, online and
                        // training set both AI flags off. Each fight mode resets arcadeState and
                        // clears the fighter-selected flags before moving to its select screen.
                        AIControl1 = false;
                        AIControl2 = true;

                        arcadeState.ResetGame();
                        gameType = XyGameType.eArcade;

                        fighter1Selected = false;
                        fighter2Selected = false;

                        SetGameState(XyGameState.eArcadeFighterSelect, gameTime);
                    }
                    break;

                    case 3:
                    {
                        AIControl1 = false;
                        AIControl2 = true;

                        arcadeState.ResetGame();
                        gameType = XyGameType.eSurvival;

                        fighter1Selected = false;
                        fighter2Selected = false;

                        // Survival starts its round counter at 1 after ResetGame.
                        arcadeState.roundCount = 1;
                        SetGameState(XyGameState.eArcadeFighterSelect, gameTime);
                    }
                    break;

                    case 2:
                    {
                        AIControl1 = false;
                        AIControl2 = false;

                        arcadeState.ResetGame();
                        fighter1Selected = false;
                        fighter2Selected = false;
                        versusSceneSelected = false;
                        gameType = XyGameType.eVersus;
                        SetGameState(XyGameState.eVersusFighterSelect, gameTime);
                    }
                    break;

                    case 4:
                    {
                        // In trial mode, Online opens the marketplace, and only when someone is
                        // signed in on pad One; otherwise it does nothing. Online play is entered
                        // only in the full game.
                        if (Guide.IsTrialMode)
                        {
                            if (Gamer.SignedInGamers[PlayerIndex.One] != null)
                            {
                                ShowMarketplace();
                            }
                        }
                        else
                        {
                            AIControl1 = false;
                            AIControl2 = false;

                            arcadeState.ResetGame();
                            fighter1Selected = false;
                            fighter2Selected = false;
                            versusSceneSelected = false;
                            gameType = XyGameType.eOnline;

                            SetGameState(XyGameState.eOnlineJoinCreate, gameTime);
                        }
                        break;
                    }

                    case 6:
                    {
                        SetGameState(XyGameState.eOptionsEdit, gameTime);
                        break;
                    }

                    case 5:
                    {
                        SetGameState(XyGameState.eSkillsAndScores, gameTime);
                        break;
                    }

                    case 0:
                    {
                        AIControl1 = false;
                        AIControl2 = false;

                        SetGameState(XyGameState.eTrainingMenu, gameTime);
                        break;
                    }

                    case 7:
                    {
                        // In trial mode, Exit goes to the trial exit screen instead of closing the
                        // game.
                        if (Guide.IsTrialMode)
                        {
                            SetGameState(XyGameState.eTrialExit, gameTime);
                        }
                        else
                        {
                            this.Exit();
                        }
                        break;
                    }
                    
                }
                // The select effect plays for every select, including the trial Online case where
                // the state does not change.
                SetMenuChangeEffects(true);
            }
            else if (inputState.IsMenuExit(PlayerOneControl, false))
            {
                // Backing out of the main menu returns to the cover screen.
                SetGameState(XyGameState.eCoverDraw, gameTime);
            }


            pos = new Vector2(500.0f, 165.0f);
            // The game splash is drawn at the top of the screen (700 x 330, centred at (500, 165))
            // after the icon grid.
            ALLETIX.Alletix.Instance.drawSprite(gameSplash, Color.White, pos, new Vector2(700.0f, 330.0f), true, true);

            if (Guide.IsTrialMode)
            {
                Vector2 purchaseButtonSize = new Vector2( 120.0f, 300.0f);
                // The purchase button pulses: its size is the 120 x 300 base times 0.9 + 0.1 x
                // sin(10t). It swings between 96 x 240 and 120 x 300.
                purchaseButtonSize = purchaseButtonSize*0.9f + purchaseButtonSize*0.1f*(float)Math.Sin(ALLETIX.Alletix.Instance.GetTime()*10.0f);
                ALLETIX.Alletix.Instance.drawSprite(purchaseButton, Color.White, new Vector2(136.0f, 500.0f), purchaseButtonSize, true, true);

                // In trial mode, button B3 on player one's pad also opens the marketplace, again
                // only when pad One has a signed-in gamer.
                if (inputState.IsB3Pressed(PlayerOneControl, false) && Gamer.SignedInGamers[PlayerIndex.One] != null)
                {
                    ShowMarketplace();
                }
            }

            DisplayNewSkillMessage();
        }

        void DrawUIGameHeader()
        {
            // Draws the game splash slightly smaller and lower than on the main menu: 600 x 300 at
            // (500, 180).
            Vector2 pos = new Vector2(500.0f, 180.0f);
            ALLETIX.Alletix.Instance.drawSprite(gameSplash, Color.White, pos, new Vector2(600.0f, 300.0f), true, true);
        }

        /// <summary>
        /// Down increases Val and up decreases it, and both play the cursor sound. Unlike the
        /// clamped main-menu grid, the value wraps: with max 3, moving down from 3 gives 0, and
        /// moving up from 0 gives 3.
        /// </summary>
        void ModifyValueUpDown( ref int Val, int max )
        {
            if (inputState.IsDown(PlayerOneControl, false))
            {
                Val++;
                SetMenuChangeEffects(false);
            }
            else if (inputState.IsUp(PlayerOneControl, false))
            {
                Val--;
                SetMenuChangeEffects(false);
            }
            if (Val > max)
            {    Val = 0; }
            if (Val < 0)
            {    Val = max; }
        }

    }
}
