/*
 * Plays the assigned clip through NGUITools each time this component is enabled.
 */
using UnityEngine;

public class PlayAudioForEnable : MonoBehaviour
{
    public AudioClip playAudio;
    public bool playOnAwake = true;

    void OnEnable()
    {
        // An unassigned or destroyed clip tests false, and playOnAwake gates every enable.
        if (playOnAwake && playAudio)
        {
            NGUITools.PlaySound(playAudio);
        }
    }
}
