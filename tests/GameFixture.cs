using System;
using System.IO;
using Microsoft.Xna.Framework.Media;
using Xunit;

// The tests share static settings and one game, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Chains.Tests
{
    /// <summary>
    /// One running game for the tests that need it, started in a new folder whose config.ccf a
    /// player has edited.
    /// </summary>
    public class GameFixture
    {
        public Chains Game;
        public string Folder = Directory.CreateTempSubdirectory().FullName;
        public string FirstSong;

        public GameFixture()
        {
            Environment.CurrentDirectory = Folder;
            Directory.CreateDirectory("data");
            File.WriteAllText("data/config.ccf", "Resolution 640 480\nFullscreen false\nMusicVolume 40\n");
            Game = new Chains();
            Game.RunOneFrame();
            FirstSong = MediaPlayer.Queue.ActiveSong.Name;
        }

        public void Run(int Frames)
        {
            for (int i = 0; i < Frames; i++)
                Game.Tick();
        }

        public void RunUntil(Func<bool> Done)
        {
            DateTime Limit = DateTime.Now.AddSeconds(10);
            while (!Done() && DateTime.Now < Limit)
                Game.Tick();
            Assert.True(Done());
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }
}
