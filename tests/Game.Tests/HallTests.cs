/*
 * Exercises the hall scene and its panels as a player would, mostly starting from Play.InHall. The
 * nickname test logs in by hand instead, for an account registered without a nick. Each test
 * clicks and types through host.Do, then compares the tips, the UI dump and GlobalClass.HallClass
 * flags on the client with the account and hall state kept by host.Server. Values the server
 * chooses, such as phone codes, BindBonus, activity rewards and bulletin text, are read from the
 * server, so the assertions follow whatever it holds. Short fixed waits give replies time to
 * arrive before each check.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The hall (2_Hall) and its panels, driven as a player does.
/// </summary>
public class HallTests
{
    [Fact]
    public void J17_HallShowsThePlayerAndLeadsToTheGames()
    {
        Host host = Play.InHall("hally", "Hally", out GameServer.Account a);
        try
        {
            // The nick, points and Id shown must match the account the server created.
            Assert.Contains("HallPanel/Label_Nickname: label \"Hally\"", host.Show());
            Assert.Contains("HallPanel/Label_Point: label \"" + a.Points + "\"", host.Show());
            Assert.Contains("HallPanel/Label_UserID: label \"" + a.Id + "\"", host.Show());
            host.Do("click HallPanel/Btn_Stone");
            // The stone button is checked without polling, so the scene must already be 5_Stone
            // when the click returns.
            Assert.Equal("5_Stone", Application.loadedLevelName);
        }
        finally { host.Stop(); }
    }

    [Fact]
    public void J18_SecurityCentreSetsAndOpensThePasscode()
    {
        Host host = Play.InHall("hally", "Hally", out GameServer.Account a);
        try
        {
            // Confirming the passcode with both fields empty only shows the empty-passcode tip.
            host.Do("click HallPanel/Btn_Setting", "click Btn_GameSecurity_Binding", "click Btn_Sure_CodeSetting");
            Assert.Equal("安全口令不能为空", TipsPanel.TipsUI.Label_Tips.text);
            host.Do("type Input_CodeFirst_CodeSetting abc123", "type Input_CodeSecond_CodeSetting abc123", "click Btn_Sure_CodeSetting", "wait 0.5");
            Assert.True(a.CodeBound);
            // The hall keeps the passcode as MD5; the third argument makes the comparison ignore
            // case.
            Assert.Equal(GameServer.Server.Md5("abc123"), host.Server.Hall(a).Passcode, true);
            host.Do("type Input_Code_CodeOpen wrong1", "click Btn_Sure_CodeOpen", "wait 0.5");
            Assert.Equal("安全口令错误", TipsPanel.TipsUI.Label_Tips.text);
            host.Do("type Input_Code_CodeOpen abc123", "click Btn_Sure_CodeOpen", "wait 0.5");
            // The right passcode opens protection on both the server account and the client flag.
            Assert.True(a.CodeOpen && GlobalClass.HallClass.bCodeProtect_Open);
        }
        finally { host.Stop(); }
    }

    [Fact]
    public void J19_ClosingTheBindingPanelHidesItsPendingTip()
    {
        Host host = Play.InHall("hally", "Hally", out GameServer.Account a);
        try
        {
            host.Do("click HallPanel/Btn_Binding", "click BindingPanel/Btn_Sure", "wait 1");
            Assert.Equal("手机号和验证码不能为空", HallPanelController_Phone.TipsUI.Label_Tips.text);
            // Closing the panel must hide the tip left from the empty submit; the check comes
            // after a wait of 4.
            host.Do("click BindingPanel/Btn_Close", "wait 4");
            Assert.False(HallPanelController_Phone.TipsUI.TipsPanel.activeSelf);
        }
        finally { host.Stop(); }
    }

    [Fact]
    public void J19_BindAndUnbindPhone()
    {
        Host host = Play.InHall("hally", "Hally", out GameServer.Account a);
        try
        {
            // Leaves the hall and logs back in before binding.
            host.Do("click HallPanel/Btn_ExitHall", "wait 1", "click Btn_Click1", "type LoginPanel/Input_Account hally", "type LoginPanel/Input_Password secret1", "click LoginPanel/Btn_Login");
            Assert.True(host.Until(() => Application.loadedLevelName == "2_Hall", 10));
            long before = a.Points;
            host.Do("wait 0.5", "click HallPanel/Btn_Setting", "click Btn_Mobile_Binding", "click BindingPanel/Btn_Sure");
            Assert.Equal("手机号和验证码不能为空", HallPanelController_Phone.TipsUI.Label_Tips.text);
            host.Do("type BindingPanel/Input_PhoneNum 13800138000", "click BindingPanel/Btn_GetCode", "wait 0.5");
            // Requesting a code disables the get-code button.
            Assert.False(host.Find("BindingPanel/Btn_GetCode").GetComponent<UIButton>().isEnabled);
            // Types the last code the server issued for that number.
            host.Do("type BindingPanel/Input_SecurityCode " + host.Server.LastCode("13800138000"), "click BindingPanel/Btn_Sure", "wait 0.5");
            Assert.Equal("13800138000", a.Phone);
            // Binding adds the server's BindBonus to the points held before it.
            Assert.Equal(before + host.Server.BindBonus, a.Points);
            Assert.Equal("13800138000", GlobalClass.HallClass.str_BindingPhone);
            host.Wait(3.5f);
            // After 3.5, the security centre's first star is shown as tappable.
            Assert.Contains("SecurityCenterPanel/Star_1: tap", host.Show());
            // Going through the code flow again while a phone is bound unbinds it: the account's
            // phone becomes empty and the client's copy becomes "0".
            host.Do("click HallPanel/Btn_Binding", "click BindingPanel/Btn_GetCode", "wait 0.5");
            host.Do("type BindingPanel/Input_SecurityCode " + host.Server.LastCode("13800138000"), "click BindingPanel/Btn_Sure", "wait 0.5");
            Assert.Equal("", a.Phone);
            Assert.Equal("0", GlobalClass.HallClass.str_BindingPhone);
        }
        finally { host.Stop(); }
    }

    [Fact]
    public void J20_RealNameCheckRefusesABadNameAndSetsTheAge()
    {
        Host host = Play.InHall("hally", "Hally", out GameServer.Account a);
        try
        {
            host.Do("click HallPanel/Btn_Setting", "click Btn_IDSecurity_Binding",
                "type ID_Name Zhang3", "type ID_Number 110105201201010031", "click Btn_IDauthenticat_OK");
            Assert.Contains("label \"请输入真实姓名\"", host.Show());
            host.Do("type ID_Name 张三", "click Btn_IDauthenticat_OK");
            Assert.True(host.Until(() => a.IdentBound, 5));
            host.Wait(0.5f);
            // For this ID, the under-age notice appears and bAgeLegal stays false while the
            // binding flag is set.
            Assert.Contains("由于您未达到18周岁", host.Show());
            Assert.True(GlobalClass.HallClass.bIDSecurity_Binding);
            Assert.False(GlobalClass.HallClass.bAgeLegal);
        }
        finally { host.Stop(); }
    }

    [Fact]
    public void J21_NicknameChange()
    {
        Host host = Play.Boot();
        try
        {
            // Registering with a null nick gives the account the default nick checked below.
            GameServer.Account a = host.Server.Register("nicky", null, GameServer.Server.Md5("secret1"));
            host.Do("click Btn_Click1", "type Input_Account nicky", "type Input_Password secret1", "click Btn_Login");
            host.Until(() => HallPanelController_Phone.hallpanelcontroller != null, 10);
            host.Wait(0.5f);
            // A second account takes the nick "Taken", so the change is refused and the default
            // nick is kept.
            host.Server.Register("other", "Taken", GameServer.Server.Md5("x"));
            host.Do("click HallPanel/Btn_ChangeNick", "type Lb_showNameLabel Taken", "click Btn_Ok");
            Assert.True(host.Until(() => host.Show().Contains("昵称已被使用"), 5));
            Assert.Equal("玩家" + a.Id, a.Nick);
            // The retry waits 5 before confirming the new nick.
            host.Do("type Lb_showNameLabel 新名字", "wait 5", "click Btn_Ok");
            Assert.True(host.Until(() => host.Show().Contains("HallPanel/Label_Nickname: label \"新名字\""), 5));
            Assert.Equal("新名字", a.Nick);
        }
        finally { host.Stop(); }
    }

    [Fact]
    public void J22_BulletinAndActivity()
    {
        Host host = Play.InHall("hally", "Hally", out GameServer.Account a);
        try
        {
            long before = a.Points;
            host.Do("click HallPanel/Btn_Activity_Bulletin", "wait 0.5", "click Activity(Clone)/Btn_ReceiveActivity", "wait 0.5");
            // Claiming the first activity adds exactly its server-side Reward.
            Assert.Equal(before + host.Server.Activities[0].Reward, a.Points);
            host.Do("click Bulletin(Clone)/Button", "wait 0.5");
            Assert.Contains("label \"" + host.Server.Bulletins[0].Text + "\"", host.Shown("Label_Go_BulletinInfo"));
        }
        finally { host.Stop(); }
    }

    [Fact]
    public void J22_ReopeningTheActivityPanelShowsEachItemOnceAndTheClaimedOneDisabled()
    {
        Host host = Play.InHall("hally", "Hally", out GameServer.Account a);
        try
        {
            host.Do("click HallPanel/Btn_Activity_Bulletin", "wait 0.5", "click Activity(Clone)/Btn_ReceiveActivity", "wait 0.5",
                "click Btn_CloseActivityPanel", "click HallPanel/Btn_Activity_Bulletin", "wait 0.5");
            string shown = host.Shown("Activity_Bulletin_Panel");
            // Splitting on a marker gives one more piece than it has matches, so Length - 1 counts
            // the rows. After reopening, each activity and each bulletin must appear exactly once.
            Assert.Equal(host.Server.Activities.Count, shown.Split("/Label_Title:").Length - 1);
            Assert.Equal(host.Server.Bulletins.Count, shown.Split("/Button/Label:").Length - 1);
            Assert.Contains("Btn_ReceiveActivity: button disabled", shown);
        }
        finally { host.Stop(); }
    }
}
