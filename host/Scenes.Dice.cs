using System.Collections.Generic;

/// <summary>
/// The dice game (scene DiceGame, DiceGameController) and the children its and the bank's panel
/// prefabs are made with: the buttons the panels listen to and the rows and keys they clone.
/// </summary>
public static partial class Scenes
{
    static partial void Dice()
    {
        scenes[Const.SenceName.DiceGame] = () =>
        {
            Make("UI Root");
            Make("UI Root/UICamera");
            Make("DiceGameController", typeof(DiceGame.DiceGameController));
            Make("UI Root/PayChoicePanel", typeof(PayChoicePanel)); // the shop's score and VIP rows pay through it (PayController)
        };
        foreach (KeyValuePair<string, string[]> parts in DiceParts) children[parts.Key] = parts.Value;
    }

    /// <summary>
    /// The children the dice and bank panel prefabs are made with: the buttons the panels listen to,
    /// the rows and keys they clone and the children they take by index (first in their parent).
    /// </summary>
    static readonly Dictionary<string, string[]> DiceParts = new Dictionary<string, string[]>
    {
        ["Panel_RoomList"] = new[] { "Table/Item0/JoinRoomBtn", "CreateRoomBtn/Label", "Refresh_btn", "HelpBtn", "BackBtn", "ClearBtn", "Btn_NewBieSkip", "Btn_CloseSetting" },
        ["Panel_Login"] = new[] { "CreateRoomBtn", "JoinRoomBtn", "HelpBtn", "BackBtn", "AddBtn", "Btn_MyBank", "Btn_ClubDole" },
        ["Panel_CreateRoom"] = new[] { "CloseBtn", "Btn_Help", "Btn_NewBieSkip",
            "ShowRoom/Background/Checkmark", "ClubDole/Background/Checkmark", "PrivateRoom/Background/Checkmark" },
        ["Panel_JoinRoom"] = new[] { "EnterBtn", "CloseBtn" },
        ["Panel_JoinPrivateRoom"] = new[] { "EnterBtn", "PasteBtn", "CloseBtn" },
        ["Panel_RoomPassWord"] = new[] { "OK", "CloseBtn" },
        ["Panel_Help"] = new[] { "CloseBtn" },
        ["Panel_ModelHelp"] = new[] { "CloseBtn" },
        ["Panel_RoomLog"] = new[] { "Table/Item", "CloseBtn" },
        ["Panel_DoleLog"] = new[] { "CloseBtn" },
        ["Panel_InviteFriends"] = new[] { "Table/Item/InviteBtn", "CloseBtn", "RefreshBtn", "InviteClubBtn" },
        ["Panel_InviteTitle"] = new[] { "CloseBtn", "Btn_Cancle", "Btn_OK", "CopyBtn" },
        ["Panel_RoomSetting"] = new[] { "OK", "CloseBtn", "Btn_Help", "ModifyRoomBtn", "KickOpponent" },
        ["Panel_PointSetting"] = new[] { "KeyBoard/Sprite/Label", "CloseBtn", "AllInBtn/Label", "ClearBtn" },
        ["Panel_CallDice"] = new[] { "NumBtn/1/Label", "NumBtn/1/shade", "NumBtn/2/Label", "NumBtn/2/shade", "NumBtn/3/Label", "NumBtn/3/shade",
            "NumBtn/4/Label", "NumBtn/4/shade", "NumBtn/5/Label", "NumBtn/5/shade", "DicePoint/1/Label=1", "DicePoint/2/Label=2", "DicePoint/3/Label=3",
            "DicePoint/4/Label=4", "DicePoint/5/Label=5", "DicePoint/6/Label=6" },
        ["Panel_Guid"] = new[] { "Btn_NewBieSkip", "InviteBtn", "Owner/Result/1", "Owner/Result/2", "Owner/Result/3", "Owner/Result/4", "Owner/Result/5",
            "Opponent/Result/1", "Opponent/Result/2", "Opponent/Result/3", "Opponent/Result/4", "Opponent/Result/5", "Opponent/Name/Label" },
        ["Panel_PropShop"] = new[] { "Toggle_GameScore", "Toggle_GameVIP", "Toggle_GameProps", "Toggle_MyProps", "Btn_CloseProps" },
        ["Panel_BankDeposit"] = new[] { "DrawToggle", "AllMoneyBtn", "OKBtn", "Input", "CloseBtn" },
        ["Panel_BankDrawMoney"] = new[] { "OKBtn", "ModifyPassWordBtn", "AllMoneyBtn", "HelpBtn", "DepositToggle", "CloseBtn", "InputPoints/Num" },
        ["Panel_BankInputNum"] = new[] { "KeyBoard/Sprite/Label", "DeleteBtn", "CloseBtn" },
        ["Panel_BankModifyCode"] = new[] { "CloseBtn", "OKBtn", "ResetBtn" },
        ["Panel_BankResetCode"] = new[] { "CloseBtn", "OKBtn" },
    };
}
