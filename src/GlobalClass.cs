/*
 * Holds the client's shared state as static fields, grouped into nested types by area:
 * configuration, user, server, login, hall, game, payment, feature switches, dice, club, sharing,
 * bank, ranking, sound and tasks. It also has a small lookup from error code to text. Other code
 * writes these fields and later reads them, so any field read before it is assigned still holds
 * its declared default or the language default (null, 0 or false). Only two members compute
 * anything: the ServicePassWord getter, which depends on GameInfoForConfig.UniqueSerialInfo being
 * filled first, and GlobalTips.GetDescription. Most grouping types are structs, but their static
 * members are reached through the type name and exist once per process.
 */
using UnityEngine;
using LitJson;

public class GlobalClass
{
    /// <summary>
    /// 服务器密钥
    /// </summary>
    public static string ServicePassWord
    {
        get
        {
            // Picks one of four constants by the third element of UniqueSerialInfo: below 140, 140
            // to 155, 156 to 169, or 170 and above. For example, 150 fails the first test and
            // passes the second, so the second constant is returned, while 170 falls through to
            // the last test. UniqueSerialInfo must already be assigned and hold at least three
            // elements, or this line throws (NullReferenceException or IndexOutOfRangeException).
            int nCountIndt = GlobalClass.GameInfoForConfig.UniqueSerialInfo[2];

            if (nCountIndt < 140)
            {
                return "SERVICE_KEY_PLACEHOLDER_1";
            }
            else if (nCountIndt >= 140 && nCountIndt < 156)
            {
                return "SERVICE_KEY_PLACEHOLDER_2";
            }
            else if (nCountIndt >= 156 && nCountIndt < 170)
            {
                return "SERVICE_KEY_PLACEHOLDER_3";
            }
            else if (nCountIndt >= 170)
            {
                return "SERVICE_KEY_PLACEHOLDER_4";
            }
            else
            {
                return string.Empty;
            }
        }
    }
    /// <summary> 是否转入后台错误发送服务器  </summary>
    public static bool bLoginErrorSendServer = false;
    /// <summary>
    /// Static, so it defaults to 0 and keeps its value across scenes for the whole process;
    /// canReconect likewise starts false and HeGameLoginHash starts null.
    /// </summary>
    public static int iLoginNum;
    public static bool canReconect;
    public static string HeGameLoginHash;
    /// <summary> 游戏信息 </summary>
    public struct GameInfoForConfig
    {
        /// <summary> 登录方式 </summary>
        public static int LoginMode;
        /// <summary> 唯一序列码  </summary>
        public static string UniqueSerial;
        /// <summary> 唯一序列码信息---根据UniqueSerial解析  </summary>
        public static int[] UniqueSerialInfo;
        /// <summary> 游戏语言 </summary>
        public static string LanguageType = "简体中文";
        /// <summary> 游戏Lua语言编码 </summary>
        public static string LanguageCode = "1001";
        /// <summary> 手机默认国家区号 </summary>
        public static string CurCountryCode = "86";
        /// <summary> Lua版本号  </summary>
        public static string LuaVersion;
        /// <summary> 是否IOS发行(0:无渠道；非0:有渠道) </summary>
        public static string IsRelease = "false";
        /// <summary> 控制更新 1：热更    0：不热更  </summary>
        public static int UpdateType = 1;
        /// <summary>
        /// Defaults to the four-letter text "null", not a null reference, so a test for "not set"
        /// must compare against that string. UpdateURL below uses the same default.
        /// </summary>
        public static string UpdateContent = "null";
        /// <summary>
        /// Null until a LitJson JsonData is assigned, so indexing it or reading Count before then
        /// throws. CountryCodeStr and CountryCodeCount next to it start as null and 0.
        /// </summary>
        public static JsonData CountryCodeJsonData = null;
        public static string CountryCodeStr;
        public static int CountryCodeCount;
        public static string UpdateURL = "null";
        /// <summary>
        /// 0不选 1 国内 2海外
        /// </summary>
        public static int ShowWay = 0;
        /// <summary>
        /// An int flag defaulting to 0, unlike the bool switches further down, so it is tested by
        /// value rather than as true or false.
        /// </summary>
        public static int registerNeedBind = 0;
        /// <summary>
        /// 退出类型 1只退出登陆 2退出游戏
        /// </summary>
        public static int QuitGameType = 0;
        /// <summary>
        /// 退出登陆 1不能退出游戏 2退出游戏
        /// </summary>
        public static int LogOutType = 0;
        /// <summary>
        /// 手机绑定登录时显示的额外提示信息
        /// </summary>
        public static string PhoneLoginTips = string.Empty;
        /// <summary>
        /// qq
        /// </summary>
        public static string QQ;
        /// <summary>
        /// 是否打开游戏注销
        /// </summary>
        public static bool isCheckBetLog = false;
        /// <summary>
        /// The update progress values start at zero. The file counts are ints, so a ratio like
        /// currentUpdateFiles / totalUpdateFiles in integer arithmetic truncates (3 / 4 gives 0)
        /// and throws DivideByZeroException while the total is still 0. totalUpdateFilesSize is a
        /// float and divides without that truncation.
        /// </summary>
        public static int progressPercentage = 0;//加载
        public static int totalUpdateFiles = 0;
        public static float totalUpdateFilesSize = 0;
        public static int currentUpdateFiles = 0;

        /// <summary>是否为有渠道客户端(调试版：false)</summary>
        public static string IsDebug = "False";
        /// <summary>用户登录方式(0为帐号，1为手机)</summary>
        public static int LoginWay = 1;
        /// <summary>按钮类型(1为 PNG ,2 为美术字)</summary>
        public static int ButtonType = 1;
        /// <summary>是否支持支付渠道(0 不支持，1支付宝，2微信，3 支付宝微信混合)</summary>
        public static int PayWay = 1;
        /// <summary>AnySDK渠道(0无渠道，1JuHe 2UCgame)</summary>
        public static int SDKType = 1;
        /// <summary>是否用lua的加载条加载游戏</summary>
        public static bool bUsingLuaPanel = true;
        /// <summary>
        /// Static bool and int switches for registration, coupons and chat channels; the two chat
        /// switches default to 1, while bRegisterLogin and openCoupon start false.
        /// </summary>
        public static bool bRegisterLogin = false;
        public static bool openCoupon;
        public static int openChatGuild = 1;
        public static int openChatWorld = 1;
        /// <summary>
        /// Both start as empty strings rather than null, so string methods can be called on them
        /// before anything is assigned.
        /// </summary>
        public static string reChangeFromWhere = string.Empty;
        public static string goToScene = string.Empty;
    }

    /// <summary> 玩家信息  </summary>
    public struct UserInfo
    {
        /// <summary>
        /// The 360 account strings all start as null, and the online-time values are kept as text,
        /// so any numeric use needs a parse first.
        /// </summary>
        public static string str_360_access_token;
        public static string str_360AccountID;
        public static string str_360AccountName;
        public static string str_360OnLineTime_Server;
        public static string str_360OnLineTime_Client;
        public static string str_360OnLineLevel_Client;
        /// <summary>
        /// A static GameObject reference that starts null. Unity overloads == so that a destroyed
        /// object compares equal to null, while object.ReferenceEquals still sees the reference;
        /// checks on this field should use ==.
        /// </summary>
        public static GameObject Go_WebAddictionBy360Clone = null;
        public static string str_UserAccount;
        public static string str_UserNickname;
        public static string str_UserID;
        public static string str_UserPassword;
        public static string str_lastUserAccount;
        public static string str_UserLevel;
        public static string str_MyUserExp;
        public static string str_NextLevelExp;
        public static string str_LastLevelExp;
        /// <summary>
        /// Scores and balances are strings defaulting to "0". Arithmetic needs a parse first, and
        /// using + with a number joins text instead of adding: "0" + 5 gives "05". The last,
        /// current and Real variants below follow the same pattern.
        /// </summary>
        public static string str_Hall_totalScore = "0";
        public static string str_Hall_totalGold = "0";
        public static string str_Hall_totalDiamond = "0";
        public static string str_Game_slotScore = "0";
        public static string str_Game_lastTotalScore = "0";
        public static string str_Game_lastTotalScoreReal = "0";
        public static string str_Game_currentTotalScore = "0";
        public static string str_Game_lastTodayScore = "0";
        public static string str_Game_lastTodayScoreReal = "0";
        public static string str_Game_currentTodayScore = "0";
        public static string str_Game_lastSlotScore = "0";
        public static string str_Game_lastSlotScoreReal = "0";
        public static string str_Game_currentSlotScore = "0";
        //1元购买额度
        public static int DiamondToGold = 1000;
        /// <summary>
        /// DiamondToGold and DiamondToPoint are ints, but GoldToPoint is a float, so any product
        /// using it is computed in float: 3 times the default 2f gives 6f.
        /// </summary>
        public static int DiamondToPoint = 1000;
        public static float GoldToPoint = 2f;

        /// <summary>
        /// Plain static flags; isNewbie, isVGame and isNew are explicitly false, and isAnonymous
        /// gets the language default false.
        /// </summary>
        public static bool isNewbie = false;
        public static bool isVGame = false;
        public static string vGameIpPort;
        public static bool isAnonymous;
        public static bool isNew = false;
        public static string str_Hall_isSignIn;/// 【玩家】签到状态
        public static string str_Hall_SignInDays;/// 【玩家】签到天数
        public static string[] str_Hall_SignIn_Group;/// 【系统】[0]-奖品类型[1]-奖品值[2]-奖品数
        public static string[] str_Hall_SignIn_PrizeType;/// [0][1][2][3][4][5]-奖品类型
        public static string[] str_Hall_SignIn_PrizePrices;/// [0][1][2][3][4][5]-奖品值
        public static string[] str_Hall_SignIn_PrizeAmount;/// [0][1][2][3][4][5]-奖品数

        public static string str_Search_lastTotalScore;/// 搜索开始之前得分情况
        public static string str_Search_currentTotalScore;/// 搜索结束之后得分情况
        public static string str_Search_lastTodayScore;
        public static string str_Search_currentTodayScore;
        public static string str_Search_lastSlotScore;
        public static string str_Search_currentSlotScore;
        /// <summary>
        /// 是否开启加速器
        /// </summary>
        public static string useSpeedup;
        public static string str_GameLoginMsg;

        /// <summary>
        /// These product fields are separate from the same-named parameters of
        /// MyAnySDK.payForProduct; that method logs its parameters and does not read or write these
        /// fields.
        /// </summary>
        public static string Product_Id;
        public static string Product_Name;
        public static string Product_Price;
        public static string str_AnySDKChannelID;
        public static bool isguest = false;
        /// <summary>
        /// Defaults to true, unlike the other UserInfo flags, which start false.
        /// </summary>
        public static bool IsShowConnectedDig = true;
        //语言
        public static string systemMsg = string.Empty;
        /// <summary>包裹类型</summary>
        public static int packageType = 1;
        /// <summary>用于微信支付，后台返回，上传临时购买订单记录，支付之后上传购买</summary>
        public static string openid = string.Empty;
        /// <summary>
        /// Starts as an empty string like openid above, so an unset account id is "" rather than
        /// null.
        /// </summary>
        public static string uc_accountid = string.Empty;
    }

    /// <summary> 服务器信息  </summary>
    public struct ServerInfo
    {
        /// <summary>
        /// Null until an array is assigned; the port numbers are kept as strings.
        /// </summary>
        public static string[] str_PortList;
        public static int int_RoomID;
        public static string str_Domain;
        public static string str_configLevel;
        public static string str_serverName;
        public static string str_serverPort;
        /// <summary>
        /// Maintenance, counter and anti-addiction state start as false or 0; str_platformID starts
        /// empty rather than null.
        /// </summary>
        public static bool isMaintain = false;
        public static string str_platformID = string.Empty;
        public static string str_path;
        public static string str_text;
        public static int int_counter = 0;
        public static bool isOpen360Web_Addiction = false;
        public static string str_AnonymousLoginURL;
        /// <summary> 服务器是否DisConnect_封包停止发送  </summary>
        public static bool bDisConnected = false;
        /// <summary> 发送10102 超过2秒没返回10103，则不能发送(0.00001也算是超过了0.00001秒)  </summary>
        public static bool bCanSend = true;
        /// <summary> 网络延迟时间 </summary>
        public static float f_NetDelayTime;
        /// <summary>
        /// The Invoke timer that follows is a System.Timers.Timer. By default its Elapsed handlers
        /// run on a thread-pool thread, not Unity's main thread, so code in them should not touch
        /// Unity objects directly.
        /// </summary>
        public static bool isNetDelayTest;
        /// <summary> 网络延迟发送信息计时器 </summary>
        public static System.Timers.Timer Invoke;
    }

    /// <summary> 登录界面  </summary>
    public struct LoginClass
    {
        /// <summary>
        /// Fields without static exist separately in each LoginClass value. Because LoginClass is a
        /// struct, assigning it to another variable copies these fields, so a change made through
        /// the copy does not reach the original.
        /// </summary>
        public bool isshowTip;
        public bool isfirstLogin;
        public static bool isclearEdit = false;
        public static bool isrememberAccount = false;
        public float f_publicTime;
        public string str_errorCause;
        public string str_register_ReturnMessage;
        public static string iosUUID;
        public static bool isUSAIP = false;
        public static string SmallRecharge = string.Empty;
        public static bool IsOpenMoGame = false;
        /// <summary>
        /// A long counter starting at 0, next to two iOS identifier strings: iosIDFA starts empty,
        /// while iosUUID above starts null.
        /// </summary>
        public static long BindPhoneRemind = 0;
        public static string iosIDFA = string.Empty;
        /// <summary>
        /// Null until an array of MoGame is assigned. MoGame is a class, so copying the array
        /// reference shares the same MoGame objects.
        /// </summary>
        public static MoGame[] games;
    }
    /// <summary>
    /// One entry of LoginClass.games, holding three strings; the constructor takes them in name,
    /// link, path order and stores each one unchanged.
    /// </summary>
    public class MoGame
    {
        public string name;
        public string link;
        public string path;
        public MoGame(string n, string l, string p)
        {
            name = n;
            link = l;
            path = p;
        }
    }
    /// <summary> 主界面  </summary>
    public struct HallClass
    {
        /// <summary>
        /// Like LoginClass, the non-static fields here live in each HallClass value and are copied
        /// when the struct is assigned; the static ones are shared process-wide.
        /// </summary>
        public bool issetCurrentTotalScore;
        public bool isloadStone;///若已加载石头剪子布，则不再加载
        public bool isloadFive;///若已加载五张扑克，则不再加载
        public bool isshowTip;
        public static bool isOpenSignInPanel = false;
        public static int int_OpenBinding = 1;//默认是开启的
        public bool isShowTipPanel;
        /// <summary>
        /// Starts true; being static, it keeps whatever value it is later set to until the process
        /// ends.
        /// </summary>
        public static bool firstOpenHall = true;
        public float f_publicTime;
        public string str_errorCause;
        public string str_adminMessage;
        public int int_planeID;
        public bool ischange;////////////////////////////////////////////////是否完成UI切换
        /// <summary>
        /// Static string and array fields for level, arena, challenge and binding data; they are
        /// null until assigned, and rates and prices are held as text.
        /// </summary>
        public static string[] str_Hall_IntLevel;
        public static string str_ArenaCount;
        public static string str_isOpenSlot;
        public static string str_ChallengeRate;
        public static string str_ChallengeRateVIP;
        public static bool need_Modify_NickName;
        public bool isShowVIPLogo;
        public static string str_BindingPhone;
        public static bool CanModifyPSW;
        public static string str_OpenBindingPhone;
        public static bool OpenSafety;
        public static string str_BindingPrice;
        public static string str_UnBindingPrice;
        public static string str_UnBindingTips;
        public static string str_SuperBetCount;//大小没赢时的续押倍率
        public static string[] str_BetCount;
        public static int isRegByMobile;//1运营商注册，2非运营商注册，3移动，4联通，5电信
        /// <summary>
        /// Allocated with exactly three elements, all false. Valid indexes are 0 to 2, and index 3
        /// throws IndexOutOfRangeException.
        /// </summary>
        public static bool[] bGetCodes = new bool[3];
        public bool isUpdate_SystemSignInInfo;
        public bool isUpdate_MySignInInfo;
        public bool isUpdate_MyLevelExp;

        /// 证件认证绑定
        //手机号，身份证认证绑定
        public static bool bIDSecurity_Binding = false;
        //手机号，密码安全绑定
        public static bool bCodeProtect_Binding = false;
        //手机号，密码安全   开启
        public static bool bCodeProtect_Open = false;
        //手机号，密码安全   弹窗确认
        public static bool bCodeProtect_HaveChecked = false;
        /// <summary>
        /// Defaults to false, like the binding flags above, so the age check reads as not passed
        /// until it is set.
        /// </summary>
        public static bool bAgeLegal = false;
        //防沉迷系统
        public static int fangChenMiEnabled;
        //是否显示vip(达到gd彩金)
        public static bool isShowNick = false;
    }

    /// <summary> 游戏界面 </summary>
    public struct GameClass
    {
        public bool isLoudSpeaker;/// <summary> 是否开启小喇叭 </summary>
        public string str_LoudSpeaker;
        public int int_LoudSpeakerTime;
        public int int_LoudSpeaker_x;
        public string str_LoudSpeaker_Color;
        public string str_LoudSpeaker_type;
        public string str_LoudSpeaker_VIPorNO;
        public string str_LoudSpeaker_userName;
        public bool isOpenWinLoudSpeaker;
        /// <summary> 下挖路径数组 </summary>
        public PStruct[][][] turnDesData;/// turnCount中的turnDesData

        /// <summary>
        /// KeyCode is a Unity enum. As struct instance fields, these two default to KeyCode.None
        /// (value 0) until set.
        /// </summary>
        public KeyCode gameInput;/// 游戏键盘监听
        public KeyCode configInput;/// 游戏配置监听
        public bool isnewRound;/// 新一局
        public bool isnewGroup;/// 新的一组
        public bool isjudgeStop;/// 停止再下挖
        public bool isFirstRound;/// 是否第一次下挖
        public bool isupdateScore;/// 得到（0）、押分、可以更新分数
        public bool isshowTip;/// 是否打开tip
        public bool isSlot;/// 是否开启老虎机
        public bool isSaved;/// 钻头，以及打开配置界面是否已经保留状态
        public bool isAutoPay;/// 是否自动打钱
        public static bool bsfbIsAutoPlay = false;/// 是否石头剪刀布自动打钱

        public bool isremoveBallanceObj;/// 移除平衡物体，触发游戏返回配置界面，设为true
        public bool isenterDragon;/// 有没有龙，设为true
        public static bool isquitAtOnce = false;/// 直接退出不显示退出界面
        /// <summary> 是否确定下一局的结果 </summary>
        public bool isMakeSure;
        /// <summary>
        /// Five independent flags for inputs 0 to 4; they are not an array, so code that picks one
        /// by number must branch on each name.
        /// </summary>
        public bool isInput0;
        public bool isInput1;
        public bool isInput2;
        public bool isInput3;
        public bool isInput4;
        public bool isConfigListen;
        public bool isenoughfunds;
        public bool isShowTaskTipPanel;
        public bool isPlayVedio;
        /// <summary>
        /// Null until assigned, like the static f_brickArray below; an index into either throws
        /// until an array exists.
        /// </summary>
        public float[] f_brickBeforeVedio;
        /// <summary>
        /// Static strings for recorded play data and video lists. The Group arrays are separate, so
        /// reading item i across them expects each to have been filled to the same length.
        /// </summary>
        public static string str_Game_DataBy102Value;
        public static string str_Game_DataBy102Key;
        public static string str_Game_VedioKey;
        public static string str_Game_VedioID;
        public static string str_Game_UpDataBy102;
        public static bool isShowPlay = false;
        public static string[] str_VedioInfo_Group;
        public static string[] str_VedioID_Group;
        public static string[] str_VedioNickName_Group;
        public static string[] str_VedioTitle_Group;
        public static string[] str_VedioPlayTimes_Group;
        public static string str_PublicVedioDataBy102;
        public static bool isPlayPublicVedio = false;
        public static string str_VedioComment;
        public static string str_VedioReturn;
        public static int int_VIPVedioIndex;
        /// <summary>
        /// Thirty GameObject slots: fifteen jewel names plus a second set suffixed with 2. As
        /// struct instance fields they are null until set, and copying the struct copies the
        /// references, not the objects.
        /// </summary>
        public GameObject Go_jewel1_White;
        public GameObject Go_jewel1_Green;
        public GameObject Go_jewel1_Black;
        public GameObject Go_jewel1_Agate;
        public GameObject Go_jewel1_Amber;
        public GameObject Go_jewel2_emerald;
        public GameObject Go_jewel2_CatEye;
        public GameObject Go_jewel2_Amethyst;
        public GameObject Go_jewel2_Jade;
        public GameObject Go_jewel2_Pearl;
        public GameObject Go_jewel3_Ruby;
        public GameObject Go_jewel3_Green;
        public GameObject Go_jewel3_Topaz;
        public GameObject Go_jewel3_Sapphire;
        public GameObject Go_jewel3_Diamond;
        public GameObject Go_jewel1_White2;
        public GameObject Go_jewel1_Green2;
        public GameObject Go_jewel1_Black2;
        public GameObject Go_jewel1_Agate2;
        public GameObject Go_jewel1_Amber2;
        public GameObject Go_jewel2_emerald2;
        public GameObject Go_jewel2_CatEye2;
        public GameObject Go_jewel2_Amethyst2;
        public GameObject Go_jewel2_Jade2;
        public GameObject Go_jewel2_Pearl2;
        public GameObject Go_jewel3_Ruby2;
        public GameObject Go_jewel3_Green2;
        public GameObject Go_jewel3_Topaz2;
        public GameObject Go_jewel3_Sapphire2;
        public GameObject Go_jewel3_Diamond2;
        public GameObject Go_digger;/// 电钻
        public GameObject Go_digger_obj;
        public GameObject Go_ani_obj;
        public static float[] f_brickArray;
        public float f_publicTime;
        public float f_upFallDelayTime;
        public static float f_SuperBetLocalPosition_x;
        public string str_errorCause;
        public string str_adminMessage;
        /// <summary>
        /// Five config strings held per struct value; they start null.
        /// </summary>
        public string configS1;
        public string configS2;
        public string configS3;
        public string configS4;
        public string configS5;
        public static string str_roundData;/// 返回数据
        public string str_compareX;
        public string str_compareY;
        public static string str_init;
        public static string str_suppliment;
        public static string str_groupBallanceData;
        public static string str_turnDesData;/// <summary> 下挖路径数据 </summary>
        public int int_currentTurn;/// <summary> 第几次下挖  </summary>
        public int int_currentGroup;/// <summary> 第几组 </summary>
        public int int_turnsThisRound;/// <summary> 这一局有几个下挖次数 </summary>
        public int int_groupInRound;/// <summary> 这一局有几个重力组份 </summary>
        public int int_brickAmount;/// 砖块数量，除魔术砖
        public static int int_level;
        public static int int_grid;
        public int int_helpPage;
        public int int_AddTodayScore;
        public int int_AddTotalScore;
        /// <summary>
        /// The props arrays (ids, prices, VIP prices, types, names, amounts) and the score arrays
        /// below are parallel arrays. Reading entry i across them expects all of them to have been
        /// filled to the same length.
        /// </summary>
        public static string[] Str_PropsGroup;
        public static string[] Str_ScoreGroup;
        public static string[] str_PropsId;
        public static string[] str_PropsPrices;
        public static string[] str_PropsVIPPrices;/// 【系统】每个道具VIP折扣价格
        public static string[] str_PropsType;
        public static string[] str_PropsName;
        public static string[] str_PropsAmount;///【玩家】每个道具数量
        public static string[] str_ScoreId;
        public static string[] str_ScorePrices;
        public static string[] str_ScoreName;
        public static string[] str_ScoreType;/// 【系统】每个积分的类型
        public bool isUpdatePropsAmount;///是否去刷新道具数量
        public bool isShowPropsTips;
        public float f_LoudSpeakerTime;
        public static int int_listindex;/// 点击赠送按钮的列表下标
        public static int int_Accountindex = 0;/// 点击赠送按钮的账号下标
        /// <summary>
        /// A double rather than a string, unlike the price arrays above, so a parsed price is
        /// stored here before it is used in arithmetic.
        /// </summary>
        public static double double_PropsPrices;
        public static string str_PropsIDindex;
        public static string str_ScoreIDindex;
        public static string str_ScoreIDType;
        public static string str_ScoreIDprices;///当前选择的积分类型对应的日期
        public static string str_RealMoney;
        public static string[][] str_listData;/// 创建之后存储参数
        public static string[][] str_listData2;/// Step1:选择支付方式
        public static bool isBuyScore;/// 是否
        public static bool isBuyVip;/// 是否购买 VIP
        public string str_substring;
        public bool isShowPayTip;
        public string str_Pay_errorCause;
        /// <summary>
        /// Starts at 0. With the formula in the comment at the end of this line, an input of 2 and
        /// f_screenScale of 0.5 gives 4. Dividing a float by the default 0 gives infinity instead
        /// of throwing.
        /// </summary>
        public static float f_screenScale;/// 屏幕缩放比例（ 实际缩放 = 传入参数 / f_screenScale ）
        public bool isSendStartLevel1;
        public bool isSendStartLevel2;
        public bool isSendStartLevel3;
        /// <summary>
        /// Static and false by default, unlike the isSendStartLevel flags above, which belong to
        /// each GameClass value.
        /// </summary>
        public static bool isSendVIPLoginMessage = false;
        public bool isShowRecieveRanklistCount;
        public static bool isPlayMyVedio;
        public static string str_MyVedioData;
        public static string[] str_Newbie_102Data;
        /// <summary> ExitSure面板是否打开中 </summary>
        public static bool isOpenExitSurePanel;
        /// <summary>
        /// Experience-mode state: a flag and four ints that all start at 0 until assigned.
        /// </summary>
        public static bool isexperience;
        public static int ExperienceTimeMax;
        public static int ExperienceTimeVipMax;
        public static int ExperienceTimeCur;
        public static int ExperienceInitPoint;
        /// <summary> 石头剪子布界面正在播放 </summary>
        public static bool bStateBSFB;
        /// <summary> 每局最多下多少笔 </summary>
        public static int LineMax = -1;
        /// <summary> 押积分上限 </summary>
        public static int PointMax = -1;
    }

    /// <summary> 充值界面  </summary>
    public struct PayInfo
    {
        /// <summary>
        /// Money and score are doubles, so decimal amounts are not exact in binary: adding 0.1
        /// three times gives 0.30000000000000004. tryTimes starts at 0.
        /// </summary>
        public static double double_PayMoney;
        public static double double_PayScore;
        public static string str_Pay_errorCause;
        public static int tryTimes = 0;
        /// <summary>苹果二代支付参数，订单号</summary>
        public static string appleTradeNo = string.Empty;
        /// <summary>苹果二代支付参数，验证数据</summary>
        public static string appleReceipt = string.Empty;
    }

    /// <summary> 控制游戏类型  </summary>
    public class SDKType
    {
        /// <summary>
        /// SDKType is a class, not a struct, but every member shown is static, so it too is used
        /// only through the type name. LoginNum starts at -1, while the feature switches below
        /// start true.
        /// </summary>
        public static int LoginNum=-1;
        /// <summary>老虎机开关 </summary>
        public static bool bShowStone = true;
        /// <summary>五张扑克开关 </summary>
        public static bool bShowFive = true;
        /// <summary>色子开关 </summary>
        public static bool bShowDice = true;
        /// <summary>钻石货币显示 </summary>
        public static string strShowDiamond = "元";
        /// <summary>视讯开关 </summary>
        public static bool bShowVedio = true;
        /// <summary>保险柜开关 </summary>
        public static bool bShowBank = true;
        /// <summary>金币保险柜开关 </summary>
        public static bool bShowBank2 = true;
        /// <summary>分享开关 </summary>
        public static bool bShowShare = true;
        /// <summary>关于开关 </summary>
        public static bool bShowAbout = true;
        /// <summary>公会 开关 </summary>
        public static bool bShowClub = true;

        //功能开关类

        public static bool bAttGame = true;
        /// <summary>
        /// Two more feature switches that default to true, next to bAttGame.
        /// </summary>
        public static bool bLHDBExperience = true;
        public static bool bSubsistence = true;
        /// <summary>客服开关 </summary>
        public static bool bShowCustomService = true;
        /// <summary>商店开关 </summary>
        public static bool bShowShop = true;
        /// <summary>
        /// Defaults to true, like the other club and shop switches.
        /// </summary>
        public static bool bShowClub2 = true;

        /// <summary>
        /// Both bool arrays are null until assigned, and their lengths are set only by the code
        /// that assigns them.
        /// </summary>
        public static bool[] ReceiveMoneyForWeb;
        public static bool[] IsGuildeNeedVerify;
    }

    /// <summary> 色子游戏相关类  </summary>
    public struct DiceGameClass
    {
        /// <summary> 房间名 </summary>
        public static string RoomName;
        /// <summary> 房间号 </summary>
        public static string RoomNum;
        /// <summary> 房间密码 </summary>
        public static string RoomPW;

        /// <summary> 房子保底分数  </summary>
        public static int GuaranteePoint = 1;
        /// <summary> 房间积分 </summary>
        public static long RoomScore;
        /// <summary> 游戏模式（1经典玩法2飞刀玩法3赦免玩法）</summary>
        public static string gameMode = "1";
        /// <summary> 显示模式（1总是显示2从不显示3先喊庄显示4后喊庄显示）</summary>
        public static string showMode = "1";//default 1

        /// <summary> 房主是否 </summary>
        public static bool isRoomOwner;
        /// <summary> 房主是否复制房号 </summary>
        public static bool isCopyRoomNum;
        /// <summary> 正方是否赢了色子 </summary>
        public static bool isWinner;
        /// <summary> 奖励数量 </summary>
        public static string Prize;
        /// <summary> 房间更新时间  </summary>
        public static float update_interval = 5;
        /// <summary>每一轮可以游戏的时间，如果大于这个时间则本轮算自己输，双方在游戏中间掉线则需要将时间重置。</summary>
        public static int waitTime = 0;
        /// <summary> 托管等待时间  </summary>
        public static int autoTime = 0;

        /// <summary> 正方是否掉线 </summary>
        public static bool offLine;
        /// <summary>游戏是否开始</summary>
        public static bool isRunning = false;
        /// <summary>正方当前状态  1等待对手加入 2等待对手准备 3准备开局 4对手点击显示 5正方点击显示 6本回合结束</summary>
        public static bool openDiceIsOwner = false;
        /// <summary>是否是快速匹配</summary>
        public static bool isQuickGame = false;
        /// <summary>正方喊的骰子个数</summary>
        public static int ownerPlayerCallDiceCount = 0;
        /// <summary>正方喊的骰子点数</summary>
        public static int ownerPlayerCallDiceNumber = 0;
        /// <summary>正方的骰子</summary>
        public static int[] ownerPlayerDice;
        /// <summary>正方的用户名，显示使用</summary>
        public static string ownerPlayerName;
        /// <summary>正方是否准备</summary>
        public static string ownerIsReady;
        /// <summary>正方剩余时间（每一轮正方与对手总时间120s(3s托管)）</summary>
        public static int ownerLeftTime = 0;
        /// <summary>正方观看色子或喊骰子的权利，非准备阶段。</summary>
        public static bool ownerCanBid;
        /// <summary>
        /// Points are longs, while the deposits below are strings defaulting to "0". Comparing a
        /// point total with a deposit needs a parse such as long.Parse, which throws on non-numeric
        /// text.
        /// </summary>
        public static long ownerPoint;


        /// <summary>对长喊的骰子个数</summary>
        public static int opponentPlayerCallDiceCount = 0;
        /// <summary>对方喊的骰子点数</summary>
        public static int opponentPlayerCallDiceNumber = 0;
        /// <summary>对方的骰子</summary>
        public static int[] opponentPlayerDice;
        /// <summary>对方的用户名，显示使用</summary>
        public static string opponentPlayerName;
        /// <summary>对方是否准备</summary>
        public static string opponentIsReady;
        /// <summary>对方是否加入游戏</summary>
        public static bool opponentIsJoin = false;
        /// <summary>对方剩余时间（每一轮正方与对手总时间120s(3s托管)）</summary>
        public static int opponentLeftTime = 0;
        /// <summary>对方观看色子或喊骰子的权利，非准备阶段。</summary>
        public static bool opponentCanBid;
        /// <summary>对方的本金积分，非游戏积分</summary>
        public static string ownerPlayerDeposit = "0";
        /// <summary>
        /// The opponent's points and deposit mirror the owner's: a long that starts at 0 and a
        /// string that starts at "0".
        /// </summary>
        public static long opponentPoint;
        public static string opponentPlayerDeposit = "0";

        /// <summary>是否开启梭哈</summary>
        public static bool allIn = false;
        /// <summary>第一轮标志位，每一轮置为false，游戏中查看色子或者继续时置为true</summary>
        public static bool firstHandTag;
        /// <summary> 是否拒绝游戏邀请 </summary>
        public static bool bRefuseInviteMsg;

        //新手引导斗兽
        /// <summary>道具使用的引导</summary>
        public static int NewGuid_CreateListPanel;
        /// <summary>游戏创建房间中的引导</summary>
        public static int NewGuid_CreateRoom;
        /// <summary>游戏进入后的引导</summary>
        public static int NewGuid_MainPanel;
    }

    /// <summary> 工会  </summary>
    public struct ClubClass
    {
        /// <summary>
        /// Starts true. The other club fields start as null strings or null JsonData, and costs,
        /// levels and limits are held as text.
        /// </summary>
        public static bool isFirstSendClubMsg = true;
        public static string str_ClubMsgRet;//用于判断所选操作类型
        public static string SearchClubID;//用于存放所搜索公会的ID
        public static string CreatClubCost;//创建公会费用
        public static string CreatClubLevel;//创建公会等级要求
        public static string MyPosition;//我的职位信息
        public static string MaxSetTimes;//今日次数上限
        public static string ClubID;//我所属公会的ID
        public static string MyClubLevel;//公会等级
        public static string ClubDole;//公会资金
        public static string DolelLimit;//公会资金上缴上限

        public static LitJson.JsonData Json_PositionDefine;/// <summary> 职位定义 </summary>
        public static LitJson.JsonData Json_PositionInfo;/// <summary> 职位信息 </summary>
        public static int int_VerifyType;/// <summary> 审核类型 </summary>
        public static int int_VerifyTypeBackup;/// <summary> 审核类型备份（审核类型若没更改，无需发1025） </summary>
        public static int int_ReceiveType;/// <summary> 领取公会金币类型 </summary>
        public static string str_ReceiveTimes;/// <summary> 领取公会金币次数 </summary>
        public static LitJson.JsonData str_Receive_Times;/// <summary> [0][1][2] 奖品系数 </summary>
        public static int int_applyNum;/// <summary> 申请个数 </summary>
        public static LitJson.JsonData str_ApplyList;/// <summary> 申请列表 </summary>
        public static ClubDataInfo[] clubdataInfoList;/// <summary> 所有公会信息 </summary>
        public static string str_MemberSettingID;/// <summary> 会员设置ID </summary>
        public static string str_PositionSettingID;/// <summary> 职位设置ID </summary>
        public static string str_PositionID;/// <summary> 当前职位ID </summary>
        public static string str_Notice;/// <summary> 公告 </summary>
    }

    /// <summary> 分享类 </summary>
    public struct ShareInfo
    {
        /// <summary> 显示分享界面 </summary>
        public static bool ShowSharePanel;
        /// <summary>
        /// The share texts and links default to empty strings, so an unset value is "" rather than
        /// null, and string.IsNullOrEmpty covers both.
        /// </summary>
        public static string WXShareURL = string.Empty;
        public static string WXShareTitle = string.Empty;
        public static string WXShareContent = string.Empty;
        public static string QQShareURL = string.Empty;
        public static string QQShareTitle = string.Empty;
        public static string QQShareContent = string.Empty;
        public static string QQSharePicURL = string.Empty;
        public static string DownLoadURL = string.Empty;
    }

    /// <summary> 保险柜  </summary>
    public struct Bank
    {
        /// <summary>
        /// Bank and wallet balances are longs, so values above int's roughly 2.1 billion limit
        /// still fit.
        /// </summary>
        public static long BankPoints;
        public static long WalletPoints;
        public static string BankCode;//记录上一个密码是否正确
        /// <summary>
        /// Starts false, so the bank is unlocked until this is set.
        /// </summary>
        public static bool bLock = false;
    }

    /// <summary> 斗兽 </summary>
    public struct FiveClass
    {
        /// <summary> 5个筹码的数量 </summary>
        public static string[] str_Count_Group;
        /// <summary> 有效下注的次数 </summary>
        public static string str_BetCount;
        /// <summary> 报名ID </summary>
        public static string str_BetID;
        /// <summary> 当前生成的牌 </summary>
        public static int int_PokerID;
        /// <summary> 开奖记录 </summary>
        public static string[] str_LotteryRecord_Group;
        /// <summary> 开奖记录（牌，等级，点数）  </summary>
        public static string[] str_LotteryRecordNum_Group;
        /// <summary> 历史表上注カウント时间 </summary>
        public static string[] str_BetTime_Group;
        /// <summary> 上注ID </summary>
        public static string[] str_Inning_Group;
        /// <summary> 上注カウント(对庄赢分系数 ) </summary>
        public static string[] str_BetCount_Group;
        /// <summary> 下注总计 </summary>
        public static string str_MyCount;
        /// <summary> 靔数字的临时加分 </summary>
        public static int int_AddMyCount;
        /// <summary>
        /// Unlike the static fields around them, these three belong to each FiveClass value: a
        /// GameObject plus UILabel and UISprite components. They are null until assigned, and
        /// copying the struct copies only the references.
        /// </summary>
        public GameObject Go_Time;
        public UILabel Label_Time;
        public UISprite Sprite_Time;
        /// <summary> 开奖号码  </summary>
        public static string str_LotteryNum;
        /// <summary> 开奖牌的花色 </summary>
        public static string str_LotteryPocker_Color;
        /// <summary> 根据服务器返回结果第一次初始化设置 </summary>
        public static bool isFirstInitSet;
        /// <summary>
        /// Static strings that start null until assigned.
        /// </summary>
        public static string str_WinCount;
        public static string str_QuitMsg;
        /// <summary> 系统维护中  </summary>
        public static string str_SystemMaintenance;
        /// <summary> 数据 </summary>
        public static string str_dataObj;
        /// <summary> 小喇叭 </summary>
        public static string str_LoudSpeaker;
        /// <summary>
        /// Static loudspeaker fields that mirror the per-value ones in GameClass and StoneClass;
        /// here a single copy is shared process-wide.
        /// </summary>
        public static string str_LoudSpeaker_Color;
        public static string str_LoudSpeaker_type;
        public static string str_LoudSpeaker_VIPorNO;
        public static int int_LoudSpeaker_x;
        public static float f_LoudSpeakerTime;
    }

    /// <summary> 显示的主面板  </summary>
    public struct GlobalPanel
    {
        /// <summary> 创建主面板  </summary>
        public static GameObject Go_GlobalPanel;
        /// <summary> 是否创建主面板  </summary>
        public static bool isCreatGlobalPanel;
        /// <summary> 道具购买方式选择面板  </summary>
        public static GameObject Go_PropsPanel;
        /// <summary> 是否创建道具购买方式选择面板  </summary>
        public static bool isCreatPropsPanel;
        /// <summary> 支付方式选择面板  </summary>
        public static GameObject Go_PayChoicePanel;
        /// <summary> 是否创建支付方式选择面板  </summary>
        public static bool isCreatPayChoicePanel;
        /// <summary> 确定退出面板  </summary>
        public static GameObject Go_QuitPanel;
        /// <summary> 是否创建确定退出面板  </summary>
        public static bool isCreatQuitPanel;
        /// <summary> 匿名登录的绑定提示面板  </summary>
        public static GameObject Go_AnonymousPanel;
        /// <summary> 是否创建匿名登录的绑定提示面板  </summary>
        public static bool isCreatAnonymousPanel;
        /// <summary> 购买提示面板  </summary>
        public static GameObject Go_BuyTipsPanel;
        /// <summary> 是否创建购买提示面板  </summary>
        public static bool isCreatBuyTipsPanel;
        /// <summary> 我的AnySDK支付  </summary>
        public static GameObject Go_MyAnySDK;
        /// <summary> 是否创建我的AnySDK支付  </summary>
        public static bool isCreatMyAnySDK;
    }

    /// <summary> 音效管理  </summary>
    public struct MusicInfo
    {
        /// <summary>
        /// Static AudioClip references that start null, so they must be assigned before any of them
        /// is played.
        /// </summary>
        public static AudioClip Go_Radio_Down;/// <summary> 地钻头声音 </summary>
        public static AudioClip Go_Radio_Bomb;/// <summary> 炸弹声音 </summary>
        public static AudioClip Go_Radio_GemSpreadOut;/// <summary> 十字破裂声音  </summary>
        public static AudioClip Go_Radio_DragonBallTo;/// <summary> 龙之飓风声音 </summary>

    }

    /// <summary> 排行榜 </summary>
    public struct Ranklist
    {
        /// <summary> 财富排行榜的五个ID </summary>
        public static string[] str_CFPH_Info_Group;
        /// <summary> 今日英雄榜5个ID </summary>
        public static string[] str_JRXYX_Info_Group;
        /// <summary> 昨日英雄榜5个ID </summary>
        public static string[] str_ZRXYX_Info_Group;
        /// <summary> 大金英雄榜5个ID </summary>
        public static string[] str_DJXYX_Info_Group;
        /// <summary> 排行榜信息 </summary>
        public static string[] str_RanklistInfo_Group;
        /// <summary> key 排行榜类型 value：【0】排名 【1】昵称 【2】分数 【3】ID 【4】点赞数 </summary>
        public static string[][] str_RanklistData;
        /// <summary> 当前排行榜类型 </summary>
        public static string str_Ranklist_Type;
        /// <summary> 我的排行榜信息 </summary>
        public static string[] str_MyRanklistInfo;
        /// <summary> 我的排行榜 </summary>
        public static string str_Ranklist_MyRanklist;
        /// <summary> 距离下个排行榜多少 </summary>
        public static string str_Ranklist_MyLessCount;
        /// <summary> 我自己的排名区域  </summary>
        public static string str_Ranklist_MyCP;

        /// <summary> 是否创建排行榜信息面板 </summary>
        public static bool isCreatRanklistInfo;
        /// <summary> 是否领取 </summary>
        public static bool isReceive;
        /// <summary> 领取类型 </summary>
        public static string str_ReceiveType;
        /// <summary> 存储点赞排行榜 </summary>
        public static string[] str_Ranklist;
        /// <summary> 存储点赞ID  </summary>
        public static string[] str_UserID;
        /// <summary> 存储点赞昵称  </summary>
        public static string[] str_NickName;
        /// <summary> 存储点赞数量  </summary>
        public static string[] str_UserCount;
        /// <summary> 存储点赞区域 </summary>
        public static string[] str_UserCP;
        public static string[] str_LikeOrUnLike_Group;/// 取消或点赞回来的数据
        public static string[] str_MyLikeOrUnLikeID;/// 点赞的ID
        /// <summary>
        /// Starts at 0; the two like/unlike arrays above stay null until assigned.
        /// </summary>
        public static int int_MyLikeOrUnLikeTime = 0;/// 点赞时间
    }

    /// <summary> 老虎机匹配算法类  </summary>
    public struct SearchClass
    {
        /// <summary>
        /// Per-value GameObject references for the slot search; copying a SearchClass copies these
        /// references, not the objects.
        /// </summary>
        public GameObject Go_fireBall;
        public GameObject Go_Cube0;
        public GameObject Go_Cube1;
        public GameObject Go_Cube2;
        public GameObject Go_Cube3;
        public GameObject Go_Cube4;
        public GameObject Go_longzhu;
        public GameObject Go_Jewel_Objs;
        public static string[] str_dragonOption;

        /// <summary>
        /// A three-level jagged array, so each level must be allocated separately. For example,
        /// str_available[0][1][2] needs the outer array, str_available[0] and str_available[0][1]
        /// all to exist.
        /// </summary>
        public string[][][] str_available;
        public string[] str_path;
        public string str_errorCause;
        public bool isshowTip;
        public bool issearchBegin;
        public bool isbeginListen;
        /// <summary>
        /// Static, unlike most SearchClass fields, so one collider name is shared by every
        /// SearchClass value.
        /// </summary>
        public static string str_colliderName;
        public int int_targetPos;
        public int int_counter;
        public float f_publicTime;
    }

    /// <summary>五张扑克类  </summary>
    public struct StoneClass
    {
        /// <summary> 是否开启小喇叭 </summary>
        public bool isLoudSpeaker;
        public string str_LoudSpeaker;
        public int int_LoudSpeakerTime;
        public int int_LoudSpeaker_x;
        public float f_LoudSpeakerTime;
        public string str_LoudSpeaker_Color;
        public string str_LoudSpeaker_type;
        public string str_LoudSpeaker_VIPorNO;
        public bool isshowTip;
        public bool issetCurrentTotalScore;
        /// <summary>
        /// Static, while issetCurrentTotalScore just above is per value, so one total is shared by
        /// all StoneClass values.
        /// </summary>
        public static int int_currentTotalScore;
        /// <summary>
        /// 竞技场是否显示
        /// </summary>
        public bool isshowArenaList;
        /// <summary> 竞技场点击 </summary>
        public static int int_currentPage;
        public float f_publicTime;
        public string str_errorCause;
        public static string str_betResult;
        public static string str_ArenaGesture;
        public static string str_ChallengeGesture;
        public static string str_betScore;
        public static string str_Fee;
        /// <summary>
        /// Gesture choice, panel id and list index start at 0; the bet and gesture strings above
        /// start null.
        /// </summary>
        public static int int_GestureChoice = 0;
        /// <summary> 竞技场/竞技场设置// </summary>
        public static bool ischangePanel = false;
        /// <summary> 切换面板的ID </summary>
        public static int int_panelID = 0;
        /// <summary> 竞技场列表的下标 </summary>
        public static int int_listindex = 0;
        /// <summary> 竞技场列表的页数 </summary>
        public static int int_totalPage;
        /// <summary>
        /// The str_listData and str_listData2 fields in this struct are separate from GameClass's
        /// fields of the same names; each is reached only through its own type.
        /// </summary>
        public static string str_loginID;
        public static string str_loginPW;
        /// <summary>
        /// 竞技场登录错误
        /// </summary>
        public bool isLoginArenaWrong;
        /// <summary>
        /// 【列表】key：【0】PlayId（竞技场ID） 【1】PlayName【2】ArenaInfo
        /// </summary>
        public static string[][] str_listData;
        /// <summary>
        /// 【列表】key：【0】PlayName（挑战者昵称） 【1】PlayId（挑战者ID） 【2】WinRatio（挑战成功率） 【3】MyScore（我的积分） 【4】LoseScore（扣除积分） 【5】ChallengeFee（挑战费用）
        /// 【6】ChallengeName（被挑战人昵称） 【7】ChallengeId（被挑战人ID）
        /// </summary>
        public static string[][] str_listData2;
        /// <summary>
        /// key：【0】DefendFeeType（防守费用类型）【1】DefendFeeMin（防守费用最小值）【2】DefendFeeMax（防守费用最大值）【3】DefendTimeType（防守时间类型）【4】DefendTimeMin（防守时间最小设置值）【5】DefendTimeMax（防守时间最大设置值）
        /// </summary>
        public static string[] str_MyArenaData;
    }

    /// <summary> 任务 </summary>
    public struct TaskClass
    {
        /// <summary> 用于判断活动和公告的领取的接口状态 </summary>
        public static bool isUpdateTaskInfo;
        /// <summary> 任务类型 </summary>
        public static string str_TaskType;
        /// <summary> 任务信息 </summary>
        public static string str_TaskMssage;
        /// <summary> 任务已领取次数 </summary>
        public static string str_ReceiveTimes;
        /// <summary> 任务领取条件 </summary>
        public static string str_ReceiveConditions;
        /// <summary> 任务领取分数 </summary>
        public static string str_ReceiveScore;
        /// <summary> 存储VIP信息的数组 </summary>
        public static string[] str_VIPInfo_Group;
        /// <summary> 每个VIP的价格 </summary>
        public static string[] str_VIPPrice;
        /// <summary> 每个VIP的赠送额度类型 </summary>
        public static string[] str_VIPType;
        /// <summary> 当前VIP购买的价格 </summary>
        public static string str_VIP_Price;
        /// <summary> 购买VIP的ID </summary>
        public static string str_VIPID;
        /// <summary> 每个VIP的ID </summary>
        public static string[] str_VIPID_Group;
        /// <summary> 每个VIP的名称 </summary>
        public static string[] str_VIPName_Group;
        /// <summary> 玩家所购买VIP的状况（过期or未过期） </summary>
        public static string str_VIPStatus;
        /// <summary> 玩家所购买的VIP天数 </summary>
        public static string str_VIPDays;
        /// <summary> 玩家所购买的VIP等级 </summary>
        public static string str_VIPLevel;
        /// <summary> 存储活动信息的数组 </summary>
        public static string[] str_ActivityInfo_Group;
        /// <summary> 活动ID </summary>
        public static string[] str_Activity_ID;
        /// <summary> 活动标题（英文部分） </summary>
        public static string[] str_Activity_Title;
        /// <summary> 活动开始时间 </summary>
        public static string[] str_Activity_StartTime;
        /// <summary> 活动结束时间 </summary>
        public static string[] str_Activity_EndTime;
        /// <summary> 活动介绍 </summary>
        public static string[] str_Activity_Info;
        /// <summary> 活动是否置顶 </summary>
        public static string[] str_Activity_isTop;
        /// <summary> 活动是否可领取 （每次LOGIN后台返回的数据很可能不一样）</summary>
        public static string[] str_Activity_isReceive;
        /// <summary> 活动是否领取过 </summary>
        public static string[] str_Activity_HasReceive;
        /// <summary> 活动当前参与进度 </summary>
        public static string[] str_Activity_Progress;
        /// <summary> 活动图标ID </summary>
        public static string[] str_Activity_IconID;
        /// <summary> 是否创建活动 </summary>
        public static bool isCreatActivity;
        /// <summary> 存储公告信息的数组 </summary>
        public static string[] str_BulletinInfo_Group;
        /// <summary> 公告ID </summary>
        public static string[] str_Bulletin_ID;
        /// <summary> 公告标题（英文部分）  </summary>
        public static string[] str_Bulletin_Title;
        /// <summary> 输入活动和公告的ID之后显示活动和公告的内容 </summary>
        public static bool isShowBulletinInfo;
        /// <summary> 输入的ID  </summary>
        public static string str_InputBulletinID;

    }
}

/// <summary> 错误提示类  </summary>
class GlobalTips
{
    static System.Collections.Generic.Dictionary<string, int> rb;

    /// <summary>
    /// Maps a server reason code to display text. Only "4012" has an entry; any other code,
    /// including null (which matches no case and raises no exception), returns the default text.
    /// </summary>
    public static string GetDescription(string reasonType)
    {
        string str = "未知错误";
        switch (reasonType)
        {
            case "4012"://请输入准确的身份证号码
                str = "请输入准确的身份证号码";
                break;
        }
        // Logging is triggered by comparing with the default text, so any mapped entry whose text
        // equals that default would also be logged.
        if (str == "未知错误")
        {
            debug.Log(str);
        }
        return str;
    }
}
