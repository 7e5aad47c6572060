/*
 * Maps configured key names from ConfigPC to XNA key arrays for each game action and answers
 * whether an action is held. Initialize must run first, because it fills the KeyCombo name table
 * that InitKey looks names up in. Poll must be called each frame before IsKeyDown so the check
 * reads a fresh keyboard snapshot.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Chains
{
    public class ControlsPC
    {
        /// <summary>
        /// Initializes the key combos and loads the configured keys.
        /// </summary>
        public static void Initialize()
        {
            KeyCombo.Initialize();
            InitKey(ref Accept, ConfigPC.KeyAccept);
            InitKey(ref Back, ConfigPC.KeyBack);
            InitKey(ref Pause, ConfigPC.KeyPause);

            InitKey(ref MoveLeft, ConfigPC.KeyMoveLeft);
            InitKey(ref MoveRight, ConfigPC.KeyMoveRight);
            InitKey(ref MoveUp, ConfigPC.KeyMoveUp);
            InitKey(ref MoveDown, ConfigPC.KeyMoveDown);
            
            InitKey(ref BreakChain, ConfigPC.KeyBreakChain);
            InitKey(ref Swap, ConfigPC.KeySwap);
            InitKey(ref AddTimeSpecial, ConfigPC.KeyAddTimeSpecial);
            InitKey(ref BombSpecial, ConfigPC.KeyBombSpecial);
            InitKey(ref ShuffleSpecial, ConfigPC.KeyShuffleSpecial);

            InitKey(ref RotateCW, ConfigPC.KeyRotateCW);
            InitKey(ref RotateCCW, ConfigPC.KeyRotateCCW);

        }

        /// <summary>
        /// Builds one Keys entry per configured name, so an action can have several bindings. A
        /// name not found by GetKey resolves to Keys.A.
        /// </summary>
        static void InitKey(ref Keys[] Key, string[] Data)
        {
            Key = new Keys[Data.Length];
            for (int i = 0; i < Data.Length; i++)
            {
                Key[i] = KeyCombo.GetKey(Data[i]);
            }
        }

        /// <summary>
        /// True when any of the given keys is down as of the last Poll.
        /// </summary>
        public static bool IsKeyDown(Keys[] Key)
        {
            foreach (Keys K in Key)
            {
                if (KeyboardPoll.IsKeyDown(K))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The snapshot shared by every IsKeyDown call until the next Poll replaces it.
        /// </summary>
        private static KeyboardState KeyboardPoll;

        public static void Poll()
        {
            KeyboardPoll = Keyboard.GetState();
        }

        /// <summary>
        /// Null until Initialize runs, and IsKeyDown iterates them directly.
        /// </summary>
        public static Keys[] Accept, Back, Pause;
        public static Keys[] MoveLeft, MoveRight, MoveUp, MoveDown;
        public static Keys[] BreakChain, Swap, AddTimeSpecial, BombSpecial, ShuffleSpecial;
        public static Keys[] RotateCW, RotateCCW;

    }
}
