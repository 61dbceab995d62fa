/*
 * Drives the dice game and the bank end to end through the client UI, against the test's own game
 * server (host.Server), whose accounts, rooms and received messages the tests read and change
 * directly. Each test starts with EnterDice, which registers an account, logs in, opens the dice
 * lobby and waits for the room list. It then sends click, type and wait commands through host.Do
 * and checks both the UI dump (Show or Shown) and server state such as DiceRooms, BankOf and
 * Received. Await and host.Until poll with a limit of 10, so UI changes that depend on server
 * replies are waited for instead of read at once. Every test stops its host in a finally block, so
 * a failed assertion still shuts the session down.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The dice game (J34-J40) and the bank (J44), entered from the hall as a player does.
/// </summary>
public class DiceTests
{
    /// <summary>
    /// Registers the account with the MD5 of its password, while the login screen is typed the
    /// plain password. The optional phone is passed to Register so the bank reset test can have a
    /// bound number. Each scene change is awaited by name before the next clicks are sent.
    /// </summary>
    static Host EnterDice(out GameServer.Account account, string phone = "")
    {
        Host host = Play.Boot();
        account = host.Server.Register("dana", "Dana", GameServer.Server.Md5("secret1"), phone);
        host.Do("click ThirdLoginPanel/Btn_Click1", "type LoginPanel/Input_Account dana", "type LoginPanel/Input_Password secret1", "click LoginPanel/Btn_Login");
        Assert.True(host.Until(() => Application.loadedLevelName == "2_Hall", 10));
        host.Do("wait 1", "click Btn_Dice");
        Assert.True(host.Until(() => Application.loadedLevelName == "DiceGame", 10));
        // Item0's room-number label is the point where lobby tests start, because it appears only
        // once the room list is filled.
        Await(host, "Panel_RoomList/Table/Item0/Label_RoomNumber");
        return host;
    }

    /// <summary>
    /// Polls the full UI dump until it contains the given text. On timeout, the failure message
    /// carries the whole dump and the play log, so the screen that failed can be read from the test
    /// output.
    /// </summary>
    static void Await(Host host, string shown)
    {
        Assert.True(host.Until(() => host.Show().Contains(shown), 10), "not shown: " + shown + "\n" + host.Show() + Play.Log);
    }

    // Creates a room from the room list and skips the owner's tutorial.
    static void CreateRoomAndSkipTheGuide(Host host, string name)
    {
        host.Do("click Panel_RoomList/CreateRoomBtn", "type Panel_CreateRoom/RoomName " + name, "click Panel_CreateRoom/OK");
        // Waits for the tutorial panel so that the skip click lands on it.
        Await(host, "Panel_Guid");
        host.Do("click Panel_Guid/Btn_NewBieSkip");
    }

    // Drops the connection and logs a second player, Eve, into the dice lobby.
    static void DropAndEnterAsEve(Host host)
    {
        // The second account is registered before the drop, so it exists when its login is typed.
        host.Server.Register("eve", "Eve", GameServer.Server.Md5("secret1"));
        // An exception disconnect brings up the dialog awaited next. Confirming it returns to
        // 1_Login, and the login is typed only once the socket reports connected again.
        SocketWork.PySocket.CloseSocket(DisType.Exception);
        Await(host, "您已断线");
        host.Do("click Panel_DialogBox/Btn_Yes");
        Assert.True(host.Until(() => Application.loadedLevelName == "1_Login" && SocketWork.PySocket.IsConnect(), 10));
        host.Do("wait 0.5", "click ThirdLoginPanel/Btn_Click1", "type LoginPanel/Input_Account eve", "type LoginPanel/Input_Password secret1", "click LoginPanel/Btn_Login");
        Assert.True(host.Until(() => Application.loadedLevelName == "2_Hall", 10));
        host.Do("wait 1", "click Btn_Dice");
        Await(host, "Panel_RoomList/Table/Item0/Label_RoomNumber");
    }

    [Fact]
    public void J34_J36_CreateRoomPlayAgainstTheInvitedBotAndReadTheLog()
    {
        Host host = EnterDice(out GameServer.Account dana);
        try
        {
            // The bot's room is already listed before the player creates any room.
            Assert.Contains("骰子机器人的房间", host.Shown("Panel_RoomList/Table"));
            // A name with a space and '!' is refused with a dialog, and the create panel stays
            // open for the corrected name.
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
            // Finds the room the player owns through its O member and assigns five sixes to its CD
            // before the first call.
            GameServer.DiceRoom room = host.Server.DiceRooms.Find(r => r.O == dana);
            room.CD = new[] { 6, 6, 6, 6, 6 };
            // The player calls a count of 2 on face 6.
            host.Do("click Panel_Main/CallBtn", "click Panel_CallDice/NumBtn/2", "click Panel_CallDice/DicePoint/6");
            // The bot raises to 3 x 6: the call picker preselects 4, the lowest count it shows, with every face.
            Await(host, "Panel_Main/Opponent/Piont: label \"3 个 6\"");
            // Reopens the call picker after the bot's raise and checks which counts it still
            // offers.
            host.Do("click Panel_Main/CallBtn");
            Assert.Contains("NumBtn/4: button disabled", host.Shown("Panel_CallDice"));
            host.Do("click Panel_CallDice/DicePoint/1");
            // Face 1 with the preselected count 4 is the call that ends the round, shown by the
            // result label.
            Await(host, "Panel_Main/Win: label \"共");
            // After the preselected count 4 and face 1, the room's Bid reads 41.
            Assert.Equal(41, room.Bid);
            // The round only moves points between the two sides: the balances must sum to 10000 +
            // 1000000, and the player's change must equal the room's Bet. For example, a player
            // ending at 9900 means a Bet of 100.
            Assert.Equal(10000 + 1000000, dana.Points + host.Server.DiceBot.Points);
            Assert.Equal(Math.Abs(dana.Points - 10000), room.Bet);
            host.Do("click Panel_Main/LogBtn");
            Await(host, "Panel_RoomLog/Table/1");
            // Which log text is expected depends on whether the player's points rose above the
            // starting 10000.
            Assert.Contains(dana.Points > 10000 ? "您击败了骰子机器人,获得100点" : "骰子机器人击败了您,损失100点", host.Shown("Panel_RoomLog/Table/1"));
        }
        finally { host.Stop(); }
    }

    [Fact]
    public void J36_AfterADroppedConnectionTheLobbyTakesThePlayerBackToTheRoom()
    {
        Host host = EnterDice(out GameServer.Account dana);
        try
        {
            CreateRoomAndSkipTheGuide(host, "Room2");
            // Drops the connection while the player is inside Room2 as its owner.
            SocketWork.PySocket.CloseSocket(DisType.Exception);
            Await(host, "您已断线");
            host.Do("click Panel_DialogBox/Btn_Yes");
            Assert.True(host.Until(() => Application.loadedLevelName == "1_Login" && SocketWork.PySocket.IsConnect(), 10));
            host.Do("wait 0.5", "click ThirdLoginPanel/Btn_Click1", "type LoginPanel/Input_Account dana", "type LoginPanel/Input_Password secret1", "click LoginPanel/Btn_Login");
            Assert.True(host.Until(() => Application.loadedLevelName == "2_Hall", 10));
            host.Do("wait 1", "click Btn_Dice");
            // After logging back in, the dice button leads straight to Panel_Main of the same room
            // rather than to the room list.
            Await(host, "Panel_Main/RoomName");
            Assert.Contains("label \"Room2\"", host.Shown("Panel_Main/RoomName"));
        }
        finally { host.Stop(); }
    }

    [Fact]
    public void J44_WithdrawRefusesAWrongPasswordAndMovesThePoints()
    {
        Host host = EnterDice(out GameServer.Account dana);
        try
        {
            // Sets the bank balance on the server before the bank opens, so the screen reads
            // 5,000.
            host.Server.BankOf(dana).Points = 5000;
            host.Do("click Panel_Login/Btn_MyBank");
            Await(host, "ProtectPoints: label \"5,000\"");
            // Key 2, three presses of key 11 and then key 12 enter 2000, as the balances below
            // confirm: bank 5000 - 2000 = 3000 and points 10000 + 2000 = 12000.
            host.Do("click Panel_BankDrawMoney/InputPoints",
                "click KeyBoard/2", "click KeyBoard/11", "click KeyBoard/11", "click KeyBoard/11", "click KeyBoard/12",
                "type Panel_BankDrawMoney/InputPassWord wrong", "click Panel_BankDrawMoney/OKBtn", "click Panel_DialogBox/Btn_OK");
            // The wrong password is counted, and the player's points stay at 10000.
            Await(host, "密码错误1次");
            Assert.Equal(10000, dana.Points);
            // Only the password is retyped; the 2000 entered on the keypad is still in place for
            // the second try.
            host.Do("type Panel_BankDrawMoney/InputPassWord secret1", "click Panel_BankDrawMoney/OKBtn", "click Panel_DialogBox/Btn_OK");
            Await(host, "取出成功");
            Assert.Contains("label \"3,000\"", host.Shown("Panel_BankDrawMoney/ProtectPoints"));
            Assert.Contains("label \"12,000\"", host.Shown("Panel_BankDrawMoney/UsedPoints"));
            Assert.Equal(12000, dana.Points);
        }
        finally { host.Stop(); }
    }

    [Fact]
    public void J35_J38_AnInviteCopiesTheRoomCodeAndPastingItJoinsTheRoom()
    {
        Host host = EnterDice(out GameServer.Account dana);
        try
        {
            // Takes the first listed room and has the server send its invite straight to the
            // player's session.
            GameServer.DiceRoom botRoom = host.Server.DiceRooms[0];
            host.Server.Invite(host.Server.Sessions.Find(s => s.Account == dana), botRoom);
            Await(host, "Panel_InviteTitle/Label_RoomNum: label \"" + botRoom.Rid + "\"");
            host.Do("click Panel_InviteTitle/CopyBtn");
            Assert.Contains("房间号复制成功", host.Shown("Panel_DialogBox"));
            // Pressing enter on the empty join field must show the empty-password tip.
            host.Do("click Panel_DialogBox/Btn_OK", "click Panel_InviteTitle/Btn_Cancle", "click Panel_Login/JoinRoomBtn", "wait 0.1", "click Panel_JoinPrivateRoom/EnterBtn");
            Await(host, "Panel_JoinPrivateRoom/Input/Tips/Label: label \"房间密码不能为空!\"");
            // Paste uses the room code that the copy put on the clipboard and joins that room with
            // no further click.
            host.Do("click Panel_JoinPrivateRoom/PasteBtn");
            Await(host, "Panel_Main/RoomCode: label \"" + botRoom.Rid + "\"");
            // The joining player sits in the opponent seat, and the server records the player in
            // the room's C.
            Await(host, "Panel_Main/Opponent/Name/Label: label \"Dana\"");
            Assert.Contains("Panel_Main/RoomName: label \"" + botRoom.Name + "\"", host.Shown("Panel_Main"));
            Assert.Contains("1不能代替其它点数", host.Shown("Panel_Main/Label_NewBie"));
            Assert.Equal(dana, botRoom.C);
        }
        finally { host.Stop(); }
    }

    [Fact]
    public void J37_TheOwnerSetsTheStakeOnTheKeypadAndKicksTheOpponent()
    {
        Host host = EnterDice(out GameServer.Account dana);
        try
        {
            CreateRoomAndSkipTheGuide(host, "Room1");
            // Both balances are set to 2000000100, so the all-in value checked later can be
            // compared with holdings above 2,000,000,000.
            dana.Points = host.Server.DiceBot.Points = 2000000100;
            host.Do("click Panel_Main/InviteFriendBtn");
            Await(host, "Panel_InviteFriends/Table/0/Label_UserID");
            host.Do("click Panel_InviteFriends/Table/0/InviteBtn");
            Await(host, "Panel_Main/Opponent/Name/Label: label \"骰子机器人\"");
            host.Do("click Panel_Main/SettingBtn");
            Await(host, "Panel_RoomSetting/RoomName: label \"Room1\"");
            Assert.Contains("button enabled", host.Shown("Panel_RoomSetting/ModifyRoomBtn"));
            // Three clears, then keys 11 and 12, confirm a zero stake, which is refused with a
            // dialog.
            host.Do("click Panel_RoomSetting/ModifyRoomBtn", "click Panel_PointSetting/ClearBtn", "click Panel_PointSetting/ClearBtn", "click Panel_PointSetting/ClearBtn",
                "click KeyBoard/11", "click KeyBoard/12");
            Assert.Contains("设置点数要求大于0", host.Shown("Panel_DialogBox"));
            // After the dialog is dismissed, keys 5, 11, 11 and 12 leave the setting label at
            // 1500.
            host.Do("click Panel_DialogBox/Btn_OK", "click KeyBoard/5", "click KeyBoard/11", "click KeyBoard/11", "click KeyBoard/12");
            Assert.Contains("label \"1500\"", host.Shown("Panel_RoomSetting/Label_Point"));
            host.Do("click Panel_RoomSetting/OK");
            Await(host, "修改成功!");
            Assert.Contains("label \"1500\"", host.Shown("Panel_Main/InputRoomPoints"));
            GameServer.DiceRoom room = host.Server.DiceRooms.Find(r => r.O == dana);
            // The confirmed stake reaches the server as the room's Bet.
            Assert.Equal(1500, room.Bet);
            // Max bet when both hold billions: whole-number text (not "2E+09") that confirm takes.
            host.Do("click Panel_DialogBox/Btn_OK", "click Panel_Main/SettingBtn", "wait 0.5", "click Panel_RoomSetting/ModifyRoomBtn", "click Panel_PointSetting/AllInBtn", "click KeyBoard/12");
            // With both sides at 2000000100, the all-in label shows 2000000000, which is less than
            // either holding.
            Assert.Contains("label \"2000000000\"", host.Shown("Panel_RoomSetting/Label_Point"));
            // Kicking clears the room's C on the server and removes the opponent's name from the
            // UI dump.
            host.Do("click Panel_RoomSetting/KickOpponent", "click Panel_DialogBox/Btn_OK");
            Await(host, "踢出成功!");
            Assert.Null(room.C);
            Assert.DoesNotContain("Panel_Main/Opponent/Name", host.Show());
        }
        finally { host.Stop(); }
    }

    [Fact]
    public void J39_HelpRulesAndTheOwnersTutorial()
    {
        Host host = EnterDice(out GameServer.Account dana);
        try
        {
            // The lobby's and the login panel's help buttons open the same help panel, each with
            // its own title.
            host.Do("click Panel_RoomList/HelpBtn");
            Assert.Contains("帮助说明", host.Shown("Panel_Help/Title"));
            host.Do("click Panel_Help/CloseBtn", "click Panel_Login/HelpBtn");
            Assert.Contains("游戏规则", host.Shown("Panel_Help/Title"));
            host.Do("click Panel_Help/CloseBtn", "click Panel_RoomList/CreateRoomBtn");
            Assert.Contains("房间名称可以使用默认，也可以另行输入。", host.Shown("Panel_CreateRoom/Label_NewBie"));
            host.Do("click Panel_CreateRoom/Btn_Help");
            Assert.Contains("传统模式：每局由房主决定当局点数", host.Shown("Panel_ModelHelp/Label_Content"));
            // Closes the mode help and creates a room, so the owner's tutorial shows its first
            // step.
            host.Do("click Panel_ModelHelp/CloseBtn", "type Panel_CreateRoom/RoomName Room1", "click Panel_CreateRoom/OK");
            Await(host, "Panel_Guid/Label_NewBie: label \"单击房间号或者房间名可以进行复制。\"");
            // In the tutorial, the invite button seats a bot opponent whose name appears inside
            // Panel_Guid.
            host.Do("click Panel_Guid/InviteBtn");
            Await(host, "马上准备与机器人对战吧");
            Assert.Contains("Opponent/Name/Label: label \"机器人\"", host.Shown("Panel_Guid"));
            // Tapping the room name copies the name to Phone.Clipboard, and tapping the room code
            // copies the room's Rid as text.
            host.Do("click Panel_Main/RoomName");
            Assert.Equal("Room1", Phone.Clipboard);
            host.Do("click Panel_Main/RoomCode");
            Assert.Equal(host.Server.DiceRooms.Find(r => r.O == dana).Rid.ToString(), Phone.Clipboard);
        }
        finally { host.Stop(); }
    }

    [Fact]
    public void J44_DepositOnTheKeypadThenChangeAndResetTheBankPassword()
    {
        // Registers with a phone number, so the bank password reset at the end can be confirmed
        // with it.
        Host host = EnterDice(out GameServer.Account dana, "13800000000");
        try
        {
            host.Server.BankOf(dana).Points = 5000;
            // The hall's bank (Lua Panel_Bank_Ctrl, not in src) opens the deposit screen through Win_Bank.
            ((Win_Bank)UIMgr.GetInstance().AddNewWindow(new Client.UIScript.Intent(typeof(Win_Bank)))).ShowDepositPanel();
            Await(host, "Panel_BankDeposit/ProtectPoints: label \"5,000\"");
            // Keys 3, 11, 11, 11 and 12 enter 3000: bank 5000 + 3000 = 8000 and points 10000 -
            // 3000 = 7000.
            host.Do("click Panel_BankDeposit/Input", "click KeyBoard/3", "click KeyBoard/11", "click KeyBoard/11", "click KeyBoard/11", "click KeyBoard/12",
                "click Panel_BankDeposit/OKBtn", "click Panel_DialogBox/Btn_OK");
            Await(host, "存入成功！");
            Assert.Contains("label \"8,000\"", host.Shown("Panel_BankDeposit/ProtectPoints"));
            Assert.Contains("label \"7,000\"", host.Shown("Panel_BankDeposit/UsedPoints"));
            Assert.Equal(7000, dana.Points);
            // Opens the withdraw screen, then the password change. "abc" fails the new-password
            // format check and shows a tip in the panel.
            host.Do("wait 2", "click Panel_Login/Btn_MyBank", "click Panel_BankDrawMoney/ModifyPassWordBtn",
                "type Panel_BankModifyCode/InputOld secret1", "type Panel_BankModifyCode/InputNew abc", "type Panel_BankModifyCode/InputNew2 abc", "click Panel_BankModifyCode/OKBtn");
            Assert.Contains("新密码格式不正确", host.Shown("Panel_BankModifyCode/Tips"));
            host.Do("type Panel_BankModifyCode/InputNew bank123", "type Panel_BankModifyCode/InputNew2 bank123", "click Panel_BankModifyCode/OKBtn");
            Await(host, "修改密码成功!");
            // The server keeps the bank password as MD5 hex, compared here ignoring case.
            Assert.Equal(GameServer.Server.Md5("bank123"), host.Server.BankOf(dana).Pwd, StringComparer.OrdinalIgnoreCase);
            // Reset first shows a dialog about the bound phone. Confirming it opens the reset
            // panel, where the bound number is typed into InputOld.
            host.Do("click Panel_DialogBox/Btn_OK", "click Panel_BankDrawMoney/ModifyPassWordBtn", "click Panel_BankModifyCode/ResetBtn", "click Panel_DialogBox/Btn_OK");
            Assert.Contains("此账号已经绑定过手机", host.Shown("Panel_DialogBox"));
            host.Do("click Panel_DialogBox/Btn_Yes", "type Panel_BankResetCode/InputOld 13800000000", "type Panel_BankResetCode/InputNew newpass9",
                "type Panel_BankResetCode/InputNew2 newpass9", "click Panel_BankResetCode/OKBtn");
            Await(host, "重置成功,请牢记您的新口令!");
            Assert.Equal(GameServer.Server.Md5("newpass9"), host.Server.BankOf(dana).Pwd, StringComparer.OrdinalIgnoreCase);
        }
        finally { host.Stop(); }
    }

    [Fact]
    public void J40_TheShopListsTheServersPacksAndPaysForPointsAndVip()
    {
        Host host = EnterDice(out GameServer.Account dana);
        try
        {
            // The shop's packs come from the server; the points pack shows a price of 30 and 60000
            // points.
            host.Do("click Panel_Login/AddBtn");
            Await(host, "Props0/Grid/BuyScoreInfo(Clone)/Label_Prices: label \"价格：30元\"");
            Assert.Contains("label \"60000点数\"", host.Shown("Panel_PropShop/Props0/Grid"));
            host.Do("click Panel_PropShop/Toggle_GameVIP");
            Assert.Contains("label \"周卡VIP\"", host.Shown("Panel_PropShop/Props1/Grid"));
            // The VIP card is bought while Phone.Paid is still unset, so the server holds exactly
            // one unpaid order, for item "100".
            host.Do("click Panel_PropShop/Props1/Grid/BuyVIPInfo(Clone)/Btn_BuyVIP", "click PayChoicePanel/Btn_PayClick0", "wait 0.5");
            GameServer.Order vip = host.Server.Orders.Single();
            Assert.Equal(("100", dana, false), (vip.ItemId, vip.Account, vip.Paid));
            // From here the phone reports payment, so the points pack is credited: 10000 + 60000 =
            // 70000. The earlier VIP order stays unsettled.
            Phone.Paid = true;
            host.Do("click Panel_PropShop/Toggle_GameScore", "click Panel_PropShop/Props0/Grid/BuyScoreInfo(Clone)/Btn_BuyProps_Score", "click PayChoicePanel/Btn_PayClick0");
            Await(host, "Panel_PropShop/Label_Props_TotalScore: label \"70000\"");
            Assert.Equal(("1", 70000L, false), (host.Server.Orders[1].ItemId, dana.Points, vip.Settled));
            host.Do("click Panel_PropShop/Toggle_MyProps");
            // The props tab shows the lucky-card count the server starts accounts with.
            Assert.Contains("Label_LuckyAmount: label \"" + host.Server.StartLucky + "\"", host.Shown("Panel_PropShop/Props3"));
        }
        finally { host.Stop(); }
    }

    [Fact]
    public void J35_J36_AfterADropANewLoginListsTheRoomsAndShowsTheJoiningPlayer()
    {
        Host host = EnterDice(out GameServer.Account dana);
        try
        {
            // The first account leaves Room1 behind when the second account logs in after the
            // drop.
            CreateRoomAndSkipTheGuide(host, "Room1");
            DropAndEnterAsEve(host);
            Assert.Contains("骰子机器人的房间", host.Shown("Panel_RoomList/Table"));
            // The second account can still create its own room and invite the bot from the lobby.
            host.Do("click Panel_RoomList/CreateRoomBtn", "type Panel_CreateRoom/RoomName Room2", "click Panel_CreateRoom/OK");
            Await(host, "Panel_Main/RoomName");
            host.Do("click Panel_Main/InviteFriendBtn");
            Await(host, "Panel_InviteFriends/Table/0/Label_UserID");
            host.Do("click Panel_InviteFriends/Table/0/InviteBtn");
            Await(host, "Panel_Main/Opponent/Name/Label: label \"骰子机器人\"");
        }
        finally { host.Stop(); }
    }

    [Fact]
    public void J35_ASecondAccountsRoomShowsItsOwnOwnerAndRoomName()
    {
        Host host = EnterDice(out GameServer.Account dana);
        try
        {
            // Creating from the login panel goes through the room password panel; OK accepts what
            // it holds.
            host.Do("click Panel_Login/CreateRoomBtn");
            Await(host, "Panel_RoomPassWord/PassWord");
            host.Do("click Panel_RoomPassWord/OK");
            Await(host, "Panel_Main/Owner/Name/Label: label \"Dana\"");
            DropAndEnterAsEve(host);
            host.Do("click Panel_Login/CreateRoomBtn");
            Await(host, "Panel_RoomPassWord/PassWord");
            host.Do("click Panel_RoomPassWord/OK");
            // Finds the second account's room by its owner's nick, so its name can be compared
            // with the shown room name instead of the first room's.
            GameServer.DiceRoom room = host.Server.DiceRooms.Find(r => r.O.Nick == "Eve");
            Await(host, "Panel_Main/Owner/Name/Label: label \"Eve\"");
            Assert.Contains("label \"" + room.Name + "\"", host.Shown("Panel_Main/RoomName"));
        }
        finally { host.Stop(); }
    }

    [Fact]
    public void J38_OneTapOnTheRefuseToggleRefusesInvites()
    {
        Host host = EnterDice(out GameServer.Account dana);
        try
        {
            CreateRoomAndSkipTheGuide(host, "Room1");
            host.Do("click Panel_Main/InviteFriendBtn");
            // The refuse toggle starts off; one tap turns it on.
            Await(host, "Panel_InviteFriends/ToggleInvite: toggle off");
            host.Do("click Panel_InviteFriends/ToggleInvite");
            Assert.Contains("toggle on", host.Shown("Panel_InviteFriends/ToggleInvite"));
            // Turning it on makes the client send message 420 with inviteConfig "0".
            Assert.True(host.Until(() => host.Server.Received.Any(r => r.Id == 420 && r.Fields["inviteConfig"] == "0"), 5));
        }
        finally { host.Stop(); }
    }
}
