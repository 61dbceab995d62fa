using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;

/// <summary>
/// Plays Unity's and the phone's part: builds the scenes from the table in Scenes, starts the
/// server stand-in on loopback (unless given another address), boots 0_Awake with the phone's
/// start-up call, runs frames and answers the typed commands.
/// </summary>
public class Host
{
    public GameServer.Server Server;
    private readonly string socketAddress;
    private readonly string proxyAddress;
    private readonly string dataFolder;

    /// <param name="socketAddress">host:port of a game server; null starts the stand-in.</param>
    /// <param name="proxyAddress">URL of the web service's proxy; null uses the stand-in's.</param>
    /// <param name="dataFolder">Where PlayerPrefs and downloads are kept.</param>
    public Host(string socketAddress = null, string proxyAddress = null, string dataFolder = null)
    {
        if (socketAddress == null || proxyAddress == null)
        {
            Server = new GameServer.Server();
            Server.Start();
        }
        this.socketAddress = socketAddress ?? "127.0.0.1:" + Server.TcpPort;
        this.proxyAddress = proxyAddress ?? "http://127.0.0.1:" + Server.HttpPort;
        this.dataFolder = dataFolder ?? Path.Combine(AppContext.BaseDirectory, "Persistent");
        ResetStatics();
    }

    /// <summary>
    /// Loads 0_Awake and plays the phone's GetUniqueSerialAndConnect, then runs until the socket is
    /// connected and the login scene is open.
    /// </summary>
    public void Start(string serial = "1-100-1", string serverName = "bsfb11")
    {
        Engine.Reset();
        HttpClient.DefaultProxy = new WebProxy(proxyAddress);
        Directory.CreateDirectory(dataFolder);
        Engine.ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");
        Engine.StreamingAssetsRoot = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        Engine.PersistentRoot = dataFolder;
        // The phone's language code 1001 is simplified Chinese; 86 its country code.
        Engine.PhoneLanguage = "1001#86";
        Scenes.ServerAddress = socketAddress;
        // The project's Lua scripts are not in it, so the edition's panels are the C# ones.
        GlobalClass.GameInfoForConfig.bUsingLuaPanel = false;
        Phone.Install(Server);
        Engine.SceneBuilder = Scenes.Build;
        Engine.PrefabBuilder = Scenes.Prefab;
        Engine.LoadScene(Const.SenceName.Awake);
        Frame();
        Engine.SendMessage("AndroidEvent", "GetUniqueSerialAndConnect",
            "{\"UniqueSerial\":\"" + serial + "\",\"ServerName\":\"" + serverName + "\"}");
        Until(() => SocketWork.PySocket.IsConnect() && Application.loadedLevelName == Const.SenceName.Login, 10);
        Wait(0.5f);
    }

    private static Dictionary<FieldInfo, object> statics;

    /// <summary>
    /// A host is a new launch of the game: the game's static fields get back the values they had
    /// before the first host in this process was made (the tests make many).
    /// </summary>
    private static void ResetStatics()
    {
        IEnumerable<FieldInfo> fields = typeof(GlobalClass).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            .Where(f => !f.IsLiteral && !f.IsInitOnly);
        if (statics == null)
        {
            statics = fields.ToDictionary(f => f, f => Copy(f.GetValue(null)));
            return;
        }
        foreach (KeyValuePair<FieldInfo, object> field in statics) field.Key.SetValue(null, Copy(field.Value));
    }

    /// <summary>
    /// A copy of an array or a collection, so what a run adds to it is not kept.
    /// </summary>
    private static object Copy(object value)
    {
        if (value is Array array) return array.Clone();
        Type type = value == null ? null : value.GetType();
        if (type != null && type.IsGenericType && value is System.Collections.IEnumerable)
        {
            ConstructorInfo copy = type.GetConstructors().FirstOrDefault(c => c.GetParameters().Length == 1 && c.GetParameters()[0].ParameterType.IsAssignableFrom(type));
            if (copy != null) return copy.Invoke(new[] { value });
        }
        return value;
    }

    public void Stop()
    {
        SocketWork.PySocket.CloseSocket(DisType.Disconnect);
        if (Server != null) Server.Stop();
    }

    /// <summary>
    /// Game time follows the wall clock (the interactive program): each frame waits for its moment,
    /// and frames that fell behind run at once. Off (the tests), frames run one after another.
    /// </summary>
    public bool Clock;
    private DateTime due;

    /// <summary>
    /// One frame; replies from the socket and the web are given a moment to arrive between frames.
    /// </summary>
    public void Frame()
    {
        Engine.Frame();
        Phone.Deliver();
        if (!Clock)
        {
            Thread.Sleep(2);
            return;
        }
        due = due == default(DateTime) ? DateTime.UtcNow : due.AddSeconds(Engine.FrameStep);
        TimeSpan ahead = due - DateTime.UtcNow;
        if (ahead > TimeSpan.Zero) Thread.Sleep(ahead);
    }

    public void Wait(float seconds)
    {
        for (int n = (int)Math.Ceiling(seconds / Engine.FrameStep - 1e-4); n > 0; n--) Frame();
    }

    /// <summary>
    /// Runs frames until the condition holds or the real time runs out.
    /// </summary>
    public bool Until(Func<bool> condition, double realSeconds)
    {
        DateTime end = DateTime.Now.AddSeconds(realSeconds);
        while (!condition())
        {
            if (DateTime.Now > end) return false;
            Frame();
        }
        return true;
    }

    /// <summary>
    /// Runs one typed command and returns what it prints; null for quit.
    /// </summary>
    public string Command(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return string.Empty;
        string rest = words.Length > 1 ? words[1] : string.Empty;
        try
        {
            switch (words[0])
            {
                case "show": return Show();
                case "click":
                    UICamera.Notify(Find(rest), "OnClick", null);
                    Frame();
                    return string.Empty;
                case "type":
                {
                    string[] parts = rest.Split(new[] { ' ' }, 2);
                    string text = parts.Length > 1 ? parts[1] : string.Empty;
                    GameObject go = Find(parts[0]);
                    UIPopupList popup = go.GetComponents<UIPopupList>().FirstOrDefault();
                    // On a popup list the text is the item tapped in its open list.
                    if (popup != null && !popup.items.Contains(text)) return "error: no item " + text + " in " + parts[0] + "\n";
                    if (popup != null) popup.value = text;
                    else go.GetComponent<UIInput>().value = text;
                    Frame();
                    return string.Empty;
                }
                case "key":
                    Engine.KeysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), rest, true));
                    Frame();
                    return string.Empty;
                case "wait":
                    Wait(float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture));
                    return string.Empty;
                case "send":
                {
                    string[] parts = rest.Split(new[] { ' ' }, 3);
                    Engine.SendMessage(parts[0], parts[1], parts.Length > 2 ? parts[2] : null);
                    Frame();
                    return string.Empty;
                }
                case "lua":
                    LuaFramework.GameManager.Lua["gm"] = LuaFramework.LuaHelper.GetGameManager();
                    return string.Join("\t", LuaFramework.GameManager.Lua.DoString(rest).Select(o => o == null ? "nil"
                        : o is bool b ? (b ? "true" : "false") : Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture))) + "\n";
                case "quit": return null;
                default: return "unknown command: " + words[0] + "\n";
            }
        }
        catch (LuaInterface.LuaException e)
        {
            return "lua error: " + e.Message + "\n";
        }
        catch (Exception e)
        {
            return "error: " + e.Message + "\n";
        }
    }

    /// <summary>
    /// The active object whose name or the end of whose path is PATH; PATH#N is the Nth of them (from 1),
    /// in the order show lists them.
    /// </summary>
    public GameObject Find(string path)
    {
        int hash = path.LastIndexOf('#'), n;
        if (hash < 0 || !int.TryParse(path.Substring(hash + 1), out n) || n < 1) n = 1;
        else path = path.Substring(0, hash);
        GameObject go = Objects().Where(g => PathOf(g) == path || PathOf(g).EndsWith("/" + path)).Skip(n - 1).FirstOrDefault();
        if (go == null) throw new ArgumentException("no active object " + path + (n > 1 ? " #" + n : string.Empty));
        return go;
    }

    public static IEnumerable<GameObject> Objects()
    {
        return Engine.Roots().SelectMany(Tree).Where(g => g.activeInHierarchy);
    }

    private static IEnumerable<GameObject> Tree(GameObject go)
    {
        yield return go;
        for (int i = 0; i < go.transform.childCount; i++)
            foreach (GameObject child in Tree(go.transform.GetChild(i).gameObject))
                yield return child;
    }

    public static string PathOf(GameObject go)
    {
        return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
    }

    /// <summary>
    /// The scene, then every active object that shows something.
    /// </summary>
    public string Show()
    {
        StringBuilder sb = new StringBuilder("scene " + Application.loadedLevelName + "\n");
        foreach (GameObject go in Objects())
        {
            List<string> shown = new List<string>();
            UILabel label = go.GetComponents<UILabel>().FirstOrDefault();
            if (label != null && !string.IsNullOrEmpty(label.text)) shown.Add("label \"" + label.text.Replace("\n", "\\n") + "\"");
            UIInput input = go.GetComponents<UIInput>().FirstOrDefault();
            if (input != null) shown.Add("input \"" + input.value + "\"");
            UIToggle toggle = go.GetComponents<UIToggle>().FirstOrDefault();
            if (toggle != null) shown.Add("toggle " + (toggle.value ? "on" : "off"));
            UIButton button = go.GetComponents<UIButton>().FirstOrDefault();
            if (button != null) shown.Add("button " + (button.isEnabled ? "enabled" : "disabled"));
            // What else a tap reaches: a click listener or a script with OnClick.
            if (button == null && go.GetComponents<MonoBehaviour>().Any(c => c is UIEventListener l ? l.onClick != null
                : c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Any(m => m.Name == "OnClick"))) shown.Add("tap");
            UIPopupList popup = go.GetComponents<UIPopupList>().FirstOrDefault();
            if (popup != null) shown.Add("popup \"" + popup.value + "\" of " + string.Join("|", popup.items));
            UISprite sprite = go.GetComponents<UISprite>().FirstOrDefault();
            if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName)) shown.Add("sprite \"" + sprite.spriteName + "\"");
            if (shown.Count > 0) sb.Append(PathOf(go)).Append(": ").Append(string.Join(", ", shown)).Append('\n');
        }
        return sb.ToString();
    }
}
