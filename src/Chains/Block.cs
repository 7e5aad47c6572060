/*
 * Holds the state of one grid block: its colour index, grid cell and pixel position, plus flags,
 * frame counters and timestamps for timer, multiplier and special-block effects. Clone makes a new
 * block of the same colour with some of these copied.
 */
using System;
using Microsoft.Xna.Framework;

namespace Chains
{
    public class Block
    {
        /// <summary>
        /// An integer colour index, not an XNA Color.
        /// </summary>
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
        /// Copies the add-time, bomb and shuffle flags, timer values, multiplier, alpha, fade and
        /// lock state. Grid cell, Position, InitialTime, the Bomb and Shuffle frame fields, Fire,
        /// Poison and Destroyed stay at their defaults in the copy.
        /// </summary>
        public Block Clone()
        {
            Block Copy = new Block(Color);

            Copy.AddTime = AddTime;
            Copy.AddTimeFrame = AddTimeFrame;
            Copy.AddTimeNextFrame = AddTimeNextFrame;
            Copy.Alpha = Alpha;
            Copy.Bomb = Bomb;
            Copy.FadeOut = FadeOut;
            Copy.Hidden = Hidden;
            Copy.Locked = Locked;
            Copy.Multiplier = Multiplier;
            Copy.MultiplierAdd = MultiplierAdd;
            Copy.MultiplierAlpha = MultiplierAlpha;
            Copy.NewTime = NewTime;
            Copy.Shuffle = Shuffle;
            Copy.Time = Time;
            Copy.Timer = Timer;
            Copy.TimerEndAdd = TimerEndAdd;
            Copy.TimerEndAlpha = TimerEndAlpha;

            return Copy;
        }
    }
}
