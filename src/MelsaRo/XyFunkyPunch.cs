/*
 * Runs the game's XNA setup and the rules for moving between rounds and stages. The constructor
 * and Initialize pick the back-buffer size. LoadContent puts the device, vertex declarations and
 * content manager on the shared Alletix singleton, which every draw helper here goes through.
 * LoadTextures fills the UI texture arrays and particle emitters. SetGameState stamps each state
 * change with the singleton's clock so SinceStateChange can measure time spent in a state.
 * UpdateArcadeState credits the winner of a finished round, then picks the next round, stage or
 * menu state for the current game type.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Net;
using System.Threading;
using System.Net.Sockets;
using ALLETIX;
using GalriTia;
using XyObjectSpace;
using BloomPostprocess;
using DistortionSample;

namespace MelsaRo
{
    public partial class XyFunkyPunch : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        ContentManager content;
        XyGameState gameState;
        XyGameType gameType;
        /// <summary>
        /// Holds Alletix GetTime at the last SetGameState call; SinceStateChange measures elapsed
        /// time against it.
        /// </summary>
        float lastGameStateChange;
        float lastDanceEmission;
        SpriteBatch spriteBatch;
        Texture2D background;
        Texture2D cell;
        Texture2D companySplash;
        Texture2D gameSplash;
        Texture2D purchaseButton;
        Texture2D coverArt;
        Texture2D nag;
        Texture2D controls;
        Texture2D dispMap;
        Texture2D checkIcon;
        float timeSinceChange;
        Fighter player1;
        Fighter player2;
        bool fighterCollisionDebug;
        ArcadeState arcadeState;
        Effect toonEffect;
        Effect distortEffect;
        Effect trailEffect;
        BloomComponent bloom;
        DistortionComponent distort;
        string[] controlMenuItems;
        int controlMenuItemsCur;
        int optionMenuCur;
        int skillsMenuCur;
        int fighter1MenuSelect;
        int versusSceneSelect;
        bool fighter1Selected;
        bool fighter2Selected;
        bool versusSceneSelected;
        float survivalHealthRemaining;
        float survivalEnergyRemaining;
        float fighterSelectTime;
        float versusSceneSelectTime;
        TutorialMoves curTutorialMove;
        TutorialCycle curTutorialCycle;
        float curCycleStart;
        int curComboMove;
        int fighter1Select;
        bool AIControl2;
        int currentScene;
        Song ThemeMusic;
        Song CurrentMusic;
        PlayerIndex PlayerOneControl;
        int pl1PrevStyle;
        int pl2PrevStyle;
        IAsyncResult result;
        StorageDevice storageDevice;
        string newSkillMessage;
        float newSkillMessageStartDisplayTime;
        NetworkSession networkSession;
        Thread backgroundThread;
        EventWaitHandle backgroundThreadExit;
        float simLatency;
        float simPacketLoss;
        string errorMessage;
        bool GameCreator;
        bool WaitingForPlayer;
        public bool OpponentReady;
        bool onlineFighter1Ready;
        bool onlineFighter2Ready;
        bool autoConnectInProgress;
        float autoConnectLastChange;
        int autoClientConnectAttempt;
        bool drawBackGroundSplash;
        bool LatencyCheckSent;
        float LatencyCheckSentTime;
        float LatencyTime;
        short lastSentIndex;
        XyInputState inputState = new XyInputState();
        float lastBreakerEmission = 10.0f;
        /// <summary>
        /// Twelve slots but LoadTextures fills only indices 0-3, 5 and 7-11, so slots 4 and 6 stay
        /// null and must not be drawn.
        /// </summary>
        Texture2D[] buttons = new Texture2D[12];
        /// <summary>
        /// One icon per main-menu entry, indexed in the order LoadTextures loads them (0 training
        /// through 7 exit).
        /// </summary>
        Texture2D[] menuIcons = new Texture2D[8];
        bool drawStart = true;
        XyObject AnimStoreObject = new XyObject();
        float fighterBodyBBXRadius = 2.2f;
        XyProjectileManager mProjMan = new XyProjectileManager();
        XyScene1 mScene = new XyScene1();
        FighterInit fighterInit = new FighterInit();
        XyPartileEmittor particleEmittorProj1 = new XyPartileEmittor();
        XyPartileEmittor particleEmittorProj2 = new XyPartileEmittor();
        XyPartileEmittor hitEmittor = new XyPartileEmittor();
        XyPartileEmittor blockEmittor = new XyPartileEmittor();
        XyPartileEmittor hitEmittorLarge = new XyPartileEmittor();
        XyPartileEmittor blockEmittorLarge = new XyPartileEmittor();
        XyPartileEmittor danceEmittor1 = new XyPartileEmittor();
        XyPartileEmittor danceEmittor2 = new XyPartileEmittor();
        TimeSpan timeToNextProjectile = TimeSpan.Zero;
        Random random = new Random();
        int fighter2MenuSelect = 5;
        int maxComboMoves = 6;
        /// <summary>
        /// Its length of 6 is written separately from maxComboMoves; changing one does not change
        /// the other.
        /// </summary>
        int[] curCombo = new int[6];
        /// <summary>
        /// LoadFighterShots loads one texture per index, casting it to XyGameFighters, so each of
        /// the 12 indices needs a matching enum name and content file.
        /// </summary>
        Texture2D[] fighterShots = new Texture2D[12];
        /// <summary>
        /// Nine scene shots, one per XyGameScenes value 0-8; UpdateArcadeState also wraps
        /// currentStage after stage 8, giving nine stages.
        /// </summary>
        Texture2D[] sceneShots = new Texture2D[9];
        int fighter2Select = 1;
        bool AIControl1 = true;
        int[] _ArcadeEnemies = new int[15];
        Song[] SceneMusic = new Song[9];
        int _Difficulty = 1;
        PlayerIndex PlayerTwoControl = PlayerIndex.Two;
        /// <summary>
        /// itemHeight, itemOffset and itemSize place the single-button prompts: B sits at x 136, A
        /// mirrored at 1000 - 136 = 864, labels at y 580 and buttons 45 lower at 625.
        /// </summary>
        float itemHeight = 580.0f;
        float itemOffset = 136.0f;
        Vector2 itemSize = new Vector2(50.0f, 50.0f);
        int[] players = new int[4];
        int MAX_SCORES = 10;
        bool GameLoadRequested = true;
        saveData saveData = new saveData();
        NetworkSessionType connectionType = NetworkSessionType.PlayerMatch;
        PacketWriter packetWriter = new PacketWriter();
        PacketReader packetReader = new PacketReader();
        bool autoConnectAsHost = true;
        float autoConnectCurrentTestTime = 3.0f;
        FP_GAME_STATE OnlineGameStatePacket = new FP_GAME_STATE();
        FP_FIGHTER_STATE OnlineFighterStatePacket = new FP_FIGHTER_STATE();
        FP_FIGHTER_SELECT OnlineFighterSelectPacket = new FP_FIGHTER_SELECT();
        FP_GAME_TIME_STATE OnlineGameTimePacket = new FP_GAME_TIME_STATE();
        short lastReceivedIndex = 1000;

        public XyFunkyPunch()
        {
            graphics = new GraphicsDeviceManager(this);
            // This second ContentManager is built on the game's Services and its root is left
            // unset, so every path loaded through it begins with "Content/".
            content = new ContentManager(Services);
            Components.Add(new GamerServicesComponent(this));

            // The fullscreen choice and the sizes below come from the Alletix singleton, which the
            // rest of the code reads back for its own drawing.
            graphics.IsFullScreen = ALLETIX.Alletix.Instance.graphics.fullscreen;
            // 0.001 is 1/1000 and 0.0014285714 is 1/700; the draw helpers here lay out items in a
            // 1000 by 700 space, e.g. DrawNag fills 1000x700 centred on (500, 350).
            ALLETIX.Alletix.Instance.graphics.skewWidth = 0.001f;
            ALLETIX.Alletix.Instance.graphics.skewHeight = 0.0014285714f;

            if (ALLETIX.Alletix.Instance.graphics.fullscreen)
            {
                ALLETIX.Alletix.Instance.graphics.width = ALLETIX.Alletix.Instance.graphics.fullScreenWidth;
                ALLETIX.Alletix.Instance.graphics.height = ALLETIX.Alletix.Instance.graphics.fullScreenHeight;
            }
            else
            {
                ALLETIX.Alletix.Instance.graphics.width = ALLETIX.Alletix.Instance.graphics.windowedWidth;
                ALLETIX.Alletix.Instance.graphics.height = ALLETIX.Alletix.Instance.graphics.windowedHeight;
            }

            // Takes the width and height just chosen for the current mode, so the back buffer
            // matches what the singleton reports.
            graphics.PreferredBackBufferWidth = ALLETIX.Alletix.Instance.graphics.width;
            graphics.PreferredBackBufferHeight = ALLETIX.Alletix.Instance.graphics.height;
            // With a variable time step and no vsync, Update and Draw run as often as the machine
            // allows, so per-frame code must scale by elapsed time, not frame count.
            IsFixedTimeStep = false;
            graphics.SynchronizeWithVerticalRetrace = false;

            bloom = new BloomComponent(this);
            distort = new DistortionComponent(this);

            // Started from the constructor, before Initialize and LoadContent run.
            InitBackGroundUpdateThread();
        }

        protected override void Initialize()
        {
            DisplayMode mode = graphics.GraphicsDevice.DisplayMode;
            // A 640x480 display mode is replaced with a 960x720 back buffer, still 4:3;
            // fullScreenWidth and fullScreenHeight are overwritten too, so later reads of the
            // singleton agree with the new size.
            if (mode.Width == 640 && mode.Height == 480)
            {
                ALLETIX.Alletix.Instance.graphics.width = graphics.PreferredBackBufferWidth = ALLETIX.Alletix.Instance.graphics.fullScreenWidth = 960;
                ALLETIX.Alletix.Instance.graphics.height = graphics.PreferredBackBufferHeight = ALLETIX.Alletix.Instance.graphics.fullScreenHeight = 720;
                graphics.ApplyChanges();
            }
            else if (mode.Height == 576)
            {
                ALLETIX.Alletix.Instance.graphics.width = graphics.PreferredBackBufferWidth = graphics.GraphicsDevice.DisplayMode.Width;
                ALLETIX.Alletix.Instance.graphics.height = graphics.PreferredBackBufferHeight = graphics.GraphicsDevice.DisplayMode.Height;
                graphics.ApplyChanges();
            }

            // base.Initialize is what calls LoadContent, so any size change above is applied
            // before content is created.
            base.Initialize();
        }

        protected override void LoadContent()
        {
            // The device and the three vertex declarations (skinned, position-normal-texture, and
            // bounding-box) must be on the singleton before anything draws through Alletix.
            ALLETIX.Alletix.Instance.device = graphics.GraphicsDevice;
            ALLETIX.Alletix.Instance.graphics.PNUVBW_VertexDeclaration = new VertexDeclaration(XyObject.SkinnedVertexElements);
            ALLETIX.Alletix.Instance.graphics.PNUV_VertexDeclaration = new VertexDeclaration(VertexPositionNormalTexture.VertexDeclaration.GetVertexElements());
            ALLETIX.Alletix.Instance.graphics.P_VertexDeclaration = new VertexDeclaration(XyObject.BBXVertexElement);
            ALLETIX.Alletix.Instance.content = content;
            // InitFonts runs only after both device and content have been assigned to the
            // singleton above.
            ALLETIX.Alletix.Instance.InitFonts();

            // The overlay is loaded through the base Game.Content, not the content field, so
            // UnloadContent below does not release it.
            background = Content.Load<Texture2D>("Content/BKs/overlay02");

            bloom.Init(ALLETIX.Alletix.Instance.device);
            distort.InitContent(ALLETIX.Alletix.Instance.device);

            GameLoadRequested = true;
        }

        public void LoadTextures()
        {
            // InitParticles comes first here; it only needs graphics and content, both set up by
            // the time LoadTextures is called.
            InitParticles();
            LoadFighterShots();
            LoadSceneShots();

            controls = content.Load<Texture2D>("Content/UI/Controls");
            dispMap = content.Load<Texture2D>("Content/PrivacyGlass");

            // Indices follow a fixed button layout: 0-3 face buttons A, B, X, Y; 5 right trigger;
            // 7 left trigger; 8-11 d-pad up, down, left, right.
            buttons[0] = content.Load<Texture2D>("Content/UI/xboxControllerButtonA");
            buttons[1] = content.Load<Texture2D>("Content/UI/xboxControllerButtonB");
            buttons[2] = content.Load<Texture2D>("Content/UI/xboxControllerButtonX");
            buttons[3] = content.Load<Texture2D>("Content/UI/xboxControllerButtonY");
            buttons[8] = content.Load<Texture2D>("Content/UI/xboxControllerButtonUp");
            buttons[9] = content.Load<Texture2D>("Content/UI/xboxControllerButtonDown");
            buttons[10] = content.Load<Texture2D>("Content/UI/xboxControllerButtonLeft");
            buttons[11] = content.Load<Texture2D>("Content/UI/xboxControllerButtonRight");
            buttons[7] = content.Load<Texture2D>("Content/UI/xboxControllerLeftTrigger");
            buttons[5] = content.Load<Texture2D>("Content/UI/xboxControllerRightTrigger");

            menuIcons[0] = content.Load<Texture2D>("Content/UI/MenuIcons/TrainingIcon");
            menuIcons[1] = content.Load<Texture2D>("Content/UI/MenuIcons/ArcadeIcon");
            menuIcons[2] = content.Load<Texture2D>("Content/UI/MenuIcons/VersusIcon");
            menuIcons[3] = content.Load<Texture2D>("Content/UI/MenuIcons/SurvivalIcon");
            menuIcons[4] = content.Load<Texture2D>("Content/UI/MenuIcons/OnlineIcon");
            menuIcons[5] = content.Load<Texture2D>("Content/UI/MenuIcons/HighScoresIcon");
            menuIcons[6] = content.Load<Texture2D>("Content/UI/MenuIcons/OptionsIcon");
            menuIcons[7] = content.Load<Texture2D>("Content/UI/MenuIcons/ExitIcon");

            checkIcon = content.Load<Texture2D>("Content/UI/CheckIcon");
        }

        public void DrawBControl(string str)
        {
            // Draws the label at (136, 580) and the B button 45 units below it, centred on the
            // same x.
            ALLETIX.Alletix.Instance.drawFont(str, Color.Orange, new Vector2(itemOffset, itemHeight), new Vector2(0.5f, 0.5f), true, true);
            ALLETIX.Alletix.Instance.drawSprite(buttons[1], Color.White, new Vector2(itemOffset, itemHeight + 45.0f), itemSize, true, true);
        }

        public void DrawAControl(string str)
        {
            // Mirror of DrawBControl on the right: label at (864, 580), A button at (864, 625).
            ALLETIX.Alletix.Instance.drawFont(str, Color.Orange, new Vector2(1000.0f - itemOffset, itemHeight), new Vector2(0.5f, 0.5f), true, true);
            ALLETIX.Alletix.Instance.drawSprite(buttons[0], Color.White, new Vector2(1000.0f - itemOffset, itemHeight + 45.0f), itemSize, true, true);
        }

        /// <summary>
        /// Places both prompts 45 below the given height: Cancel label at x 190 with B at x 100,
        /// Select label at x 800 with A at x 900.
        /// </summary>
        public void DrawBAControl(int height)
        {
            float sideMargin = 100.0f;
            float top = height;
            ALLETIX.Alletix.Instance.drawFont("Cancel", Color.Orange, new Vector2(sideMargin + 90.0f, top + 45.0f), new Vector2(0.5f, 0.5f), true, true);
            ALLETIX.Alletix.Instance.drawSprite(buttons[1], Color.White, new Vector2(sideMargin, top + 45.0f), itemSize, true, true);
            ALLETIX.Alletix.Instance.drawFont("Select", Color.Orange, new Vector2(1000.0f - sideMargin - 100.0f, top + 45.0f), new Vector2(0.5f, 0.5f), true, true);
            ALLETIX.Alletix.Instance.drawSprite(buttons[0], Color.White, new Vector2(1000.0f - sideMargin, top + 45.0f), itemSize, true, true);
        }

        private void InitParticles()
        {
            Vector3 origin = new Vector3();
            Vector3 projSpread = new Vector3(0.1f, 0.1f, 0.0f);
            Vector3 projSize = new Vector3(3.0f);
            // This 0.03 rate is read into every Init call above the reassignment at the end; the
            // later change to 0.1 affects only the two dance emitters.
            float emitRate = 0.03f;

            particleEmittorProj1.Init(graphics, content, 200, XyPartileEmittor.particleType.fire, origin, new Vector3(1.5f), projSpread, projSize, 32.0f, 40.0f, emitRate, true);
            particleEmittorProj2.Init(graphics, content, 200, XyPartileEmittor.particleType.fire, origin, new Vector3(1.5f), projSpread, projSize, 32.0f, 40.0f, emitRate, true);
            particleEmittorProj1.SetColor(Color.SkyBlue);
            particleEmittorProj2.SetColor(Color.SkyBlue);
            // Every emitter is created inactive; SetActive(false) here keeps them hidden until
            // game code switches them on.
            particleEmittorProj1.SetActive(false);
            particleEmittorProj2.SetActive(false);
            particleEmittorProj1.SetNbrEmittedAtOnce(5);
            particleEmittorProj2.SetNbrEmittedAtOnce(5);

            hitEmittor.Init(graphics, content, 200, XyPartileEmittor.particleType.hit, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.0f), new Vector3(), new Vector3(15.0f, 15.0f, 0.0f), 40.0f, 15.0f, emitRate, true);
            hitEmittor.SetActive(false);
            blockEmittor.Init(graphics, content, 200, XyPartileEmittor.particleType.block, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.0f), new Vector3(), new Vector3(10.0f, 10.0f, 0.0f), 40.0f, 20.0f, emitRate, true);
            blockEmittor.SetActive(false);

            // The large hit and block bursts differ only in one Init value and their colour,
            // yellow for hits and light sky blue for blocks.
            hitEmittorLarge.Init(graphics, content, 15, XyPartileEmittor.particleType.blockLarge, new Vector3(), new Vector3(), new Vector3(), new Vector3(), 170.0f, 25.0f, emitRate, true);
            hitEmittorLarge.SetColor(Color.Yellow);
            blockEmittorLarge.Init(graphics, content, 15, XyPartileEmittor.particleType.blockLarge, new Vector3(), new Vector3(), new Vector3(), new Vector3(), 170.0f, 45.0f, emitRate, true);
            blockEmittorLarge.SetColor(Color.LightSkyBlue);
            hitEmittorLarge.SetActive(false);
            blockEmittorLarge.SetActive(false);

            emitRate = 0.1f;
            danceEmittor1.Init(graphics, content, 100, XyPartileEmittor.particleType.note1, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(10.0f, 6.0f, 0.0f), new Vector3(), new Vector3(5.0f, 5.0f, 0.0f), 40.0f, 10.0f, emitRate, true);
            danceEmittor1.SetActive(false);
            danceEmittor2.Init(graphics, content, 100, XyPartileEmittor.particleType.note2, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.0f), new Vector3(), new Vector3(5.0f, 5.0f, 0.0f), 40.0f, 10.0f, emitRate, true);
            danceEmittor2.SetActive(false);
        }

        private void LoadFighterShots()
        {
            for (int i = 0; i < fighterShots.Length; i++)
            {
                // Builds e.g. "Content/UI/FighterShots/" + name of fighter i + "PanelDrawn"; a
                // missing file makes content.Load throw, stopping LoadTextures.
                string path = "Content/UI/FighterShots/" + ((XyGameFighters)i).ToString() + "PanelDrawn";
                fighterShots[i] = content.Load<Texture2D>(path);
            }
        }

        private void LoadSceneShots()
        {
            for (int i = 0; i < sceneShots.Length; i++)
            {
                // Scene textures use the bare enum name with no suffix.
                string path = "Content/UI/SceneShots/" + ((XyGameScenes)i).ToString();
                sceneShots[i] = content.Load<Texture2D>(path);
            }
        }

        private void DrawParticles(GameTime gameTime)
        {
            // The six effect emitters advance before any drawing so this frame's particles are
            // drawn; the two projectile emitters are drawn here but not updated.
            hitEmittor.Update(gameTime);
            blockEmittor.Update(gameTime);
            hitEmittorLarge.Update(gameTime);
            blockEmittorLarge.Update(gameTime);
            danceEmittor1.Update(gameTime);
            danceEmittor2.Update(gameTime);

            particleEmittorProj1.Draw(graphics, gameTime);
            particleEmittorProj2.Draw(graphics, gameTime);
            hitEmittorLarge.Draw(graphics, gameTime);
            blockEmittorLarge.Draw(graphics, gameTime);
            hitEmittor.Draw(graphics, gameTime);
            blockEmittor.Draw(graphics, gameTime);
            danceEmittor1.Draw(graphics, gameTime);
            danceEmittor2.Draw(graphics, gameTime);
        }

        protected override void UnloadContent()
        {
            // Releases only what was loaded through the content field; textures from Game.Content
            // stay loaded.
            content.Unload();
        }

        private void SetGameState(XyGameState gs, GameTime gameTime)
        {
            gameState = gs;
            // Every state change resets the clock used by SinceStateChange, even when gs equals
            // the current state.
            lastGameStateChange = ALLETIX.Alletix.Instance.GetTime();

            if (gameState == XyGameState.eMainMenu)
            {
                // The theme is started only when it is not already current, so returning to the
                // main menu again does not restart it; other states leave the music alone. The
                // gameTime argument is not used.
                if (ThemeMusic == null || CurrentMusic != ThemeMusic)
                {
                    ThemeMusic = ALLETIX.Alletix.Instance.Audio.PlayMusic("FunkyPunch");
                    CurrentMusic = ThemeMusic;
                }
            }
        }

        private bool SinceStateChange(float time, GameTime gameTime)
        {
            // Strictly greater: with lastGameStateChange 10.0 and time 2.0, this turns true once
            // GetTime exceeds 12.0.
            if (ALLETIX.Alletix.Instance.GetTime() > lastGameStateChange + time)
                return true;
            return false;
        }

        private void DrawCompanySplash()
        {
            // Drawn centred on (500, 350), the middle of the 1000 by 700 layout, with a 400x200
            // size.
            ALLETIX.Alletix.Instance.drawSprite(companySplash, new Color(255, 255, 255, 255), new Vector2(500.0f, 350.0f), new Vector2(400.0f, 200.0f), false, true);
        }

        private void DrawGameSplash()
        {
            ALLETIX.Alletix.Instance.drawSprite(gameSplash, new Color(255, 255, 255, 255), new Vector2(500.0f, 350.0f), new Vector2(600.0f, 300.0f), false, true);
        }

        private void DrawCover()
        {
            ALLETIX.Alletix.Instance.drawSprite(coverArt, new Color(255, 255, 255, 255), new Vector2(470.0f, 320.0f), new Vector2(650.0f, 750.0f), false, true);
        }

        private void DrawNag()
        {
            ALLETIX.Alletix.Instance.drawSprite(nag, new Color(255, 255, 255, 255), new Vector2(500.0f, 350.0f), new Vector2(1000.0f, 700.0f), false, true);
        }

        private void DrawOverlay()
        {
            // Unlike the Alletix helpers, this draws in real viewport pixels, stretching the
            // overlay over the full viewport.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
            spriteBatch.Draw(background, new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height), new Color(255, 255, 255, 255));
            spriteBatch.End();
        }

        private void UpdateArcadeState(GameTime gameTime)
        {
            // When both fighters are down no one is credited and the round count does not advance;
            // the method returns with nothing changed.
            if (!player1.isAlive() && !player2.isAlive())
                return;

            // Player 2 is credited whenever player 1 is not alive, whether or not player 2 is.
            if (player1.isAlive())
                arcadeState.player1Wins++;
            else
                arcadeState.player2Wins++;

            arcadeState.currentRound++;

            // Integer division sets the majority: roundCount 3 needs 2 wins (2 > 1), roundCount 4
            // needs 3 wins (3 > 2).
            if (arcadeState.player1Wins > arcadeState.roundCount / 2)
            {
                arcadeState.player1Wins = 0;
                arcadeState.player2Wins = 0;
                arcadeState.currentRound = 0;

                switch (gameType)
                {
                    case XyGameType.eArcade:
                        // After stage index 8 arcade ends, so a run spans nine stages (0-8) before
                        // the end story and a wrap back to 0.
                        arcadeState.currentStage++;
                        // The next stage's load restores player1TotalWins from wins.
                        arcadeState.wins = ++arcadeState.player1TotalWins;
                        if (arcadeState.currentStage > 8)
                        {
                            arcadeState.currentStage = 0;
                            SetGameState(XyGameState.eArcadeEndStory, gameTime);
                            UpdateSkillBelts();
                            return;
                        }
                        break;
                    case XyGameType.eSurvival:
                        // Survival keeps going past stage 8: the stage wraps to 0 and
                        // InitArcadeEnemies rebuilds the opponent list for fighter1Select.
                        arcadeState.currentStage++;
                        arcadeState.player1TotalWins++;
                        UpdateSkillBelts();
                        if (arcadeState.currentStage > 8)
                        {
                            arcadeState.currentStage = 0;
                            InitArcadeEnemies(arcadeState.currentStage, fighter1Select);
                        }
                        break;
                    case XyGameType.eVersus:
                        // Clearing all three selection flags sends both players and the scene back
                        // through selection before the next versus match.
                        fighter1Selected = false;
                        fighter2Selected = false;
                        versusSceneSelected = false;
                        arcadeState.player1TotalWins++;
                        SetGameState(XyGameState.eVersusFighterSelect, gameTime);
                        currentScene = arcadeState.currentStage;
                        return;
                    case XyGameType.eOnline:
                        // An online win by player 1 returns to eOnlineNewGame with cleared
                        // selections, without changing player1TotalWins here.
                        fighter1Selected = false;
                        fighter2Selected = false;
                        versusSceneSelected = false;
                        SetGameState(XyGameState.eOnlineNewGame, gameTime);
                        currentScene = arcadeState.currentStage;
                        return;
                    case XyGameType.eAIDemo:
                        // The demo goes back to the cover screen, so it returns before InitStage
                        // and eArcadeLoad below.
                        SetGameState(XyGameState.eCoverDraw, gameTime);
                        arcadeState.currentStage = 0;
                        return;
                }

                // This is reached only by arcade and survival matches. currentScene must
                // follow currentStage before InitStage builds the next stage.
                currentScene = arcadeState.currentStage;
                InitStage(true, false);
                SetGameState(XyGameState.eArcadeLoad, gameTime);
                return;
            }

            // Reached only when player 1 has not taken the match; the same majority rule applies
            // to player 2.
            if (arcadeState.player2Wins > arcadeState.roundCount / 2)
            {
                arcadeState.player1Wins = 0;
                arcadeState.player2Wins = 0;
                arcadeState.currentRound = 0;
                // currentScene is synced before the switch here, so every branch below sees the
                // current stage.
                currentScene = arcadeState.currentStage;

                switch (gameType)
                {
                    case XyGameType.eArcade:
                        // A loss in arcade returns to fighter select without resetting
                        // currentStage, so the run resumes at the stage that was lost.
                        fighter1Selected = false;
                        fighter2Selected = false;
                        SetGameState(XyGameState.eArcadeFighterSelect, gameTime);
                        return;
                    case XyGameType.eVersus:
                        fighter1Selected = false;
                        fighter2Selected = false;
                        arcadeState.player2TotalWins++;
                        SetGameState(XyGameState.eVersusFighterSelect, gameTime);
                        return;
                    case XyGameType.eSurvival:
                        fighter1Selected = false;
                        fighter2Selected = false;
                        // Survival ends on a loss: the total win count goes to the score table and
                        // save data is written.
                        SetGameState(XyGameState.eSurvivalScoreDisplay, gameTime);
                        AddScore(arcadeState.player1TotalWins, false);
                        SetSaveData();
                        return;
                    case XyGameType.eOnline:
                        fighter1Selected = false;
                        fighter2Selected = false;
                        versusSceneSelected = false;
                        arcadeState.player2TotalWins++;
                        SetGameState(XyGameState.eOnlineNewGame, gameTime);
                        currentScene = arcadeState.currentStage;
                        return;
                    case XyGameType.eAIDemo:
                        // After stage 8 the demo only wraps the stage and returns, leaving the
                        // current state unchanged.
                        if (arcadeState.currentStage > 8)
                        {
                            arcadeState.currentStage = 0;
                            return;
                        }
                        break;
                }

                // Arcade and survival load the next opponent after this call. For any other game
                // type that reaches here, gameState stays whatever it was when this method was
                // called.
                InitStage(true, false);
                if (gameType == XyGameType.eArcade || gameType == XyGameType.eSurvival)
                    SetGameState(XyGameState.eArcadeLoad, gameTime);
                return;
            }

            // Neither fighter has a majority yet, so the same stage is rebuilt with false for both
            // flags.
            InitStage(false, false);
            if (gameType == XyGameType.eArcade || gameType == XyGameType.eVersus)
            {
                // Arcade, versus and online go through a pre-fight state between rounds.
                // Survival and demo keep their current state.
                SetGameState(XyGameState.eArcadePreFight1, gameTime);
                return;
            }
            if (gameType == XyGameType.eOnline)
                SetGameState(XyGameState.eOnlinePreFight1, gameTime);
        }
    }
}
