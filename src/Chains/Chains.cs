using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace Chains
{
    /// <summary>
    /// The game: loads the settings and the XML text, then updates and draws its list of screens in
    /// order, the last one on top.
    /// </summary>
    public class Chains : Game
    {
        public static XElement Xml;
        public static int GameScreenW, GameScreenH;
        public static PlayerAwards Awards;
        public static StorageContainer Storage;

        // One local player's folder in the storage container, without a slash at its end.
        private static string PlayerDir = "player1";

        private static Chains Current;
        private static GraphicsDeviceManager Graphics;
        private static List<Screen> Screens = new List<Screen>();
        SpriteBatch Batch;

        public Chains()
        {
            Current = this;
            Graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

            using (Stream XmlFile = TitleContainer.OpenStream("Content/Chains.xml"))
                Xml = XElement.Load(XmlFile);
            Awards = new PlayerAwards();

            // Opening the container makes the data folder, where ConfigPC keeps config.ccf.
            Storage = new StorageContainer("data/storage");
#if XBOX
            ConfigXbox.Load(ref Storage);
            MediaPlayer.Volume = ConfigXbox.MusicVolume / 100f;
#else
            ConfigPC.Load();
            MediaPlayer.Volume = ConfigPC.MusicVolume / 100f;
#endif
            Graphics.PreferredBackBufferWidth = ConfigPC.ResW;
            Graphics.PreferredBackBufferHeight = ConfigPC.ResH;
            Graphics.IsFullScreen = ConfigPC.Fullscreen;

            // LoadSettings opens the file without creating it, so a first start writes it first.
            Storage.CreateDirectory(PlayerDir);
            if (!Storage.FileExists(PlayerDir + PlayerSettings.SettingsName))
                PlayerSettings.SaveSettings(ref Storage, PlayerDir);
            PlayerSettings.LoadSettings(ref Storage, PlayerDir);
        }

        protected override void LoadContent()
        {
            GameScreenW = GraphicsDevice.PresentationParameters.BackBufferWidth;
            GameScreenH = GraphicsDevice.PresentationParameters.BackBufferHeight;
            Batch = new SpriteBatch(GraphicsDevice);
            SongPlayer.Initialize(Content);
            AddScreen(new MenuScreen());
        }

        /// <summary>
        /// Loads the screen's content, then initializes it and puts it on top of the others.
        /// </summary>
        public static void AddScreen(Screen Screen)
        {
            Screen.LoadContent(Current.Content);
            Screen.Init(ref Graphics);
            Screens.Add(Screen);
        }

        protected override void Update(GameTime GameTime)
        {
#if !XBOX
            // Only ConfigPC.Load sets the keys up.
            ControlsPC.Poll();
            if (ControlsPC.IsKeyDown(ControlsPC.Back))
                Exit();
#endif

            SongPlayer.Update();

            // A screen may add another while updating; the new one updates from this frame on.
            for (int i = 0; i < Screens.Count; i++)
                Screens[i].Update();
            Screens.RemoveAll(S => S.Completed);

            base.Update(GameTime);
        }

        protected override void Draw(GameTime GameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            foreach (Screen S in Screens)
                S.Draw(ref Batch);

            base.Draw(GameTime);
        }

        public static String FormatScore(String Score)
        {
            // Inserts a comma before every third digit from the right: "1500" gives "1,500".
            for (int i = Score.Length - 3; i > 0; i -= 3)
                Score = Score.Insert(i, ",");
            return Score;
        }

        static void Main()
        {
            using (Chains Game = new Chains())
                Game.Run();
        }
    }
}
