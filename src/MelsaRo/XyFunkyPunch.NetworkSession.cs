/*
 * Keeps a two-player online match in step: it opens, finds, joins and closes the network session,
 * reads incoming packets into the shared packet objects, and applies them to the fighters, the
 * slow-time timings and the latency figure. ReadNewPacket picks a branch from GetPacketType, and
 * most branches drop a packet whose index equals lastReceivedIndex, one counter shared by all
 * those packet types. GameCreator decides which fighter slot and which menu fields a packet
 * writes. DrawOnlineJoin runs the online menu each frame and hands off to AutoConnect, which
 * switches between hosting for a random time window and searching as a client. While loading
 * blocks the main thread, a worker thread pumps the session every 50 ms between
 * StartBackGroundUpdate and StopBackGroundUpdate.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using System.IO;
using System.Threading;

using ALLETIX;
using XyObjectSpace;
using GalriTia;
using XyAnimSpace;

namespace MelsaRo
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class XyFunkyPunch : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Reads one received packet and applies it to game state; packet types that no case names,
        /// and the hit and body-collision types, change nothing and leave their payload unread.
        /// </summary>
        public void ReadNewPacket(PacketReader pReader)
        {
            Fighter opponent;
            Int16 pIndex;

            switch (GetPacketType(pReader))
            {
                case FP_PACKET_TYPE.eFP_PLAYER_READY:                    
                    // The ready packet carries no payload, so the flag is set without reading
                    // anything further.
                    OpponentReady = true;
                    break;

                case FP_PACKET_TYPE.eFP_GAME_STATE_CHANGE:
                    // Unlike the other cases, this one reads two leading Int32 values from the
                    // reader before the index and the payload.
                    pReader.ReadInt32(); // PACKET_TYPE
                    pReader.ReadInt32(); // PACKET_LENGTH
                    pIndex = pReader.ReadInt16(); // PACKET_INDEX 
                    // A repeated index leaves the payload unread and the state unchanged, e.g. two
                    // packets both indexed 7: only the first one sets newState and oldState.
                    if (pIndex != lastReceivedIndex)
                    {
                        // New state comes before old state in the payload, so the order of these
                        // two reads must match the sender.
                        OnlineGameStatePacket.newState = pReader.ReadInt32();
                        OnlineGameStatePacket.oldState = pReader.ReadInt32();
                        lastReceivedIndex = pIndex;
                    }
                    break;

                case FP_PACKET_TYPE.eFP_FIGHTER_SELECT_CHANGE:
                    // Menu-selection packets carry no index, so every copy that arrives is
                    // applied, and the read order must match the sender field by field.
                    OnlineFighterSelectPacket.UIFighterSelect = pReader.ReadInt32();
                    OnlineFighterSelectPacket.UIFighterSelected = pReader.ReadBoolean();
                    OnlineFighterSelectPacket.UISceneSelect = pReader.ReadInt32();
                    OnlineFighterSelectPacket.UISceneSelected = pReader.ReadBoolean();
                    OnlineFighterSelectPacket.UIFighterReady = pReader.ReadBoolean();      

                    // The host stores the client's choices in the fighter-2 fields, and the client
                    // stores the host's in the fighter-1 fields; the scene fields are applied only
                    // on the client, so the host's scene choice is the one both sides use.
                    if (GameCreator == true)
                    {
                        fighter2MenuSelect = OnlineFighterSelectPacket.UIFighterSelect;
                        fighter2Select = fighter2MenuSelect;
                        fighter2Selected = OnlineFighterSelectPacket.UIFighterSelected;

                        onlineFighter2Ready = OnlineFighterSelectPacket.UIFighterReady;
                    }
                    else
                    {
                        fighter1MenuSelect = OnlineFighterSelectPacket.UIFighterSelect;
                        fighter1Select = fighter1MenuSelect;                        
                        fighter1Selected = OnlineFighterSelectPacket.UIFighterSelected;

                        versusSceneSelect = OnlineFighterSelectPacket.UISceneSelect;
                        versusSceneSelected = OnlineFighterSelectPacket.UISceneSelected;
                        // The received scene index is copied to the arcade stage and then to
                        // currentScene, so the client loads the host's stage.
                        arcadeState.currentStage = versusSceneSelect;
                        currentScene = arcadeState.currentStage;                        
 
                        onlineFighter1Ready = OnlineFighterSelectPacket.UIFighterReady;
                    }
                    break;

                case FP_PACKET_TYPE.eFP_FIGHTER_STATE_CHANGE:
                    // Fighter-state payload: position, animation set and time, energy, health, the
                    // position-animation fields, the block-breaker flag, and finally the Int16
                    // index.
                    OnlineFighterStatePacket.Position = pReader.ReadVector3();
                    OnlineFighterStatePacket.Anim = pReader.ReadInt32();
                    OnlineFighterStatePacket.AnimTime = pReader.ReadSingle();
                    OnlineFighterStatePacket.Energy = pReader.ReadSingle();
                    OnlineFighterStatePacket.Health = pReader.ReadSingle();
                    OnlineFighterStatePacket.UsePosAnim = pReader.ReadBoolean();
                    OnlineFighterStatePacket.PosAnim = pReader.ReadInt32();
                    OnlineFighterStatePacket.PosAnimTime = pReader.ReadSingle();
                    OnlineFighterStatePacket.InBlockBreaker = pReader.ReadBoolean();
                    OnlineFighterStatePacket.Index = pReader.ReadInt16();

                    // The fighter driven by the remote peer: player2 when this peer hosts, player1
                    // when it joined.
                    if (GameCreator == true)
                    {
                        opponent = player2;
                    }
                    else
                    {
                        opponent = player1;
                    }

                    if (OnlineFighterStatePacket.Index != lastReceivedIndex)
                    {
                        // Validate against our state before changing
                        Vector3 diff = opponent.posOrient.position - OnlineFighterStatePacket.Position;
                        // Distance between where this peer has the opponent and where the packet
                        // puts them; it decides whether a resync is needed.
                        float dist = Alletix.Instance.graphics.Magnitude(diff);

                        // A resync happens only if the animation set differs or the position is
                        // more than 1.0 units off; otherwise the local simulation keeps its own
                        // position and animation time.
                        bool differentState = ((opponent.animContainer.currentSet != OnlineFighterStatePacket.Anim) || (dist > 1.0f));

                        if (differentState)
                        {
                            // When the packet reports a different set that is still early
                            // (AnimTime below 20), the opponent's projectile count goes back to
                            // zero.
                            if ((opponent.animContainer.currentSet != OnlineFighterStatePacket.Anim) && (OnlineFighterStatePacket.AnimTime < 20.0f))
                            {
                                opponent.nbrProjectileEmitted = 0;
                            }

                            // The set is switched and its sound played only if the new animation
                            // is still very early (AnimTime below 5); e.g. AnimTime 12 resets the
                            // projectile count above but plays no sound, and the set is still
                            // switched below.
                            if ((opponent.animContainer.currentSet != OnlineFighterStatePacket.Anim) && (OnlineFighterStatePacket.AnimTime < 5.0f))
                            {
                                opponent.animContainer.currentSet = OnlineFighterStatePacket.Anim;
                                Alletix.Instance.Audio.PlaySound(opponent.GetCurrentSet().sound);
                            }

                            opponent.posOrient.position = OnlineFighterStatePacket.Position;
                            // GetCurrentSet is called after currentSet changes, so the
                            // position-animation fields below are written to the packet's set, not
                            // the previous one.
                            opponent.animContainer.currentSet = OnlineFighterStatePacket.Anim;
                            opponent.animContainer.time = OnlineFighterStatePacket.AnimTime;
                            opponent.GetCurrentSet().usePosAnim = OnlineFighterStatePacket.UsePosAnim;
                            opponent.GetCurrentSet().posAnim = OnlineFighterStatePacket.PosAnim;
                            opponent.GetCurrentSet().posAnimTime = OnlineFighterStatePacket.PosAnimTime;
                        }

                        // Only a change from alive to dead starts the death animation; a fighter
                        // already at zero health is not restarted.
                        if ((opponent.GameStats.health > 0.0f) && (OnlineFighterStatePacket.Health <= 0.0f))
                        {
                            opponent.animContainer.currentSet = (int)fighterAnim.eDeath;
                        }


                        // Instead of replacing health always, only take the less value
                        if (opponent.GameStats.health > OnlineFighterStatePacket.Health)
                        {
                            // E.g. local 60 and packet 70 keeps 60, while packet 40 lowers it to
                            // 40.
                            opponent.GameStats.health = OnlineFighterStatePacket.Health;
                        }

                        // Energy and the block-breaker flag are always taken as sent, with no
                        // comparison against local values.
                        opponent.inPowerBreaker = OnlineFighterStatePacket.InBlockBreaker;
                        opponent.GameStats.energy = OnlineFighterStatePacket.Energy;

                        // The index is stored only after the packet is applied, so a skipped
                        // duplicate leaves lastReceivedIndex as it was.
                        lastReceivedIndex = OnlineFighterStatePacket.Index;
                    }

                    break;

                // Hit report for the fighter this peer controls (player1 on the host, player2 on
                // the client), the other slot from the fighter-state case; its payload adds a hit
                // position and has no position-animation fields.
                case FP_PACKET_TYPE.eFP_OPPONENT_FIGHTER_STATE_CHANGE:

                    OnlineFighterStatePacket.Position = pReader.ReadVector3();
                    OnlineFighterStatePacket.Anim = pReader.ReadInt32();
                    OnlineFighterStatePacket.AnimTime = pReader.ReadSingle();
                    OnlineFighterStatePacket.Energy = pReader.ReadSingle();
                    OnlineFighterStatePacket.Health = pReader.ReadSingle();
                    OnlineFighterStatePacket.HitPos = pReader.ReadVector3();
                    OnlineFighterStatePacket.Index = pReader.ReadInt16();

                    if (OnlineFighterStatePacket.Index != lastReceivedIndex)
                    {
                        Fighter damageOpponent;

                        damageOpponent = player1;
                        if (GameCreator == true)
                        {
                            damageOpponent = player1;
                        }
                        else
                        {
                            damageOpponent = player2;
                        }

                        // Every accepted hit report sets the reported animation and plays its
                        // sound, with no check against the current set.
                        damageOpponent.animContainer.currentSet = OnlineFighterStatePacket.Anim;
                        Alletix.Instance.Audio.PlaySound(damageOpponent.GetCurrentSet().sound);

                        Vector3 pos = OnlineFighterStatePacket.HitPos;

                        // Particles depend on the new set's animType: a hit gives one large burst
                        // plus two green, two purple and two yellow sparks, a block gives one
                        // large burst and ten sparks, and any other type gives none.
                        if (damageOpponent.GetCurrentSet().animType == XyAnimType.eHit)
                        {
                            hitEmittorLarge.AddParticles(1, pos);
                            hitEmittor.SetColor(Color.Green);
                            hitEmittor.AddParticles(2, pos);
                            hitEmittor.SetColor(Color.Purple);
                            hitEmittor.AddParticles(2, pos);
                            // SetColor applies to the particles added after it, so the hit emitter
                            // stays yellow after this branch.
                            hitEmittor.SetColor(Color.Yellow);
                            hitEmittor.AddParticles(2, pos);
                        }
                        else if (damageOpponent.GetCurrentSet().animType == XyAnimType.eBlock)
                        {
                            blockEmittorLarge.AddParticles(1, pos);
                            blockEmittor.AddParticles(10, pos);
                        }

                        damageOpponent.posOrient.position = OnlineFighterStatePacket.Position;
                        damageOpponent.animContainer.time = OnlineFighterStatePacket.AnimTime;



                        if (GameCreator == true)
                        {
                            // The logged health is the value from before this packet is applied.
                            System.Console.WriteLine("Received Player 1 Hit Health " + damageOpponent.GameStats.health);
                        }
                        else
                        {
                            System.Console.WriteLine("Received Player 2 Hit Health " + damageOpponent.GameStats.health);
                        }


                        // Death is started only on a change from alive to dead, via SetAnim and
                        // then by setting the set index directly.
                        if ((damageOpponent.GameStats.health > 0.0f) && (OnlineFighterStatePacket.Health <= 0.0f))
                        {
                            damageOpponent.SetAnim((int)fighterAnim.eDeath);
                            damageOpponent.animContainer.currentSet = (int)fighterAnim.eDeath;

                            if (GameCreator == true)
                            {
                                System.Console.WriteLine("Received Player 1 Dead " + damageOpponent.GameStats.health);
                            }
                            else
                            {
                                System.Console.WriteLine("Received Player 2 Dead " + damageOpponent.GameStats.health);
                            }
                        }

                        damageOpponent.GameStats.energy = OnlineFighterStatePacket.Energy;
                        // Here health is replaced outright, not lowered only as in the
                        // fighter-state case; e.g. local 30 and packet 45 becomes 45.
                        damageOpponent.GameStats.health = OnlineFighterStatePacket.Health;

                        lastReceivedIndex = OnlineFighterStatePacket.Index;
                    }

                    break;


                case FP_PACKET_TYPE.eFP_GAME_TIME_STATE:
                    
                   // Slow-time payload: two flags, then length, modifier and start, then the
                   // index.
                   OnlineGameTimePacket.isSlowTime = pReader.ReadBoolean();
                   OnlineGameTimePacket.isSuperMoveSlowTime = pReader.ReadBoolean();
                   OnlineGameTimePacket.slowTimeLength = pReader.ReadSingle();
                   OnlineGameTimePacket.slowTimeModifier = pReader.ReadSingle();
                   OnlineGameTimePacket.slowTimeStart = pReader.ReadSingle();
                   OnlineGameTimePacket.index = pReader.ReadInt16();

                   if (OnlineGameTimePacket.index != lastReceivedIndex)
                   {
                       // Accepted values go straight into the shared timings object, so the local
                       // slow-motion effect follows the sender's values.
                       Alletix.Instance.timings.isSlowTime = OnlineGameTimePacket.isSlowTime;
                       Alletix.Instance.timings.isSuperMoveSlowTime = OnlineGameTimePacket.isSuperMoveSlowTime;
                       Alletix.Instance.timings.slowTimeLength = OnlineGameTimePacket.slowTimeLength;
                       Alletix.Instance.timings.slowTimeModifier = OnlineGameTimePacket.slowTimeModifier;
                       Alletix.Instance.timings.slowTimeStart = OnlineGameTimePacket.slowTimeStart;                      
                       lastReceivedIndex = (short)OnlineGameTimePacket.index;

                   }
                   break;
                case FP_PACKET_TYPE.eFP_LATENCY_CHECK:
                    // The latency payload is a float time followed by the Int16 index.
                    float latTime = pReader.ReadSingle();
                    Int16 latIndex = pReader.ReadInt16(); // PACKET_INDEX 
                    if (lastReceivedIndex != latIndex)
                    {                                                
                        LatencyTime = latTime;

                        if (GameCreator == true)
                        {
                            // On the host the round trip is measured from LatencyCheckSentTime and
                            // halved for one-way latency; e.g. sent at 10.0 and answered at 10.3
                            // gives 0.15.
                            LatencyTime = Alletix.Instance.GetTime() - LatencyCheckSentTime;
                            LatencyTime = LatencyTime * 0.5f;
                            // Clearing LatencyCheckSent marks the host's pending check as
                            // answered.
                            LatencyCheckSent = false;
                        }
                        else
                        {
                            LocalNetworkGamer local = GetLocalGamer();
                            for (int a = 0; a < 1; a++)
                            {


                                // The client's reply writes two Int32 values and then its current
                                // send index, and sends them with SendDataOptions.None, so
                                // delivery and order are not guaranteed.
                                packetWriter.Write(1);
                                packetWriter.Write(0);
                                packetWriter.Write(lastSentIndex);
                                
                                local.SendData(packetWriter, SendDataOptions.None);
                            }

                            // Stamping the send time and raising lastSentIndex gives the next
                            // outgoing packet a new index, so the peer's duplicate check does not
                            // drop it.
                            LatencyCheckSentTime = Alletix.Instance.GetTime();
                            lastSentIndex++;
                        }

                        // Set on both host and client, so a second copy of the same latency packet
                        // is ignored.
                        lastReceivedIndex = latIndex;                        
                    }

                    break;
                case FP_PACKET_TYPE.eFP_GAME_FIGHTER_HIT:
                case FP_PACKET_TYPE.eFP_GAME_FIGHTER_BODY_COLLISION:
                    break;
            }

        }

        //BACKGROUND LOADING THREADED
        public void InitBackGroundUpdateThread()
        {
            // A new thread and an unsignalled exit event are made for each background run, because
            // StopBackGroundUpdate closes the event.
            backgroundThread = new Thread(this.BackgroundWorkerThread);
            backgroundThreadExit = new ManualResetEvent(false);            
        }

        public void StartBackGroundUpdate(bool forSplash)
        {
            drawBackGroundSplash = forSplash;
            // The device belongs to this thread on OpenGL, so the loading frame is drawn here,
            // once, before the blocking load; the thread only keeps the network session going.
            DrawLoadAnimation();
            // The thread is created only after the single loading frame has been presented.
            InitBackGroundUpdateThread();
            if (backgroundThread != null)
            {
                backgroundThread.Start();
            }            
        }

        public void StopBackGroundUpdate()
        {
            if (backgroundThread != null)
            {
                // Signalling the event ends the worker loop within one 50 ms wait; Join then
                // blocks until the worker returns, so the event is not closed while the worker
                // still waits on it.
                backgroundThreadExit.Set();
                backgroundThread.Join();                
                backgroundThreadExit.Close();
            }
            drawBackGroundSplash = false;
        }

        /// <summary>
        /// WaitOne returns false on each 50 ms timeout, so the session is pumped about twenty times
        /// a second until the exit event is set.
        /// </summary>
        private void BackgroundWorkerThread()
        {
            // Loop until we are told to exit.
            while (!backgroundThreadExit.WaitOne(50, false))
            {
                UpdateNetSession();
            }            
        }

        /// <summary>
        /// Draws one loading frame outside the normal Draw call; a missing or disposed device skips
        /// it, and any exception during drawing is swallowed so loading goes on.
        /// </summary>
        private void DrawLoadAnimation()
        {
            GraphicsDevice device = graphics.GraphicsDevice;
            if (device == null || device.IsDisposed)
            {
                return;
            }
            try
            {
                device.Clear(Color.Black);
                GameTime gameTime = new GameTime();

                float secondaryScale = 1.5f;                

                // The splash shows the overlay and game splash; otherwise the versus screen is
                // drawn and a disconnect check runs.
                if (drawBackGroundSplash)
                {
                    DrawOverlay();
                    DrawGameSplash();
                }
                else
                {
                    DrawFighterPreroundVersus();
                    Alletix.Instance.drawFont("VS", Color.Orange, new Vector2(500, 350), new Vector2(secondaryScale, secondaryScale), true, true);
                    UpdateNetworkDisconnect();
                }
                float scl = 0.8f;
                // The scale pulses as 0.72 + 0.08·sin(10t), so the text grows and shrinks between
                // 0.64 and 0.80.
                scl = (scl * 0.9f + (scl * 0.1f * (float)Math.Sin(Alletix.Instance.GetTime() * 10)));
                Alletix.Instance.drawFont("LOADING", Color.Red, new Vector2(500, 550), new Vector2(scl, scl), true, true);

                // Present is needed because this frame is drawn outside the framework's usual
                // draw-and-present cycle.
                device.Present();
            }
            catch
            {
                device = null;
            }
        }

        /// <summary>
        /// Called from the worker thread; an ended session is not updated, and any exception from
        /// Update drops the session reference to null.
        /// </summary>
        private void UpdateNetSession()
        {
            try
            {
                if (networkSession != null && networkSession.SessionState != NetworkSessionState.Ended)
                {
                    networkSession.Update();
                }
            }
            catch
            {
                networkSession = null;
            }
        }
        


        public bool CreateAGame()
        {
            try
            {
                // Creates a session for at most two gamers in total.
                networkSession = NetworkSession.Create(connectionType, 2, 2);
                // The simulated latency and packet loss fields apply to every session made or
                // joined here.
                networkSession.SimulatedLatency = TimeSpan.FromMilliseconds(simLatency);
                networkSession.SimulatedPacketLoss = simPacketLoss;
                GameCreator = true;
                WaitingForPlayer = true;
                HookSessionEvents();
                autoConnectLastChange = Alletix.Instance.GetTime();
                // The hosting window is 6 plus a random value of up to about 3, so it is about 6
                // to 9 time units; two peers auto-connecting at once get different windows.
                autoConnectCurrentTestTime = 6 + Alletix.Instance.GetRandomNumber(30000) / 10000.0f;

            }
            catch (Exception e)
            {
                // On failure the peer is not marked as host, and the exception text is kept for
                // display.
                GameCreator = false;
                errorMessage = e.Message;
                return false;
            }
            return true;
        }

        public bool InitAutoConnectAsHost()
        {
            // Any previous session is disposed first; since that clears autoConnectInProgress, it
            // is set again just after.
            KillNetworkSession();

            autoConnectInProgress = true;
            return CreateAGame();         
        }

        /// <summary>
        /// Searches for sessions allowing up to two local gamers, with no property filter, and
        /// joins the first result.
        /// </summary>
        public bool InitAutoConnectAsClient()
        {
            try
            {
                // Search for sessions.
                using (AvailableNetworkSessionCollection availableSessions = NetworkSession.Find(connectionType, 2, null))
                {
                    if (availableSessions.Count == 0)
                    {
                        // With nothing found, the peer is set to host next, with a shorter window
                        // of about 3 to 6.
                        errorMessage = "No network sessions found.";
                        autoConnectAsHost = true;
                        autoConnectLastChange = Alletix.Instance.GetTime();
                        autoConnectCurrentTestTime = 3 + Alletix.Instance.GetRandomNumber(30000) / 10000.0f;
                        return false;
                    }

                    GameCreator = false;
                    WaitingForPlayer = true;

                    // Join the first session we found.
                    try
                    {
                        // A failed join is swallowed here, so the lines below work with whatever
                        // networkSession then holds, and the outer catch reports any exception
                        // they throw.
                        networkSession = NetworkSession.Join(availableSessions[0]);
                    }
                    catch
                    {
                    }
                    networkSession.SimulatedLatency = TimeSpan.FromMilliseconds(simLatency);
                    networkSession.SimulatedPacketLoss = simPacketLoss;
                    HookSessionEvents();
                }
            }
            catch (Exception e)
            {
                GameCreator = false;
                errorMessage = e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Called each frame while auto-connect runs: as host it waits out its window and moves on
        /// once two gamers are present; as client it searches and falls back to hosting when no
        /// session is found.
        /// </summary>
        public void AutoConnect(GameTime gameTime)
        {
            if (autoConnectInProgress == true)
            {
                if (autoConnectAsHost == true)
                {
                    // Still inside the hosting window, measured from autoConnectLastChange.
                    if (autoConnectLastChange + autoConnectCurrentTestTime > Alletix.Instance.GetTime())
                    {
                        if (networkSession == null)
                        {
                            return;
                        }

                        networkSession.Update();
                        // Update can raise SessionEnded, whose handler kills the session and sets
                        // the field to null, so it is checked again.
                        if (networkSession == null)
                        {
                            return;
                        }
                        Alletix.Instance.drawFont("Connecting as Host", Color.Orange, new Vector2(500, 350), new Vector2(0.85f, 0.85f), true, true);

                        // Two gamers means the client has joined, so both sides move to the
                        // players screen.
                        if (networkSession.AllGamers.Count == 2)
                        {
                            SetGameState(XyGameState.eOnlineShowPlayers, gameTime);
                            SetMenuChangeEffects(true);
                        }
                    }
                    else
                    {
                        // Once the window runs out the host gives up its session and searches as a
                        // client instead.
                        KillNetworkSession();
                        // KillNetworkSession clears autoConnectInProgress, so it must be set again
                        // here for auto-connect to continue.
                        autoConnectInProgress = true;
                        autoConnectAsHost = false;
                        Alletix.Instance.drawFont("Connecting as Client", Color.Orange, new Vector2(500, 350), new Vector2(0.85f, 0.85f), true, true);
                    }
                }
                else
                {
                    Alletix.Instance.drawFont("Connecting as Client", Color.Orange, new Vector2(500, 350), new Vector2(0.85f, 0.85f), true, true);

                    // Join as client
                    if (InitAutoConnectAsClient())
                    {
                        if (networkSession.AllGamers.Count == 2)
                        {
                            SetGameState(XyGameState.eOnlineShowPlayers, gameTime);
                            SetMenuChangeEffects(true);
                        }
                    }
                    else
                    {
                        autoClientConnectAttempt++;
                        autoConnectAsHost = true;
                        autoConnectLastChange = Alletix.Instance.GetTime();
                        autoConnectCurrentTestTime = 3 + Alletix.Instance.GetRandomNumber(30000) / 10000.0f;
                        autoClientConnectAttempt = 0;
                        // Kills any session and hosts again; when CreateAGame succeeds it sets a
                        // fresh window of about 6 to 9, which replaces the 3 to 6 value set just
                        // above.
                        InitAutoConnectAsHost();
                    }
                }
            }
        }

        /// <summary>
        /// Online Menu Draw
        /// </summary>
        public void DrawOnlineJoin(GameTime gameTime)
        {
            {
                Alletix.Instance.drawSprite(Alletix.Instance.ui.bk, new Color(0, 0, 255, 50), new Vector2(500, 350), new Vector2(600, 500), false, true);
                Alletix.Instance.drawFont("Online Play", new Color(255, 0, 0, 255), new Vector2(500, 175), new Vector2(0.75f, 0.75f), true, true);

                Alletix.Instance.drawSprite(menuIcons[(int)menuIconsAnim.ePlayer1], new Color(255, 255, 255, 155), new Vector2(280, 185), new Vector2(120, 120), true, true);
                Alletix.Instance.drawSprite(menuIcons[(int)menuIconsAnim.ePlayer1], new Color(255, 255, 255, 155), new Vector2(720, 185), new Vector2(120, 120), true, true);
                // The ready flags are cleared on every frame of this menu, so readiness is not
                // kept from an earlier match.
                onlineFighter1Ready = false;
                onlineFighter2Ready = false;
                if (Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers.Count == 0)
                {
                    // The sign-in guide is shown only if it is not already open, so it is not
                    // requested again every frame.
                    if (!Guide.IsVisible)
                        Guide.ShowSignIn(1, false);
                    return;
                }

                if (autoConnectInProgress == true)
                {
                    AutoConnect(gameTime);

                    // B2 cancels auto-connect and closes the session.
                    if (inputState.IsB2Pressed(PlayerOneControl, false))
                    {
                        autoConnectInProgress = false;
                        KillNetworkSession();
                    }
                    return;
                }
                else if (WaitingForPlayer == true)
                {
                    if (GameCreator == true)
                    {
                        // A host whose session is gone, for example after SessionEnded, goes back
                        // to the join/create state.
                        if (networkSession == null)
                        {
                            SetGameState(XyGameState.eOnlineJoinCreate, gameTime);
                            GameCreator = false;
                            WaitingForPlayer = false;
                            return;
                        }

                        networkSession.Update();

                        Alletix.Instance.drawFont("Waiting for A Player", Color.Yellow, new Vector2(500, 300), new Vector2(0.85f, 0.85f), true, true);

                        // The null check is needed because Update may end the session through the
                        // SessionEnded handler.
                        if (networkSession != null && networkSession.AllGamers.Count == 2)
                        {
                            SetGameState(XyGameState.eOnlineShowPlayers, gameTime);
                            SetMenuChangeEffects(true);
                        }


                    }
                    else
                    {
                        Alletix.Instance.drawFont("Looking For", Color.Yellow, new Vector2(500, 300), new Vector2(0.85f, 0.85f), true, true);
                        Alletix.Instance.drawFont("A Game", Color.Yellow, new Vector2(500, 360), new Vector2(0.85f, 0.85f), true, true);

                        // The client searches once per frame; each frame without two gamers counts
                        // as one failure.
                        InitAutoConnectAsClient();
                        if (networkSession != null && networkSession.AllGamers.Count == 2)
                        {
                            SetGameState(XyGameState.eOnlineShowPlayers, gameTime);
                            SetMenuChangeEffects(true);
                        }
                        else
                        {
                            autoClientConnectAttempt++;                            
                        }

                        // After the third failed frame the search stops and the menu choices
                        // appear again.
                        if (autoClientConnectAttempt > 2)
                        {
                            WaitingForPlayer = false;
                            autoClientConnectAttempt = 0;
                            SetMenuChangeEffects(true);
                        }

                    }

                    if (inputState.IsB2Pressed(PlayerOneControl, false))
                    {
                        // B2 closes the session; when one existed, that also clears
                        // WaitingForPlayer, which ends the wait.
                        KillNetworkSession();
                    }
                    return;
                }
                else
                {
                    if (networkSession != null)
                    {
                        // A session that exists with no wait or auto-connect running is handed to
                        // auto-connect, which then runs it on the next frame.
                        autoConnectInProgress = true;
                    }
                    else
                    {
                        Vector2 buttonPos = new Vector2(500, 300);
                        Alletix.Instance.drawSprite(buttons[0], Color.White, buttonPos + new Vector2(-200, 0), new Vector2(60, 60), true, true);
                        Alletix.Instance.drawFont("Auto Connect", Color.Orange, buttonPos, new Vector2(0.75f, 0.75f), true, true);
                        buttonPos.Y += 100;
                        Alletix.Instance.drawSprite(buttons[2], Color.White, buttonPos + new Vector2(-200, 0), new Vector2(60, 60), true, true);
                        Alletix.Instance.drawFont("Create Game", Color.Orange, buttonPos, new Vector2(0.75f, 0.75f), true, true);
                        buttonPos.Y += 100;
                        Alletix.Instance.drawSprite(buttons[3], Color.White, buttonPos + new Vector2(-200, 0), new Vector2(60, 60), true, true);
                        Alletix.Instance.drawFont("Join Game", Color.Orange, buttonPos, new Vector2(0.75f, 0.75f), true, true);
                        buttonPos.Y += 100;

                        // B1 starts auto-connect as host, and is cancelled if the session cannot
                        // be created.
                        if (inputState.IsB1Pressed(PlayerOneControl, false))
                        {
                            autoConnectInProgress = true;
                            autoConnectAsHost = true;
                            if (!InitAutoConnectAsHost())
                            {
                                autoConnectInProgress = false;
                            }
                        }

                        if (inputState.IsB3Pressed(PlayerOneControl, false))
                        {
                            autoConnectInProgress = false;
                            // CreateAGame sets WaitingForPlayer when it succeeds, so the next
                            // frame runs the host waiting branch.
                            CreateAGame();
                        }

                        if (inputState.IsB4Pressed(PlayerOneControl, false))
                        {
                            autoConnectInProgress = false;

                            // B4 only sets flags; the search runs in the client waiting branch on
                            // later frames, with the attempt count reset.
                            WaitingForPlayer = true;
                            autoClientConnectAttempt = 0;
                        }
                    }
                }

                // Reached only from the menu branch, since the other modes return earlier; it
                // leaves for the main menu and closes any session.
                if (inputState.IsMenuCancel(PlayerOneControl, false))
                {
                    SetGameState(XyGameState.eMainMenu, gameTime);
                    WaitingForPlayer = false;
                    GameCreator = false;
                    KillNetworkSession();

                    autoConnectInProgress = false;
                }
            }
        }

        /// <summary>
        /// Does nothing when there is no session, so the selection and connection flags are reset
        /// only when a session is actually closed.
        /// </summary>
        private void KillNetworkSession()
        {
            if (networkSession != null)
            {
                networkSession.Dispose();
                networkSession = null;

                versusSceneSelected = false;
                fighter1Selected = false;
                fighter2Selected = false;

                autoConnectInProgress = false;
                WaitingForPlayer = false;
            }
        }

        private void HookSessionEvents()
        {
            // Handlers are hooked on each new session object, and go away with it when it is
            // disposed.
            networkSession.GamerJoined += GamerJoinedEventHandler;
            networkSession.SessionEnded += SessionEndedEventHandler;
        }

        void GamerJoinedEventHandler(object sender, GamerJoinedEventArgs e)
        {
            // The gamer's position in AllGamers at join time sets the index given to its FP_Player
            // tag.
            int gamerIndex = networkSession.AllGamers.IndexOf(e.Gamer);
            
            e.Gamer.Tag = new FP_Player(gamerIndex, Content, GameCreator);
        }

        //Event tells if the whole session ends, for any reason.
        void SessionEndedEventHandler(object sender, NetworkSessionEndedEventArgs e)
        {
            // Any end of the session records the reason, closes the session, and returns to the
            // join/create state with a fresh GameTime.
            errorMessage = e.EndReason.ToString();
            KillNetworkSession();
            GameTime gameTime = new GameTime();
            SetGameState(XyGameState.eOnlineJoinCreate, gameTime);            
        }
        
        /// <summary>
        /// Returns the first local gamer, or the first remote one, from AllGamers, or null if there
        /// is none; networkSession must not be null.
        /// </summary>
        Gamer GetGamer(bool getLocal)
        {
            foreach (NetworkGamer gamer in networkSession.AllGamers)
            {
                if (getLocal == true)
                {
                    if (gamer.IsLocal == true)
                    {
                        return gamer;
                    }
                }
                else
                {
                    if (gamer.IsLocal == false)
                    {
                        return gamer;
                    }
                }
            }

            return null;
        }

    }
}
