using UnityEngine;

/// <summary>
/// Plays short sound clips from Resources.
/// </summary>
public class SoundMgr : Singleton<SoundMgr>
{
    public void PlayOneShot(Vector3 position, string dir, string file)
    {
        NGUITools.PlaySound(Resources.Load(dir + file) as AudioClip);
    }
}
