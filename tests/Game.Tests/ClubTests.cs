using System;
using System.IO;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class ClubTests
{
    readonly ITestOutputHelper log;
    public ClubTests(ITestOutputHelper log) { this.log = log; }

    [Fact]
    public void Explore()
    {
        Host host = Play.Boot();
        try
        {
            host.Server.Register("alice", "Alice", GameServer.Server.Md5("secret1"));
            host.Do("click Btn_Click1", "type Input_Account alice", "type Input_Password secret1", "click Btn_Login");
            host.Until(() => Application.loadedLevelName == "2_Hall", 10);
            host.Do("wait 1");
            log.WriteLine(host.Show());
            log.WriteLine(host.Do("click Btn_Club", "wait 1", "show"));
            log.WriteLine(host.Do("click Btn_CreatClub", "type Input_ClubName 123", "click Btn_CreatMyClub", "wait 1", "show"));
            log.WriteLine(host.Do("click Btn_CloseClubTips", "type Input_ClubName 龙腾", "click Btn_CreatMyClub", "wait 1", "show"));
            log.WriteLine(host.Do("click Btn_CloseClubTips", "wait 1", "show"));
        }
        finally { host.Stop(); }
    }
}
