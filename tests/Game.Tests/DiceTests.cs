using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The dice game (J34-J40) and the bank (J44), entered from the hall as a player does.
/// </summary>
public class DiceTests
{
    static Host EnterDice(out GameServer.Account account)
    {
        Host host = Play.Boot();
        account = host.Server.Register("dana", "Dana", GameServer.Server.Md5("secret1"));
        host.Do("click ThirdLoginPanel/Btn_Click1", "type LoginPanel/Input_Account dana", "type LoginPanel/Input_Password secret1", "click LoginPanel/Btn_Login");
        Assert.True(host.Until(() => Application.loadedLevelName == "2_Hall", 10));
        host.Do("wait 1", "click Btn_Dice");
        Assert.True(host.Until(() => Application.loadedLevelName == "DiceGame", 10));
        Await(host, "Panel_RoomList/Table/Item0/Label_RoomNumber");
        return host;
    }

    static void Await(Host host, string shown)
    {
        Assert.True(host.Until(() => host.Show().Contains(shown), 10), "not shown: " + shown);
    }

    [Fact]
    public void J34_J36_CreateRoomPlayAgainstTheInvitedBotAndReadTheLog()
    {
        Host host = EnterDice(out GameServer.Account dana);
        try
        {
            Assert.Contains("骰子机器人的房间", host.Shown("Panel_RoomList/Table"));
            host.Do("click Panel_RoomList/CreateRoomBtn", "type Panel_CreateRoom/RoomName a b!", "click Panel_CreateRoom/OK");
            Assert.Contains("房间名字只能是中文、字母和数字", host.Shown("Panel_DialogBox"));
            host.Do("type Panel_CreateRoom/RoomName Room1", "click Panel_CreateRoom/OK");
            Await(host, "Panel_Guid");
            host.Do("click Panel_Guid/Btn_NewBieSkip");
            Assert.Contains("label \"Room1\"", host.Shown("Panel_Main/RoomName"));
            host.Do("click Panel_Main/InviteFriendBtn");
            Await(host, "Panel_InviteFriends/Table/0/Label_UserID");
            host.Do("click Panel_InviteFriends/Table/0/InviteBtn");
            Await(host, "Panel_Main/Opponent/Name/Label: label \"骰子机器人\"");
            host.Do("click Panel_Main/ReadyBtn");
            Await(host, "Panel_Main/Owner/Result");
            host.Do("click Panel_Main/CallBtn", "click Panel_CallDice/NumBtn/2", "click Panel_CallDice/DicePoint/6");
            Assert.True(host.Until(() => host.Show().Contains("Panel_Main/Win:") || host.Show().Contains("Panel_Main/Opponent/Piont"), 10));
            if (!host.Show().Contains("Panel_Main/Win:")) host.Do("click Panel_Main/OpenBtn");
            Await(host, "Panel_Main/Win: label \"共");
            GameServer.DiceRoom room = host.Server.DiceRooms.Find(r => r.O == dana);
            Assert.Equal(10000 + 1000000, dana.Points + host.Server.DiceBot.Points);
            Assert.Equal(Math.Abs(dana.Points - 10000), room.Bet);
            host.Do("click Panel_Main/LogBtn");
            Await(host, "Panel_RoomLog/Table/1");
            Assert.Contains(dana.Points > 10000 ? "您击败了骰子机器人,获得100点" : "骰子机器人击败了您,损失100点", host.Shown("Panel_RoomLog/Table/1"));
        }
        finally { host.Stop(); }
    }

    [Fact]
    public void J44_WithdrawRefusesAWrongPasswordAndMovesThePoints()
    {
        Host host = EnterDice(out GameServer.Account dana);
        try
        {
            host.Server.BankOf(dana).Points = 5000;
            host.Do("click Panel_Login/Btn_MyBank");
            Await(host, "ProtectPoints: label \"5,000\"");
            host.Do("click Panel_BankDrawMoney/InputPoints",
                "click KeyBoard/2", "click KeyBoard/11", "click KeyBoard/11", "click KeyBoard/11", "click KeyBoard/12",
                "type Panel_BankDrawMoney/InputPassWord wrong", "click Panel_BankDrawMoney/OKBtn", "click Panel_DialogBox/Btn_OK");
            Await(host, "密码错误1次");
            Assert.Equal(10000, dana.Points);
            host.Do("type Panel_BankDrawMoney/InputPassWord secret1", "click Panel_BankDrawMoney/OKBtn", "click Panel_DialogBox/Btn_OK");
            Await(host, "取出成功");
            Assert.Contains("label \"3,000\"", host.Shown("Panel_BankDrawMoney/ProtectPoints"));
            Assert.Contains("label \"12,000\"", host.Shown("Panel_BankDrawMoney/UsedPoints"));
            Assert.Equal(12000, dana.Points);
        }
        finally { host.Stop(); }
    }
}
