using System;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

/// <summary>
/// The dice game (J34-J40) and the bank (J44), driven from the hall as a player does.
/// </summary>
public class DiceTests
{
    readonly ITestOutputHelper log;
    public DiceTests(ITestOutputHelper log) { this.log = log; }

    static Host EnterDice(string name = "dana")
    {
        Host host = Play.Boot();
        host.Server.Register(name, "Dana", GameServer.Server.Md5("secret1"));
        foreach (string c in new[] { "type LoginPanel/Input_Account " + name, "type LoginPanel/Input_Password secret1", "click LoginPanel/Btn_Login" })
            Console.Error.WriteLine(c + " -> " + host.Command(c));
        host.Wait(2);
        Console.Error.WriteLine(host.Show());
        Assert.True(host.Until(() => Application.loadedLevelName == "2_Hall", 10));
        host.Do("wait 1", "click Btn_Dice");
        Assert.True(host.Until(() => Application.loadedLevelName == "DiceGame", 10));
        host.Do("wait 1");
        return host;
    }

    [Fact]
    public void Explore()
    {
        Host host = EnterDice();
        try
        {
            log.WriteLine(host.Show());
        }
        finally { host.Stop(); }
    }
}
