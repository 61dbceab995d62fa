/*
 * Keeps SDK credentials chosen by an index and turns SDK callback strings into log lines, a
 * PluginsSDK.Pay call and calls into Lua panel controllers. getStart must run before anything
 * reads appKey, appSecret or privateKey. IAPExternalCall hides the hall loading panel and sends
 * two JSON messages. GetMoneyByTpOrderNo splits a '#'-separated string into the two Pay amounts.
 * The remaining AnySDK_ methods at most log a line and return false.
 */
using UnityEngine;
using LuaFramework;
/// <summary> 我的AnySDK 创建首次挂载后 不能删除  </summary>
public class MyAnySDK : MonoBehaviour
{
    /// <summary>
    /// As a const, this value is compiled into every place that reads it, so changing it requires
    /// rebuilding those callers.
    /// </summary>
    public const string oauthLoginServer = "http://203.0.113.10:8014/Third/Login/AnySDK/000000-001-122";
    /// <summary>
    /// These three start empty and stay empty until getStart runs with a key from 0 to 5.
    /// </summary>
    public static string appKey = string.Empty;
    public static string appSecret = string.Empty;
    public static string privateKey = string.Empty;

    public void getStart(int iAwakeKey)
    {
        // Each key from 0 to 5 assigns its own set of three strings. Any other value logs an error
        // and returns before the success log, leaving the previous values in place.
        switch (iAwakeKey)
        {
            case 0:
                appKey = "YOUR_APP_KEY_0";
                appSecret = "YOUR_APP_SECRET_0";
                privateKey = "YOUR_PRIVATE_KEY_0";
                break;
            case 1:
                appKey = "YOUR_APP_KEY_1";
                appSecret = "YOUR_APP_SECRET_1";
                privateKey = "YOUR_PRIVATE_KEY_1";
                break;
            case 2:
                appKey = "YOUR_APP_KEY_2";
                appSecret = "YOUR_APP_SECRET_2";
                privateKey = "YOUR_PRIVATE_KEY_2";
                break;
            case 3:
                appKey = "YOUR_APP_KEY_3";
                appSecret = "YOUR_APP_SECRET_3";
                privateKey = "YOUR_PRIVATE_KEY_3";
                break;
            case 4:
                appKey = "YOUR_APP_KEY_4";
                appSecret = "YOUR_APP_SECRET_4";
                privateKey = "YOUR_PRIVATE_KEY_4";
                break;
            case 5:
                appKey = "YOUR_APP_KEY_5";
                appSecret = "YOUR_APP_SECRET_5";
                privateKey = "YOUR_PRIVATE_KEY_5";
                break;
            default:
                debug.LogError("Anysdk初始化失败 key为null");
                return;
        }
        debug.Log("### MyAnySDK___Awake");
    }

    /// <summary> 应用退出  </summary>
    void OnApplicationQuit()
    {
        // Unity calls this on the component before the application exits; the false result from
        // AnySDK_exit is not checked.
        AnySDK_exit();
        debug.Log("### AnySDK应用退出");
    }

    /// <summary> 监听回调 </summary>
    private void UserExternalCall(string AnySDKmsg)
    {
        // Removes every \n and \r so the message is logged on one line; a null argument would
        // throw here.
        AnySDKmsg = AnySDKmsg.Replace("\n", string.Empty).Replace("\r", string.Empty);
        debug.Log("### 用户监听UserExternalCall(" + AnySDKmsg + ")");
    }

    /// <summary> 登入功能  </summary>
    public static void AnySDK_login()
    {
    }

    /// <summary> 登出功能 </summary>
    public static bool AnySDK_logout()
    {
        return false;
    }

    /// <summary> 获取公告  </summary>
    public static bool AnySDK_getAnnouncementInfo()
    {
        return false;
    }

    /// <summary> 切换账户的功能  </summary>
    public static bool AnySDK_accountSwitch()
    {
        return false;
    }

    /// <summary> 退出功能  </summary>
    public static bool AnySDK_exit()
    {
        #region CS调用
        debug.Log("### 用户系统退出");
        #endregion
        return false;
    }

    /// <summary> 我的AnySDK_进入平台中心的功能  </summary>
    public static void AnySDK_enterPlatform()
    {
        debug.Log("### 调用用户系统进入平台中心功能");
    }

    /// <summary> 我的AnySDK_显示悬浮工具栏  </summary>
    public static void AnySDK_showToolBar()
    {
        debug.Log("### 显示悬浮工具栏");
    }

    /// <summary> 我的AnySDK_隐藏悬浮工具栏  </summary>
    public static void AnySDK_hideToolBar()
    {
        debug.Log("### 隐藏悬浮工具栏");
    }

    #region 我的AnySDK 支付相关

    /// <summary> 根据订单号获取支付额  </summary>
    public void GetMoneyByTpOrderNo(string Value)
    {
        // Parts 1 and 2 become the two Pay arguments. "A#12.5#1250" gives Pay(12.5, 1250). Fewer
        // than three non-empty parts throws IndexOutOfRangeException, and double.Parse uses the
        // current culture and throws FormatException on non-numeric text.
        string[] strpoint = Value.Split(new char[] { '#' }, System.StringSplitOptions.RemoveEmptyEntries);
        PluginsSDK.Pay(double.Parse(strpoint[1]), double.Parse(strpoint[2]));
    }

    /// <summary> 我的AnySDK_支付回调  </summary>
    void IAPExternalCall(string msg)
    {
        // Hides the loading panel first, whatever msg says. msg is only logged, and messages 113
        // and 158 are sent in that order without reading the code field.
        LuaFramework.Util.CallMethod("Panel_Hall_Ctrl", "HideLodingPanel", null);

        //* 支付失败，用户进行取消购买 
        //* {"code":4, "order":None}
        //* 支付成功 
        //* {"code":0, "order":
        //* {"amount":"1.0","pay_type":"25", order": {
        //* "order_id": null,"channel_id": null,"amount": null,"status": null,"error_code": null,
        //* "error_msg": null,"store_type": null,"extra": null,"passbackParams":null},"index":null}
        //* }
        //* 支付失败，错误原因 
        //* {"code":3, "order":{}}
        debug.Log("### 支付监听IAPExternalCall(" + msg + ")");

        // 使用Json的格式来打包信息
        JsonEvent.SendJsonMsg(113);// 充值成功
        JsonEvent.SendJsonMsg(158);// 请求生成订单
    }
    public void PaySuccess()
    {
        // Only the two exact language texts show a tip, and PayFailure below behaves the same way;
        // any other LanguageType shows nothing.
        if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
        {
            Util.CallMethod("Panel_DialogBox_Ctrl", "SetTipsPanel", new object[] { "订单支付成功!", 0, 1 });
        }
        else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
        {
            Util.CallMethod("Panel_DialogBox_Ctrl", "SetTipsPanel", new object[] { "訂單支付成功!", 0, 1 });
        }
    }
    public void PayFailure()
    {
        if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
        {
            Util.CallMethod("Panel_DialogBox_Ctrl", "SetTipsPanel", new object[] { "订单支付失败!", 0, 1 });
        }
        else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
        {
            Util.CallMethod("Panel_DialogBox_Ctrl", "SetTipsPanel", new object[] { "訂單支付失敗!", 0, 1 });
        }
    }

    /// <summary> 我的AnySDK_购买消耗商品 :: 
    /// Product_Id: 商品的商品 
    /// Product_Name: 商品的名字
    /// Product_Price: 商品的价格
    /// </summary>  
    // UC给出的建议精度是保留小数点后两位
    /// <param sign="1001"> Product_Id </param>
    /// <param String="350,255"> Product_Name </param>
    /// <param sign="30"> Product_Price </param>
    public static void payForProduct(
        string Product_Id,
        string Product_Name,
        string Product_Price,
        string substring)
    {
        // Writes the price, id and name to the log.
        debug.Log("### 支付AnySDK———Product_Price：" + Product_Price + "——Product_Id：" + Product_Id + "———Product_Name:" + Product_Name);
    }
    #endregion
}
