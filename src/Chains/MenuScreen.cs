/*
 * A minimal Screen that loads one block texture and draws it moving one pixel right per frame,
 * starting at (100, 100).
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Chains
{
    public class MenuScreen : Screen
    {
        Texture2D TestBlock;
        Vector2 Pos;

        public override void Init(ref GraphicsDeviceManager Graphics)
        {
            Pos = new Vector2(100, 100);
        }

        public override void LoadContent(Microsoft.Xna.Framework.Content.ContentManager Content)
        {
            TestBlock = Content.Load<Texture2D>("images/blocks/block_blue");
        }

        public override void Update()
        {
            // Grows by one each Update with no limit, so the block drifts past the right side.
            Pos.X += 1;
        }

        public override void Draw(ref SpriteBatch Batch)
        {
            Batch.Begin();

            Batch.Draw(TestBlock, Pos, Color.White);

            Batch.End();
        }

    }
}
