/*
 * Checks start-up from outside: the fixture's edited config, the block moving on screen, the song
 * order, the player settings file, and the default config and Back keys. The in-process tests
 * share the collection's one game and tick it through the fixture. The last test starts the built
 * Chains.dll with dotnet in a fresh folder, drives it with xdotool, and waits on the process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using Xunit;

namespace Chains.Tests
{
    [Collection("Game")]
    public class StartTests
    {
        GameFixture Fixture;

        public StartTests(GameFixture Fixture)
        {
            this.Fixture = Fixture;
        }

        [Fact]
        public void StartAppliesTheEditedConfigAndShowsTheBlockMovingRight()
        {
            // The fixture's config asked for 640 by 480, windowed, at music volume 40, which
            // becomes 0.4.
            Assert.Equal(640, Chains.GameScreenW);
            Assert.Equal(480, Chains.GameScreenH);
            Assert.False(Fixture.Game.GraphicsDevice.PresentationParameters.IsFullScreen);
            Assert.Equal(0.4f, MediaPlayer.Volume, 3);

            int Before = BlockX();
            // Each BlockX call runs its own frame, so the second x comes a frame later and must be
            // further right.
            Assert.True(BlockX() > Before);
        }

        int BlockX()
        {
            // Runs one frame and finds the block, drawn from y 100 in block_blue's colour on black.
            Fixture.Run(1);
            Color[] Pixels = new Color[Chains.GameScreenW * Chains.GameScreenH];
            Fixture.Game.GraphicsDevice.GetBackBufferData(Pixels);
            // Looks along row 140 for the first pixel with blue above 150 and red below 100; First
            // throws if the row has none.
            return Enumerable.Range(0, Chains.GameScreenW).First(X => Pixels[140 * Chains.GameScreenW + X].B > 150 && Pixels[140 * Chains.GameScreenW + X].R < 100);
        }

        [Fact]
        public void SongsFollowEachOtherFromMusic1AndWrapAfterMusic5()
        {
            Assert.Equal("music1", Fixture.FirstSong);

            // A stop passes from Playing to Stopped as a song's end does.
            while (MediaPlayer.Queue.ActiveSong.Name != "music5")
            {
                string Before = MediaPlayer.Queue.ActiveSong.Name;
                MediaPlayer.Stop();
                // Two frames let SongPlayer.Update, which runs in each Update, see the stopped
                // state.
                Fixture.Run(2);
                // Before[5] is the digit after "music", so music3 expects music4; this holds only
                // for single digits.
                Assert.Equal("music" + (Before[5] - '0' + 1), MediaPlayer.Queue.ActiveSong.Name);
            }

            // music5 lasts three seconds and ends on its own.
            Fixture.RunUntil(() => MediaPlayer.Queue.ActiveSong.Name == "music1");
            // After wrapping to music1, the player is still playing, not stopped.
            Assert.Equal(MediaState.Playing, MediaPlayer.State);
        }

        [Fact]
        public void StartWritesThePlayerSettingsThatSaveAndLoadKeep()
        {
            // The fixture's first start wrote two bytes, both 1, under the player1 folder.
            Assert.Equal(new byte[] { 1, 1 }, File.ReadAllBytes(Path.Combine(Fixture.Folder, "data/storage/player1/settings")));

            // A second container on the same folder reads and writes the same file the game uses.
            StorageContainer Storage = new StorageContainer(Path.Combine(Fixture.Folder, "data/storage"));
            PlayerSettings.ControlsTutorialEnabled = false;
            PlayerSettings.SaveSettings(ref Storage, "player1");
            PlayerSettings.ControlsTutorialEnabled = true;
            PlayerSettings.GlobalTutorialsEnabled = false;
            // Both flags were changed in memory after saving, and loading restores both from the
            // file: Controls off, Global on.
            PlayerSettings.LoadSettings(ref Storage, "player1");
            Assert.False(PlayerSettings.ControlsTutorialEnabled);
            Assert.True(PlayerSettings.GlobalTutorialsEnabled);
        }

        [Fact]
        public void FirstStartWritesTheDefaultsAndAnyBackKeyExits()
        {
            string Folder = Directory.CreateTempSubdirectory().FullName;
            using (Process Game = StartGame(Folder))
            {
                // The folder has no config, so the game writes the defaults: 1024 by 768, full
                // screen.
                Assert.StartsWith("Resolution 1024 768\nFullscreen true\n", File.ReadAllText(Path.Combine(Folder, "data/config.ccf")));
                Assert.True(HoldUntilExit(Game, "Escape"));
            }

            string Config = Path.Combine(Folder, "data/config.ccf");
            // The second start runs windowed and binds Back to Q and Escape.
            File.WriteAllText(Config, File.ReadAllText(Config).Replace("Fullscreen true", "Fullscreen false").Replace("Back Escape", "Back Q|Escape"));
            using (Process Game = StartGame(Folder))
            {
                // Space is not a Back key, so the game must still be running after three seconds;
                // Escape, the second key listed, still exits, with exit code 0.
                Assert.False(HoldUntilExit(Game, "Space"));
                Assert.True(HoldUntilExit(Game, "Escape"));
                Assert.Equal(0, Game.ExitCode);
            }
        }

        static Process StartGame(string Folder)
        {
            // Runs the built game with dotnet; the working folder decides where data/config.ccf is
            // read and written.
            ProcessStartInfo Info = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Chains.dll") + "\"");
            Info.WorkingDirectory = Folder;
            Process Game = Process.Start(Info);
            // With --sync, search waits until a visible window titled exactly Chains exists; the
            // first id found gets focus so the keys go to it.
            string Window = Xdotool("search --sync --onlyvisible --name ^Chains$");
            Xdotool("windowfocus " + Window);
            return Game;
        }

        /// <summary>
        /// Holds the key down for up to three seconds, as a player would, and tells whether the
        /// game exited meanwhile.
        /// </summary>
        static bool HoldUntilExit(Process Game, string Key)
        {
            Xdotool("keydown " + Key);
            bool Exited = Game.WaitForExit(3000);
            // The key is released even after an exit, so no key stays held for the next step.
            Xdotool("keyup " + Key);
            return Exited;
        }

        static string Xdotool(string Args)
        {
            // timeout stops xdotool after 30 seconds if it hangs.
            ProcessStartInfo Info = new ProcessStartInfo("timeout", "30 xdotool " + Args);
            Info.RedirectStandardOutput = true;
            using (Process Tool = Process.Start(Info))
            {
                // Reading all the output before WaitForExit keeps a full pipe from blocking the
                // tool; only the first line is returned.
                string Output = Tool.StandardOutput.ReadToEnd().Trim();
                Tool.WaitForExit();
                return Output.Split('\n')[0];
            }
        }
    }
}
