using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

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

            // ConfigPC reads and writes data/config.ccf, relative to the working folder.
            Directory.CreateDirectory("data");
            ConfigPC.Load();
            Graphics.PreferredBackBufferWidth = ConfigPC.ResW;
            Graphics.PreferredBackBufferHeight = ConfigPC.ResH;
            Graphics.IsFullScreen = ConfigPC.Fullscreen;
            MediaPlayer.Volume = ConfigPC.MusicVolume / 100f;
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
            ControlsPC.Poll();
            if (ControlsPC.IsKeyDown(ControlsPC.Back))
                Exit();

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
