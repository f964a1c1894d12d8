// Stand-in for Microsoft.Xna.Framework.GamerServices (Xbox LIVE sign-in, Guide and marketplace),
// which MonoGame lacks. One local profile is signed in on PlayerIndex.One. The game is always in
// trial (unpaid): only a test's own call to Guide.SimulateTrialMode changes that, and
// ShowMarketplace buys nothing.
using System;
using System.Threading;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game) { }
    }

    public class GamerPrivilegeException : Exception
    {
        public GamerPrivilegeException(string message) : base(message) { }
    }

    public class Gamer
    {
        static readonly SignedInGamerCollection signedIn = new SignedInGamerCollection();

        public static SignedInGamerCollection SignedInGamers { get { return signedIn; } }

        public string Gamertag { get; set; }
        public object Tag { get; set; }
    }

    public class SignedInGamer : Gamer { }

    public class SignedInGamerCollection
    {
        readonly SignedInGamer profile = new SignedInGamer { Gamertag = Environment.UserName };

        public SignedInGamer this[PlayerIndex index]
        {
            get { return index == PlayerIndex.One ? profile : null; }
        }

        public int Count { get { return 1; } }
    }

    public static class Guide
    {
        /// <summary>Trial (unpaid) unless a test's own call clears it.</summary>
        public static bool SimulateTrialMode { get; set; } = true;

        public static bool IsTrialMode { get { return SimulateTrialMode; } }

        public static bool IsVisible { get; private set; }

        /// <summary>How many times the marketplace was opened; nothing is ever bought there.</summary>
        public static int MarketplaceShown { get; private set; }

        public static void ShowMarketplace(PlayerIndex player)
        {
            MarketplaceShown++;
        }

        public static void ShowSignIn(int paneCount, bool onlineOnly) { }

        public static IAsyncResult BeginShowStorageDeviceSelector(PlayerIndex player, AsyncCallback callback, object state)
        {
            SelectorResult result = new SelectorResult(state);
            if (callback != null)
                callback(result);
            return result;
        }

        public static Storage.StorageDevice EndShowStorageDeviceSelector(IAsyncResult result)
        {
            return new Storage.StorageDevice();
        }

        class SelectorResult : IAsyncResult
        {
            readonly object state;
            public SelectorResult(object state) { this.state = state; }
            public object AsyncState { get { return state; } }
            public WaitHandle AsyncWaitHandle { get { return new ManualResetEvent(true); } }
            public bool CompletedSynchronously { get { return true; } }
            public bool IsCompleted { get { return true; } }
        }
    }
}
