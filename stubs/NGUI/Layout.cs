// Small working replacement of NGUI (stand-in): layout and scrolling (UIGrid, UIScrollView, SpringPanel, UITextList).
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
    public enum Arrangement { Horizontal, Vertical }
    public Arrangement arrangement;
    public float cellWidth = 200f, cellHeight = 200f;
    public int maxPerLine;
    public bool hideInactive = true, repositionNow;

    void Start() => Reposition();
    void Update() { if (repositionNow) { repositionNow = false; Reposition(); } }

    // Places the children in cells, in child order: rows left to right (Horizontal) or columns top down (Vertical).
    public void Reposition()
    {
        int i = 0;
        foreach (Transform t in transform)
        {
            if (hideInactive && !t.gameObject.activeSelf) continue;
            int line = maxPerLine > 0 ? i / maxPerLine : 0, cell = maxPerLine > 0 ? i % maxPerLine : i;
            float x = arrangement == Arrangement.Horizontal ? cell : line, y = arrangement == Arrangement.Horizontal ? line : cell;
            t.localPosition = new Vector3(x * cellWidth, -y * cellHeight, t.localPosition.z);
            i++;
        }
    }
}

public class UIScrollView : MonoBehaviour
{
    public enum ShowCondition { Always, OnlyIfNeeded, WhenDragging }
    public ShowCondition showScrollBars = ShowCondition.OnlyIfNeeded;
    public bool restrictWithinPanel = true;
}

// Moves its object towards target, then switches itself off.
public class SpringPanel : MonoBehaviour
{
    public Vector3 target;
    public float strength = 10f;

    void Update()
    {
        var p = transform.localPosition;
        var n = p + (target - p) * System.Math.Clamp(strength * Time.deltaTime, 0f, 1f);
        if ((n - target).magnitude < 0.01f) { n = target; enabled = false; }
        transform.localPosition = n;
    }
}

// Keeps the lines added and shows them on the label of its object.
public class UITextList : MonoBehaviour
{
    public int paragraphHistory = 100;
    readonly List<string> lines = new List<string>();

    public void Add(string text)
    {
        lines.Add(text);
        if (lines.Count > paragraphHistory) lines.RemoveAt(0);
        var l = NGUITools.Own<UILabel>(gameObject);
        if (l != null) l.text = string.Join("\n", lines);
    }
}
