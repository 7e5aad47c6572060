/*
 * Checks two pieces of play data without running frames: the word wrap and staged change of a
 * Tutorial hint, measured with the game's award font, and which fields Block.Clone copies.
 */
using System;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace Chains.Tests
{
    [Collection("Game")]
    public class PlayDataTests
    {
        GameFixture Fixture;

        public PlayDataTests(GameFixture Fixture)
        {
            this.Fixture = Fixture;
        }

        [Fact]
        public void TutorialWrapsToMaxXAndChangeStagesTheNextText()
        {
            // The font comes from the fixture's content manager, so this test needs the running
            // game.
            SpriteFont Font = Fixture.Game.Content.Load<SpriteFont>("fonts/font_award");
            Tutorial Hint = new Tutorial("Move the cursor with the arrow keys and swap two blocks", 200, ref Font);

            string[] Lines = Hint.Text.Split('\n');
            Assert.True(Lines.Length > 1);
            Assert.All(Lines, Line => Assert.True(Font.MeasureString(Line.TrimEnd()).X <= 200));
            // Removing the breaks gives back the text with one space after each word, the last one
            // included.
            Assert.Equal("Move the cursor with the arrow keys and swap two blocks ", Hint.Text.Replace("\n", ""));
            // LowerY is the height of the whole wrapped text.
            Assert.Equal(Font.MeasureString(Hint.Text).Y, Hint.LowerY);

            // A word wider than MaxX stays whole on a line of its own.
            Tutorial Narrow = new Tutorial("Press Incomprehensibilities now", 60, ref Font);
            Assert.Contains("\nIncomprehensibilities \n", Narrow.Text);

            string Shown = Hint.Text;
            Hint.Change("Press Space", ref Font);
            // Change leaves Text as shown and stages the new words in NewText, at alpha 0.
            Assert.Equal(Shown, Hint.Text);
            Assert.Equal("Press Space ", Hint.NewText);
            Assert.Equal(0, Hint.NewAlpha);
        }

        [Fact]
        public void BlockCloneCopiesTheListedFieldsOnly()
        {
            string[] Copied = { "Color", "AddTime", "AddTimeFrame", "AddTimeNextFrame", "Alpha", "Bomb", "FadeOut", "Hidden",
                "Locked", "Multiplier", "MultiplierAdd", "MultiplierAlpha", "NewTime", "Shuffle", "Time", "Timer",
                "TimerEndAdd", "TimerEndAlpha" };
            Block Original = new Block(3);
            FieldInfo[] Fields = typeof(Block).GetFields();
            foreach (FieldInfo Field in Fields)
            {
                // Every public field gets a set value by its type: true, 9, 0.5, a fixed date, or
                // otherwise a Vector2, so a field of any other type would make SetValue throw.
                object Value = Field.FieldType == typeof(bool) ? true : Field.FieldType == typeof(int) ? 9 :
                    Field.FieldType == typeof(float) ? 0.5f : Field.FieldType == typeof(DateTime) ? new DateTime(2020, 1, 2) :
                    (object)new Vector2(3, 4);
                Field.SetValue(Original, Value);
            }

            Block Copy = Original.Clone();
            Block Fresh = new Block(0);
            // Fields in Copied must equal the original's; any other field must equal a new
            // Block(0)'s, so an unlisted field counts as not copied.
            foreach (FieldInfo Field in Fields)
                Assert.Equal(Field.GetValue(Copied.Contains(Field.Name) ? Original : Fresh), Field.GetValue(Copy));
        }
    }
}
