/*
 * Defines a fixed list of 32 awards, each with a name, required count, point value and XML key.
 * RetrieveByName finds an award and refreshes its percentage before returning it. GetAwardPoints
 * totals earned and possible points.
 */
using System;
using Microsoft.Xna.Framework.GamerServices;
using Chains;

namespace Chains
{
    public class PlayerAwards
    {
        public Award[] Awards;

        public PlayerAwards()
        {
            // The declared size must equal the initializer count, so adding an award means raising
            // 32 too. Each Award constructor reads its element from Chains.Xml, so that document
            // must be loaded before this class is built. Point awards use the point target as
            // RequireNum: 12500 of 50000 reads as 25 percent.
            Awards = new Award[32] {

                // Reach a level
                new Award("Reach Level 5", 1, 50, "reach_level_5"),
                new Award("Reach Level 10", 1, 100, "reach_level_10"),
                new Award("Reach Level 15", 1, 150, "reach_level_15"),
                new Award("Reach Level 20", 1, 200, "reach_level_20"),
                new Award("Reach Level 25", 1, 250, "reach_level_25"),
                new Award("Reach Level 30", 1, 300, "reach_level_30"),
                new Award("Reach Level 35", 1, 350, "reach_level_35"),

                // Chaining Awards
                new Award("Score a 10k Chain", 1, 100, "score_10k_chain"),
                new Award("Score a 25k Chain", 1, 250, "score_25k_chain"),
                new Award("Score a 50k Chain", 1, 500, "score_50k_chain"),
                new Award("Score a 100k Chain", 1, 1000, "score_100k_chain"),
                new Award("Score a 250k Chain", 1, 2500, "score_250k_chain"),
                new Award("Score a 500k Chain", 1, 5000, "score_500k_chain"),
                new Award("Build 5 Chains of 10+ Blocks", 5, 500, "build_5_chains_of_10"),
                new Award("Build 10 Chains of 15+ Blocks", 10, 1500, "build_10_chains_of_15"),
                new Award("Build a Chain of 20 Blocks", 1, 2500, "build_chain_of_20"),
                new Award("Build a Chain of 25 Blocks", 1, 5000, "build_chain_of_25"),

                // Points awards
                new Award("Score 50k Points", 50000, 50, "score_50k_points"),
                new Award("Score 100k Points", 100000, 100, "score_100k_points"),
                new Award("Score 250k Points", 250000, 250, "score_250k_points"),
                new Award("Score 500k Points", 500000, 500, "score_500k_points"),
                new Award("Score 1 Million Points", 1000000, 1000, "score_1m_points"),
                new Award("Score 1 Billion Points", 1000000000, 10000, "score_1b_points"),

                // Destroy Awards
                new Award("Destroy 15 Blocks", 1, 500, "destroy_15_blocks"),
                new Award("Destroy 30 Blocks", 1, 1200, "destroy_30_blocks"),
                new Award("Destroy 1k Blocks", 1000, 1000, "destroy_1k_blocks"),
                new Award("Destroy 3k Blocks", 3000, 3000, "destroy_3k_blocks"),

                // Adding seconds
                new Award("Add 2k Seconds", 2000, 1500, "add_2k_seconds"),
                new Award("Add 5k Seconds", 5000, 3500, "add_5k_seconds"),

                // Reshuffle
                new Award("Reshuffle 20 Times", 20, 1500, "reshuffle_20"),
                new Award("Reshuffle 80 Times", 80, 2500, "reshuffle_80"),
                new Award("Reshuffle 200 Times", 200, 3000, "reshuffle_200"),

            };
        }

        /// <summary>
        /// Exact, case-sensitive match on Name, and the first match wins. It returns null when no
        /// award has that name, so callers must check.
        /// </summary>
        public Award RetrieveByName(String Name)
        {
            foreach (Award A in Awards)
            {
                if (A.Name == Name)
                {
                    // Refreshes PercentComplete so the caller receives current progress without
                    // calling UpdatePercentage itself.
                    A.UpdatePercentage();
                    return A;
                }
            }

            return null;
        }

        // array(curap, totalap)
        public int[] GetAwardPoints()
        {
            // Current sums AP only for completed awards, while Total sums every award's AP. With
            // just the first two level awards done, Current is 150.
            int Current = 0, Total = 0;

            foreach (Award A in Awards)
            {
                if (A.Completed)
                {
                    Current += A.AP;
                }
                Total += A.AP;
            }

            // Index 0 holds earned points and index 1 possible points, the order AwardScreen reads
            // for {CURRENT_AP} and {TOTAL_AP}.
            return new int[2] { Current, Total };
        }

    }
}
