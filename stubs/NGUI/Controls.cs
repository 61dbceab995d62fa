// Small working replacement of NGUI (stand-in): controls (UIButton, UIToggle, UIInput, UIPopupList, UIProgressBar/UISlider/UIScrollBar).
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour
{
    // Runs a widget's event list with its static "current" set for the handlers.
    internal static void Raise<T>(ref T current, T self, List<EventDelegate> list) where T : class
    {
        var prev = current; current = self;
        try { EventDelegate.Execute(list); } finally { current = prev; }
    }
}

/// <summary>
/// Only the sprite swaps between normal and disabled in this stub; NGUI's UIButton also tints its
/// target's color and swaps sprites for hover and pressed, which this stub leaves out.
/// </summary>
public class UIButton : UIWidgetContainer
{
    public static UIButton current;
    public List<EventDelegate> onClick = new List<EventDelegate>();
    [SerializeField] bool on = true;
    [SerializeField] string normal, disabled;

    // Off means the collider is off too, so touches don't reach the object.
    public bool isEnabled
    {
        get => on;
        set { if (on == value) return; on = value; foreach (var c in NGUITools.All<Collider>(gameObject)) c.enabled = value; Show(); }
    }
    public string normalSprite { get { if (normal == null) normal = NGUITools.Own<UISprite>(gameObject)?.spriteName; return normal; } set { normal = value; Show(); } }
    public string disabledSprite { get => disabled; set { disabled = value; Show(); } }

    void Show()
    {
        var s = NGUITools.Own<UISprite>(gameObject);
        var n = !on && !string.IsNullOrEmpty(disabled) ? disabled : normalSprite;
        if (s != null && n != null) s.spriteName = n;
    }
    void OnClick() { if (on && current == null) Raise(ref current, this, onClick); }
}

public class UIToggle : UIWidgetContainer
{
    static readonly List<UIToggle> live = new List<UIToggle>();
    public static UIToggle current;
    public int group;
    public bool startsActive, optionCanBeNone;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    bool on, started;

    public bool value { get => on; set { if (!started) startsActive = value; Set(value); } }

    void Set(bool state)
    {
        if (on == state) return;
        if (state && group != 0)
            foreach (var t in live.ToArray()) if (t != this && t.group == group) t.Set(false);
        on = state;
        Raise(ref current, this, onChange);
    }
    void OnEnable() => live.Add(this);
    void OnDisable() => live.Remove(this);
    void Start() { started = true; Set(startsActive); }
    // A tap flips it (UICamera.Notify, before the object's other scripts hear the click), except that
    // an option of a group can't be switched off unless none is allowed.
    internal void Tap() { if (enabled && !(on && group != 0 && !optionCanBeNone)) value = !on; }
}

/// <summary>
/// There is no keyboard, caret or selection in this stub, unlike NGUI's UIInput, so the text
/// changes only when code sets value.
/// </summary>
public class UIInput : MonoBehaviour
{
    public enum InputType { Standard, AutoCorrect, Password }
    public enum Validation { None, Integer, Float, Alphanumeric, Username, Name, Password, InputLoudSpeaker, InputPhoneNumber, InputClubBulletin }
    public static UIInput current;
    public UILabel label;
    public Validation validation;
    public int characterLimit;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] string val = "", def;
    [SerializeField] InputType type;

    public InputType inputType { get => type; set { type = value; Show(); } }
    public string defaultText { get { Label(); return def; } set { Label(); def = value; Show(); } }
    // Text set here is what the player typed: it passes the validation and the limit, and onChange
    // runs (not again from a handler that rewrites the value).
    public string value
    {
        get => val;
        set
        {
            var v = Filter(value ?? "");
            if (v == val) return;
            val = v; Show();
            if (current == null) UIWidgetContainer.Raise(ref current, this, onChange);
        }
    }

    UILabel Label()
    {
        if (label == null) { label = GetComponentInChildren<UILabel>(); if (label != null && def == null) def = label.text; }
        return label;
    }
    void Show()
    {
        var l = Label();
        if (l != null) l.text = val == "" ? def ?? "" : type == InputType.Password ? new string('*', val.Length) : val;
    }

    string Filter(string s)
    {
        var b = new StringBuilder();
        foreach (char c in s)
        {
            int n = b.Length; char p = n > 0 ? b[n - 1] : ' ';
            bool az = c < 128 && char.IsLetter(c), d = c >= '0' && c <= '9';
            switch (validation)
            {
                case Validation.Integer: if (d || (c == '-' && n == 0)) b.Append(c); break;
                case Validation.Float: if (d || (c == '-' && n == 0) || (c == '.' && !b.ToString().Contains("."))) b.Append(c); break;
                case Validation.Alphanumeric: if (az || d) b.Append(c); break;
                case Validation.Username: if (az || d || c == '_') b.Append(char.ToLowerInvariant(c)); break;
                case Validation.Name:
                    if (char.IsLetter(c)) b.Append(p == ' ' ? char.ToUpperInvariant(c) : char.ToLowerInvariant(c));
                    else if ((c == ' ' && n > 0 && p != ' ') || c == '\'') b.Append(c);
                    break;
                case Validation.Password: if (c > ' ' && c < 127) b.Append(c); break;
                case Validation.InputPhoneNumber: if (d) b.Append(c); break;
                default: b.Append(c); break;
            }
        }
        return characterLimit > 0 && b.Length > characterLimit ? b.ToString(0, characterLimit) : b.ToString();
    }
}

/// <summary>
/// No popup opens on a click in this stub. NGUI's UIPopupList shows the items and sets value from
/// the one picked, but here only code sets value.
/// </summary>
public class UIPopupList : UIWidgetContainer
{
    public static UIPopupList current;
    public List<string> items = new List<string>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] string sel;
    // As NGUI's: every set of an item runs onChange, the same item again too (not from its own handler).
    public string value { get => sel; set { sel = value; if (value != null && current != this) Raise(ref current, this, onChange); } }
    public void AddItem(string text) => items.Add(text);
    public void Clear() => items.Clear();
}

/// <summary>
/// This stub only stores and clamps value. NGUI's progress bar also resizes its foreground widget
/// and moves its thumb, which this stub never draws.
/// </summary>
public class UIProgressBar : UIWidgetContainer
{
    public static UIProgressBar current;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] float v = 1f;
    public float value { get => v; set { value = System.Math.Clamp(value, 0f, 1f); if (v == value) return; v = value; Raise(ref current, this, onChange); } }
}

public class UISlider : UIProgressBar { }

public class UIScrollBar : UISlider { }
