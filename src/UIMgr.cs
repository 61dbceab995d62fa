using System;
using System.Collections.Generic;
using Client.UIScript;
using UnityEngine;

/// <summary>
/// The stack of open windows (UIBaseWindow) under the scene's UI Root, and the drawing depth the
/// next panel takes.
/// </summary>
public class UIMgr
{
    private static UIMgr instance;
    private readonly List<UIBaseWindow> windows = new List<UIBaseWindow>();
    private GameObject uiRootWin;

    public int CurrentLayerNum { get; set; }

    public static UIMgr GetInstance()
    {
        return instance ?? (instance = new UIMgr());
    }

    /// <summary>
    /// The current scene's UI Root, which the windows' objects hang under.
    /// </summary>
    public GameObject UiRootWin
    {
        get
        {
            if (uiRootWin == null)
            {
                uiRootWin = GameObject.Find("UI Root");
            }
            return uiRootWin;
        }
    }

    /// <summary>
    /// Raises the shared depth by one and returns it, so what comes next is drawn above.
    /// </summary>
    public int UpDateCurrentLayerNum()
    {
        return ++CurrentLayerNum;
    }

    public void SetPanelDepth(GameObject go)
    {
        go.GetComponent<global::UIPanel>().depth = UpDateCurrentLayerNum();
    }

    /// <summary>
    /// Opens the window in place of the current one, which is hidden until it is on top again.
    /// </summary>
    public UIBaseWindow StartWindow(Intent intent)
    {
        UIBaseWindow current = GetCurrentWindow();
        if (current != null)
        {
            current.OnHide();
        }
        return AddNewWindow(intent);
    }

    /// <summary>
    /// Opens the window over the current one.
    /// </summary>
    public UIBaseWindow AddNewWindow(Intent intent)
    {
        UIBaseWindow window = (UIBaseWindow)Activator.CreateInstance(intent.WindowType);
        window.OnCreate(intent.WindowType.Name);
        windows.Add(window);
        window.OnResume();
        return window;
    }

    public UIBaseWindow GetCurrentWindow()
    {
        StopGoneWindows();
        return windows.Count == 0 ? null : windows[windows.Count - 1];
    }

    public T GetWindow<T>() where T : UIBaseWindow
    {
        StopGoneWindows();
        return (T)windows.Find(w => w is T);
    }

    /// <summary>
    /// Windows whose objects a scene load destroyed are stopped as DestroyWindow stops one, so
    /// their listeners and timers end with them.
    /// </summary>
    private void StopGoneWindows()
    {
        foreach (UIBaseWindow window in windows.FindAll(w => w.WinParent == null))
        {
            windows.Remove(window);
            window.OnStop();
        }
    }

    /// <summary>
    /// Closes the window; the one below it, if it was on top, shows again.
    /// </summary>
    public void DestroyWindow(UIBaseWindow window)
    {
        bool wasCurrent = window == GetCurrentWindow();
        windows.Remove(window);
        window.OnStop();
        UIBaseWindow current = GetCurrentWindow();
        if (wasCurrent && current != null)
        {
            current.OnResume();
        }
    }

    public void DestroyAllWindow()
    {
        while (windows.Count > 0)
        {
            UIBaseWindow window = windows[windows.Count - 1];
            windows.RemoveAt(windows.Count - 1);
            window.OnStop();
        }
        uiRootWin = null;
    }

    /// <summary>
    /// Hides the system message of every open window.
    /// </summary>
    public void HideSysMsg()
    {
        foreach (UIBaseWindow window in windows)
        {
            if (window.ContainUIPanel<Panel_SysMsg>())
            {
                window.GetUIPanel<Panel_SysMsg>().Hide();
            }
        }
    }
}
