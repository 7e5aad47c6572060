/*
 * Base class for game screens: subclasses implement Init, LoadContent, Update and Draw, and may
 * set Completed when finished.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Chains
{
    public abstract class Screen
    {
        public Screen()
        {

        }

        public bool Completed;

        public abstract void Init(ref GraphicsDeviceManager Graphics);
        public abstract void LoadContent(ContentManager Content);

        public abstract void Update();

        public abstract void Draw(ref SpriteBatch Batch);

    }
}
