// Small working replacement of NGUI (stand-in): widgets and panels (UIWidget, UILabel, UISprite, UITexture, UIPanel, UIFont).
using UnityEngine;

/// <summary>
/// These widgets only hold values; nothing is laid out, drawn or refreshed when a value changes,
/// unlike NGUI.
/// </summary>
public class UIWidget : MonoBehaviour
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }
    public Color color = Color.white;
    public Pivot pivot = Pivot.Center;
    public int depth, width = 100, height = 100;
    public Material material;
    public float alpha { get => color.a; set { var c = color; c.a = System.Math.Clamp(value, 0f, 1f); color = c; } }
}

public class UILabel : UIWidget
{
    public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }
    public string text = "";
    public int fontSize = 16, spacingY;
    public FontStyle fontStyle;
    public Overflow overflowMethod;
    [SerializeField] Font ttf; [SerializeField] UIFont bmf;
    // A label draws with one font: setting either kind drops the other.
    public Font trueTypeFont { get => ttf; set { ttf = value; if (value != null) bmf = null; } }
    public UIFont bitmapFont { get => bmf; set { bmf = value; if (value != null) ttf = null; } }
}

public class UISprite : UIWidget
{
    public string spriteName;
    [SerializeField] float fill = 1f;
    public float fillAmount { get => fill; set => fill = System.Math.Clamp(value, 0f, 1f); }
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

public class UIFont : MonoBehaviour { }

public class UIPanel : MonoBehaviour
{
    [SerializeField] float a = 1f;
    public int depth;
    public float alpha { get => a; set => a = System.Math.Clamp(value, 0f, 1f); }
}
