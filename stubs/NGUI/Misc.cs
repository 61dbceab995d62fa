// Small working replacement of NGUI (stand-in): NGUITools, UIPlaySound and UISpriteAnimation.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class NGUITools
{
    // There is no audio device here: a played clip goes to the log, where runs can see it.
    public static void PlaySound(AudioClip clip) { if (clip != null) Debug.Log("NGUI sound: " + clip.name); }

    // The components of go itself, without making one on a stand-in prefab object.
    internal static IEnumerable<T> All<T>(GameObject go) where T : Component => go.GetComponentsInChildren<T>(true).Where(c => c.gameObject == go);
    internal static T Own<T>(GameObject go) where T : Component => All<T>(go).FirstOrDefault();
}

public class UIPlaySound : MonoBehaviour
{
    public AudioClip audioClip;
    public void Play() => NGUITools.PlaySound(audioClip);
}

// Steps the sprite of its object through frames (sprite names) at framesPerSecond.
public class UISpriteAnimation : MonoBehaviour
{
    public int framesPerSecond = 30;
    public bool loop = true;
    public List<string> frames = new List<string>();
    bool playing = true;
    float t;

    public bool isPlaying => playing;
    public void ResetToBeginning() { playing = true; t = 0f; Frame(0); }

    void Update()
    {
        if (!playing || framesPerSecond <= 0) return;
        t += Time.deltaTime;
        int i = (int)(t * framesPerSecond);
        if (i >= frames.Count && !loop) { playing = false; return; }
        if (frames.Count > 0) Frame(i % frames.Count);
    }
    void Frame(int i) { var s = NGUITools.Own<UISprite>(gameObject); if (s != null && i < frames.Count) s.spriteName = frames[i]; }
}
