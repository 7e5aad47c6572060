/*
 * Keeps the music volume, sound-effect volume and tutorial flag as statics and persists them as
 * three bytes in a file inside an XNA storage container. On first run Load creates the file and
 * writes the current defaults; otherwise it reads the bytes back in Save's order.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.IO;

namespace Chains
{
    public class ConfigXbox
    {
        private static String DataFile = "config.ccf";

        public static byte MusicVolume = 70;
        public static byte SoundFXVolume = 85;
        public static bool TutorialsEnabled = true;

        public static void Load(ref StorageContainer Storage)
        {
            if (!Storage.FileExists(DataFile))
            {
                Storage.CreateFile(DataFile).Close();
                Save(ref Storage);
            }
            else
            {
                Stream ConfigFile = Storage.OpenFile(DataFile, FileMode.Open, FileAccess.Read);
                MusicVolume = (byte)ConfigFile.ReadByte();
                SoundFXVolume = (byte)ConfigFile.ReadByte();
                // Any byte other than 1 reads as false.
                TutorialsEnabled = ConfigFile.ReadByte() == 1;
                ConfigFile.Close();
            }
        }

        public static void Save(ref StorageContainer Storage)
        {
            // Writes only when the file exists, which is why Load creates it before calling Save.
            // Truncate clears the old bytes first.
            if (Storage.FileExists(DataFile))
            {

                Stream ConfigFile = Storage.OpenFile(DataFile, FileMode.Truncate, FileAccess.Write);
                ConfigFile.WriteByte(MusicVolume);
                ConfigFile.WriteByte(SoundFXVolume);
                ConfigFile.WriteByte(TutorialsEnabled ? (byte)1 : (byte)0);
                ConfigFile.Close();
            }
        }

    }
}
