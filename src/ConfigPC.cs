/*
 * Holds the game's display, audio, tutorial and key-binding settings in static fields and keeps
 * them in a plain-text file of space-separated lines. Load reads that file line by line, matching
 * each line's first word against known setting names and overwriting only the fields it finds, so
 * anything missing keeps the defaults below. If the file is absent, Load writes the defaults out
 * instead. Save writes every field back in the layout Load reads. Load ends by calling
 * ControlsPC.Initialize in both cases, after the key arrays hold their final values.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System;
using System.IO;
using Chains;

public class ConfigPC
{
    /// <summary>
    /// Defaults used until Load reads a file that sets them; the Resolution line stores width then
    /// height.
    /// </summary>
    public static int ResW = 1024, ResH = 768;
    public static bool Fullscreen = true;
    public static int MusicVolume = 70, SoundFXVolume = 85;
    public static bool TutorialsEnabled = true;

    /// <summary>
    /// Each binding array holds key names as text, so a value like Left|A becomes {"Left", "A"}.
    /// Save writes back only the first entry of one-key actions and the first two entries of
    /// two-key actions, so those arrays need at least that many entries.
    /// </summary>
    public static string[] KeyAccept = { "Enter" };
    public static string[] KeyBack = { "Escape" };
    public static string[] KeyPause = { "P" };
    public static string[] KeyMoveLeft = { "Left", "A" };
    public static string[] KeyMoveRight = { "Right", "D" };
    public static string[] KeyMoveUp = { "Up", "W" };
    public static string[] KeyMoveDown = { "Down", "S" };
    public static string[] KeyBreakChain = { "Space" };
    public static string[] KeySwap = { "LShift", "RShift" };
    public static string[] KeyAddTimeSpecial = { "1", "J" };
    public static string[] KeyBombSpecial = { "2", "K" };
    public static string[] KeyShuffleSpecial = { "3", "L" };
    public static string[] KeyRotateCW = { "X" };
    public static string[] KeyRotateCCW = { "Z" };

    /// <summary>
    /// A relative path, so it resolves against the process's current directory.
    /// </summary>
    static string DataFile = "data/config.ccf";

    public static void Load()
    {
        if (!File.Exists(DataFile))
        {
            // Save only writes when the file already exists, so an empty file is created first to
            // let the defaults be written.
            File.Create(DataFile).Close();
            Save();
        }
        else
        {
            StreamReader ConfigFile = new StreamReader(DataFile);
            while (!ConfigFile.EndOfStream)
            {
                string NextLine = ConfigFile.ReadLine();
                // Tokens[0] is the setting name and the rest are values, so "Resolution 1024 768"
                // gives ResW 1024 and ResH 768. A blank line splits into one empty token that
                // matches no name, so the blank separators Save writes are skipped.
                string[] Tokens = NextLine.Split(' ');

                // Names are matched by prefix, and the checks are not exclusive, so each line is
                // tested against every name; a line with an unknown name leaves all fields
                // unchanged.
                if (Tokens[0].StartsWith("Resolution"))
                {
                    ResW = int.Parse(Tokens[1]);
                    ResH = int.Parse(Tokens[2]);
                }
                if (Tokens[0].StartsWith("Fullscreen"))
                {
                    // bool.Parse ignores case, so it reads back both the "true" Save writes here
                    // and the "True" that default formatting gives TutorialsEnabled.
                    Fullscreen = bool.Parse(Tokens[1]);
                }

                if (Tokens[0].StartsWith("MusicVolume"))
                {
                    MusicVolume = int.Parse(Tokens[1]);
                }
                if (Tokens[0].StartsWith("SoundFXVolume"))
                {
                    SoundFXVolume = int.Parse(Tokens[1]);
                }

                if (Tokens[0].StartsWith("TutorialsEnabled"))
                {
                    TutorialsEnabled = bool.Parse(Tokens[1]);
                }
               
                //Key settings
                if (Tokens[0].StartsWith("Accept"))
                {
                    // Splitting on '|' yields one array entry per bound key.
                    KeyAccept = Tokens[1].Split('|');
                }
                if (Tokens[0].StartsWith("Back"))
                {
                    KeyBack = Tokens[1].Split('|');
                }
                if (Tokens[0].StartsWith("Pause"))
                {
                    KeyPause = Tokens[1].Split('|');
                }
                if (Tokens[0].StartsWith("MoveLeft"))
                {
                    KeyMoveLeft = Tokens[1].Split('|');
                }
                if (Tokens[0].StartsWith("MoveRight"))
                {
                    KeyMoveRight = Tokens[1].Split('|');
                }
                if (Tokens[0].StartsWith("MoveUp"))
                {
                    KeyMoveUp = Tokens[1].Split('|');
                }
                if (Tokens[0].StartsWith("MoveDown"))
                {
                    KeyMoveDown = Tokens[1].Split('|');
                }
                if (Tokens[0].StartsWith("BreakChain"))
                {
                    KeyBreakChain = Tokens[1].Split('|');
                }
                if (Tokens[0].StartsWith("Swap"))
                {
                    KeySwap = Tokens[1].Split('|');
                }
                if (Tokens[0].StartsWith("AddTimeSpecial"))
                {
                    KeyAddTimeSpecial = Tokens[1].Split('|');
                }
                if (Tokens[0].StartsWith("BombSpecial"))
                {
                    KeyBombSpecial = Tokens[1].Split('|');
                }
                if (Tokens[0].StartsWith("ShuffleSpecial"))
                {
                    KeyShuffleSpecial = Tokens[1].Split('|');
                }
                if (Tokens[0].StartsWith("RotateCW"))
                {
                    KeyRotateCW = Tokens[1].Split('|');
                }
                if (Tokens[0].StartsWith("RotateCCW"))
                {
                    KeyRotateCCW = Tokens[1].Split('|');
                }
            }

            ConfigFile.Close();
        }

        //set keys
        ControlsPC.Initialize();
    }

    public static void Save()
    {
        if (File.Exists(DataFile))
        {
            // A StreamWriter opened on an existing path replaces its contents, so each Save
            // rewrites the whole file.
            StreamWriter ConfigFile = new StreamWriter(DataFile);

            ConfigFile.WriteLine("Resolution {0} {1}", ResW, ResH);
            ConfigFile.WriteLine("Fullscreen {0}", Fullscreen ? "true" : "false");
            // Blank lines only group the settings, and Load skips them.
            ConfigFile.WriteLine();
            ConfigFile.WriteLine("MusicVolume {0}", MusicVolume);
            ConfigFile.WriteLine("SoundFXVolume {0}", SoundFXVolume);
            ConfigFile.WriteLine();
            ConfigFile.WriteLine("TutorialsEnabled {0}", TutorialsEnabled);

            ConfigFile.WriteLine();
            ConfigFile.WriteLine("Accept {0}", KeyAccept[0]);
            ConfigFile.WriteLine("Back {0}", KeyBack[0]);
            ConfigFile.WriteLine("Pause {0}", KeyPause[0]);
            ConfigFile.WriteLine();
            // Two-key bindings are joined with '|' so that Load's split restores both entries.
            ConfigFile.WriteLine("MoveLeft {0}|{1}", KeyMoveLeft[0], KeyMoveLeft[1]);
            ConfigFile.WriteLine("MoveRight {0}|{1}", KeyMoveRight[0], KeyMoveRight[1]);
            ConfigFile.WriteLine("MoveUp {0}|{1}", KeyMoveUp[0], KeyMoveUp[1]);
            ConfigFile.WriteLine("MoveDown {0}|{1}", KeyMoveDown[0], KeyMoveDown[1]);
            ConfigFile.WriteLine();
            ConfigFile.WriteLine("BreakChain {0}", KeyBreakChain[0]);
            ConfigFile.WriteLine();
            ConfigFile.WriteLine("Swap {0}|{1}", KeySwap[0], KeySwap[1]);
            ConfigFile.WriteLine("AddTimeSpecial {0}|{1}", KeyAddTimeSpecial[0], KeyAddTimeSpecial[1]);
            ConfigFile.WriteLine("BombSpecial {0}|{1}", KeyBombSpecial[0], KeyBombSpecial[1]);
            ConfigFile.WriteLine("ShuffleSpecial {0}|{1}", KeyShuffleSpecial[0], KeyShuffleSpecial[1]);
            ConfigFile.WriteLine();
            ConfigFile.WriteLine("RotateCW {0}", KeyRotateCW[0]);
            ConfigFile.WriteLine("RotateCCW {0}", KeyRotateCCW[0]);
            ConfigFile.WriteLine();

            ConfigFile.Close();
        }
    }
}
