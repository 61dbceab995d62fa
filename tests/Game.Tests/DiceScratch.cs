using System;
using System.IO;
using UnityEngine;
using Xunit;
public class DiceScratch
{
    static void Dump(Host h, string tag) => File.AppendAllText("/tmp/dx/out.txt", "==== " + tag + "\n" + h.Show() + "\n");
    [Fact]
    public void S1()
    {
        File.WriteAllText("/tmp/dx/out.txt", "");
        Host host = Play.Boot();
        var dana = host.Server.Register("dana", "Dana", GameServer.Server.Md5("secret1"));
        host.Do("click ThirdLoginPanel/Btn_Click1", "type LoginPanel/Input_Account dana", "type LoginPanel/Input_Password secret1", "click LoginPanel/Btn_Login");
        host.Until(() => Application.loadedLevelName == "2_Hall", 10);
        host.Do("wait 1", "click Btn_Dice");
        host.Until(() => host.Show().Contains("Panel_RoomList/Table/Item0/Label_RoomNumber"), 10);
        Dump(host, "lobby");
        try {
        var s = host.Server.Sessions.Find(x => x.Account == dana);
        host.Server.GetType().GetMethod("Invite", System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Instance).Invoke(host.Server, new object[]{ s, host.Server.DiceRooms[0]});
        host.Do("wait 1");
        Dump(host, "invite");
        host.Do("click Panel_InviteTitle/CopyBtn", "wait 1");
        Dump(host, "copied " + Phone.Clipboard);
        host.Do("click Panel_DialogBox/Btn_OK","click Panel_InviteTitle/Btn_Cancle", "click Panel_Login/JoinRoomBtn", "wait 1");
        Dump(host, "join");
        host.Do("click Panel_JoinPrivateRoom/EnterBtn", "wait 1");
        Dump(host, "empty");
        host.Do("click Panel_JoinPrivateRoom/PasteBtn", "wait 2");
        Dump(host, "pasted");
        } finally { host.Stop(); }
    }
    [Fact]
    public void S2()
    {
        File.WriteAllText("/tmp/dx/out2.txt", "");
        Host host = Play.Boot();
        var dana = host.Server.Register("dana", "Dana", GameServer.Server.Md5("secret1"));
        host.Do("click ThirdLoginPanel/Btn_Click1", "type LoginPanel/Input_Account dana", "type LoginPanel/Input_Password secret1", "click LoginPanel/Btn_Login");
        host.Until(() => Application.loadedLevelName == "2_Hall", 10);
        host.Do("wait 1", "click Btn_Dice");
        host.Until(() => host.Show().Contains("Panel_RoomList/Table/Item0/Label_RoomNumber"), 10);
        try {
        host.Do("click Panel_RoomList/CreateRoomBtn", "type Panel_CreateRoom/RoomName Room1", "click Panel_CreateRoom/OK", "wait 1", "click Panel_Guid/Btn_NewBieSkip","click Panel_Main/InviteFriendBtn", "wait 1", "click Panel_InviteFriends/Table/0/InviteBtn", "wait 1");
        File.AppendAllText("/tmp/dx/out2.txt", "==== room\n" + host.Show());
        host.Do("click Panel_Main/SettingBtn", "wait 1");
        File.AppendAllText("/tmp/dx/out2.txt", "==== setting\n" + host.Show());
        host.Do("click Panel_RoomSetting/ModifyRoomBtn", "wait 1");
        File.AppendAllText("/tmp/dx/out2.txt", "==== keypad\n" + host.Show());
        host.Do("click Panel_PointSetting/ClearBtn","click Panel_PointSetting/ClearBtn","click Panel_PointSetting/ClearBtn", "click KeyBoard/5", "click KeyBoard/11", "click KeyBoard/11", "click KeyBoard/12", "wait 1");
        File.AppendAllText("/tmp/dx/out2.txt", "==== keyed\n" + host.Show());
        host.Do("click Panel_RoomSetting/OK", "wait 1");
        File.AppendAllText("/tmp/dx/out2.txt", "==== ok\n" + host.Show());
        host.Do("click Panel_DialogBox/Btn_OK", "click Panel_Main/SettingBtn", "wait 1", "click Panel_RoomSetting/KickOpponent", "wait 1", "click Panel_DialogBox/Btn_OK", "wait 1");
        File.AppendAllText("/tmp/dx/out2.txt", "==== kick\n" + host.Show());
        } finally { host.Stop(); }
    }

    static Host Enter(string phone, out GameServer.Account dana)
    {
        Host host = Play.Boot();
        dana = host.Server.Register("dana", "Dana", GameServer.Server.Md5("secret1"), phone);
        host.Do("click ThirdLoginPanel/Btn_Click1", "type LoginPanel/Input_Account dana", "type LoginPanel/Input_Password secret1", "click LoginPanel/Btn_Login");
        host.Until(() => Application.loadedLevelName == "2_Hall", 10);
        host.Do("wait 1", "click Btn_Dice");
        host.Until(() => host.Show().Contains("Panel_RoomList/Table/Item0/Label_RoomNumber"), 10);
        return host;
    }
    static void D(Host h, string f, string tag) => File.AppendAllText(f, "==== " + tag + "\n" + string.Join("\n", Array.FindAll(h.Show().Split('\n'), l => !l.Contains("Panel_RoomList") && !l.Contains("Panel_Login/"))) + "\n");
    [Fact]
    public void S3()
    {
        string f = "/tmp/dx/out3.txt"; File.WriteAllText(f, "");
        Host host = Enter("13800000000", out var dana);
        try {
        host.Server.BankOf(dana).Points = 5000;
        ((Win_Bank)UIMgr.GetInstance().AddNewWindow(new Client.UIScript.Intent(typeof(Win_Bank)))).ShowDepositPanel();
        host.Do("wait 1"); D(host, f, "deposit");
        host.Do("click Panel_BankDeposit/OKBtn", "wait 1"); D(host, f, "empty");
        host.Do("click Panel_DialogBox/Btn_OK", "click Panel_BankDeposit/Input", "wait 1"); D(host, f, "keypad");
        host.Do("click KeyBoard/3", "click KeyBoard/11", "click KeyBoard/11", "click KeyBoard/11", "click KeyBoard/12", "click Panel_BankDeposit/OKBtn", "wait 1"); D(host, f, "confirm");
        host.Do("click Panel_DialogBox/Btn_OK", "wait 1"); D(host, f, "deposited");
        host.Do("wait 2", "click Panel_BankDeposit/DrawToggle", "wait 1"); D(host, f, "draw");
        host.Do("click Panel_BankDrawMoney/ModifyPassWordBtn", "wait 1"); D(host, f, "modify");
        host.Do("type Panel_BankModifyCode/InputOld secret1", "type Panel_BankModifyCode/InputNew abc", "type Panel_BankModifyCode/InputNew2 abc", "click Panel_BankModifyCode/OKBtn", "wait 1"); D(host, f, "short");
        host.Do("type Panel_BankModifyCode/InputNew bank123", "type Panel_BankModifyCode/InputNew2 bank123", "click Panel_BankModifyCode/OKBtn", "wait 1"); D(host, f, "changed " + host.Server.BankOf(dana).Pwd);
        host.Do("click Panel_DialogBox/Btn_OK", "click Panel_BankDrawMoney/ModifyPassWordBtn", "click Panel_BankModifyCode/ResetBtn", "wait 1"); D(host, f, "reset?");
        host.Do("click Panel_DialogBox/Btn_OK", "wait 1"); D(host, f, "bound");
        host.Do("click Panel_DialogBox/Btn_OK", "wait 1"); D(host, f, "resetpanel");
        host.Do("type Panel_BankResetCode/InputOld 13800000000", "type Panel_BankResetCode/InputNew newpass9", "type Panel_BankResetCode/InputNew2 newpass9", "click Panel_BankResetCode/OKBtn", "wait 1"); D(host, f, "reset " + host.Server.BankOf(dana).Pwd);
        } finally { host.Stop(); }
    }
    [Fact]
    public void S4()
    {
        string f = "/tmp/dx/out4.txt"; File.WriteAllText(f, "");
        Host host = Enter("", out var dana);
        try {
        host.Do("click Panel_RoomList/HelpBtn", "wait 1"); D(host, f, "help");
        host.Do("click Panel_Help/CloseBtn", "click Panel_Login/HelpBtn", "wait 1"); D(host, f, "help2");
        host.Do("click Panel_Help/CloseBtn", "click Panel_Login/AddBtn", "wait 2"); D(host, f, "shop");
        host.Do("click Panel_PropShop/Toggle_GameVIP", "wait 1"); D(host, f, "vip");
        host.Do("click Panel_PropShop/Toggle_GameProps", "wait 1"); D(host, f, "props");
        host.Do("click Panel_PropShop/Toggle_GameScore", "wait 1"); D(host, f, "score");
        host.Do("click Panel_PropShop/Btn_CloseProps", "click Panel_RoomList/CreateRoomBtn", "wait 1"); D(host, f, "create");
        host.Do("click Panel_CreateRoom/Btn_Help", "wait 1"); D(host, f, "modelhelp");
        host.Do("click Panel_ModelHelp/CloseBtn","type Panel_CreateRoom/RoomName Room1", "click Panel_CreateRoom/OK", "wait 1"); D(host, f, "guid");
        for (int i = 0; i < 6; i++) { host.Do("click Panel_Guid/InviteBtn", "wait 3"); D(host, f, "guid step " + i); }
        } finally { host.Stop(); }
    }
}
