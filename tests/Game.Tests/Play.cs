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
