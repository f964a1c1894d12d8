using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using ALLETIX;
using Microsoft.Xna.Framework.Net;

namespace MelsaRo
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class XyFunkyPunch : Microsoft.Xna.Framework.Game
    {
        private void SendOpponentHitState()
        {
            LocalNetworkGamer gamer = null;
            foreach (LocalNetworkGamer localGamer in networkSession.LocalGamers)
            {
                if (localGamer.IsLocal)
                {
                    gamer = localGamer;
                    break;
                }
            }
            if (gamer == null) return;

            for (int i = 0; i < 3; i++)
                {
                    if (gameState == XyGameState.eOnlinePlay )
                    {
                        float opponentHealth = 0;
                        if (GameCreator)
                        {
                            int attackingBone = player1.GetCurrentSet().hitData.AttackPart1;
                            Vector3 necessaryAID = new Vector3();
                            if (attackingBone > 0)
                                necessaryAID = player1.GetBoneWorldPosition(attackingBone);
                            packetWriter.Write((int)FP_PACKET_TYPE.eFP_OPPONENT_FIGHTER_STATE_CHANGE);
                            packetWriter.Write(player2.posOrient.position); packetWriter.Write(player2.animContainer.currentSet);
                            packetWriter.Write(player2.animContainer.time); packetWriter.Write(player2.GameStats.energy); packetWriter.Write(player2.GameStats.health);
                            packetWriter.Write(necessaryAID);
                            System.Console.WriteLine("Sent Player 2 Hit Health " + player2.GameStats.health);
                            opponentHealth = player2.GameStats.health;
                        }
                        else
                        {
                            int attackingBone = player2.GetCurrentSet().hitData.AttackPart1;
                            Vector3 necessaryAID = new Vector3();
                            if (attackingBone > 0)
                                necessaryAID = player2.GetBoneWorldPosition(attackingBone);
                            packetWriter.Write((int)FP_PACKET_TYPE.eFP_OPPONENT_FIGHTER_STATE_CHANGE);
                            packetWriter.Write(player1.posOrient.position); packetWriter.Write(player1.animContainer.currentSet);
                            packetWriter.Write(player1.animContainer.time); packetWriter.Write(player1.GameStats.energy); packetWriter.Write(player1.GameStats.health);
                            packetWriter.Write(necessaryAID);
                            System.Console.WriteLine("Sent Player 1 Hit Health " + player1.GameStats.health);
                            opponentHealth = player1.GameStats.health;
                        }
                        packetWriter.Write(lastSentIndex);
                        if (opponentHealth <= 0)
                            gamer.SendData(packetWriter, SendDataOptions.Reliable);
                        else gamer.SendData(packetWriter, SendDataOptions.None);
                    }
                }
            if (gameState == XyGameState.eOnlinePlay ) lastSentIndex++;
        }

        private void ReadIncomingPackets(LocalNetworkGamer gamer)
        {
            // Keep reading as long as incoming packets are available.
            while (gamer.IsDataAvailable)
            {
                NetworkGamer sender;
                gamer.ReceiveData(packetReader, out sender);

                // Discard packets sent by local gamers: we already know their state!
                if (sender.IsLocal)
                    continue;

                ReadNewPacket(packetReader);
            }
        }


        public void UpdateOnlineNewGameSelect(GameTime gameTime)
        {

            ALLETIX.Alletix.Instance.drawFont("Play Again: A", Color.Yellow, new Vector2(500, 300), new Vector2(0.85f, 0.85f), true, true);
            ALLETIX.Alletix.Instance.drawFont("Quit: B", Color.Yellow, new Vector2(500, 400), new Vector2(0.85f, 0.85f), true, true);

            if (inputState.IsB1Pressed(PlayerOneControl, false) )
            {
                SetGameState(XyGameState.eOnlineFighterSelect, gameTime);
                SetMenuChangeEffects(true);
            }
            else if (inputState.IsMenuCancel(PlayerOneControl, false) )
            {
                SetGameState(XyGameState.eOnlineJoinCreate, gameTime);
                ResetSelectedAndReady();
            }
        }


        public void OnlineSendReady()
        {
            if (networkSession == null)
                return;
            foreach (LocalNetworkGamer gamer in networkSession.LocalGamers)
            {
                packetWriter.Write((int)FP_PACKET_TYPE.eFP_PLAYER_READY);
                gamer.SendData(packetWriter, SendDataOptions.Reliable);
            }
        }


        public void OnlineUpdateOpponentReady()
        {
            if (networkSession != null)
                networkSession.Update();

            if (networkSession == null)
                return;

            // Read any packets telling us the state of remote gamers.
            foreach (LocalNetworkGamer gamer in networkSession.LocalGamers)
            {
                ReadIncomingPackets(gamer);
            }
        }
    }


#if WINDOWS || XBOX
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            using (XyFunkyPunch game = new XyFunkyPunch())
            {
                game.Run();
            }
        }
    }
#endif
}
