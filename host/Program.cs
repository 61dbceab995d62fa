using System;

/// <summary>
/// dotnet run --project host [-- --server HOST:PORT --web PROXYURL --log]: boots the game and reads
/// commands, one a line (show, click PATH, type PATH TEXT, wait SECONDS, send OBJECT METHOD [ARG], quit).
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string server = null, web = null;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--server") server = args[++i];
            else if (args[i] == "--web") web = args[++i];
            else if (args[i] == "--log") UnityEngine.Engine.Log = (type, text) => Console.Error.WriteLine(type + ": " + text);
        }
        Host host = new Host(server, web);
        host.Start();
        Console.Write(host.Show());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string output = host.Command(line);
            if (output == null) break;
            // What the phone received meanwhile (SMS and voice codes) reaches the player here.
            Console.Write(output + Phone.Inbox());
        }
        host.Stop();
        return 0;
    }
}
