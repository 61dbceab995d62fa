using System;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class ArenaTests
{
    readonly ITestOutputHelper log;
    public ArenaTests(ITestOutputHelper log) { this.log = log; }

    [Fact]
    public void Explore()
    {
        Host host = Play.Boot();
        try
        {
            host.Server.Register("alice", "Alice", GameServer.Server.Md5("secret1"));
            JsonEvent.getInstance().SendJsonMsg("account", "password", "alice", GameServer.Server.Md5("secret1"), 90);
            host.Do("wait 1");
            log.WriteLine("acc " + host.Server.Sessions[0].Account?.Nick);
            GlobalClass.HallClass.str_Hall_IntLevel = new[] { "1", "1", "100", "0", "0", "0", "5", "3" };
            GlobalClass.HallClass.str_BetCount = new[] { "100", "1000", "10000" };
            GlobalClass.UserInfo.str_Hall_totalScore = "10000";
            Application.LoadLevel("5_Stone");
            host.Do("wait 1");
            log.WriteLine(host.Show());
            host.Do("click Btn_Challenge(Clone)", "wait 0.2");
            log.WriteLine("---- after challenge click\n" + host.Show());
            host.Do("type Arena_Challenge3/Input_ArenaPassword 8888", "click Btn_Sure_ArenaPassword", "wait 0.5");
            log.WriteLine("---- after pw\n" + host.Show());
            host.Do("click Btn_ChallengeSure", "wait 0.5");
            log.WriteLine("---- after challenge\n" + host.Show());
            log.WriteLine("points " + host.Server.Accounts[0].Points);
            host.Do("click Toggle_Arena", "wait 0.2", "type Input_ArenaName  My Arena ", "type Input_ArenaPassword 12", "click Btn_ArenaSure", "wait 0.3");
            log.WriteLine("---- short pw\n" + host.Show());
            host.Do("wait 3", "type Input_ArenaPassword ", "type Input_Count 500", "click Btn_ArenaSure", "wait 0.5");
            log.WriteLine("---- created\n" + host.Show());
            log.WriteLine("points " + host.Server.Accounts[0].Points);
            host.Do("click Btn_MyArena", "wait 0.5");
            log.WriteLine("---- my\n" + host.Show());
            host.Do("click Btn_CloseStone", "wait 0.5");
            log.WriteLine("---- close\n" + host.Show());
        }
        finally { host.Stop(); }
    }
}
