// Stand-in for XNA's Microsoft.Xna.Framework.GamerServices.Guide, which MonoGame does not have: there is no
// marketplace here, so the game always runs as an unpaid trial. Only the tests set IsTrialMode.
using System;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Chains.Tests")]

namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        public static bool IsTrialMode { get; internal set; } = true;

        /// <summary>
        /// Only reports that the marketplace was asked for; nothing can be bought here.
        /// </summary>
        public static void ShowMarketplace(PlayerIndex Player)
        {
            Console.WriteLine("Marketplace asked for by player {0}", Player);
        }
    }
}
