/*
 * Holds a tutorial message word-wrapped to a pixel width, together with position, fade and arrow
 * settings. Update wraps text straight into Text. Change wraps it into NewText and resets NewAlpha
 * to 0, leaving Text in place for a cross-fade. Both set LowerY to the wrapped height.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Chains
{
    public class Tutorial
    {
        public string Text, NewText = "";
        public Vector2 Position;
        public int MaxX;
        public bool Fade;
        public DateTime Expires;
        public float Alpha = 1, NewAlpha;
        public bool Visible = true;
        public bool Arrow;
        public Vector2 ArrowPos;
        public float FloatY;

        public float LowerY;
        public bool RightArrow;

        public Tutorial(string Text, int MaxX, ref SpriteFont Font)
        {
            // Set before Update, which reads it while wrapping.
            this.MaxX = MaxX;
            Position = Vector2.Zero;
            Update(Text, ref Font);
        }

        public void Update(string Text, ref SpriteFont Font)
        {
            string Str = "";
            string Final = "";

            // Greedy wrap: splits on spaces and starts a new line before any word that would push
            // the current line past MaxX. If "one two " fits within MaxX 100 but "one two three"
            // measures 130, "three" starts the next line.
            foreach (string S in Text.Split(' '))
            {
                if (Font.MeasureString(Str + S).X > MaxX)
                {
                    Str = "";
                    Final += "\n";
                }
                Final += S + " ";
                Str += S + " ";
            }

            LowerY = Font.MeasureString(Final).Y;
            this.Text = Final;
        }

        public void Change(string Text, ref SpriteFont Font)
        {
            string Str = "";
            string Final = "";

            foreach (string S in Text.Split(' '))
            {
                if (Font.MeasureString(Str + S).X > MaxX)
                {
                    Str = "";
                    Final += "\n";
                }
                Final += S + " ";
                Str += S + " ";
            }

            NewText = Final;
            LowerY = Font.MeasureString(Final).Y;
            NewAlpha = 0;
        }

    }
}
