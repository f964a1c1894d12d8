// Stand-in for Microsoft.Xna.Framework.Net (the Xbox LIVE session service), which MonoGame lacks.
// It works within one process: NetworkSession.Create hosts a session that Find lists and Join
// enters; each NetworkSession object is one machine's view of it, with its own local gamer.
// SendData hands a copy of the written packet to every other gamer's queue; Dispose of the host
// ends the session for all, Dispose of another view takes its gamer out.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Microsoft.Xna.Framework.GamerServices;

namespace Microsoft.Xna.Framework.Net
{
    public enum NetworkSessionType { PlayerMatch }

    public enum NetworkSessionState { Lobby, Ended }

    public enum NetworkSessionEndReason { HostEndedSession }

    public enum SendDataOptions { None, Reliable }

    public class NetworkSessionProperties { }

    public class GamerJoinedEventArgs : EventArgs
    {
        public GamerJoinedEventArgs(NetworkGamer gamer) { Gamer = gamer; }
        public NetworkGamer Gamer { get; private set; }
    }

    public class NetworkSessionEndedEventArgs : EventArgs
    {
        public NetworkSessionEndedEventArgs(NetworkSessionEndReason reason) { EndReason = reason; }
        public NetworkSessionEndReason EndReason { get; private set; }
    }

    public class GamerCollection<T> : ReadOnlyCollection<T> where T : NetworkGamer
    {
        internal GamerCollection(IList<T> list) : base(list) { }
    }

    public class NetworkGamer : Gamer
    {
        internal NetworkGamer(int id, string gamertag) { Id = id; Gamertag = gamertag; }
        internal int Id { get; private set; }
        public virtual bool IsLocal { get { return false; } }
    }

    public class LocalNetworkGamer : NetworkGamer
    {
        readonly NetworkSession session;
        internal readonly Queue<KeyValuePair<int, byte[]>> inbox = new Queue<KeyValuePair<int, byte[]>>();

        internal LocalNetworkGamer(NetworkSession session, int id, string gamertag) : base(id, gamertag) { this.session = session; }

        public override bool IsLocal { get { return true; } }

        public bool IsDataAvailable { get { lock (inbox) return inbox.Count > 0; } }

        public void SendData(PacketWriter data, SendDataOptions options)
        {
            // The send options are ignored: each packet is queued for every other view at once, in
            // order, and none is lost. In XNA, a packet sent without Reliable may be dropped or
            // arrive out of order.
            session.host.Deliver(Id, data.TakeBytes());
        }

        public int ReceiveData(PacketReader data, out NetworkGamer sender)
        {
            KeyValuePair<int, byte[]> packet;
            lock (inbox) packet = inbox.Dequeue();
            sender = session.GamerById(packet.Key);
            data.Fill(packet.Value);
            return packet.Value.Length;
        }
    }

    public class AvailableNetworkSession
    {
        internal AvailableNetworkSession(HostedSession host) { Host = host; }
        internal HostedSession Host { get; private set; }
    }

    public class AvailableNetworkSessionCollection : ReadOnlyCollection<AvailableNetworkSession>, IDisposable
    {
        internal AvailableNetworkSessionCollection(IList<AvailableNetworkSession> list) : base(list) { }
        public void Dispose() { }
    }

    /// <summary>The session as the service holds it: its members and their views.</summary>
    internal class HostedSession
    {
        internal static readonly List<HostedSession> open = new List<HostedSession>();

        internal NetworkSessionType type;
        internal int maxGamers;
        internal int nextId;
        internal bool ended;
        internal readonly List<NetworkSession> views = new List<NetworkSession>();

        internal void Deliver(int senderId, byte[] bytes)
        {
            lock (open)
                foreach (NetworkSession view in views)
                    if (view.local.Id != senderId)
                        lock (view.local.inbox) view.local.inbox.Enqueue(new KeyValuePair<int, byte[]>(senderId, bytes));
        }
    }

    public class NetworkSession : IDisposable
    {
        internal HostedSession host;
        internal LocalNetworkGamer local;
        readonly List<NetworkGamer> gamers = new List<NetworkGamer>();
        readonly List<LocalNetworkGamer> localGamers = new List<LocalNetworkGamer>();
        readonly Queue<NetworkGamer> joined = new Queue<NetworkGamer>();
        bool endRaised;

        public event EventHandler<GamerJoinedEventArgs> GamerJoined;
        public event EventHandler<NetworkSessionEndedEventArgs> SessionEnded;

        /// <summary>
        /// These values are stored and never read, so no delay or loss is ever applied. XNA holds
        /// back and drops packets by these amounts.
        /// </summary>
        public TimeSpan SimulatedLatency { get; set; }
        public float SimulatedPacketLoss { get; set; }

        public NetworkSessionState SessionState
        {
            // The state is Lobby from creation until the session ends. This stub has no Playing
            // state and no StartGame, unlike XNA.
            get { return host.ended ? NetworkSessionState.Ended : NetworkSessionState.Lobby; }
        }

        public GamerCollection<NetworkGamer> AllGamers { get { return new GamerCollection<NetworkGamer>(gamers); } }
        public GamerCollection<LocalNetworkGamer> LocalGamers { get { return new GamerCollection<LocalNetworkGamer>(localGamers); } }

        NetworkSession(HostedSession host)
        {
            this.host = host;
            SignedInGamer profile = Gamer.SignedInGamers[PlayerIndex.One];
            local = new LocalNetworkGamer(this, host.nextId++, profile == null ? "Player" : profile.Gamertag);
            localGamers.Add(local);
            foreach (NetworkSession other in host.views)
            {
                other.AddRemote(new NetworkGamer(local.Id, local.Gamertag));
                AddRemote(new NetworkGamer(other.local.Id, other.local.Gamertag));
            }
            gamers.Add(local);
            joined.Enqueue(local);
            host.views.Add(this);
        }

        void AddRemote(NetworkGamer gamer)
        {
            gamers.Add(gamer);
            joined.Enqueue(gamer);
        }

        internal NetworkGamer GamerById(int id)
        {
            lock (HostedSession.open)
                return gamers.Find(g => g.Id == id);
        }

        public static NetworkSession Create(NetworkSessionType sessionType, int maxLocalGamers, int maxGamers)
        {
            lock (HostedSession.open)
            {
                HostedSession host = new HostedSession { type = sessionType, maxGamers = maxGamers };
                HostedSession.open.Add(host);
                return new NetworkSession(host);
            }
        }

        /// <summary>
        /// maxLocalGamers and searchProperties are ignored, so every open, unfilled session of the
        /// same type is listed. XNA also matches sessions against the search properties.
        /// </summary>
        public static AvailableNetworkSessionCollection Find(NetworkSessionType sessionType, int maxLocalGamers, NetworkSessionProperties searchProperties)
        {
            List<AvailableNetworkSession> found = new List<AvailableNetworkSession>();
            lock (HostedSession.open)
                foreach (HostedSession host in HostedSession.open)
                    if (host.type == sessionType && !host.ended && host.views.Count < host.maxGamers)
                        found.Add(new AvailableNetworkSession(host));
            return new AvailableNetworkSessionCollection(found);
        }

        public static NetworkSession Join(AvailableNetworkSession availableSession)
        {
            lock (HostedSession.open)
            {
                HostedSession host = availableSession.Host;
                if (host.ended || host.views.Count >= host.maxGamers)
                    throw new InvalidOperationException("The session is no longer available.");
                return new NetworkSession(host);
            }
        }

        /// <summary>Raises the joins and the end that happened since the last call.</summary>
        public void Update()
        {
            while (true)
            {
                NetworkGamer gamer;
                lock (HostedSession.open)
                {
                    if (joined.Count == 0) break;
                    gamer = joined.Dequeue();
                }
                if (GamerJoined != null) GamerJoined(this, new GamerJoinedEventArgs(gamer));
            }
            if (host.ended && !endRaised)
            {
                endRaised = true;
                if (SessionEnded != null) SessionEnded(this, new NetworkSessionEndedEventArgs(NetworkSessionEndReason.HostEndedSession));
            }
        }

        public void Dispose()
        {
            lock (HostedSession.open)
            {
                if (!host.views.Remove(this)) return;
                if (host.views.Count == 0 || local.Id == 0)
                {
                    host.ended = true;
                    HostedSession.open.Remove(host);
                }
                foreach (NetworkSession other in host.views)
                    other.gamers.RemoveAll(g => g.Id == local.Id);
            }
        }
    }

    public class PacketWriter : BinaryWriter
    {
        public PacketWriter() : base(new MemoryStream()) { }

        public void Write(Vector3 value)
        {
            Write(value.X); Write(value.Y); Write(value.Z);
        }

        internal byte[] TakeBytes()
        {
            MemoryStream stream = (MemoryStream)BaseStream;
            byte[] bytes = stream.ToArray();
            stream.SetLength(0);
            return bytes;
        }
    }

    public class PacketReader : BinaryReader
    {
        public PacketReader() : base(new MemoryStream()) { }

        public Vector3 ReadVector3()
        {
            return new Vector3(ReadSingle(), ReadSingle(), ReadSingle());
        }

        internal void Fill(byte[] bytes)
        {
            MemoryStream stream = (MemoryStream)BaseStream;
            stream.SetLength(0);
            stream.Write(bytes, 0, bytes.Length);
            stream.Position = 0;
        }
    }
}
