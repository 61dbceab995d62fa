// Small working replacement of NGUI (stand-in): EventDelegate, UIEventListener and UICamera.Notify (how clicks reach objects).
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();
    readonly Callback cb;
    readonly MonoBehaviour target;
    readonly string methodName;

    public EventDelegate(Callback call) { cb = call; }
    public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }

    public void Execute()
    {
        if (cb != null) { cb(); return; }
        if (target == null) return;
        var m = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
        if (m == null) Debug.LogError("EventDelegate: no method " + methodName + " on " + target.GetType().Name);
        else m.Invoke(target, null);
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (var d in list.ToArray()) d?.Execute();
    }
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public VoidDelegate onClick;
    public BoolDelegate onPress;

    void OnClick() { onClick?.Invoke(gameObject); }
    void OnPress(bool pressed) { onPress?.Invoke(gameObject, pressed); }

    public static UIEventListener Get(GameObject go)
    {
        var l = go.GetComponent<UIEventListener>();
        if (l == null) l = go.AddComponent<UIEventListener>();
        return l;
    }
}

public class UICamera : MonoBehaviour
{
    // Sends the message to every script on go. A touch can't reach an object that is inactive, whose
    // collider is off or whose UIButton is disabled, so OnClick/OnPress are dropped there. A click
    // flips the object's toggle first, as it sits before the listeners on NGUI's prefabs, so the
    // click handlers read its new value.
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go == null || !go.activeInHierarchy) return;
        if (funcName == "OnClick" || funcName == "OnPress")
        {
            foreach (var c in NGUITools.All<Collider>(go)) if (!c.enabled) return;
            foreach (var b in NGUITools.All<UIButton>(go)) if (!b.isEnabled) return;
        }
        if (funcName == "OnClick") foreach (var t in NGUITools.All<UIToggle>(go)) t.Tap();
        go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }
}
