using System;
using System.Collections.Generic;
using LuaFramework;
using UnityEngine;

/// <summary>
/// Which of the project's scripts each scene and each prefab starts with, and the inspector
/// values the scripts need. Scenes and prefabs themselves are engine files and are not written: their
/// objects are blank placeholders that grow the children and widgets the scripts look up.
/// </summary>
public static partial class Scenes
{
    public static string ServerAddress;

    internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>
    {
        [Const.SenceName.Awake] = () =>
        {
            Make("UI Root");
            Make("GlobalPanel", typeof(GlobalPanel), typeof(GlobalUpdate));
            Make("GlobalPanel/UpdatePanel", typeof(UpdatePanel));
            Make("AndroidEvent", typeof(AndroidEvent)).GetComponent<AndroidEvent>().ServerAddress = ServerAddress;
            Make("GameManager", typeof(GameManager));
        },
        [Const.SenceName.Login] = () =>
        {
            Make("UI Root");
            Make("UI Root/ThirdLoginPanel", typeof(ThirdLoginPanel));
            Make("UI Root/LoginPanel", typeof(LoginPanel));
            Make("UI Root/PhoneLogin", typeof(PhoneLoginPanel));
            Make("UI Root/RegisterPanel", typeof(RegisterPanel));
            Make("UI Root/RegisterPanelOld", typeof(RegisterPanelOld));
            Make("UI Root/AnonymousTipsPanel", typeof(AnonymousTipsPanel));
            Make("LoginEvent", typeof(LoginEvent));
        },
    };

    static Scenes()
    {
        Hall();
        Jewel();
        Arena();
        Dice();
        Club();
        Pay();
    }

    static partial void Hall();
    static partial void Jewel();
    static partial void Arena();
    static partial void Dice();
    static partial void Club();
    static partial void Pay();

    /// <summary>
    /// Prefabs by the last part of their Resources path.
    /// </summary>
    internal static readonly Dictionary<string, Type[]> prefabs = new Dictionary<string, Type[]>
    {
        ["TipsPanel"] = new[] { typeof(TipsPanel) },
        ["LodingPanel"] = new[] { typeof(LodingPanel) },
    };

    public static void Build(string scene)
    {
        Action build;
        if (scenes.TryGetValue(scene, out build)) build();
        else Debug.LogError("host has no scene " + scene);
    }

    /// <summary>
    /// The children a prefab has beside those its scripts look up (buttons a panel's click handler
    /// tells apart by name), by the prefab's name; "path=text" also gives the child's label its text.
    /// </summary>
    internal static readonly Dictionary<string, string[]> children = new Dictionary<string, string[]>();

    public static GameObject Prefab(string path)
    {
        Type[] scripts;
        string[] parts;
        string name = path.Substring(path.LastIndexOf('/') + 1);
        bool known = prefabs.TryGetValue(name, out scripts) | children.TryGetValue(name, out parts);
        if (!known) return null;
        GameObject go = new GameObject(name) { IsPlaceholder = true };
        foreach (string part in parts ?? new string[0])
        {
            string[] pathText = part.Split('=');
            Transform child = go.transform.Find(pathText[0]);
            if (pathText.Length > 1) child.GetComponent<UILabel>().text = pathText[1];
        }
        foreach (Type script in scripts ?? new Type[0]) go.AddComponent(script);
        return go;
    }

    /// <summary>
    /// A placeholder scene object at PATH (its parent must exist) with the scripts on it, awoken
    /// once all of them are added, as a scene's objects are.
    /// </summary>
    internal static GameObject Make(string path, params Type[] scripts)
    {
        int slash = path.LastIndexOf('/');
        GameObject go = new GameObject(path.Substring(slash + 1)) { IsPlaceholder = true };
        go.SetActive(false);
        if (slash > 0) go.transform.parent = GameObject.Find(path.Substring(0, slash)).transform;
        foreach (Type script in scripts) go.AddComponent(script);
        go.SetActive(true);
        return go;
    }
}
