// Small working replacement of NGUI (stand-in): tweens (UITweener, TweenPosition, TweenScale), run in Update on the engine's Time.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public static UITweener current;
    public float duration = 1f, delay;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    float factor, waited;
    int dir = 1;

    public void AddOnFinished(EventDelegate.Callback call) => onFinished.Add(new EventDelegate(call));
    public void Play() => Play(true);
    public void PlayForward() => Play(true);
    public void Play(bool forward) { dir = forward ? 1 : -1; waited = 0f; enabled = true; }
    public void ResetToBeginning() { factor = dir > 0 ? 0f : 1f; waited = 0f; Sample(factor); }

    // Advances while enabled; at the end it applies the last value, switches off and runs onFinished.
    void Update()
    {
        if (waited < delay) { waited += Time.deltaTime; return; }
        factor += dir * (duration > 0f ? Time.deltaTime / duration : 1f);
        bool done = factor >= 1f || factor <= 0f;
        factor = System.Math.Clamp(factor, 0f, 1f);
        Sample(factor);
        if (!done) return;
        enabled = false;
        UIWidgetContainer.Raise(ref current, this, onFinished);
    }
    protected abstract void Sample(float f);
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void Sample(float f) => transform.localPosition = from + (to - from) * f;
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;
    protected override void Sample(float f) => transform.localScale = from + (to - from) * f;
}
