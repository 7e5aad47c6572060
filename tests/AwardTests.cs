/*
 * Checks the award list against the XML text, the award-point totals, and the pop-up screen an
 * award raises: its lines, its progress bar, its purchase box in trial mode, and its timed slide
 * in and out. The pop-up tests build each screen through Show, which replaces Chains.Awards and
 * adds the screen to the running game. They read the screen's private fields by reflection through
 * Get. Tests in the Game collection share one GameFixture, whose frames move the pop-up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace Chains.Tests
{
    [Collection("Game")]
    public class AwardTests
    {
        GameFixture Fixture;

        public AwardTests(GameFixture Fixture)
        {
            this.Fixture = Fixture;
        }

        [Fact]
        public void EveryAwardFindsItsTextAndItsName()
        {
            PlayerAwards Awards = new PlayerAwards();
            foreach (Award Award in Awards.Awards)
            {
                // Each award's XML element carries its own name and non-empty "of" and
                // "description" texts, and looking up the name returns the very same object.
                Assert.Equal(Award.Name, (string)Award.XmlData.Element("name"));
                Assert.NotEmpty((string)Award.XmlData.Element("of"));
                Assert.NotEmpty((string)Award.XmlData.Element("description"));
                Assert.Same(Award, Awards.RetrieveByName(Award.Name));
            }
            // Lookup matches names exactly, so a lower-case name finds nothing and gives null.
            Assert.Null(Awards.RetrieveByName("reach level 5"));
        }

        [Fact]
        public void PointsCountCompletedAwardsAndPercentTruncates()
        {
            PlayerAwards Awards = new PlayerAwards();
            // A fresh set has no completed award: the first number is the points earned, the
            // second the total of all awards.
            Assert.Equal(new int[] { 0, 49850 }, Awards.GetAwardPoints());
            Awards.RetrieveByName("Reach Level 5").Completed = true;
            Awards.RetrieveByName("Reshuffle 20 Times").Completed = true;
            // Completing the two awards adds their points, 50 + 1,500 = 1,550, while the total
            // stays the same.
            Assert.Equal(new int[] { 1550, 49850 }, Awards.GetAwardPoints());

            Award Counted = Awards.Awards[30];
            Counted.RequireNum = 3;
            Counted.CurrentNum = 2;
            // 2 of 3 is 66.67%, which comes back as 66, so the percentage is cut, not rounded; the
            // lookup by name also returns the award that was changed.
            Assert.Equal(66, Awards.RetrieveByName(Counted.Name).PercentComplete);
        }

        [Theory]
        [InlineData("Reach Level 5", 1, "Award Unlocked: Reach Level 5|Reach level 5 in a single game.|+50 AP (50 of 49,850 AP)")]
        [InlineData("Reshuffle 20 Times", 20, "Award Unlocked: Reshuffle 20 Times|20 of 20 reshuffles|+1,500 AP (1,500 of 49,850 AP)")]
        [InlineData("Reshuffle 20 Times", 10, "Award Progress: Reshuffle 20 Times|10 of 20 reshuffles (50%)|Reshuffle the grid 20 times.")]
        public void PopUpFillsItsScreenAndBarsOnlyCountedAwards(string Name, int Current, string Lines)
        {
            AwardScreen PopUp = Show(Name, Current);
            // Text holds the pop-up's lines in order; an unlocked award ends with its points and
            // the totals in FormatScore's comma form, while one in progress ends with its
            // description.
            Assert.Equal(Lines.Split('|'), (string[])Get(PopUp, "Text"));

            Texture2D Bar = (Texture2D)Get(PopUp, "PercBlock");
            // Reach Level 5 is completed at a count of 1 and gets no bar; both Reshuffle cases get
            // one, whether complete or not.
            Assert.Equal(Current == 1, Bar == null);
            if (Bar != null)
            {
                // The middle row's fill, inside the 3 px border, is the share of the count.
                Color[] Pixels = new Color[Bar.Width * Bar.Height];
                Bar.GetData(Pixels);
                // Counts the pixels with red 150 on the row at half the bar's height.
                int Filled = Pixels.Skip(Bar.Width * (Bar.Height / 2)).Take(Bar.Width).Count(P => P.R == 150);
                // The fill over the inner width, the width less 6, must lie between the count's
                // share less 0.03 and the share itself; for 10 of 20 that is 0.47 to 0.5.
                Assert.InRange(Filled / (float)(Bar.Width - 6), Current / 20f - 0.03f, Current / 20f);
            }
        }

        [Fact]
        public void PurchaseBoxShowsOnlyInTrialMode()
        {
            Assert.Equal("Buy the full game to keep your awards. Press Start to visit the marketplace.",
                (string)Get(Show("Reach Level 5", 1), "PurchaseText"));

            // IsTrialMode's setter is internal and reachable here; the finally block sets it back
            // so later tests run in trial mode again.
            Guide.IsTrialMode = false;
            try
            {
                AwardScreen PopUp = Show("Reach Level 5", 1);
                Assert.Null(Get(PopUp, "PurchaseBlock"));
                Assert.Null(Get(PopUp, "PurchaseText"));
            }
            finally
            {
                Guide.IsTrialMode = true;
            }
        }

        [Fact]
        public void PopUpSlidesInStaysSevenSecondsSlidesOutAndLeavesTheGame()
        {
            // Screens is Chains' private static list, read by reflection to see the pop-up join
            // and leave it.
            List<Screen> Screens = (List<Screen>)typeof(Chains).GetField("Screens", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            DateTime Added = DateTime.Now;
            AwardScreen PopUp = Show("Reshuffle 20 Times", 10);
            // AddScreen appends, so the new pop-up is last and draws on top.
            Assert.Same(PopUp, Screens.Last());

            // RunUntil ticks the game for at most ten seconds, so each stage must finish in that
            // time; first the pop-up reaches y 40 and the purchase box 160 above the bottom edge.
            Fixture.RunUntil(() => ((Vector2)Get(PopUp, "Position")).Y == 40);
            Fixture.RunUntil(() => ((Vector2)Get(PopUp, "PurchasePosition")).Y == Chains.GameScreenH - 160);
            // Once the pop-up's y falls below 40 it has started back out, which must come at least
            // seven seconds after it was added, with the purchase box moving down too.
            Fixture.RunUntil(() => ((Vector2)Get(PopUp, "Position")).Y < 40);
            Assert.True(DateTime.Now - Added >= TimeSpan.FromSeconds(7));
            Assert.True(((Vector2)Get(PopUp, "PurchasePosition")).Y > Chains.GameScreenH - 160);

            // Chains.Update removes screens marked Completed, so leaving the list means the pop-up
            // has finished.
            Fixture.RunUntil(() => !Screens.Contains(PopUp));
            Assert.True(PopUp.Completed);
        }

        /// <summary>
        /// Shows the pop-up for a fresh set of awards as a play screen would, the award counted to
        /// Current and completed there.
        /// </summary>
        static AwardScreen Show(string Name, int Current)
        {
            // A new PlayerAwards on each call keeps one test's counts out of the next.
            Chains.Awards = new PlayerAwards();
            Award Award = Chains.Awards.RetrieveByName(Name);
            Award.CurrentNum = Current;
            // Completed is set only when the count reaches RequireNum, so Reshuffle 20 Times at 10
            // stays in progress.
            Award.Completed = Current == Award.RequireNum;
            // AP holds the earned and total points taken after the change, which the points line
            // shows.
            AwardScreen PopUp = new AwardScreen { Award = Award, AP = Chains.Awards.GetAwardPoints() };
            Chains.AddScreen(PopUp);
            return PopUp;
        }

        static object Get(object Of, string Field)
        {
            // GetField gives null for a name the type lacks, so a renamed field fails the test
            // with a NullReferenceException.
            return Of.GetType().GetField(Field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Of);
        }
    }
}
