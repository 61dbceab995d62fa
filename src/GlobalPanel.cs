/*
 * Keeps one persistent object that receives string callbacks from native SDKs and turns them into
 * game actions: login, payment, account switch, music and quit. Start stores the instance in This
 * and keeps it alive across scene loads. Each frame, Update handles Escape through QuitPanel and
 * watches the socket, showing a single disconnect dialog outside the login scenes. Login handlers
 * parse LitJson replies, treat Code "200" as success, and pass credentials to
 * LoginEvent.LoginGame. The third-party path runs LoginMsg3rd, then the web service, then
 * LoginGame, and it depends on the openid saved by the first step. Payment handlers split the
 * result strings, fill GlobalClass.PayInfo, send JsonEvent messages and show tips through the Lua
 * Panel_DialogBox_Ctrl.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using UnityEngine;
using LuaFramework;
using Client.UIScript;
using DiceGame;

/// <summary>
/// Global panel.
/// 全局界面 此界面为全局界面
/// </summary>
public class GlobalPanel : MonoBehaviour
{
    public static List<GameObject> PanelList = new List<GameObject>();//记录所有打开的界面
    public static List<UIPlaySound> SoundVolumeList = new List<UIPlaySound>();

	public static string str_substring = null;
    public static bool isShowPayTip = false;
    public static string str_PayiOSError = null;
    public static bool isPayiOS = false;
    public static bool isPayError = false;
    private bool isPayMsgReturn = false;
    private float f_PayMsgRetumeTimes = 0.0f;
    /// <summary>
    /// Holds the whole message from the latest PaySuccess or PaySuccessForCall call.
    /// </summary>
    private string str_PayOrderID = null;
    public delegate void ServiceBallCall(string _str);
    /// <summary>
    /// Set in Start; refers to the most recently started instance.
    /// </summary>
    public static GlobalPanel This;
    /// <summary>
    /// AndroidServiceBallCall invokes this directly, so it must be assigned before that callback
    /// arrives.
    /// </summary>
    public static ServiceBallCall ServiceBallCallMsg;
    public static string str_FolderName = null;

    /// <summary>
    /// BaiduChangeAccount sets this pair, and loginSwitchAccount consumes it after the socket
    /// reconnects.
    /// </summary>
    private static bool isSwitchAccount = false;
    public static string switchAccountInfo = null;

    //断线提示框打开标志
    public static bool bClosePanelIsShow = false;
    /// <summary>
    /// LoginMsg3rd fills this from the Through JSON. LoginGame mixes it into the password hash, so
    /// LoginMsg3rd must run first.
    /// </summary>
    private string openid = string.Empty;

    /// <summary>
    /// Counts HeGameLoginMsg retries. LoginHeGame resets it to 0, and at most five retries are
    /// scheduled.
    /// </summary>
    private byte LoginNum = 0;

    static ArgCallback su;
    static ArgCallback sv;
    /// <summary>
    /// AutoLoginMsg3rd sets this; LoginGame clears it whether login succeeds or fails.
    /// </summary>
    static bool isautologin3rd = false;
    void Start()
    {
        This = this;
        // Without this, the object and its callbacks would be destroyed by LoadLevel calls, such
        // as the return to 1_Login.
        DontDestroyOnLoad(this.gameObject);

        // The device identifier is a default; getIOSUUIDCB may overwrite it later.
        GlobalClass.LoginClass.iosUUID = SystemInfo.deviceUniqueIdentifier;

		StatisticalAnalysis.instance.UploadData (statisticalPoint.activate);
    }

    public void getIOSUUIDCB(string _str)
    {
        GlobalClass.LoginClass.iosUUID = _str;
    }
    public string GetIpAddress()
    {
        string network_ip = string.Empty;

        // The last IPv4 unicast address found across all interfaces wins, since each match
        // overwrites network_ip. If no interface has one, the result is an empty string.
        NetworkInterface[] NetWorkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
        foreach (NetworkInterface ni in NetWorkInterfaces)
        {
            if (ni.Supports(NetworkInterfaceComponent.IPv4))
            {
                UnicastIPAddressInformationCollection UnicastIPAddressInformationCollection = ni.GetIPProperties().UnicastAddresses;
                if (UnicastIPAddressInformationCollection.Count > 0)
                {
                    foreach (UnicastIPAddressInformation UnicastIPAddressInformation in UnicastIPAddressInformationCollection)
                    {
                        if (UnicastIPAddressInformation.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            network_ip = UnicastIPAddressInformation.Address.ToString();

                        }
                    }
                }
            }

        }

        return network_ip;
    }
    public void getIOSIDFA(string _str)
    {
        GlobalClass.LoginClass.iosIDFA = _str;
		// The address is only logged here.
		string temp =  GetIpAddress();
		UnityEngine.Debug.Log ("getIOSIDFA idfa123: " + _str + " ip: " + temp);
    }
    /// <summary>
    /// 检查app启动时候有没有上次漏掉的交易，有则重新上传苹果服务器
    /// </summary>
    private void checkIOSRemainPayment()
    {
        // Both keys must exist. The stored trade is copied into PayInfo so that ApplePayError
        // retries resend the same values.
        if (PlayerPrefs.HasKey("lastTradeNo") && PlayerPrefs.HasKey("lastReceipt"))
        {
            GlobalClass.PayInfo.appleTradeNo = PlayerPrefs.GetString("lastTradeNo");
            GlobalClass.PayInfo.appleReceipt = PlayerPrefs.GetString("lastReceipt");
            SendMsgForWebService.ApplePay(GlobalClass.PayInfo.appleTradeNo, GlobalClass.PayInfo.appleReceipt, GlobalClass.GameInfoForConfig.UniqueSerial, new ServiceBallCall(ApplePayError));

        }
    }
    void Update()
    {
        // Escape is handled only when the quit panel exists. With the panel hidden, the DiceGame
        // scene gets a QuitDiceGame event, QuitGameType 1 hands the exit to the SDKs, and anything
        // else opens the quit panel. With the panel visible, Escape closes it.
        if (QuitPanel.QuitUI.Go_QuitPanel != null && !QuitPanel.QuitUI.Go_QuitPanel.activeSelf && Input.GetKeyDown(KeyCode.Escape))
        {
            if (Application.loadedLevelName == "DiceGame")
            {
                Singleton<EventMgr>.Instance.SendEvent("QuitDiceGame");
            }
            else
            {
                debug.Log("QuitGameType == " + GlobalClass.GameInfoForConfig.QuitGameType);
                if (GlobalClass.GameInfoForConfig.QuitGameType == 1)
                {
                    MyAnySDK.AnySDK_exit();
                    PluginsSDK.QUIT_3ND();
                }
                else
                {
                    QuitPanel.OpenQuitPanel();
                }
            }
        }
        else if (QuitPanel.QuitUI.Go_QuitPanel != null && QuitPanel.QuitUI.Go_QuitPanel.activeSelf && Input.GetKeyDown(KeyCode.Escape))
            QuitPanel.OnBtn_CloseQuitClick(this.gameObject);


        // Checked every frame, but bClosePanelIsShow limits the dialog to one showing. In 1_Login
        // or 0_Awake the flag is cleared, so a later disconnect in another scene shows the dialog
        // again.
        if (SocketWork.PySocket != null && !SocketWork.PySocket.IsConnect() && GlobalClass.UserInfo.IsShowConnectedDig)
        {
            if (Application.loadedLevelName == "1_Login" || Application.loadedLevelName == "0_Awake")
            {
                bClosePanelIsShow = false;
                return;
            }

            if (!bClosePanelIsShow)
            {
                ConnectionIsClose();
                bClosePanelIsShow = true;
            }
        }
    }
    public void ConnectionIsClose()
    {
        // If no window is current, Win_Common is started to host the dialog. The second null check
        // covers the case where it still didn't become current.
        UIBaseWindow window = UIMgr.GetInstance().GetCurrentWindow();
        if (window == null)
        {

            UIMgr.GetInstance().StartWindow(new Intent(typeof(Win_Common)));
            window = UIMgr.GetInstance().GetCurrentWindow();
        }
        if (window == null)
        {
            debug.LogError("没能创造弹出框");
        }
        else
        {
            var panel =window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath()  +"Common/");

            // Simplified Chinese is the default; only 繁体中文 changes the text.
            string tipText = "您已断线，需要重新登录!";
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                tipText = "您已断线，需要重新登录!";
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                tipText = "您已斷線，需要重新登錄!";
            }
            // Confirming closes the socket and loads 1_Login, where Update then clears
            // bClosePanelIsShow.
            panel.SetTipsPanel(null, tipText, 0, 1, arg =>
            {

                SocketWork.PySocket.CloseSocket(0);
                UnityEngine.Application.LoadLevel("1_Login");
            });
        }
    }

    /// <summary>
    /// 下单回调，调起支付
    /// </summary>
    public static void AnySDKPayMsg(string str)
    {
        debug.Log("AnySDK 订单号str：" + str);
        LitJson.JsonData jd = LitJson.JsonMapper.ToObject(str);
        string Code = jd["Code"].ToString();
        // On 200, payment starts with the product and order fields from Value; any other code is
        // only logged.
        if (Code == "200")
        {
            LitJson.JsonData Value = jd["Value"];
            string ProID = Value["ProID"].ToString();
            string OrderNo = Value["OrderNo"].ToString();
            string ProName = Value["ProName"].ToString();
            string UserId = Value["UserId"].ToString();
            string OrderMoney = Value["OrderMoney"].ToString();
            MyAnySDK.payForProduct(ProID, ProName, OrderMoney, OrderNo);
        }
        else
        {
            string Message = jd["Message"].ToString();
            debug.Log("AnySDK 订单号_Message：" + Message);
        }
    }

    /*android调semessage用*/
    public void AndroidServiceBallCall(string _str)
    {
        // Passes the string straight to the shared delegate.
        ServiceBallCallMsg(_str);
    }
    //隐藏加载界面
    public void HideLoding(string str)
    {
        LuaFramework.Util.CallMethod("Panel_Hall_Ctrl", "HideLodingPanel", null);
    }

    //移动计费
    public void PayOver(string _str_message)
    {
        // The loading view is hidden before the empty check, so even an empty result removes it.
        HideLoding(_str_message);
        if (_str_message == string.Empty)
            return;
        LitJson.JsonData data = LitJson.JsonMapper.ToObject(_str_message.ToString());
        debug.Log(data["Code"].ToString());
        if (int.Parse(data["Code"].ToString()) == 200)
        {
            // The "1," prefix becomes temp[0] in PaySuccessForCall, so double_PayMoney is set to 1
            // on this path.
            PaySuccessForCall("1," + _str_message);
			StatisticalAnalysis.instance.UploadData (statisticalPoint.buy_success,new string[]{GlobalClass.GameInfoForConfig.reChangeFromWhere,GlobalClass.GameClass.str_RealMoney});
        }
        else
        {
            string temp_error = data["message"].ToString();
            this.PayFailure(int.Parse(data["Code"].ToString()), temp_error);
        }
    }

    //渠道计费通知
    public void SpChannelOperate(string _str)
    {
        debug.Log("SpChannelOperate");
        LitJson.JsonData temp_jd = LitJson.JsonMapper.ToObject(_str);
        // The whole incoming JSON is encrypted as AES Base64 and posted to the NotifyUrl taken
        // from that same JSON.
        string str_encrypt = AES.EncryptBase64(_str, "CHANNEL_KEY_HERE");
        HttpWeb.httpWeb.PostRequest(temp_jd["NotifyUrl"].ToString(), str_encrypt);//直接post请求

    }

    //充值成功通知（除苹果支付以外的所有渠道）
    public void PaySuccessForCall(string _str_message)
    {
        debug.Log("支付成功PaySuccessForCall____str_message——————" + _str_message);
        str_PayOrderID = _str_message;
        // Needs at least two non-empty comma-separated fields; otherwise indexing temp[1] throws.
        string[] temp = _str_message.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        GlobalClass.PayInfo.double_PayScore = Convert.ToDouble(GlobalClass.GameClass.str_ScoreIDprices);
        debug.Log(temp[0]);
        debug.Log(temp[1]);
        debug.Log("PaySuccess__" + GlobalClass.PayInfo.str_Pay_errorCause);
        GlobalClass.PayInfo.double_PayMoney = Convert.ToDouble(temp[0]);
        // Sends messages 189, 113 and 158 in this order.
        JsonEvent.SendJsonMsg(189);
        JsonEvent.SendJsonMsg(113);
       
        JsonEvent.SendJsonMsg(158);
       
        // A purchase made in the 3_BSFB experience mode shows a dialog offering a switch to the
        // formal room. Otherwise a tip in the current language is shown, and any other language
        // gets no tip.
        if (GlobalClass.GameClass.isexperience && Application.loadedLevelName == "3_BSFB")
        {
            UIBaseWindow window = UIMgr.GetInstance().GetCurrentWindow();
            if (window == null)
            {
                window = UIMgr.GetInstance().StartWindow(new Intent(typeof(Win_Common)));
            }
            var panel = UIMgr.GetInstance().GetCurrentWindow().GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
            panel.SetTipsPanel(null,"充值成功！充值点数只能在连环夺宝正式场使用，无法在连环夺宝体验场使用，是否立即前往正式场？", 0, 1, arg =>
            {
                // Confirming clears experience mode, sets bStateBSFB, sends 104, then sends 109
                // with the user id.
                GlobalClass.GameClass.isexperience = false;
                GlobalClass.GameClass.bStateBSFB = true;
                JsonEvent.SendJsonMsg(104);
                JsonEvent.getInstance().SendJsonMsg("userid", "param", GlobalClass.UserInfo.str_UserID, ToMD5.Encrypt("PARAM_SECRET"), 109);
                
            },null,string.Empty,"前往正式场","前往正式场");
        }
        else if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
        {
            LuaFramework.Util.CallMethod("Panel_DialogBox_Ctrl", "SetTipsPanel", new object[] { "订单支付成功!", 0, 1});
            
        }
        else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
        {
            LuaFramework.Util.CallMethod("Panel_DialogBox_Ctrl", "SetTipsPanel", new object[] { "訂單支付成功!", 0, 1});
        }

    }

    //苹果支付通知
    public void PaySuccess(string _str_message)
    {
        HideLoding(_str_message);
        debug.Log("支付成功PaySuccess____str_message——————" + _str_message);
        str_PayOrderID = _str_message;
        // The expected format is "x,A#B#C". With "x,T#6#R", ApplePay receives T and R, and
        // double_PayMoney becomes 6.
        string[] temp = _str_message.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        GlobalClass.PayInfo.double_PayScore = Convert.ToDouble(GlobalClass.GameClass.str_ScoreIDprices);
        debug.Log(temp[0]);
        debug.Log(temp[1]);
        string[] temp2 = temp[1].Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
        GlobalClass.PayInfo.double_PayMoney = Convert.ToDouble(temp2[1]);
        // ApplePayError retries resend the PayInfo trade and receipt, which this method does not
        // set.
        SendMsgForWebService.ApplePay(temp2[0], temp2[2], GlobalClass.GameInfoForConfig.UniqueSerial, new ServiceBallCall(ApplePayError));
        f_PayMsgRetumeTimes = 0;

      
    }

    public void ApplePayError(string str)
    {
        debug.Log("STR__" + str);
        // A local error is resent while tryTimes is below 3: at 0, 1 and 2, giving three resends.
        // After that it is dropped without a tip.
        if (str != null && str.Contains("本地报错"))
        {
            if (GlobalClass.PayInfo.tryTimes < 3)
            {
                GlobalClass.PayInfo.tryTimes++;
                SendMsgForWebService.ApplePay(GlobalClass.PayInfo.appleTradeNo, GlobalClass.PayInfo.appleReceipt, GlobalClass.GameInfoForConfig.UniqueSerial, new ServiceBallCall(ApplePayError));
            }
            return;
        }
        // A "status|text" result stores the text in str_PayiOSError. Status 0 or 4 also sends 113
        // and 158, and every piped result shows the success tip. A string without "|" is ignored.
        if (str != null && str.Contains("|"))
        {
            string[] result = str.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            str_PayiOSError = result[1];
            if (result[0] == "0" || result[0] == "4")
            {
                JsonEvent.SendJsonMsg(113);
                JsonEvent.SendJsonMsg(158);
            }
            LuaFramework.Util.CallMethod("Panel_DialogBox_Ctrl", "SetTipsPanel", new object[] { "订单支付成功!", 0, 1});
        }
    }

    //移动计费失败通知
    public void PayFailure(int errorid, string error_code)
    {
        debug.Log("支付失败PayFailure___error_code——————" + error_code);
        // Hides the loading view, then shows a failure tip in the current language; other
        // languages get no tip.
        HideLoding(error_code);
        if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
        {
            LuaFramework.Util.CallMethod("Panel_DialogBox_Ctrl", "SetTipsPanel", new object[] { "订单支付失败!", 0, 1});
        }
        else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
        {
            LuaFramework.Util.CallMethod("Panel_DialogBox_Ctrl", "SetTipsPanel", new object[] { "訂單支付失敗!", 0, 1});
        }
    }

    /// <summary>
    /// Muiscs the enabled. 游戏内音乐开关
    /// </summary>
    /// <param name="isOpen">If set to <c>true</c> is open.</param>
    public void MusicEnabled(string isOpen)
    {
        debug.Log("音乐开关:   " + isOpen);
        string temp_isOpen = "False";
        // Only "1" turns audio on; anything else turns it off. Music and sound always get the same
        // value.
        if (isOpen == "1")
        {
            temp_isOpen = "True";
        }
        else if (isOpen == "0")
        {
            temp_isOpen = "False";
        }
        PlayerPrefs.SetString("Toggle_Music", temp_isOpen);
        PlayerPrefs.SetString("Toggle_Sound", temp_isOpen);

        // Re-applies background music and sound from MusicSwitch's getters after the preferences
        // are written.
        if (MusicSwitch.GetPlayMusic())
            MusicSwitch.musicSwitch(MusicSwitch.playMusicName.BG);
        else
            MusicSwitch.musicSwitch(MusicSwitch.playMusicName.None);

        MusicSwitch.soundSwitch(MusicSwitch.GetPlaySound());
    }

	/*360*/
	public void QIHOO_360QUIT()
	{
		// Setting the flag first makes OnApplicationQuit take its final branch instead of
		// cancelling the quit.
		GlobalClass.GameClass.isquitAtOnce = true;
		Application.Quit();

	}
	public void LOGOUT_GAME()
	{
		UnityEngine.Debug.Log("111111111111111111 LOGOUT_GAME");
		LuaFramework.Util.CallMethod("Panel_HallSetting_Ctrl", "ThirdLogOut");


	}
	/// <summary>
	/// Baidus the change account. 百度
	/// </summary>
	/// <param name="_account">Account.</param>
	public void BaiduChangeAccount(string _account){
		// An empty account returns to login with the edit fields cleared. Otherwise the user is
		// logged out and the account is kept for the sequence socketConnectCB, then
		// loginSwitchAccount, then LoginMsg3rd.
		if (_account.Equals(string.Empty)) {
			GlobalClass.LoginClass.isclearEdit = true;
			UnityEngine.Application.LoadLevel ("1_Login");

		} else {
			LOGOUT_GAME();
			isSwitchAccount = true;
			switchAccountInfo = _account;
		}

	}

	public void socketConnectCB(){
		if (isSwitchAccount) {
			loginSwitchAccount();
		}
	}
	public void loginSwitchAccount()
	{
		// Runs once: the flag and the stored info are both cleared, so later connects do not log
		// in again.
		if (isSwitchAccount && switchAccountInfo != null) {
			isSwitchAccount = false;
			LoginMsg3rd (switchAccountInfo);
			switchAccountInfo = null;

		}
	}
	private void OnBtn_ChangeAccountClick(GameObject go){
		debug.Log ("切换账号");
		GlobalClass.LoginClass.isclearEdit = true;
		UnityEngine.Application.LoadLevel ("1_Login");
	}
	//和游戏
	/// <summary>
	/// Logins the he game.
	/// </summary>
	/// <param name="str">String.</param>
	public void LoginHeGame(string str){
        debug.LogError("LoginHeGame");
		// An empty string means success: the retry counter resets and the wait starts. Any text
		// shows a login error on the update panel.
		if (str == string.Empty) {
			LoginNum = 0;
			WaiteForLogin ();
		} else {
			debug.LogError("处理错误 退出游戏");
			UpdatePanel.UpdateUI.Go_UpdatePanel.SetActive (true);
			UpdatePanel.UpdateUI.Go_UpdatePanel.transform.Find ("Label_Update").GetComponent<UILabel> ().text = "账号登录错误";
		}
	}
    /// <summary>
    /// 和游戏登录返回信息
    /// </summary>
    /// <param name="_str">String.</param>
    public void HeGameLoginMsg(string _str)
    {
        debug.Log("HeGameLoginMsg__==" + _str);
        GlobalClass.UserInfo.str_GameLoginMsg = _str;
        try
        {
            LitJson.JsonData data = LitJson.JsonMapper.ToObject(_str);
            string code = data["Code"].ToString();
            string message = data["Message"].ToString();
            debug.Log("Code == " + code);
            debug.Log("Message == " + message);
            // A non-200 code schedules WaiteForLogin after 0.5 seconds while LoginNum is below 5.
            // With LoginNum going 0 to 4, that is five retries; the sixth failure shows the error
            // label.
            if (code == "200")//200：成功；60002：取消登陆；60003：注销登陆；60004：异常登陆错误
            {
                // The password sent is the MD5 of the same message used as the account.
                LoginEvent.LoginGame(message, ToMD5.Encrypt(message), GlobalClass.GameInfoForConfig.UniqueSerial);
            }
            else
            {
                if (LoginNum < 5)
                {
                    Invoke("WaiteForLogin", 0.5f);
                    LoginNum++;
                }
                else
                {
                    UpdatePanel.UpdateUI.Go_UpdatePanel.SetActive(true);
                UpdatePanel.UpdateUI.Go_UpdatePanel.transform.Find("Label_Update").GetComponent<UILabel>().text = "账号登录错误";
                }
                debug.LogError(message);
            }
        }
        catch (Exception e)
        {
            debug.LogError("ex == " + e);
            UpdatePanel.UpdateUI.Go_UpdatePanel.SetActive(true);
            UpdatePanel.UpdateUI.Go_UpdatePanel.transform.Find("Label_Update").GetComponent<UILabel>().text = "未知错误";
        }
         
    }
    private void WaiteForLogin()
    {
    }
    /// <summary>
    /// Logins the game.
    /// </summary>
    /// <param name="_str">String.</param>
    public void LoginGame(string _str)
    {
        debug.Log("LoginGame Return msg == " + _str);
        try
        {
            // All six fields are read before the code check, so a missing key throws into the
            // catch and shows 登陆数据异常.
            LitJson.JsonData data = LitJson.JsonMapper.ToObject(_str);
            string code = data["Code"].ToString();
			string msg = data ["Msg"].ToString ();
            string username = data["UserName"].ToString();
            string keystr = data["Ts"].ToString();
            string valuestr = data["Data"].ToString();
			string accountid = data ["AccountId"].ToString ();
            if (code == "200")
            {
                // The password is the MD5 of openid followed by the AES Base64 of Ts keyed by
                // Data, so it depends on openid being set by LoginMsg3rd.
                LoginEvent.LoginGame(username, ToMD5.Encrypt(openid + AES.EncryptBase64(keystr, valuestr)), GlobalClass.GameInfoForConfig.UniqueSerial);
			
				if(isautologin3rd)
				{
					isautologin3rd = false;
				}
            }
			else
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2009, 3.0f, 0, msg);
				// A failed automatic login removes the saved lastLogin3rd entry so the next start
				// does not repeat it.
				if(isautologin3rd)
				{
					isautologin3rd = false;
					PlayerPrefs.DeleteKey("lastLogin3rd");
					PlayerPrefs.Save();
				}
				
            }
			// The account id is stored on both success and failure.
			GlobalClass.UserInfo.uc_accountid = accountid;
        }
        catch (Exception e)
        {
            debug.LogError("ex == " + e);
			TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2009, 3.0f, 0, "登陆数据异常");

        }
        
    }
	//米大师
	/// <summary>
	/// Logins the midas game.
	/// </summary>
	/// <param name="_str">String.</param>
	public void LoginMidasGame(string _str)
	{
		debug.Log("LoginMidasGame__" + _str);
		try
		{
			LitJson.JsonData data = LitJson.JsonMapper.ToObject(_str);
			string code = data["Code"].ToString();
			string message = data["Message"].ToString();
			debug.Log("LoginMidasGameCode == " + code);
			debug.Log("LoginMidasGameMessage == " + message);
			if (code == "200")//200：成功；60002：取消登陆；60003：注销登陆；60004：异常登陆错误
			{
				// Same as HeGameLoginMsg, but with no retry on failure.
				LoginEvent.LoginGame(message, ToMD5.Encrypt(message), GlobalClass.GameInfoForConfig.UniqueSerial);
			}
			else
			{
				UpdatePanel.UpdateUI.Go_UpdatePanel.SetActive(true);
				UpdatePanel.UpdateUI.Go_UpdatePanel.transform.Find("Label_Update").GetComponent<UILabel>().text = "获取登录信息错误";
			}
            
        }
		catch (Exception e)
		{
			debug.LogError("ex == " + e);
			UpdatePanel.UpdateUI.Go_UpdatePanel.SetActive(true);
			UpdatePanel.UpdateUI.Go_UpdatePanel.transform.Find("Label_Update").GetComponent<UILabel>().text = "未知错误";
		}
	}

    /// <summary>
    /// 猎豹
    /// </summary>
    /// <param name="_str"></param>
    public void QQGameLoginMsg(string _str)
    {
        debug.Log("QQGameLoginMsg___" + _str);
        GlobalClass.UserInfo.str_GameLoginMsg = _str;
        try
        {
            LitJson.JsonData data = LitJson.JsonMapper.ToObject(_str);
            string code = data["Code"].ToString();
            debug.Log("Code == " + code);
            // On success the fields are only parsed and logged.
            if (code == "200")
            {
                string openId = data["openId"].ToString();
                string wxToken = data["wxToken"].ToString();
                int loginType = int.Parse(data["loginType"].ToString());
                if (loginType != -1)
                {
                    debug.Log("loginType == " + loginType);
                    debug.Log("openId == " + openId);
                    debug.Log("wxToken == " + wxToken);
                    debug.Log("QQGameLoginMsg___已经注销");
                }
            }
            else
            {
                string message = data["ErrorStr"].ToString();
                debug.Log("ErrorStr == " + message);
                UpdatePanel.UpdateUI.Go_UpdatePanel.SetActive(true);
                UpdatePanel.UpdateUI.Go_UpdatePanel.transform.Find("Label_Update").GetComponent<UILabel>().text = "获取信息错误";
            }
        }
        catch (Exception e)
        {
            debug.LogError("ex == " + e);
            UpdatePanel.UpdateUI.Go_UpdatePanel.SetActive(true);
            UpdatePanel.UpdateUI.Go_UpdatePanel.transform.Find("Label_Update").GetComponent<UILabel>().text = "未知错误";
        }
    }

    /// <summary>
    /// 魅族领取送金币
    /// </summary>
    /// <param name="_str"></param>
    public void GetCodesInfo(string _str)
    {
        debug.Log("1____" + _str);
        LitJson.JsonData posjd = LitJson.JsonMapper.ToObject(_str);
        string testname = "receivemoney";
        // Code "2" selects guidegift instead of receivemoney.
        if (posjd["code"].ToString() == "2")
        {
            testname = "guidegift";
        }

    }
	/// <summary>
	/// 自动登录
	/// </summary>
	/// <param name="_str"></param>
	/// 
	public void AutoLoginMsg3rd(string _str){
		// Set before the call so LoginGame knows this attempt is automatic.
		isautologin3rd = true;
		LoginMsg3rd (_str);
	}
    /// <summary>
    /// 第三方登录
    /// </summary>
    /// <param name="_str"></param>
    public void LoginMsg3rd(string _str)
    {
        debug.Log("GameLoginMsg___" + _str);
        LitJson.JsonData data = LitJson.JsonMapper.ToObject(_str);
        string code = data["Code"].ToString();
        debug.Log("Code == " + code);
        if (code == "200")//200：成功；60002：取消登陆；60003：注销登陆；60004：异常登陆错误
        {
            // Through is itself a JSON string. It is parsed for openid, extended with
            // UniqueSerial, platformid 0 and mac (the device id), serialized again, and sent to
            // ThirdLogin with LoginGame as the callback.
            string str_Through = data["Through"].ToString();
            LitJson.JsonData jd = LitJson.JsonMapper.ToObject(str_Through);
            openid = jd["openid"].ToString();
			GlobalClass.UserInfo.openid = openid;
			//适应新的服务器增加字段
			if(data.Keys.Contains("spdata"))
			{
				// An spdata of "4" marks a guest. This code only ever sets the flag, never clears
				// it.
				if(data["spdata"].ToString() == "4")
				{
				GlobalClass.UserInfo.isguest = true;
				}
			}

            jd["UniqueSerial"] = GlobalClass.GameInfoForConfig.UniqueSerial;
            debug.Log("UniqueSerial == " + GlobalClass.GameInfoForConfig.UniqueSerial);
            jd["platformid"] = 0;//Require
            jd["mac"] = GlobalClass.LoginClass.iosUUID;
            str_Through = jd.ToJson();
            debug.Log(str_Through);
            SendMsgForWebService.setWSData(str_Through, "ThirdLogin", new ServiceBallCall(LoginGame),"Through");
        }
        else
        {
            string message = data["ErrorStr"].ToString();
            debug.Log("ErrorStr == " + message);
            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2009, 3.0f, 0,message);
        }
    }

    /// <summary>
    /// Gets the room number.  获取私人房间号
    /// </summary>
    /// <param name="str">String.</param>
    public void GetRoomNum(string str)
    {
        debug.Log("获取房间号==" + str);
        // Passes the room number to the join-private-room panel of the login window.
        UIMgr.GetInstance().GetWindow<Win_Login>().GetUIPanel<Panel_JoinPrivateRoom>().PastRoomNum(str);
        
    }
	void OnApplicationQuit(){
		// In the editor and the web player, quitting sends 104 if in 3_BSFB, sends 10001 and
		// closes the socket. The web player also quits.
		if (Application.platform == RuntimePlatform.WindowsEditor) {
			if(Application.loadedLevelName == "3_BSFB"){
				JsonEvent.SendJsonMsg(104);
			}
			JsonEvent.SendJsonMsg(10001);
			SocketWork.PySocket.CloseSocket(0);
			debug.Log("在工程里调试时，保存进度并且退出");
		} else if (Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer) {
			if(Application.loadedLevelName == "3_BSFB"){
				JsonEvent.SendJsonMsg(104);
			}
			JsonEvent.SendJsonMsg(10001);
			SocketWork.PySocket.CloseSocket(0);
			Application.Quit();
		} else if (!GlobalClass.GameClass.isquitAtOnce) {
			GlobalClass.GameClass.isquitAtOnce = true;
			Application.CancelQuit();
			QuitPanel.QuitUI.Go_QuitPanel.SetActive (true);
		}
		else{
			if(Application.loadedLevelName == "3_BSFB"){
				JsonEvent.SendJsonMsg(104);
			}
			JsonEvent.SendJsonMsg(10001);
			SocketWork.PySocket.CloseSocket(0);
			Application.Quit();
		}
	}
}
