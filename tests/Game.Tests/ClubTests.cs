/*
 * Plays club scenarios against a GameServer.Server that each test starts and stops itself, running
 * one client session after another through Play. Every session gets a new Host with its own
 * temporary folder, logs in by account name and is stopped at the end, while the server keeps its
 * state between sessions. Checks read label texts from the panels' static UI references or from
 * the text the host shows. They then read the server's own records, such as members, points and
 * received messages.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The club, its grants and the chat (J41-J43), played by two accounts one after the other on one
/// server stand-in.
/// </summary>
public class ClubTests
{
    /// <summary>
    /// Points the host at the server's TCP and HTTP ports, with a unique folder so nothing one
    /// session writes is seen by the next. An unknown account is registered first, with its name
    /// capitalised as the display name ("bob" gives "Bob") and the MD5 of the shared password.
    /// </summary>
    static Host Enter(GameServer.Server server, string name)
    {
        Host host = new Host("127.0.0.1:" + server.TcpPort, "http://127.0.0.1:" + server.HttpPort,
            Path.Combine(Path.GetTempPath(), "club-tests-" + Guid.NewGuid().ToString("N")));
        host.Start();
        if (server.Find(name) == null) server.Register(name, char.ToUpper(name[0]) + name.Substring(1), GameServer.Server.Md5("secret1"));
        host.Do("click Btn_Click1", "type Input_Account " + name, "type Input_Password secret1", "click Btn_Login");
        host.Until(() => Application.loadedLevelName == "2_Hall", 10);
        host.Do("wait 1");
        return host;
    }

    /// <summary>
    /// The host is stopped even when a step throws, so a failed session does not leave its client
    /// running.
    /// </summary>
    static void Play(GameServer.Server server, string name, Action<Host> steps)
    {
        Host host = Enter(server, name);
        try { steps(host); }
        finally { host.Stop(); }
    }

    /// <summary>A club of alice with bob as a member, made on the server.</summary>
    static GameServer.Server ClubOfTwo()
    {
        // The caller must Stop this server. Position 1 is the owner's, as the transfer test
        // expects position 1 to pass to the member.
        var server = new GameServer.Server();
        server.Start();
        var club = new GameServer.Club { Id = 10001, Name = "龙腾" };
        club.Members.Add(new GameServer.ClubMember { A = server.Register("alice", "Alice", GameServer.Server.Md5("secret1")), Pos = 1 });
        club.Members.Add(new GameServer.ClubMember { A = server.Register("bob", "Bob", GameServer.Server.Md5("secret1")), Pos = 4 });
        server.Clubs.Add(club);
        return server;
    }

    [Fact]
    public void J41_CreateApplyAndApprove()
    {
        var server = new GameServer.Server();
        server.Start();
        try
        {
            Play(server, "alice", h =>
            {
                // An all-digit name is refused with the tip that a club name cannot be only
                // digits, before the real name is tried.
                h.Do("click Btn_Club", "wait 1", "click Btn_CreatClub", "type Input_ClubName 123", "click Btn_CreatMyClub", "wait 0.5");
                Assert.Equal("公会名称不能为纯数字", ClubTipsPanel.ClubTipsUI.Lb_ClubTips.text);
                h.Do("click Btn_CloseClubTips", "type Input_ClubName 龙腾", "click Btn_CreatMyClub", "wait 1", "click Btn_CloseClubTips", "wait 1");
                Assert.Contains("Lb_MyClubName: label \"龙腾\"", h.Shown("ClubInfoPanel"));
            });
            Play(server, "bob", h =>
            {
                h.Do("click Btn_Club", "wait 1", "click Btn_SearchClub", "type Input_ClubID 10001", "click Btn_Search", "wait 1");
                // The search result shows the club with one member out of twenty.
                Assert.Equal("龙腾(1/20)", ClubPanel.ClubUI.Lb_ClubName.text);
                h.Do("click Btn_JoinClub", "wait 1");
                Assert.Equal("已发送申请,等待会长审核", ClubTipsPanel.ClubTipsUI.Lb_ClubTips.text);
            });
            Play(server, "alice", h =>
            {
                h.Do("click Btn_Club", "wait 1", "click Tg_ApplicantionInfo", "wait 1");
                Assert.Contains("label \"Bob\"", h.Shown("ClubJoinInfo(Clone)"));
                h.Do("click ClubJoinInfo(Clone)/Btn_Yes", "wait 1");
                Assert.Equal("处理成功", ClubTipsPanel.ClubTipsUI.Lb_ClubTips.text);
                h.Do("click Btn_CloseClubTips", "wait 1");
                Assert.Equal("2/20", ClubPanel.ClubUI.Lb_MyClubMemberCount.text);
            });
            Assert.Equal(2, server.Clubs.Single().Members.Count);
            // Creating the club took ClubCost from the owner's starting points.
            Assert.Equal(server.StartPoints - server.ClubCost, server.Find("alice").Points);
        }
        finally { server.Stop(); }
    }

    [Fact]
    public void J42_OwnerDonatesMemberCollectsLogShowsBoth()
    {
        var server = ClubOfTwo();
        try
        {
            Play(server, "alice", h =>
            {
                // No amount is typed, so the 5000 donated is the panel's own amount.
                h.Do("click Btn_Club", "wait 1", "click Btn_ClubDole", "wait 0.5", "click Btn_Contribution", "click ReceiveClubPanel/Btn_Receive_Contribution", "wait 1");
                Assert.Equal("捐赠成功", ClubTipsPanel.ClubTipsUI.Lb_ClubTips.text);
                Assert.Equal("5000", ClubDolePanel.ClubDoleUI.Lb_ClubDole.text);
            });
            Play(server, "bob", h =>
            {
                h.Do("click Btn_Club", "wait 1", "click Btn_ClubDole", "wait 0.5", "click Btn_Receive", "wait 0.2");
                // The member has 4 collections left before collecting and 3 after.
                Assert.Equal("4", ReceiveClubNewPanel.ReceiveClubUI.Lb_times_Contribution.text);
                h.Do("click ReceiveClubNewPanel/Btn_Receive_Contribution", "wait 1");
                Assert.Equal("领取成功", ClubTipsPanel.ClubTipsUI.Lb_ClubTips.text);
                Assert.Equal("3", ClubDolePanel.ClubDoleUI.Lb_ReceiveDoleTimes.text);
                // A second collection fails with the tip that the relief fund is too small, since
                // the single donation of 5000 has been taken.
                h.Do("click Btn_CloseClubTips", "click Btn_Receive", "click ReceiveClubNewPanel/Btn_Receive_Contribution", "wait 1");
                Assert.Equal("救济金不够领取", ClubTipsPanel.ClubTipsUI.Lb_ClubTips.text);
                h.Do("click Btn_CloseClubTips", "click Btn_Log", "wait 1");
                string log = h.Shown("Panel_DoleLog");
                Assert.Contains("Bob领取了5000点", log);
                Assert.Contains("Alice捐赠了5000点", log);
                h.Do("click Panel_DoleLog/CloseBtn");
                Assert.DoesNotContain("Panel_DoleLog", h.Show());
            });
            // The member's points rose by exactly the 5000 collected.
            Assert.Equal(server.StartPoints + 5000, server.Find("bob").Points);
        }
        finally { server.Stop(); }
    }

    [Fact]
    public void J42_GrantTimesStopAtTheMaximum()
    {
        var server = ClubOfTwo();
        server.Clubs.Single().Level = server.ClubSetTimesLevel;
        try
        {
            Play(server, "alice", h =>
            {
                h.Do("click Btn_Club", "wait 1", "click Btn_ClubDole", "wait 0.5", "click Btn_Jurisdiction");
                // This clicks one more time than needed to reach the maximum. With a maximum of 10
                // and Times[0] at 3 that is 8 clicks, and the last must leave the count at the
                // maximum.
                h.Do(Enumerable.Repeat("click JurisdictionInfo(Clone)/Btn_Add#1", server.ClubMaxSetTimes - server.Clubs.Single().Times[0] + 1).ToArray());
                Assert.Contains("Lb_Times: label \"" + server.ClubMaxSetTimes + "\"", h.Shown("JurisdictionInfo(Clone)"));
                h.Do("click JurisdictionPanel/Btn_Setting", "wait 1");
                Assert.Equal("救济金领取次数设置保存成功", ClubTipsPanel.ClubTipsUI.Lb_ClubTips.text);
            });
            // The saved value is the maximum, not one above it.
            Assert.Equal(server.ClubMaxSetTimes, server.Clubs.Single().Times[0]);
        }
        finally { server.Stop(); }
    }

    [Fact]
    public void J43_ClubChatSeenByTheOtherMember()
    {
        var server = ClubOfTwo();
        try
        {
            Play(server, "bob", h =>
            {
                h.Do("click Btn_OpenChat", "wait 1", "click Btn_Send");
                // An empty send shows the tip asking for chat text.
                Assert.Equal("请输入聊天内容", TipsPanel.TipsUI.Label_Tips.text);
                h.Do("wait 1", "click PageClub", "type InputChar 大家好", "click Btn_Send", "wait 1");
                Assert.Contains("ChatText: label \"大家好\"", h.Shown("PanelChat2"));
                // Within the cooldown the send button counts down and sends nothing.
                h.Do("type InputChar 再说一句", "click Btn_Send", "wait 0.5");
                // The send button's label holds the cooldown's remaining seconds as a number.
                Assert.True(int.Parse(GameObject.Find("ChatPanel/ChatCont/PanelInput/textSend/Btn_Send/Label").GetComponent<UILabel>().text) > 0);
                // Message 5102 reached the server once, so the line typed during the cooldown was
                // not sent.
                Assert.Single(server.Received, r => r.Id == 5102);
            });
            Play(server, "alice", h =>
            {
                h.Do("click Btn_OpenChat", "wait 1", "click PageClub", "wait 1");
                string lines = h.Shown("PanelChat2");
                Assert.Contains("Name: label \"Bob\"", lines);
                Assert.Contains("ChatText: label \"大家好\"", lines);
                Assert.DoesNotContain("再说一句", lines);
            });
        }
        finally { server.Stop(); }
    }

    [Fact]
    public void J43_WorldChatCostsALoudspeaker()
    {
        var server = ClubOfTwo();
        // The owner gets one loudspeaker, enough for exactly one world message.
        server.Speakers[server.Find("alice")] = 1;
        try
        {
            Play(server, "alice", h =>
            {
                h.Do("click Btn_OpenChat", "wait 1", "click PageWorld", "type InputChar hello", "click Btn_Send", "wait 1.5");
                Assert.Contains("ChatText: label \"hello\"", h.Shown("PanelChat1"));
                // The input's placeholder now reports one loudspeaker per message and none left.
                Assert.Equal("[每次消耗1个喇叭，剩余0]", ClubChatInput().defaultText);
            });
            Assert.Equal(0, server.SpeakersOf(server.Find("alice")));
        }
        finally { server.Stop(); }
    }

    static UIInput ClubChatInput() => GameObject.Find("ChatPanel/ChatCont/PanelInput/textSend/InputChar").GetComponent<UIInput>();

    [Fact]
    public void ClubTipsShowTheirTextInTraditionalChinese()
    {
        var server = ClubOfTwo();
        // With Times[3] at 0 the member's collect attempt is refused, which produces the tip
        // checked below.
        server.Clubs.Single().Times[3] = 0;
        try
        {
            Play(server, "bob", h =>
            {
                // The language is a static global shared with later tests, so the finally restores
                // Simplified Chinese even when the assertion fails.
                GlobalClass.GameInfoForConfig.LanguageType = "繁体中文";
                try
                {
                    h.Do("click Btn_Club", "wait 1", "click Btn_ClubDole", "wait 0.5", "click Btn_Receive");
                    // This is the refusal tip, saying no relief collections are left this month,
                    // in Traditional Chinese script.
                    Assert.Equal("本月已無可領取救濟金次數！", ClubTipsPanel.ClubTipsUI.Lb_ClubTips.text);
                }
                finally { GlobalClass.GameInfoForConfig.LanguageType = "简体中文"; }
            });
        }
        finally { server.Stop(); }
    }

    [Fact]
    public void J41_OwnerPromotesBobToViceThenTransfersTheClubToHim()
    {
        var server = ClubOfTwo();
        try
        {
            Play(server, "alice", h =>
            {
                h.Do("click Btn_Club", "wait 1", "click Tg_ClubMember", "wait 0.5", "click 1001/Btn_Modify",
                    "click PostionSettingInfo(Clone)/Tg_PositionSetting#2", "click Btn_PostionSetting", "wait 1");
                Assert.Equal("成功设置职位", ClubTipsPanel.ClubTipsUI.Lb_ClubTips.text);
                // The member's row, named 1001, now shows the vice-president position.
                Assert.Contains("Lb_Position: label \"副会长\"", h.Shown("Grid/1001"));
                h.Do("click Btn_CloseClubTips", "click 1001/Btn_Modify", "click PostionSettingInfo(Clone)/Tg_PositionSetting#1", "click Btn_PostionSetting");
                // Choosing the owner's position for the member asks for confirmation of handing
                // over the presidency.
                Assert.Contains("确定转让会长吗？", h.Shown("Panel_DialogBox"));
                h.Do("click Panel_DialogBox/Btn_OK", "wait 1");
            });
            // Positions are in member order: the former owner is now vice president (2) and the
            // member holds position 1.
            Assert.Equal(new[] { 2, 1 }, server.Clubs.Single().Members.Select(m => m.Pos));
        }
        finally { server.Stop(); }
    }

    [Fact]
    public void J41_OwnerChoosesTheJoinRuleFromItsList()
    {
        var server = ClubOfTwo();
        try
        {
            Play(server, "alice", h =>
            {
                h.Do("click Btn_Club", "wait 1");
                // The popup shows the current rule, requiring review, out of its three choices: no
                // applications, requiring review and direct acceptance.
                Assert.Contains("popup \"需要审核\" of 禁止申请|需要审核|直接通过", h.Shown("UIP_JurisdictionControl"));
                h.Do("type UIP_JurisdictionControl 直接通过", "wait 1");
                Assert.Equal("入会申请条件修改成功", ClubTipsPanel.ClubTipsUI.Lb_ClubTips.text);
            });
            // Direct acceptance is the third choice, so it is stored as 2 and sent in message 1010
            // as verifyType "2".
            Assert.Equal(2, server.Clubs.Single().VerifyType);
            Assert.Single(server.Received, r => r.Id == 1010 && r.Fields["verifyType"] == "2");
        }
        finally { server.Stop(); }
    }

    [Fact]
    public void J43_OnTheClockALineSentAfterTheCooldownWithWaitGoesOut()
    {
        var server = ClubOfTwo();
        try
        {
            Play(server, "bob", h =>
            {
                h.Clock = true;
                // The second click falls in the cooldown and sends nothing. After the six-second
                // wait, the third click sends the line still in the input.
                h.Do("click Btn_OpenChat", "wait 1", "click PageClub", "type InputChar 大家好", "click Btn_Send", "wait 1",
                    "type InputChar 再说一句", "click Btn_Send", "wait 6", "click Btn_Send", "wait 1");
                Assert.Contains("ChatText: label \"再说一句\"", h.Shown("PanelChat2"));
            });
            // There are two 5102 messages: the first line and the line sent after the cooldown.
            Assert.Equal(2, server.Received.Count(r => r.Id == 5102));
        }
        finally { server.Stop(); }
    }
}
