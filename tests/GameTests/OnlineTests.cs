/*
 * Plays one online match with the game as host, while a Party object joins the same network
 * session and reads and writes the game's packets field by field. The test moves the game through
 * its states in order: join or create, the player list, fighter select, play, connection lost, and
 * back to join or create. Party can only send after Join has set its Session. Its Read keeps just
 * the animation value from the host's fighter state packets. Trial mode is turned off for the run
 * and turned back on in the finally block.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using MelsaRo;
using Xunit;

/// <summary>
/// Online play, with the game as host and a second party made here through the same session
/// stand-in, writing and reading the game's own packets.
/// </summary>
public class OnlineTests
{
    class Party
    {
        public NetworkSession Session;
        /// <summary>
        /// Reads the first local gamer of Session, so it throws until Session has been assigned.
        /// </summary>
        LocalNetworkGamer Me { get { return Session.LocalGamers[0]; } }
        readonly PacketReader reader = new PacketReader();
        public readonly List<int> HostAnims = new List<int>();
        /// <summary>
        /// Sequence number sent with each Move. It is pre-incremented, so the first move carries 1.
        /// </summary>
        short index;

        public void SelectAndReady(int fighter)
        {
            var w = new PacketWriter();
            w.Write((int)FP_PACKET_TYPE.eFP_FIGHTER_SELECT_CHANGE);
            // The fields after the packet type must follow the same order as the game's reader, or
            // the game will read the fields wrongly.
            w.Write(fighter); w.Write(true); w.Write(0); w.Write(false); w.Write(true);
            Me.SendData(w, SendDataOptions.Reliable);
        }

        public void Ready()
        {
            var w = new PacketWriter();
            w.Write((int)FP_PACKET_TYPE.eFP_PLAYER_READY);
            Me.SendData(w, SendDataOptions.Reliable);
        }

        public void Move(int anim, Vector3 position)
        {
            var w = new PacketWriter();
            w.Write((int)FP_PACKET_TYPE.eFP_FIGHTER_STATE_CHANGE);
            w.Write(position); w.Write(anim); w.Write(1.0f); w.Write(100.0f); w.Write(100.0f);
            // Pre-incrementing gives each state packet a new index: 1, then 2, and so on.
            w.Write(false); w.Write(0); w.Write(0.0f); w.Write(false); w.Write(++index);
            Me.SendData(w, SendDataOptions.None);
        }

        /// <summary>Reads what the host sent; keeps the sets of its fighter state packets.</summary>
        public void Read()
        {
            // Update pumps the session so that packets already received are queued before
            // IsDataAvailable is checked.
            Session.Update();
            while (Me.IsDataAvailable)
            {
                NetworkGamer sender;
                Me.ReceiveData(reader, out sender);
                // Packets of any other type are dropped after their type field is read. The next
                // ReceiveData refills the reader, so fields left unread do no harm.
                if ((FP_PACKET_TYPE)reader.ReadInt32() == FP_PACKET_TYPE.eFP_FIGHTER_STATE_CHANGE)
                {
                    // The position is read and thrown away to reach the animation int, which
                    // follows it in the same layout that Move writes.
                    reader.ReadVector3();
                    HostAnims.Add(reader.ReadInt32());
                }
            }
        }
    }

    [Fact]
    public void HostAndSecondPartyReadyUpPickFightersExchangeMovesAndTheLeavingShowsConnectionLost()
    {
        Driver.Run(g =>
        {
            Guide.SimulateTrialMode = false;
            try
            {
                MenuJobTests.Choose(g, 4);
                Assert.Equal(XyGameState.eOnlineJoinCreate, g.State());
                g.Press(Keys.D);
                var party = new Party();
                using (AvailableNetworkSessionCollection found = NetworkSession.Find(NetworkSessionType.PlayerMatch, 2, null))
                {
                    // Exactly one session must be found, the one the game created when D was
                    // pressed.
                    Assert.Single(found);
                    party.Session = NetworkSession.Join(found[0]);
                }
                Assert.True(g.Until(() => g.State() == XyGameState.eOnlineShowPlayers, 100));
                Assert.Equal(2, party.Session.AllGamers.Count);

                party.SelectAndReady(1);
                g.Press(Keys.Enter);
                // Read runs inside the predicate so the party keeps draining packets on every
                // frame it waits.
                Assert.True(g.Until(() => { party.Read(); return g.State() == XyGameState.eOnlineFighterSelect; }, 1000));
                Assert.True(g.Get<bool>("onlineFighter2Ready"));

                // The host picks its fighter; the party's pick arrives as a packet; then the host
                // moves the scene cursor and picks the arena.
                g.Press(Keys.Enter);
                party.SelectAndReady(1);
                Assert.True(g.Until(() => { party.Read(); return g.Get<bool>("fighter2Selected"); }, 10000));
                for (int i = 0; i < 5; i++)
                    g.Frame();
                Assert.False(g.Get<bool>("versusSceneSelected"));
                // The expected arena is one step right of the cursor, capped at 8: cursor 3 gives
                // 4, and cursor 8 stays 8.
                int scene = Math.Min(8, g.Get<int>("versusSceneSelect") + 1);
                g.Press(Keys.Right);
                g.Press(Keys.Enter);
                Assert.True(g.Until(() => { party.Read(); return g.State() != XyGameState.eOnlineFighterSelect; }, 10000));
                Assert.Equal(1, g.Get<int>("fighter2Select"));
                Assert.Equal(scene, g.Get<int>("currentScene"));
                // Ready is sent again on every wait step until the game reaches play.
                Assert.True(g.Until(() => { party.Read(); party.Ready(); return g.State() == XyGameState.eOnlinePlay; }, 100000));

                // A move made on the host reaches the party, and the party's move the host.
                for (int i = 0; i < 20; i++)
                    g.Frame();
                party.Read();
                // Draining and then clearing means only animations sent after this point count.
                party.HostAnims.Clear();
                // Keys.D goes to Until as well, and the wait ends when a host state packet carries
                // animation 9.
                Assert.True(g.Until(() => { party.Read(); return party.HostAnims.Contains(9); }, 2000, Keys.D));
                // Sending player2's current position means only the animation changes, so the
                // check below depends on the packet alone.
                party.Move(10, g.Get<Fighter>("player2").posOrient.position);
                Assert.True(g.Until(() => { party.Read(); return g.Get<Fighter>("player2").GetCurrentAnim() == 10; }, 100));

                // Disposing the party's session drops it from the game, which must then show
                // connection lost.
                party.Session.Dispose();
                Assert.True(g.Until(() => g.State() == XyGameState.eOnlineConnectionLost, 100));
                g.Press(Keys.Enter);
                Assert.Equal(XyGameState.eOnlineJoinCreate, g.State());
                g.Press(Keys.Escape);
            }
            finally
            {
                Guide.SimulateTrialMode = true;
            }
        });
    }
}
