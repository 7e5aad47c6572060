/*
 * Stores two tutorial flags per player as a two-byte binary file at PlayerDir plus "/settings"
 * inside a storage container. SaveSettings writes ControlsTutorialEnabled and then
 * GlobalTutorialsEnabled, one byte each, and LoadSettings reads them back in the same order.
 */
using Microsoft.Xna.Framework.Storage;
using System.IO;

public class PlayerSettings
{
    public static string SettingsName = "/settings";
    public static bool ControlsTutorialEnabled = true;
    public static bool GlobalTutorialsEnabled = true;

    public static void LoadSettings(ref StorageContainer Storage, string PlayerDir)
    {
        Stream PlayerFile = Storage.OpenFile((PlayerDir + SettingsName), FileMode.Open, FileAccess.Read);

        // each flag is stored as a single byte, 1 for true and 0 for false
        ControlsTutorialEnabled = PlayerFile.ReadByte() == 1;
        // ReadByte returns -1 past the end of the stream, so a missing byte reads as false.
        GlobalTutorialsEnabled = PlayerFile.ReadByte() == 1;
        PlayerFile.Close();
    }

    public static void SaveSettings(ref StorageContainer Storage, string PlayerDir)
    {
        Stream PlayerFile = Storage.OpenFile((PlayerDir + SettingsName), FileMode.OpenOrCreate, FileAccess.Write);

        PlayerFile.WriteByte(ControlsTutorialEnabled ? (byte)1 : (byte)0);
        PlayerFile.WriteByte(GlobalTutorialsEnabled ? (byte)1 : (byte)0);
        PlayerFile.Close();
    }
}
