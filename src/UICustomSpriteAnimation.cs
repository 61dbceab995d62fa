/*
 * Turns the time since Play into a frame index each frame while playing and writes it as the name
 * of the UISprite on the same object; Get reuses the component or adds one.
 */
using UnityEngine;

/// <summary>
/// Plays a sprite's frames (namePrefix + 1, 2 ...) at framesPerSecond, once or looping, and calls
/// back with the object when a single run ends.
/// </summary>
public class UICustomSpriteAnimation : MonoBehaviour
{
    public int framesPerSecond = 30;
    public bool loop = true;
    public string namePrefix = string.Empty;
    public int frameCount = 8;
    private ArgCallback callback;
    private float time;
    private bool playing;

    public static UICustomSpriteAnimation Get(GameObject go)
    {
        UICustomSpriteAnimation anim = go.GetComponent<UICustomSpriteAnimation>();
        return anim != null ? anim : go.AddComponent<UICustomSpriteAnimation>();
    }

    public void Play(ArgCallback argCallback = null)
    {
        callback = argCallback;
        time = 0;
        playing = true;
    }

    void Update()
    {
        if (!playing) return;
        time += Time.deltaTime;
        // At 30 frames per second, 0.1 s gives frame 3, so with frameCount 8 the sprite becomes
        // namePrefix + "4"; when looping, the modulo wraps the index back to 1.
        int frame = (int)(time * framesPerSecond);
        if (frame >= frameCount && !loop)
        {
            // Cleared before the callback, so the callback runs once per Play.
            playing = false;
            if (callback != null) callback(gameObject);
            return;
        }
        UISprite sprite = GetComponent<UISprite>();
        if (sprite != null) sprite.spriteName = namePrefix + (frame % frameCount + 1);
    }
}
