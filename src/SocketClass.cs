/*
 * Declares types shared across the client: packet structures built around a main and an assistant
 * command ID, callback delegates, and a command, message and view contract (ICommand, IController,
 * IMessage, IView). It also holds scene name constants and an enum of tracked statistics points.
 * Apart from the static buffer in TestProtol, nothing here keeps state; these are shapes that
 * other code fills and passes around.
 */
using UnityEngine;

using System;

using System.Net.Sockets;
using System.Runtime.InteropServices;

/// <summary>
/// A command pair together with its payload bytes.
/// </summary>
public struct AnalyseDataStruct
{
    public int MainID;
    public int AssistantID;
    public byte[] Data;
}

public delegate void ArgCallback(object args);

public struct BSFBLine
{
    public int iCount;
    public int iline;

    public int str_360OnLineLevel_Client;
}

public delegate void CallBack();
public delegate void Callback();

//支持的游戏场景名，这个名字用于LoadLevel用的。。实际上没有作用了
public static class Const
{
    public struct SenceName
    {
        public const string Awake = "0_Awake";
        public const string Login = "1_Login";
        public const string Hall = "2_Hall";
        public const string BSFB = "3_BSFB";
        public const string LZTB = "4_LZTB";
        public const string Stone = "5_Stone";
        public const string WXHH = "6_WXHH";
        public const string DiceGame = "DiceGame";
    }
}

public enum DisType
{
    Exception = 0,
    Disconnect = 1,
}

public interface ICommand
{
    void Execute(IMessage message);
}

/// <summary>
/// Registers command types under message names, and views under lists of command names.
/// </summary>
public interface IController
{
    void RegisterCommand(string messageName, Type commandType);
    void RegisterViewCommand(IView view, string[] commandNames);
    void ExecuteCommand(IMessage message);
    void RemoveCommand(string messageName);
    void RemoveViewCommand(IView view, string[] commandNames);
    bool HasCommand(string messageName);
}

public interface IEventListener
{
    /// <summary>
    /// The three payload slots default to null, so callers may pass fewer of them.
    /// </summary>
    bool HandleEvent(string eventName, object eventData1 = null, object eventData2 = null, object eventData3 = null);
}

public interface IMessage
{
    string Name { get; }
    object Body { get; set; }
    string Type { get; set; }
    string ToString();
}

public interface IView
{
    void OnMessage(IMessage message);
}

public struct LoginGameStruct
{
    /// <summary>
    /// ByValArray with SizeConst makes each array a fixed inline block of 64, 128 and 64 chars when
    /// the struct is marshalled.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
    public char[] szName;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
    public char[] Tml_SN;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
    public char[] szMD5Pass;
}

/// <summary>
/// Five 32-bit fields, so the header takes 20 bytes when it is laid out sequentially.
/// </summary>
public struct ServerPackHead
{
    public int h_DataLength;    //数据包长度
    public int h_MainID; //主命令
    public int h_AssistantID; //子命令
    public int version;//版本
    public int timestamp;//时间戳
}
//测试Lua解析封包
public static class TestProtol
{
    public static LuaInterface.LuaByteBuffer data;
}

//统计埋点，写在此文件里面是因为SOS市场服务器访问失败时访问sos封包协议
public enum statisticalPoint
{
    activate,
    login_enter,
    login_success,
    lhdb_enter,
    lhdb_chooseLine,
    lhdb_lineValue,
    lhdb_start,
    phone_bind,
    phone_getCode,
    wxhh_enter,
    dice_enter,
    arena_enter,
    login_award,
    guild_enter,
    vip_award,
    bank_enter,
    assist_receive,
    lhdb_giveupGuide,
    game_logout,
    show_shop,
    buy_success,
    wxhh_myrecord,
    wxhh_histroyrecord,

    dicegame_invitefriend,           //骰子游戏界面 邀请好友次数
    dicegame_club_invitefriend,      //骰子游戏房间内 邀请好友次数

    lhdb_sharevideo,                 //龙虎斗 分享游戏录像

    luaVersion                      //Lua版本，用于去除Lua版本
};
