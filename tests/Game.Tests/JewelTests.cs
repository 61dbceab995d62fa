using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

/// <summary>
/// The jewel game (3_BSFB) and its bonus stage (4_LZTB), driven from the login as a player does.
/// </summary>
public class JewelTests
{
    readonly ITestOutputHelper log;
    public JewelTests(ITestOutputHelper log) { this.log = log; }

    static Host EnterGame(out GameServer.Account a)
    {
        Host host = Play.Boot();
        a = host.Server.Register("jade", "Jade", GameServer.Server.Md5("secret1"));
        host.Do("click Btn_Click1", "type Input_Account jade", "type Input_Password secret1", "click Btn_Login");
        host.Until(() => Application.loadedLevelName == "2_Hall", 10);
        host.Do("wait 1", "click Btn_Start");
        host.Until(() => Application.loadedLevelName == "3_BSFB", 10);
        host.Do("wait 1.5");
        return host;
    }

    [Fact]
    public void Explore()
    {
        var lines = new System.Collections.Generic.List<string>();
        Engine.Log = (t, m) => { lock (lines) lines.Add(t + ": " + m); };
        Host host = EnterGame(out var a);
        try
        {
            log.WriteLine(host.Show());
            lock (lines) log.WriteLine(string.Join("\n", lines.Where(l => !l.StartsWith("Log")).TakeLast(60)));
        }
        finally { host.Stop(); }
    }
}
