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
}
