using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class ClubScratch
{
    readonly ITestOutputHelper log;
    public ClubScratch(ITestOutputHelper log) { this.log = log; }
    [Fact]
    public void Scratch()
    {
        var server = new GameServer.Server();
        server.Start();
        var club = new GameServer.Club { Id = 10001, Name = "龙腾" };
        club.Members.Add(new GameServer.ClubMember { A = server.Register("alice", "Alice", GameServer.Server.Md5("secret1")), Pos = 1 });
        club.Members.Add(new GameServer.ClubMember { A = server.Register("bob", "Bob", GameServer.Server.Md5("secret1")), Pos = 4 });
        server.Clubs.Add(club);
        server.Find("alice").Points = 100000;
        var errs = new System.Collections.Generic.List<string>();
        Host h = new Host("127.0.0.1:" + server.TcpPort, "http://127.0.0.1:" + server.HttpPort, Path.Combine(Path.GetTempPath(), "cs-" + Guid.NewGuid().ToString("N")));
        h.Start();
        UnityEngine.Engine.Log = (t, m) => { if (t != LogType.Log && t != LogType.Warning) errs.Add(m); };
        h.Do("click Btn_Click1", "type Input_Account alice", "type Input_Password secret1", "click Btn_Login");
        h.Until(() => Application.loadedLevelName == "2_Hall", 10);
        h.Do("wait 1", "click Btn_Club", "wait 1", "click Btn_ClubBulletin", "type Input_ClubBulletin 欢迎", "click Btn_UpdateClubBulletin", "wait 1");
        log.WriteLine("bulletin " + ClubPanel.ClubUI.Lb_ClubBulletin.text);
        h.Do("click Tg_ClubMember", "wait 0.5");
        log.WriteLine(h.Shown("MyClubPanel"));
        h.Do("click 1001/Btn_Modify", "wait 0.2");
        log.WriteLine(h.Shown("PostionSettingPanel"));
        h.Do("click PostionSettingInfo(Clone)/Tg_PositionSetting", "wait 0.2");
        log.WriteLine("pos " + GlobalClass.ClubClass.str_PositionID);
        var rows = Host.Objects().Where(g => g.name == "Tg_PositionSetting" && g.transform.parent.name.Contains("Clone")).ToList();
        UICamera.Notify(rows[1], "OnClick", null);
        h.Do("click Btn_PostionSetting", "wait 1");
        log.WriteLine("tip " + ClubTipsPanel.ClubTipsUI.Lb_ClubTips.text + " bobpos " + club.Members[1].Pos);
        h.Do("click Btn_CloseClubTips", "wait 1", "click Btn_Upgrade", "wait 1");
        log.WriteLine(h.Shown("ClubUpgradePanel"));
        h.Do("click Btn_UpgradeClub", "click ReceiveClubPanel/Btn_Receive_Contribution", "wait 1");
        log.WriteLine("tip " + ClubTipsPanel.ClubTipsUI.Lb_ClubTips.text + " level " + club.Level);
        h.Do("click Btn_CloseClubTips", "click Tg_ClubMember", "wait 0.5", "click Btn_OpenSearchMember", "type Input_NickName_Search Bo", "click Btn_SearchMember", "wait 0.5");
        log.WriteLine(h.Shown("MyClubPanel"));
        h.Do("click 1000/Btn_Modify", "wait 0.2", "click Btn_MemberSignOut", "click Btn_MemberSignOutTips", "wait 1");
        log.WriteLine("tip " + ClubTipsPanel.ClubTipsUI.Lb_ClubTips.text + " members " + club.Members.Count + " clubid " + GlobalClass.ClubClass.ClubID);
        h.Stop(); server.Stop();
        foreach (var e in errs) log.WriteLine("ERR " + e);
    }
}
