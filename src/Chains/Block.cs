using System;
using Microsoft.Xna.Framework;

namespace Chains
{
    /// <summary>
    /// One grid cell; the timer, multiplier, bomb, fire, shuffle and poison fields are independent
    /// special states that can coexist on a block.
    /// </summary>
    public class Block
    {
        public int Color;
        public bool Hidden;
        public int GridX, GridY;
        public Vector2 Position;

        // Timer
        public bool Timer;
        public int Time;
        public int NewTime;
        public int InitialTime;
        public float Alpha = 1f;

        // Multiplier
        public int Multiplier = 1;
        public int MultiplierAdd = 1;

        public float MultiplierAlpha;
        public float TimerEndAlpha;

        public int TimerEndAdd = 1;
        public float FadeOut = 1f;

        public bool AddTime;
        public int AddTimeFrame;
        public DateTime AddTimeNextFrame;

        public bool Locked;

        public bool Bomb;
        public int BombFrame;
        public DateTime BombNextFrame;

        public bool Fire;
        public int FireFrame;
        public DateTime FireNextFrame;

        public bool Shuffle;
        public int ShuffleFrame;
        public DateTime ShuffleNextFrame;

        public bool Poison;
        public int PoisonSpawnParticle;

        public bool Destroyed;

        public Block(int color)
        {
            Color = color;
        }

        /// <summary>
        /// Copies only the listed fields; Fire, Poison, Destroyed, GridX/GridY, Position,
        /// InitialTime and the bomb, fire and shuffle frame timers keep their defaults in the copy.
        /// </summary>
        public Block Clone()
        {
            Block break1 = new Block(Color);

            break1.AddTime = AddTime;
            break1.AddTimeFrame = AddTimeFrame;
            break1.AddTimeNextFrame = AddTimeNextFrame;
            break1.Alpha = Alpha;
            break1.Bomb = Bomb;
            break1.FadeOut = FadeOut;
            break1.Hidden = Hidden;
            break1.Locked = Locked;
            break1.Multiplier = Multiplier;
            break1.MultiplierAdd = MultiplierAdd;
            break1.MultiplierAlpha = MultiplierAlpha;
            break1.NewTime = NewTime;
            break1.Shuffle = Shuffle;
            break1.Time = Time;
            break1.Timer = Timer;
            break1.TimerEndAdd = TimerEndAdd;
            break1.TimerEndAlpha = TimerEndAlpha;

            return break1;
        }
    }
}
