/*
 * Shows a pop-up for one award. Init picks an XML text screen depending on whether the award is a
 * one-step completion, a multi-step completion or progress, fills in placeholders, and builds
 * bordered textures sized to that text. Award and AP must be set, and LoadContent must have loaded
 * the shared font, before Init runs, because Init measures text with it. Update slides the box
 * down from above the screen for seven seconds, then back up, and sets Completed and disposes the
 * textures once it is off screen. In trial mode a purchase panel also moves in from the bottom,
 * and Draw renders everything each frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Chains
{
    public class AwardScreen : Screen
    {

        /// <summary>
        /// Inner margin in pixels between the border and the text; it is doubled when sizing the
        /// box because it applies on both sides.
        /// </summary>
        int XPadding = 10, YPadding = 7;
        private GraphicsDeviceManager Graphics;
        Vector2 Position;
        Texture2D BlockImage;
        Vector2 PercPosition;
        Texture2D PercBlock;

        /// <summary>
        /// The caller must assign this before Init; its counters choose the screen and fill the
        /// placeholders.
        /// </summary>
        public Award Award;
        /// <summary>
        /// Static, so the first instance's LoadContent loads it once and all later pop-ups share
        /// it.
        /// </summary>
        private static SpriteFont Font;
        String[] Text;
        /// <summary>
        /// The moment the pop-up stops moving in and starts leaving; Init sets it seven seconds
        /// ahead.
        /// </summary>
        DateTime Delay;
        /// <summary>
        /// Index 0 fills {CURRENT_AP} and index 1 fills {TOTAL_AP}, the same layout
        /// PlayerAwards.GetAwardPoints returns.
        /// </summary>
        public int[] AP;

        Texture2D PurchaseBlock;
        Vector2 PurchasePosition;
        String PurchaseText;

        public AwardScreen()
        {


        }

        public override void Init(ref GraphicsDeviceManager Graphics)
        {
            this.Graphics = Graphics;

            // Screen 1 is for a one-step award just earned, screen 2 for a multi-step award
            // reaching its target, and screen 3 otherwise. For example, RequireNum 20 with
            // CurrentNum 7 takes screen 3.
            if (Award.RequireNum == 1 && Award.CurrentNum == 1)
                Text = ReadXmlScreen(1);
            else if (Award.CurrentNum == Award.RequireNum)
                Text = ReadXmlScreen(2);
            else
                Text = ReadXmlScreen(3);

            // Reading Text[0] needs the chosen screen to have at least one line. Box height uses
            // the height of "A" per line, so each line is treated as one font line tall.
            Vector2 Longest = Font.MeasureString(Text[0]);
            Vector2 Size = Font.MeasureString("A");

            for (int i = 1; i < Text.Length; i++)
            {
                Vector2 V = Font.MeasureString(Text[i]);
                if (V.X > Longest.X)
                    Longest = V;
            }

            int Counter = 0;

            // For example, a widest line of 300 and 3 lines of height 20, with padding 10 and 7,
            // give a 320 by 74 texture.
            BlockImage = new Texture2D(Graphics.GraphicsDevice, (int)Longest.X + (XPadding * 2), (Text.Length * (int)Size.Y) + (YPadding * 2));
            Color[] Colors = new Color[BlockImage.Width * BlockImage.Height];

            // Fills row by row so Counter follows the y*Width+x order SetData expects. Edge pixels
            // turn white, giving a 1-pixel border around a black interior.
            for (int y = 0; y < BlockImage.Height; y++)
            {
                for (int x = 0; x < BlockImage.Width; x++)
                {
                    Colors[Counter] = Color.Black;
                    if (x == 0 || x == BlockImage.Width - 1 || y == 0 || y == BlockImage.Height - 1)
                    {
                        Colors[Counter] = Color.White;
                    }
                    Counter++;
                }
            }

            BlockImage.SetData<Color>(Colors);

            // Only multi-step awards get a progress bar, sized from the second text line, so those
            // screens need at least two lines.
            if (Award.RequireNum > 1)
            {
                Counter = 0;

                Vector2 PercBar = Font.MeasureString(Text[1]);
                PercBlock = new Texture2D(Graphics.GraphicsDevice, (int)PercBar.X + 50, (int)Size.Y + 5);
                Colors = new Color[PercBlock.Width * PercBlock.Height];

                for (int y = 0; y < PercBlock.Height; y++)
                {
                    for (int x = 0; x < PercBlock.Width; x++)
                    {
                        Colors[Counter] = new Color(20, 20, 20);

                        // A 3-pixel margin inside the border stays dark; inside it, pixels left of
                        // the fill width turn light grey.
                        if (x >= 3 && x <= PercBlock.Width - 4 && y >= 3 && y <= PercBlock.Height - 4)
                        {
                            float percent = (float)Award.CurrentNum / Award.RequireNum;

                            // Fill width scales Width-3, not the inner width. Width 250 at 7 of 20
                            // gives 247*0.35 = 86, so x from 3 to 85 is filled.
                            int newwidth = (int)((PercBlock.Width - 3) * percent);

                            if (x < newwidth)
                            {
                                Colors[Counter] = new Color(150, 150, 150);
                            }

                        }

                        // The border check runs after the fill, so the outer ring of pixels ends
                        // up white.
                        if (x == 0 || x == PercBlock.Width - 1 || y == 0 || y == PercBlock.Height - 1)
                        {
                            Colors[Counter] = Color.White;
                        }

                        Counter++;
                    }
                }

                PercBlock.SetData<Color>(Colors);

                PercPosition = Vector2.Zero;
                // Centres the bar in the box and puts it one line height below YPadding, raised 2
                // pixels. The offset is relative to the box; Draw adds Position.
                PercPosition.X = (BlockImage.Width / 2) - (PercBlock.Width / 2);
                PercPosition.Y = YPadding + Size.Y - 2;
            }

            // Starts with the box's full height above the top edge, centred horizontally, so
            // Update can slide it into view.
            Position = new Vector2(
                Chains.GameScreenW / 2 - BlockImage.Width / 2,
                -BlockImage.Height
            );

            Delay = DateTime.Now.AddSeconds(7d);

            // A fixed 1400 by 120 bordered panel, centred on the screen width, that starts just
            // below the bottom edge.
            if (Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode)
            {
                Counter = 0;

                PurchaseBlock = new Texture2D(Graphics.GraphicsDevice, 1400, 120);
                Colors = new Color[PurchaseBlock.Width * PurchaseBlock.Height];

                for (int y = 0; y < PurchaseBlock.Height; y++)
                {
                    for (int x = 0; x < PurchaseBlock.Width; x++)
                    {
                        Colors[Counter] = Color.Black;
                        if (x == 0 || x == PurchaseBlock.Width - 1 || y == 0 || y == PurchaseBlock.Height - 1)
                        {
                            Colors[Counter] = Color.White;
                        }
                        Counter++;
                    }
                }

                PurchaseBlock.SetData<Color>(Colors);

                PurchasePosition = Vector2.Zero;
                PurchasePosition.X = (Chains.GameScreenW - PurchaseBlock.Width) / 2;
                PurchasePosition.Y = Chains.GameScreenH;

                PurchaseText = (String)Chains.Xml
                    .Element("trial")
                    .Element("award_unlocked");
            }
        }

        /// <summary>
        /// Reads every line element of award_screens/screen{ID} and swaps each placeholder for
        /// award or AP data. UpdatePercentage runs first so that {AWARD_PERCENT} reflects the
        /// current counters.
        /// </summary>
        String[] ReadXmlScreen(int ID)
        {
            var Screen = Chains.Xml.Element("award_screens")
                .Element("screen" + ID);

            Award.UpdatePercentage();

            List<String> B = new List<String>();

            String Str;

            foreach (var Y in Screen.Elements("line"))
            {
                Str = (String)Y;

                // Replace leaves a line unchanged when its placeholder is absent, so each line may
                // use any subset of them.
                Str = Str.Replace("{AWARD_NAME}", (String)Award.XmlData.Element("name"));

                Str = Str.Replace("{CURRENT_AP}", Chains.FormatScore("" + AP[0]));
                Str = Str.Replace("{TOTAL_AP}", Chains.FormatScore("" + AP[1]));
                Str = Str.Replace("{AWARD_AP}", Chains.FormatScore("" + Award.AP));

                Str = Str.Replace("{AWARD_CURRENT_NUM}", Chains.FormatScore("" + Award.CurrentNum));
                Str = Str.Replace("{AWARD_REQUIRED_NUM}", Chains.FormatScore("" + Award.RequireNum));
                Str = Str.Replace("{AWARD_OF}", (String)Award.XmlData.Element("of"));
                Str = Str.Replace("{AWARD_DESCRIPTION}", (String)Award.XmlData.Element("description"));
                Str = Str.Replace("{AWARD_PERCENT}", "" + Award.PercentComplete);

                B.Add(Str);
            }

            return B.ToArray();
        }

        public override void LoadContent(Microsoft.Xna.Framework.Content.ContentManager Content)
        {
            // Loads only while the shared font is still null, so repeated pop-ups reuse it.
            if (Font == null)
                Font = Content.Load<SpriteFont>("fonts/font_award");
        }

        public override void Update()
        {
            // Checked every frame in both phases and regardless of trial mode.
            if (Microsoft.Xna.Framework.Input.GamePad.GetState(PlayerIndex.One).IsButtonDown(Microsoft.Xna.Framework.Input.Buttons.Start))
            {
                Microsoft.Xna.Framework.GamerServices.Guide.ShowMarketplace(PlayerIndex.One);
            }

            // Entry phase: the box drops 5 pixels per frame until it is clamped at Y 40. The trial
            // panel rises 5 per frame until its bottom sits 40 pixels above the screen's bottom
            // edge.
            if (DateTime.Now.Ticks < Delay.Ticks)
            {
                if (Position.Y < 40)
                    Position.Y += 5;
                else
                    Position.Y = 40;

                if (PurchaseBlock != null)
                {
                    if (PurchasePosition.Y > Chains.GameScreenH - PurchaseBlock.Height - 40)
                        PurchasePosition.Y -= 5;
                    else
                        PurchasePosition.Y = Chains.GameScreenH - PurchaseBlock.Height - 40;
                }

            }
            else
            {
                // Exit phase: the box rises 5 pixels per frame while its Y is at most 40, and the
                // trial panel sinks by the same amount.
                if (Position.Y <= 40)
                {
                    Position.Y -= 5;

                    if (PurchaseBlock != null)
                        PurchasePosition.Y += 5;
                }

                // Completed once the box is fully above the screen; the game then drops the
                // pop-up, so its textures are released here.
                if (Position.Y <= -BlockImage.Height)
                {
                    Completed = true;
                    BlockImage.Dispose();
                    if (PercBlock != null)
                        PercBlock.Dispose();
                    if (PurchaseBlock != null)
                        PurchaseBlock.Dispose();
                }
            }
        }

        public override void Draw(ref SpriteBatch Batch)
        {
            Batch.Begin();

            // The box is drawn at 40% opacity; the bar and text are drawn opaque over it.
            Batch.Draw(BlockImage, Position, Color.White * 0.4f);

            if (PercBlock != null)
                Batch.Draw(PercBlock, Position + PercPosition, Color.White);

            for (int i = 0; i < Text.Length; i++)
            {
                // Each line is centred on the box width and stacked by its own measured height
                // below YPadding, relative to the moving Position.
                Vector2 B = Font.MeasureString(Text[i]);
                Vector2 P = Vector2.Zero;
                P.X = BlockImage.Width / 2 - B.X / 2;
                P.Y = (B.Y * i) + YPadding;
                Batch.DrawString(Font, Text[i], Position + P, Color.White);
            }

            if (PurchaseBlock != null)
            {
                Batch.Draw(PurchaseBlock, PurchasePosition, Color.White * 0.4f);
                // The purchase text is centred both horizontally and vertically inside its panel.
                Vector2 size = Font.MeasureString(PurchaseText);
                Vector2 position = PurchasePosition;
                position.X += (PurchaseBlock.Width - size.X) / 2;
                position.Y += (PurchaseBlock.Height - size.Y) / 2;
                Batch.DrawString(Font, PurchaseText, position, Color.White);
            }

            Batch.End();

        }
    }
}
