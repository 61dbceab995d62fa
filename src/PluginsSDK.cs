/*
 * Forwards game actions from Unity to native Android plugin code. Most public methods turn their
 * arguments into one string, either '#'-joined fields or a LitJson object, and pass it with a
 * PluginsEvent to ExecutePluginsEvent. ExecutePluginsEvent sends "code#param" to the
 * executePulginsEvent method of UnityPlayer.currentActivity. AnySDK login result codes are shifted
 * by 7000 and sent the same way through a private variant that takes an int. Guest login does not
 * go through the plugin: it builds a login reply locally and hands it to GlobalPanel, and several
 * payloads are read from GlobalClass state.
 */
using System.Runtime.InteropServices;
using LitJson;
using UnityEngine;

/// <summary>
/// 由Mono调用使用SDK插件所提供的相关功能
/// </summary>
public class PluginsSDK
{
    /// <summary>
    /// Numbers sent as the third field of the UM_PAY message; Pay picks one from the game's
    /// score-ID type code, and those codes do not equal these numbers.
    /// </summary>
    public enum PaySource
    {
        AppStore = 1,
        支付宝 = 2,
        网银 = 3,
        财付通 = 4,
        移动 = 5,
        联通 = 6,
        电信 = 7,
        Paypal = 8,
        百度 = 9,
        奇虎360 = 10,
        和游戏 = 11,
        爱游戏 = 12,
        手心360 = 13,
        爱贝 = 14,
        米大师 = 15,
        未知渠道 = 113,
        AnySDK = 200
    }
    /// <summary>
    /// Each value's integer is the prefix of the message sent to the Android activity; 4004
    /// (QIHOO_360STATUS, HEGAME_SHAREGAME) and 6001 (REGISTER_WEBSERVICE, kInitFail) are each
    /// carried by two names, so the receiver gets the same code for either.
    /// </summary>
    public enum PluginsEvent
    {
        PAY_ALIPAY = 1001,
        PAY_BAIDUPAY = 1002,
        PAY_360PAY = 1003,
        PAY_4 = 1004,
        PAY_HEPAY = 1005,
        PAY_100 = 1100,
        UM_INITUMMSG = 2000,
        UM_START_LEVEL = 2001,
        UM_FAIL_LEVEL = 2002,
        UM_FINISH_LEVEL = 2003,
        UM_PAY = 2004,
        UM_BUY = 2005,
        UM_USE = 2006,
        UM_BONUS = 2007,
        UM_PLAYER_INFO = 2008,
        UM_PLAYER_LEVEL = 2009,
        UM_FEEDBACK = 2010,
        Init = 3000,
        PLATFORM_3001LOGIN = 3001,
        PLATFORM_3002LOGIN = 3002,
        PLATFORM_3003LOGIN = 3003,
        QIHOO_360QUIT = 4001,
        QIHOO_360STATUS = 4004,
        CONNECTIONSTATUS_Android = 5001,
        REGISTER_WEBSERVICE = 6001,
        GAME_LOGOUT = 4000,
        GAME_QUIT = 4002,
        HEGAME_MOREGAME = 4003,
        HEGAME_SHAREGAME = 4004,
        UPDATEUSERINFO = 4005,

        kInitSuccess = 6000,                            //Initialize success
        kInitFail = 6001,                               //Initialize fail
        kLoginSuccess = 6002,                           //Login success
        kLoginNetworkError = 6003,                      //Login network error
        kLoginNoNeed = 6004,                            //Already logined
        kLoginFail = 6005,                              //Login fail
        kLoginCancel = 6006,                            //Login cancel
        kLogoutSuccess = 6007,                          //Logout success
        kLogoutFail = 6008,                             //Logout fail
        kPlatformEnter = 6009,                          //Platform enter
        kPlatformBack = 6010,                           //Platform back
        kPausePage = 6011,                              //Pause page
        kExitPage = 6012,                               //Exit page
        kAntiAddictionQuery = 6013,                     //query Anti-Addiction state
        kRealNameRegister = 6014,                       //Real-Name register
        kAccountSwitchSuccess = 6015,                   //account switch success
        kAccountSwitchFail = 6016,                      //account switch fail
        kOpenShop = 6017,                               //打开平台的礼品大厅页面


        //遣返消息：复制文本
        COPYTEXT = 8001,
        //遣返消息：获取文本
        GETTEXT = 8002,
        GETCODES = 8005
    }
    [DllImport("__Internal")]
    private static extern void Pay(string _str_order);
    [DllImport("__Internal")]
    private static extern void executePulginsEvent(string parameters);
    /// <summary>
    /// 执行插件函数
    /// </summary>
    /// <param name="eventID">编号</param>
    /// <param name="param">参数</param>
    public static void ExecutePluginsEvent(PluginsEvent eventID, string param)
    {
        debug.Log("### Unity param:" + eventID.GetHashCode().ToString() + "#" + param); 
        // There is no platform check here, and the current activity is looked up again on every
        // call.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // An enum's hash code is its underlying int, so this matches PAY_ALIPAY only; for that
        // event an encoded "%40" is turned back into '@', which needs param to be non-null.
        if (eventID.GetHashCode().ToString() == "1001")
        {
            param = param.Replace("%40", "@");
        }
        // Message is "<code>#<param>", e.g. StartLevel("3") sends "2001#3" and Use("gem", 2, 1.5)
        // sends "2006#gem#2#1.5".
        jo.Call("executePulginsEvent", new object[] { eventID.GetHashCode().ToString() + "#" + param }); 
    }

    /// <summary>
    /// 统一请求回调的方法
    /// </summary>
    /// <param name="eventID">回调的方案id</param>
    private static void MyAnySDKExecutePluginsEvent(int eventID, string param)
    {
        // Same send as ExecutePluginsEvent but with a raw int, so codes outside PluginsEvent such
        // as the 7000-shifted results can be sent; there is no "%40" handling on this path.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        debug.Log("### Unity param:" + eventID.GetHashCode().ToString() + "#" + param); 
        jo.Call("executePulginsEvent", new object[] { eventID.GetHashCode().ToString() + "#" + param });
    }

    /// <summary>
    /// 支付插件执行成功后传值给插件
    /// </summary>
    /// <param name="pluginsEvent">返回root参数</param>
    /// <param name="_str_PayInfo">返回扩展参数</param>
    public static void SendPayInfo(PluginsEvent pluginsEvent, string _str_PayInfo)
    {
        debug.Log("SendPayInfo");
        // Null or empty pay info sends nothing.
        if (!string.IsNullOrEmpty(_str_PayInfo))
        {
            ExecutePluginsEvent(pluginsEvent, _str_PayInfo);
        }
    }

    public static void UmengInitInfo(string Appkey, string Channel)
    {
        // Sends {"Appkey":..., "Channel":...} as JSON under code 2000.
        JsonData data1 = new JsonData();
        data1["Appkey"] = Appkey;
        data1["Channel"] = Channel;
        string param = data1.ToJson();
        ExecutePluginsEvent(PluginsEvent.UM_INITUMMSG, param);
    }

    public static void UmengAppKeyAndChannelId(string _ID, string _platformName)
    {
    }
    public static void StartLevel(string _level)
    {
        ExecutePluginsEvent(PluginsEvent.UM_START_LEVEL, _level);
    }
    public static void FinishLevel(string _level)
    {
        ExecutePluginsEvent(PluginsEvent.UM_FINISH_LEVEL, _level);
    }
    public static void FailLevel(string _level)
    {
        ExecutePluginsEvent(PluginsEvent.UM_FAIL_LEVEL, _level);
    }
    public static void Use(string _item, int _amount, double _price)
    {
        string str = _item + "#" + _amount + "#" + _price;
        ExecutePluginsEvent(PluginsEvent.UM_USE, str);
    }

    /// <summary>
    /// 通知插件充值成功，携带充值总额，sdk属性标识
    /// </summary>
    /// <param name="_cash"></param>
    /// <param name="_coin"></param>
    public static void Pay(double _cash, double _coin)
    {
        PaySource paySource;
        // Maps the score-ID type string to a PaySource, e.g. "4" gives AppStore = 1 and "10" gives
        // 联通 = 6; any code not listed, such as "5", falls to 未知渠道 = 113.
        switch (GlobalClass.GameClass.str_ScoreIDType)
        {
            case "1":
                paySource = PaySource.支付宝;
                break;
            case "2":
                paySource = PaySource.百度;
                break;
            case "3":
                paySource = PaySource.奇虎360;
                break;
            case "4":
                paySource = PaySource.AppStore;
                break;
            case "7":
                paySource = PaySource.和游戏;
                break;
            case "9":
                paySource = PaySource.爱游戏;
                break;
            case "10":
                paySource = PaySource.联通;
                break;
            case "11":
                paySource = PaySource.爱贝;
                break;
            case "12":
                paySource = PaySource.手心360;
                break;
            case "13":
                paySource = PaySource.米大师;
                break;
            case "200":
                paySource = PaySource.AnySDK;
                break;
            default:
                paySource = PaySource.未知渠道;
                break;
        }
        // E.g. cash 6 and coin 60 with type "3" give "6#60#10", sent as "2004#6#60#10".
        string str = _cash + "#" + _coin + "#" + paySource.GetHashCode();
        ExecutePluginsEvent(PluginsEvent.UM_PAY, str);
    }
    public static void Buy(string _item, int _amount, double _price)
    {
        string str = _item + "#" + _amount + "#" + _price;
        ExecutePluginsEvent(PluginsEvent.UM_BUY, str);
    }
    public static void SendMsgGetiOSUUID()
    {
    }
    /// <summary>
    /// 只用在IOS 去除
    /// </summary>
    public static void GetiOSUUIDStr()
    {

    }
    public static void GetiOSIDFAstr()
    {
    }
    public static void Feedback()
    {
        debug.Log("### UM_Feedback...");
        PluginsSDK.ExecutePluginsEvent(PluginsSDK.PluginsEvent.UM_FEEDBACK, "Feedback");
    }
    /// <summary>
    /// 登录界面启动平台登录
    /// </summary>
    /// <param name="appkey">选择平台名称</param>
    public static void PlatformLogin(PluginsEvent appkey, bool b)
    {
        // When b is false the payload stays empty, so the message is only the code and '#', e.g.
        // "3001#".
        string parameters = string.Empty;
        debug.Log("PlatformLogin " + b);
        if (b)
        {
            JsonData data1 = new JsonData();
            // A new GUID each call; sign is ToMD5.Encrypt over that GUID followed by a fixed
            // string.
            string OnlyID = System.Guid.NewGuid().ToString();
            data1["uuid"] = OnlyID;
            data1["sign"] = ToMD5.Encrypt(OnlyID + "YOUR_LOGIN_SIGN_SALT");
            parameters = data1.ToJson();
        }
        debug.Log("### [Unity] LoginByAnySDKClick " + appkey + "__" + parameters);
        ExecutePluginsEvent(appkey, parameters);
    }
    public static void QUIT_3ND()
    {
        // Sends GAME_QUIT only when the configured quit type is 1; any other value does nothing.
        if (GlobalClass.GameInfoForConfig.QuitGameType == 1)
        {
            ExecutePluginsEvent(PluginsEvent.GAME_QUIT, string.Empty);

        }
    }
    public static void QIHOO_360Web_Addiction()
    {
        // Sends 360 account ID, access token and client online time joined by '#' under code 4004.
        ExecutePluginsEvent(PluginsEvent.QIHOO_360STATUS, GlobalClass.UserInfo.str_360AccountID + "#" + GlobalClass.UserInfo.str_360_access_token + "#" + GlobalClass.UserInfo.str_360OnLineTime_Client);
    }
    public static void ISCONNECTIONBYANDROID()
    {
        ExecutePluginsEvent(PluginsEvent.CONNECTIONSTATUS_Android, string.Empty);
    }
    /// <summary>
    /// 登录结果回调 SDK返回的int 类型都加7000
    /// </summary>
    /// <param name="parm"></param>
    public static void MyAnySDK_UserActionResultCode(int parm)
    {
        // E.g. parm 2 becomes 7002 and is sent as "7002#AnySDK".
        int newparm = parm + 7000;
        debug.Log("###___parm:" + parm + "___str:" + newparm);
        MyAnySDKExecutePluginsEvent(newparm, "AnySDK");
    }
    /// <summary>
    /// 游客登录
    /// </summary>
    public static void AnonymourLogin()
    {
        JsonData data1 = new JsonData();
        // Integer Random.Range excludes its max, so openid is an 8-digit number from 10000000 to
        // 99999998 and can repeat across calls.
        data1["openid"] = string.Empty + Random.Range(10000000, 99999999);
        data1["nickename"] = string.Empty;
        data1["accesstoken"] = GlobalClass.LoginClass.iosUUID;

        // Wraps the guest data in a reply with Code "200"; Through holds the inner object already
        // serialized, so it is JSON text inside JSON.
        JsonData data = new JsonData();
        data["Code"] = "200";
        data["ErrorStr"] = "错误";
        data["Through"] = data1.ToJson();
        // Needs a scene object named GlobalPanel carrying a GlobalPanel component; GameObject.Find
        // returns null otherwise and this line throws.
        GameObject.Find("GlobalPanel").GetComponent<GlobalPanel>().LoginMsg3rd(data.ToJson());
    }
}
