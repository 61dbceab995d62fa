using System;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the program as a player does, through the host's commands.
/// </summary>
public static class Play
{
    /// <summary>
    /// A host booted into 1_Login with a stand-in of its own and fresh PlayerPrefs.
    /// </summary>
    /// <summary>
    /// The game's log since the last boot.
    /// </summary>
    public static readonly System.Text.StringBuilder Log = new System.Text.StringBuilder();

    /// <param name="configure">Sets the edition's configuration before the game starts.</param>
    public static Host Boot(Action configure = null)
    {
        Log.Clear();
        UnityEngine.Engine.Log = (type, text) => { lock (Log) Log.AppendLine(type + ": " + text); };
        Host host = new Host(dataFolder: Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N")));
        if (configure != null) configure();
        host.Start();
        return host;
    }

    /// <summary>
    /// A new player (password secret1) logged in by the account form and in the hall.
    /// </summary>
    public static Host InHall(string account, string nick, out GameServer.Account a)
    {
        Host host = Boot();
        a = host.Server.Register(account, nick, GameServer.Server.Md5("secret1"));
        host.Do("click Btn_Click1", "type LoginPanel/Input_Account " + account, "type LoginPanel/Input_Password secret1", "click LoginPanel/Btn_Login");
        Assert.True(host.Until(() => UnityEngine.Application.loadedLevelName == "2_Hall" && HallPanelController_Phone.hallpanelcontroller != null, 10), Log.ToString());
        host.Wait(0.5f);
        return host;
    }

    /// <summary>
    /// Runs the commands, one a line, and returns what the last one printed.
    /// </summary>
    public static string Do(this Host host, params string[] commands)
    {
        string output = string.Empty;
        foreach (string command in commands) output = host.Command(command);
        return output;
    }

    /// <summary>
    /// The lines of show that name an object at or below PATH.
    /// </summary>
    public static string Shown(this Host host, string path)
    {
        return string.Join("\n", host.Show().Split('\n').Where(l => l.Contains(path + ":") || l.Contains(path + "/")));
    }
}
