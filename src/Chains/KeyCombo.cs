/*
 * Keeps a static lookup table from config key names to XNA Keys values and resolves names against
 * it. Initialize builds the table with letters, left and right modifiers, arrows, top-row digits,
 * Enter, Space and Escape. GetKey then scans it in insertion order.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;

namespace Chains
{
    public class KeyCombo
    {
        public String Code;
        public Keys Key;
        /// <summary>
        /// Null until Initialize runs; GetKey iterates it, so ControlsPC.Initialize calls
        /// Initialize before any lookup.
        /// </summary>
        private static List<KeyCombo> KeyCombos;

        /// <summary>
        /// Private, so entries come only from Initialize.
        /// </summary>
        private KeyCombo(String Code, Keys Key)
        {
            this.Code = Code;
            this.Key = Key;
        }

        public static void Initialize()
        {
            // Creates a fresh list, so calling Initialize again replaces the entries rather than
            // duplicating them.
            KeyCombos = new List<KeyCombo>();

            KeyCombos.Add(new KeyCombo("A", Keys.A));
            KeyCombos.Add(new KeyCombo("B", Keys.B));
            KeyCombos.Add(new KeyCombo("C", Keys.C));
            KeyCombos.Add(new KeyCombo("D", Keys.D));
            KeyCombos.Add(new KeyCombo("E", Keys.E));
            KeyCombos.Add(new KeyCombo("F", Keys.F));
            KeyCombos.Add(new KeyCombo("G", Keys.G));
            KeyCombos.Add(new KeyCombo("H", Keys.H));
            KeyCombos.Add(new KeyCombo("I", Keys.I));
            KeyCombos.Add(new KeyCombo("J", Keys.J));
            KeyCombos.Add(new KeyCombo("K", Keys.K));
            KeyCombos.Add(new KeyCombo("L", Keys.L));
            KeyCombos.Add(new KeyCombo("M", Keys.M));
            KeyCombos.Add(new KeyCombo("N", Keys.N));
            KeyCombos.Add(new KeyCombo("O", Keys.O));
            KeyCombos.Add(new KeyCombo("P", Keys.P));
            KeyCombos.Add(new KeyCombo("Q", Keys.Q));
            KeyCombos.Add(new KeyCombo("R", Keys.R));
            KeyCombos.Add(new KeyCombo("S", Keys.S));
            KeyCombos.Add(new KeyCombo("T", Keys.T));
            KeyCombos.Add(new KeyCombo("U", Keys.U));
            KeyCombos.Add(new KeyCombo("V", Keys.V));
            KeyCombos.Add(new KeyCombo("W", Keys.W));
            KeyCombos.Add(new KeyCombo("X", Keys.X));
            KeyCombos.Add(new KeyCombo("Y", Keys.Y));
            KeyCombos.Add(new KeyCombo("Z", Keys.Z));

            KeyCombos.Add(new KeyCombo("LCtrl", Keys.LeftControl));
            KeyCombos.Add(new KeyCombo("RCtrl", Keys.RightControl));
            KeyCombos.Add(new KeyCombo("LShift", Keys.LeftShift));
            KeyCombos.Add(new KeyCombo("RShift", Keys.RightShift));
            KeyCombos.Add(new KeyCombo("LAlt", Keys.LeftAlt));
            KeyCombos.Add(new KeyCombo("RAlt", Keys.RightAlt));

            KeyCombos.Add(new KeyCombo("Left", Keys.Left));
            KeyCombos.Add(new KeyCombo("Right", Keys.Right));
            KeyCombos.Add(new KeyCombo("Up", Keys.Up));
            KeyCombos.Add(new KeyCombo("Down", Keys.Down));

            // The digit names map to the top-row keys D0 to D9, not the numeric keypad.
            KeyCombos.Add(new KeyCombo("0", Keys.D0));
            KeyCombos.Add(new KeyCombo("1", Keys.D1));
            KeyCombos.Add(new KeyCombo("2", Keys.D2));
            KeyCombos.Add(new KeyCombo("3", Keys.D3));
            KeyCombos.Add(new KeyCombo("4", Keys.D4));
            KeyCombos.Add(new KeyCombo("5", Keys.D5));
            KeyCombos.Add(new KeyCombo("6", Keys.D6));
            KeyCombos.Add(new KeyCombo("7", Keys.D7));
            KeyCombos.Add(new KeyCombo("8", Keys.D8));
            KeyCombos.Add(new KeyCombo("9", Keys.D9));

            KeyCombos.Add(new KeyCombo("Enter", Keys.Enter));
            KeyCombos.Add(new KeyCombo("Space", Keys.Space));
            KeyCombos.Add(new KeyCombo("Escape", Keys.Escape));

        }

        /// <summary>
        /// Linear, case-sensitive match on Code: "LShift" gives Keys.LeftShift, but "lshift"
        /// matches no entry.
        /// </summary>
        public static Keys GetKey(String Code)
        {
            foreach (KeyCombo KC in KeyCombos)
            {
                if (KC.Code == Code)
                    return KC.Key;
            }

            // A name not in the table falls back to Keys.A, so an unrecognised binding becomes the
            // A key.
            return Keys.A;
        }

    }
}
