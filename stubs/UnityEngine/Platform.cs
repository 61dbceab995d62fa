// Stand-in for the Unity engine (Unity is not rebuilt): Debug, Time, Application, Screen, Input, SystemInfo, PlayerPrefs, Resources and assets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        static void Out(LogType t, object m) => Engine.Log?.Invoke(t, m?.ToString() ?? "Null");
        public static void Log(object m) => Out(LogType.Log, m);
        public static void LogWarning(object m) => Out(LogType.Warning, m);
        public static void LogError(object m) => Out(LogType.Error, m);
        public static void LogException(Exception e) => Out(LogType.Exception, e);
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum RuntimePlatform { OSXWebPlayer = 3, WindowsWebPlayer = 5, WindowsEditor = 7, Android = 11 }
    public enum FontStyle { Normal, Bold }

    public static class Application
    {
        /// <summary>
        /// Always reports Android, whereas Unity reports the platform the player actually runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static string persistentDataPath => Path.GetFullPath(Engine.PersistentRoot);
        public static string streamingAssetsPath => Path.GetFullPath(Engine.StreamingAssetsRoot);
        public static string loadedLevelName { get; internal set; } = "";
        public static int targetFrameRate { get; set; } = -1;
        public static void LoadLevel(string name) => Engine.pendingLevel = name;
        /// <summary>
        /// Only records the URL; Unity opens it in the system browser.
        /// </summary>
        public static void OpenURL(string url) => Engine.OpenedUrls.Add(url);
        static bool quitting;
        public static void Quit()
        {
            // The process keeps running: Quit sets a flag and sends OnApplicationQuit to each live
            // object, whereas Unity shuts the player down.
            Engine.QuitCalled = true;
            if (quitting) return;
            quitting = true;
            foreach (var g in Engine.Live()) Engine.Send(new[] { g }, "OnApplicationQuit", null, false);
            quitting = false;
        }
        public static void CancelQuit() => Engine.QuitCalled = false;
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1280 by 720, whereas Unity reports the real screen resolution.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class SystemInfo
    {
        /// <summary>
        /// A fixed string, whereas Unity gives an identifier of the actual device.
        /// </summary>
        public static string deviceUniqueIdentifier => "standin-device-0001";
    }

    public enum KeyCode { None = 0, Return = 13, Escape = 27, KeypadEnter = 271 }

    // No real input: only the keys that the host presses (Engine.KeysDown) are down, for one frame.
    public static class Input
    {
        public static Vector3 mousePosition => Vector3.zero;
        public static bool GetKeyDown(KeyCode k) => Engine.KeysDown.Contains(k);
        public static bool GetMouseButton(int b) => false;
    }

    // Kept in PersistentRoot/PlayerPrefs.json, read at first use and written on each change.
    public static class PlayerPrefs
    {
        internal static Dictionary<string, string> prefs;
        static string File => Path.Combine(Engine.PersistentRoot, "PlayerPrefs.json");
        static Dictionary<string, string> P
        {
            get
            {
                if (prefs != null) return prefs;
                try { prefs = JsonSerializer.Deserialize<Dictionary<string, string>>(System.IO.File.ReadAllText(File)); } catch { }
                return prefs ??= new Dictionary<string, string>();
            }
        }
        public static string GetString(string key, string def = "") => P.TryGetValue(key, out var v) ? v : def;
        public static void SetString(string key, string v) { P[key] = v ?? ""; Save(); }
        public static void SetFloat(string key, float v) { P[key] = v.ToString("R", System.Globalization.CultureInfo.InvariantCulture); Save(); }
        public static bool HasKey(string key) => P.ContainsKey(key);
        public static void DeleteKey(string key) { if (P.Remove(key)) Save(); }
        public static void DeleteAll() { P.Clear(); Save(); }
        public static void Save()
        {
            Directory.CreateDirectory(Engine.PersistentRoot);
            System.IO.File.WriteAllText(File, JsonSerializer.Serialize(P));
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; } = "";
        public byte[] bytes { get; internal set; } = new byte[0];
        public override string ToString() => text;
    }
    public class AudioClip : Object { }

    public static class Resources
    {
        internal static Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();

        public static Object Load(string path) => Load(path, null);
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        // An untyped Load cannot see the asset's kind: a text file gives a TextAsset, the Music folders a clip, the rest a prefab.
        public static Object Load(string path, Type t)
        {
            var text = new[] { "", ".txt", ".json", ".xml", ".bytes" }.Select(e => Path.Combine(Engine.ResourcesRoot, path + e)).FirstOrDefault(System.IO.File.Exists);
            t ??= text != null ? typeof(TextAsset) : path.Contains("Music") || path.Contains("Sound") ? typeof(AudioClip) : typeof(GameObject);
            if (cache.TryGetValue((path, t), out var o) && o) return o;
            string name = path.Split('/').Last();
            if (t == typeof(GameObject) || t == typeof(Object))
            {
                var g = Engine.BuildPrefab(path);
                // A path with no prefab gives an empty placeholder object, whereas Unity's
                // Resources.Load gives null.
                if (g == null) { Engine.assetDepth++; g = new GameObject(name) { IsPlaceholder = true }; Engine.assetDepth--; }
                o = g;
            }
            else if (t == typeof(TextAsset))
            {
                if (text == null) return null;
                var b = System.IO.File.ReadAllBytes(text);
                o = new TextAsset { text = System.Text.Encoding.UTF8.GetString(b).TrimStart('\uFEFF'), bytes = b, name = name };
            }
            else if (typeof(Component).IsAssignableFrom(t)) return (Load(path, typeof(GameObject)) as GameObject)?.GetComponent(t);
            else { o = (Object)Activator.CreateInstance(t, true); o.name = name; }
            return cache[(path, t)] = o;
        }
        /// <summary>
        /// Does nothing, whereas Unity frees assets that are no longer referenced.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }
}
