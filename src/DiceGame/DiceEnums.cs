// Message ids and codes of the dice game, the values its panels pair them with.
namespace DiceGame
{
    /// <summary>
    /// Ids of the old lobby (Panel_Login and its dialogs).
    /// </summary>
    public enum CMD
    {
        CreateRoom = 401,
        JoinPrivateRoom = 402,
        QuitGame = 403,
        ReLink = 404,
        ReLinkSendMsg = 404,
        GetPoint = 113,
        JoinRoom = 425,
    }

    /// <summary>
    /// Ids of a running match.
    /// </summary>
    public enum MessageID
    {
        MSG_GAME_SYN = 405,
        MSG_GAME_OUT = 406,
        MSG_GAME_BID = 407,
        MSG_GAME_START = 408,
        MSG_GAME_OPEN = 409,
    }

    public enum User_Command
    {
        Create_Room = 413,
    }

    public enum SocketMsgEnum
    {
        DICE_ROOM_ENTER = 412,
        DICE_ROOM_INVITE_SET = 420,
        DICE_ROOM_INVITE_QUERY = 421,
        DICE_ROOM_FIND_FRIEND = 5105,
        DICE_ROOM_INVITE_FIND_FRIEND_REQ = 5106,
        DICE_ROOM_INVITE_FIND_FRIEND_TO = 5107,
        WX_DICE_ROOM_INVITE_GUILDROOM = 5107,
    }

    public class DiceGameEnum
    {
        public enum SocketID
        {
            MONEY = 113,
            RELINK = 410,
            ENTER_PRIVATE_ROOM = 412,
            BACK_TO_HALL2 = 414,
            SEARCH_ROOM = 418,
            JOIN_DICE_GAME = 425,
        }
    }

    /// <summary>
    /// The shop's '%'-text messages.
    /// </summary>
    public enum e_MessageName
    {
        DiceOdds = 113,
        DiamondName = 150,
        LuckFakeGif = 151,
        BuyFakeGif = 152,
        DiamondExchange = 160,
    }

    public enum e_DicePropsStatus
    {
        Success,
        NotSuccess,
        NotPoints,
        NotOpen,
    }

    public enum MsgAlerBoxType
    {
        OkBtnAlert = 1,
    }

    /// <summary>
    /// Panel_DialogBox button states.
    /// </summary>
    public static class AlertType
    {
        public const int OK_Cancel = 2;
    }
}

namespace DiceCommon
{
    public class DiceCommonEnum
    {
        public enum SocketID
        {
            ANTI_ADDICTION = 1020,
            FRIEND_INVITESTS_MSG = 5108,
        }
    }
}
