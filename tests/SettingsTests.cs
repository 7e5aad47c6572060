/*
 * Checks reading and writing of the PC text config and the Xbox byte config, and FormatScore's
 * digit grouping. These tests need no running game. Each test starts in its own new temporary
 * folder with an empty data directory, since xUnit builds a new class instance per test and both
 * configs use relative paths.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Xunit;

namespace Chains.Tests
{
    public class SettingsTests
    {
        public SettingsTests()
        {
            Environment.CurrentDirectory = Directory.CreateTempSubdirectory().FullName;
            Directory.CreateDirectory("data");
        }

        [Fact]
        public void FirstLoadWritesTheSettingsThatTheNextLoadReadsBack()
        {
            ConfigPC.Load();
            int ResW = ConfigPC.ResW;
            string[] MoveLeft = ConfigPC.KeyMoveLeft;
            // With no config.ccf present, Load writes one, with each setting on its own line and
            // an action's keys joined by "|".
            Assert.Contains("MoveLeft " + string.Join("|", MoveLeft) + "\n", File.ReadAllText("data/config.ccf"));

            ConfigPC.ResW = 1;
            ConfigPC.KeyMoveLeft = new string[] { "B", "C" };
            // Changing the statics and loading again must bring back the file's values, so Load
            // reads the file it wrote.
            ConfigPC.Load();
            Assert.Equal(ResW, ConfigPC.ResW);
            Assert.Equal(MoveLeft, ConfigPC.KeyMoveLeft);
        }

        [Fact]
        public void EditedValuesAreReadAndBindTheirKeys()
        {
            // The blank line and the capitalised False must still parse.
            File.WriteAllText("data/config.ccf", "Resolution 800 600\nFullscreen False\n\nMusicVolume 25\nSoundFXVolume 10\n" +
                "MoveLeft J|Left\nRotateCW E\nRotateCCW R\nPause Pause\n");
            ConfigPC.Load();

            Assert.Equal(800, ConfigPC.ResW);
            Assert.Equal(600, ConfigPC.ResH);
            Assert.False(ConfigPC.Fullscreen);
            Assert.Equal(25, ConfigPC.MusicVolume);
            Assert.Equal(10, ConfigPC.SoundFXVolume);
            Assert.Equal(new Keys[] { Keys.J, Keys.Left }, ControlsPC.MoveLeft);
            // "RotateCCW" does not start with "RotateCW", so each keeps its own key.
            Assert.Equal(new Keys[] { Keys.E }, ControlsPC.RotateCW);
            Assert.Equal(new Keys[] { Keys.R }, ControlsPC.RotateCCW);
            // KeyCombo has no "Pause" name: an unknown name binds A.
            Assert.Equal(new Keys[] { Keys.A }, ControlsPC.Pause);
        }

        [Fact]
        public void XboxFirstLoadWritesThreeBytesAndEditedBytesAreRead()
        {
            StorageContainer Storage = new StorageContainer("storage");
            ConfigXbox.Load(ref Storage);
            // The container puts config.ccf straight into its folder, and a first load writes
            // three bytes there.
            Assert.Equal(new byte[] { 70, 85, 1 }, File.ReadAllBytes("storage/config.ccf"));

            File.WriteAllBytes("storage/config.ccf", new byte[] { 20, 30, 0 });
            ConfigXbox.Load(ref Storage);
            Assert.Equal(20, ConfigXbox.MusicVolume);
            Assert.Equal(30, ConfigXbox.SoundFXVolume);
            // The edited bytes come back in order: music volume, sound-effects volume, then the
            // tutorials flag, with 0 for off.
            Assert.False(ConfigXbox.TutorialsEnabled);
        }

        [Theory]
        [InlineData("999", "999")]
        [InlineData("1500", "1,500")]
        [InlineData("123456", "123,456")]
        [InlineData("1000000000", "1,000,000,000")]
        public void FormatScoreGroupsDigitsByThousands(string Score, string Formatted)
        {
            // For 1000000000 the loop inserts at 7, 4 and 1, right to left so the earlier
            // positions stay valid; for 999 it starts at 0 and inserts nothing.
            Assert.Equal(Formatted, Chains.FormatScore(Score));
        }
    }
}
