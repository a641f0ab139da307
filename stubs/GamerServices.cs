// Stand-in for Microsoft.Xna.Framework.GamerServices, the Xbox sign-in and Marketplace services.
// They are not rebuilt: this shows no Guide overlay, signs in a profile when the sign-in pane is
// asked for, and answers that the game is an unpaid trial that buys nothing.
using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        /// <summary>
        /// The stand-in never shows an overlay.
        /// </summary>
        public static bool IsVisible
        {
            get { return false; }
        }

        /// <summary>
        /// The game is unpaid, so it runs as a trial unless a test itself sets SimulateTrialMode
        /// to false.
        /// </summary>
        public static bool SimulateTrialMode = true;

        public static bool IsTrialMode
        {
            get { return SimulateTrialMode; }
        }

        /// <summary>
        /// Stands for a person picking a profile in each pane: one gamer is signed in per pane, on
        /// the lowest controller from One upward that has nobody signed in. An online-only pane
        /// gives a LIVE profile, and such a profile may purchase content.
        /// </summary>
        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            for (int pane = 0; pane < paneCount; pane++)
            {
                for (PlayerIndex index = PlayerIndex.One; index <= PlayerIndex.Four; index++)
                {
                    if (Gamer.SignedInGamers.Find(g => g.PlayerIndex == index) == null)
                    {
                        SignedInGamer gamer = new SignedInGamer();
                        gamer.PlayerIndex = index;
                        gamer.Privileges.AllowPurchaseContent = onlineOnly;
                        Gamer.SignedInGamers.Add(gamer);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// There is no Marketplace here: nothing is bought and the game stays a trial.
        /// </summary>
        public static void ShowMarketplace(PlayerIndex player)
        {
        }
    }

    public class GuideAlreadyVisibleException : Exception
    {
    }

    public class Gamer
    {
        public static List<SignedInGamer> SignedInGamers = new List<SignedInGamer>();
    }

    public class SignedInGamer : Gamer
    {
        public PlayerIndex PlayerIndex;
        public GamerPrivileges Privileges = new GamerPrivileges();
    }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent;
    }
}
