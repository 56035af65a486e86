// Stand-in for Microsoft.Xna.Framework.GamerServices (Xbox LIVE sign-in and marketplace), which
// MonoGame does not have. The service itself is not rebuilt: local gamers sign in at once, the
// Guide overlay is never shown, and the marketplace sells nothing, so the game stays unpaid (trial).
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game) { }
    }

    public static class Guide
    {
        /// <summary>Unpaid unless a test's own call sets it to false.</summary>
        public static bool SimulateTrialMode { get; set; } = true;
        public static bool IsTrialMode { get { return SimulateTrialMode; } }
        public static bool IsVisible { get { return false; } }

        /// <summary>Signs the first paneCount local gamers in at once (at least player one).</summary>
        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            for (int i = 0; i < System.Math.Max(paneCount, 1); i++)
                Gamer.SignedInGamers.SignIn((PlayerIndex)i);
        }

        /// <summary>The store buys nothing: the game stays in trial.</summary>
        public static void ShowMarketplace(PlayerIndex player) { }
    }

    public class Gamer
    {
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();
    }

    public class SignedInGamer : Gamer
    {
        public SignedInGamer(PlayerIndex playerIndex) { PlayerIndex = playerIndex; }
        public PlayerIndex PlayerIndex { get; }
        public GamerPrivileges Privileges { get; } = new GamerPrivileges();
    }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent { get { return true; } }
    }

    /// <summary>By position, out of range throws as a list does; by PlayerIndex, null where nobody is signed in.</summary>
    public class SignedInGamerCollection : ReadOnlyCollection<SignedInGamer>
    {
        internal SignedInGamerCollection() : base(new List<SignedInGamer>()) { }

        public SignedInGamer this[PlayerIndex index]
        {
            get
            {
                foreach (SignedInGamer gamer in this)
                    if (gamer.PlayerIndex == index)
                        return gamer;
                return null;
            }
        }

        internal void SignIn(PlayerIndex index)
        {
            if (this[index] == null)
                Items.Add(new SignedInGamer(index));
        }
    }
}
