using System;
using System.Collections.Concurrent;
using System.Threading;

/// <summary>
/// dotnet run --project host [-- --server HOST:PORT --web PROXYURL --log --config NAME=VALUE]: boots the game and reads
/// commands, one a line (show, click PATH, type PATH TEXT, key KEY, wait SECONDS, send OBJECT METHOD [ARG],
/// lua CODE, quit); game time follows the wall clock.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string server = null, web = null;
        System.Collections.Generic.List<string> configs = new System.Collections.Generic.List<string>();
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--server") server = args[++i];
            else if (args[i] == "--web") web = args[++i];
            else if (args[i] == "--config") configs.Add(args[++i]);
            else if (args[i] == "--log") UnityEngine.Engine.Log = (type, text) => Console.Error.WriteLine(type + ": " + text);
        }
        Host host = new Host(server, web) { Clock = true };
        // The edition's settings (GlobalClass.GameInfoForConfig), as the build of an edition fixes them.
        foreach (string config in configs)
        {
            string[] pair = config.Split('=', 2);
            System.Reflection.FieldInfo field = typeof(GlobalClass.GameInfoForConfig).GetField(pair[0]);
            field.SetValue(null, Convert.ChangeType(pair[1], field.FieldType, System.Globalization.CultureInfo.InvariantCulture));
        }
        host.Start();
        Console.Write(host.Show());
        // The game runs on the clock while the player types; a line runs when it comes.
        BlockingCollection<string> lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            string read;
            while ((read = Console.ReadLine()) != null) lines.Add(read);
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();
        while (!lines.IsCompleted)
        {
            string line, output = string.Empty;
            if (lines.TryTake(out line)) output = host.Command(line);
            else host.Frame();
            if (output == null) break;
            // What the phone received meanwhile (SMS and voice codes) reaches the player here.
            Console.Write(output + Phone.Inbox());
            // Application.Quit (not cancelled) ends the program, as it ends the app on the phone.
            if (!UnityEngine.Engine.QuitCalled) continue;
            Console.WriteLine("the game quit");
            break;
        }
        host.Stop();
        return 0;
    }
}
