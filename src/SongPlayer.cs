/*
 * Loads five songs and plays them one after another in a loop. Initialize starts the first song
 * with repeat off. Update must be called regularly: it watches for the player going from Playing
 * to Stopped, then starts the next song, wrapping from the last song back to the first.
 */
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;

//music player

public class SongPlayer
{
    private const int TotalSongs = 5;
    static Song[] Songs;
    static int CurrentSong;

    static MediaState PreviousState;

    public static void Initialize(ContentManager Content)
    {
        Songs = new Song[TotalSongs];
        for (int i = 0; i < TotalSongs; ++i)
            Songs[i] = Content.Load<Song>("music/music" + (1 + i));
        MediaPlayer.Play(Songs[0]);
        // Starting from Stopped means the first Update cannot mistake the initial state for a
        // finished song.
        PreviousState = MediaState.Stopped;

        MediaPlayer.IsRepeating = false;
        MediaPlayer.IsShuffled = false;
    }

    public static void Update()
    {
        if (Songs == null)
            return;

        if (MediaPlayer.State == MediaState.Stopped && PreviousState == MediaState.Playing)
        {
            // With five songs, index 4 wraps to 0.
            if (CurrentSong + 1 == TotalSongs)
                CurrentSong = 0;
            else
                ++CurrentSong;
            MediaPlayer.Play(Songs[CurrentSong]);
        }

        PreviousState = MediaPlayer.State;
    }
}
