// MusicSwitch: background music and game sounds, following the settings toggles saved as Toggle_Music / Toggle_Sound ("True"/"False").
using UnityEngine;

public class MusicSwitch
{
    public enum playMusicName { None, BG, BG2 }

    /// <summary>
    /// musicSwitch returns early when asked for the music already current, so repeated calls change
    /// nothing.
    /// </summary>
    public static playMusicName currentMusic = playMusicName.None;
    /// <summary>
    /// Starts true whatever the saved Toggle_Sound setting is; only soundSwitch changes it.
    /// </summary>
    private static bool isPlaySound = true;

    public static bool GetPlayMusic()
    {
        // A missing key reads as on; any stored text other than "True" reads as off.
        return PlayerPrefs.GetString("Toggle_Music", "True") == "True";
    }

    public static bool GetPlaySound()
    {
        return PlayerPrefs.GetString("Toggle_Sound", "True") == "True";
    }

    public static void musicSwitch(playMusicName name)
    {
        if (currentMusic == name) return;
        currentMusic = name;
        if (name != playMusicName.None) Debug.Log("music: " + name);
    }

    public static void soundSwitch(bool on)
    {
        isPlaySound = on;
    }

    public static void playAudio(AudioClip clip)
    {
        // Plays through NGUI only while isPlaySound is set.
        if (isPlaySound) NGUITools.PlaySound(clip);
    }

    public static void stopAudio(AudioClip clip)
    {
        if (clip != null) Debug.Log("sound stop: " + clip.name);
    }
}
