/*
 * Prepares the login scene when it starts and holds static helpers that turn login,
 * phone-verification, password-recovery and protect-code actions into JSON requests. Start resets
 * global flags, restores a remembered account from PlayerPrefs into the login inputs, tears down
 * panels and buy buttons left from earlier, applies music and sound settings, and reconnects the
 * socket if needed. Each static sender builds two arrays, field names and values matched by index,
 * and passes them with an event ID to JsonEvent. The instance can also fetch an account's id and
 * name from an external web API for Login360.
 */
using UnityEngine;
using System.Collections;
using static UIElement_LoginSence;
using System.Collections.Generic;
using LitJson;

public class LoginEvent : MonoBehaviour {

	void Start()
	{
		// Resets these global flags to fixed values each time the login scene starts.
		GlobalClass.ClubClass.isFirstSendClubMsg = true;
		// Writes into LoginPanel.LoginUI, which LoginPanel.Awake fills; Unity runs Awake on active
		// objects before any Start.
		AccountInfo_PlayerPrefs();
		GlobalClass.Ranklist.str_LikeOrUnLike_Group = null;
		GlobalClass.Ranklist.str_MyLikeOrUnLikeID = null;
		GlobalClass.GameClass.isSendVIPLoginMessage = true;
		GlobalClass.HallClass.isOpenSignInPanel = true;
		GlobalClass.ServerInfo.isOpen360Web_Addiction = false;
		GlobalClass.GlobalPanel.isCreatAnonymousPanel = false;

		// These lists are static fields, which keep their entries across scene loads, so the
		// leftovers are hidden or destroyed here.
		if (AndroidEvent.PanelList.Count != 0)
		{
			foreach (GameObject panel in AndroidEvent.PanelList)
			{
				panel.SetActive(false);
			}
		}

		if (PropsPanel.BuyButtonList.Count != 0)
		{
			foreach (GameObject buyButton in PropsPanel.BuyButtonList)
			{
				Destroy(buyButton);
			}
			// Cleared after destroying so the list holds no references to destroyed objects.
			PropsPanel.BuyButtonList.Clear();
		}

		if (PropsPanel.List_BtnBuyProps.Count!=0)
		{
			PropsPanel.List_BtnBuyProps.Clear();
		}
		if (PropsPanel.List_Label_Tips.Count!=0)
		{
			PropsPanel.List_Label_Tips.Clear();
		}
			
		// Runs after AccountInfo_PlayerPrefs, so when isclearEdit is set the in-memory account and
		// password override the saved ones.
		if (GlobalClass.LoginClass.isclearEdit)
		{
			LoginPanel.LoginUI.Input_Account.value = GlobalClass.UserInfo.str_UserAccount;
			LoginPanel.LoginUI.Input_Password.value = GlobalClass.UserInfo.str_UserPassword;
		}

		// Background music is BG or None from the saved switch; sound is applied separately below.
		if (MusicSwitch.GetPlayMusic())
		{
			MusicSwitch.musicSwitch(MusicSwitch.playMusicName.BG);
		}
		else
		{
			MusicSwitch.musicSwitch(MusicSwitch.playMusicName.None);
		}
		MusicSwitch.soundSwitch(MusicSwitch.GetPlaySound());

		// When not connected, shows tip ID3003 for 6 seconds and asks the scene's AndroidEvent
		// object to reconnect; that object must exist.
		if (!SocketWork.PySocket.IsConnect())
		{
			TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID3003, 6.0f, 0, null, null, null);
			debug.Log("11111111111111111111111");
			GameObject.Find("AndroidEvent").GetComponent<AndroidEvent>().StartConnect();
		}
	}

	void AccountInfo_PlayerPrefs()
	{
		// PlayerPrefs.GetString returns an empty string for a missing key, so a first run takes
		// the else branch; LoginPanel.OnBtn_LoginClick saves empty strings when remember is off,
		// which also leads there.
		if (PlayerPrefs.GetString("account") != string.Empty)
		{
			GlobalClass.LoginClass.isrememberAccount = true;
			LoginPanel.LoginUI.Toggle_Account.value = true;
			LoginPanel.LoginUI.Input_Account.value = PlayerPrefs.GetString("account");
			LoginPanel.LoginUI.Input_Password.value = PlayerPrefs.GetString("password");
			GlobalClass.UserInfo.str_UserPassword = PlayerPrefs.GetString("password");
			GlobalClass.UserInfo.str_UserAccount = PlayerPrefs.GetString("account");
		}
		else
		{
			GlobalClass.LoginClass.isrememberAccount = false;
			LoginPanel.LoginUI.Toggle_Account.value = false;
			LoginPanel.LoginUI.Input_Account.value = string.Empty;
			LoginPanel.LoginUI.Input_Password.value = string.Empty;
			GlobalClass.UserInfo.str_UserAccount = string.Empty;
			GlobalClass.UserInfo.str_UserPassword = string.Empty;
		}
		
	}
	public static void LoginGame(string str_UserAccount, string str_UserPassword, string token, string str_ptID = null)
	{
		debug.Log("LoginGame登录===deviceID__" + SystemInfo.deviceUniqueIdentifier);
		// Names and values pair by index, so both arrays must keep the same order and length; ptid
		// is always "-1" and deviceID comes from iosUUID, not the identifier logged above.
		string[] pn = new string[6]{"account", "password", "mac", "ptid", "deviceID","token"};
		string[] pv = new string[6]{str_UserAccount, str_UserPassword, ComClass.GetMac(), "-1", GlobalClass.LoginClass.iosUUID,token};

		// LoginPanel passes the password already run through ToMD5.Encrypt and the configured
		// UniqueSerial as the token.
		JsonEvent.getInstance().SendJsonMsg(pn, pv, (int)EventSendID.LoginByAccount);	// sendID:90

		LuaFramework.Util.CallMethod("Panel_DialogBox_Ctrl", "SetTipsPanel", "登录中...");

		// Recorded after sending so later code knows which account was last tried.
		GlobalClass.UserInfo.str_lastUserAccount = str_UserAccount;
	}

	public static void PhoneGetRet( string countrycode , string phoneNum, string token)
	{
		string[] pn = new string[3]{"phone", "token", "countrycode"};
		string[] pv = new string[3]{phoneNum, token, countrycode};

		JsonEvent.getInstance().SendJsonMsg(pn, pv, (int)EventSendID.PhoneGetcheckCode);	//sendID:61

	}
	public static void PhoneFindGetRet(string countrycode , string phoneNum, string token, string username, bool isPhone)
	{
		string[] pn = new string[5]{"phone", "token", "username", "isPhonePasswd", "countrycode" };
		string[] pv = new string[5]{phoneNum, token, username, null, null };
		// isPhonePasswd is sent as "1" or "0"; the country code fills the last slot.
		if (isPhone) {
			pv[3] = "1";
		} else {
			pv[3] = "0";
		}
		pv[4] = countrycode;
		JsonEvent.getInstance().SendJsonMsg(pn, pv, (int)EventSendID.PhoneFindPSWGetRet); 	//sendID:6101
	}
	// 手机登录
	public static void PhoneLoginGame(string countrycode ,string phoneNum, string checkCode, string codeToken,
		string uniqueSerial, string psw = "")
	{
		debug.Log("LoginGame登录===deviceID__" + SystemInfo.deviceUniqueIdentifier);
		// Same nine-field layout as PhoneRegisterGame; only the event ID differs, and psw defaults
		// to an empty string.
		string[] pn = new string[9]{"phone","checkcode","codeToken", "mac", "ptid", "deviceID","token" ,"passwd","countrycode"};
		string[] pv = new string[9]{phoneNum, checkCode, codeToken, ComClass.GetMac(), "-1", 
			GlobalClass.LoginClass.iosUUID,uniqueSerial,psw,countrycode};

		JsonEvent.getInstance().SendJsonMsg(pn, pv, (int)EventSendID.PhoneLogin);	// sendID:6100
		TipsPanel.tipsPanel.SetTipsPanel (TipsPanel.TipsEnum.ID1005,5.0f,0,null,null,null);

		// The phone number stands in as the last used account.
		GlobalClass.UserInfo.str_lastUserAccount = phoneNum;
	}
	// 手机注册
	public static void PhoneRegisterGame(string countrycode , string phoneNum, string checkCode, string codeToken,string uniqueSerial, string psw ="")
	{
		debug.Log("LoginGame登录===deviceID__" + SystemInfo.deviceUniqueIdentifier);
		string[] pn = new string[9]{"phone","checkcode","codeToken", "mac", "ptid", "deviceID","token","passwd","countrycode"};
		string[] pv = new string[9]{phoneNum, checkCode, codeToken, ComClass.GetMac(), "-1", 
			GlobalClass.LoginClass.iosUUID,uniqueSerial,psw,countrycode};

		JsonEvent.getInstance().SendJsonMsg(pn, pv, (int)EventSendID.PhoneRegisted);	//sendID:60
		TipsPanel.tipsPanel.SetTipsPanel (TipsPanel.TipsEnum.ID1005,5.0f,0,null,null,null);

		GlobalClass.UserInfo.str_lastUserAccount = phoneNum;

	}
	// 手机找回密碼
	public static void PhoneFindPSW(string countrycode, string phoneNum, string checkCode,
		string uniqueSerial, string psw = "", string userName ="",bool isPhonePsw = true)
	{
		string[] pn = new string[7]{"phone","checkcode","token","passwd", "username", "isPhonePasswd","countrycode"};
		// isPhonePsw defaults to true, so callers that omit it send "1".
		string[] pv = new string[7]{phoneNum, checkCode,uniqueSerial,psw, userName, isPhonePsw?"1":"0",countrycode};

		JsonEvent.getInstance().SendJsonMsg(pn, pv, (int)EventSendID.PhoneFindPSW ); // sendID:6102
	}

	public static void ProtectCodeSetting (string Code)
	{
		string[] pn = new string[1]{ "passwd" };
		string[] pv = new string[1]{ Code };

		JsonEvent.getInstance().SendJsonMsg(pn, pv, (int)EventSendID.asset_pwdSet);	//1023
	}
	public static void ProtectCodeOpen(string Code,bool enable)
	{
		string[] pn = new string[2]{  "passwd", "enable"};
		string[] pv = new string[2]{Code , enable? "1":"0"};

		JsonEvent.getInstance().SendJsonMsg(pn, pv, (int)EventSendID.asset_pwdEnable );	//1024
	}
	public static void ProtectCodeModify(string Code, string newCode)
	{
		string[] pn = new string[2]{  "passwd" , "newpasswd"};
		string[] pv = new string[2]{Code , newCode};

		JsonEvent.getInstance().SendJsonMsg(pn, pv, (int)EventSendID.asset_pwdReset );	//1025
	}
	public static void ProtectCodeFind(string Code, string newCode, string phoneNum, string checkCode)
	{
		string[] pn = new string[2]{ "newpasswd" , "code" };
		string[] pv = new string[2]{newCode, checkCode };

		JsonEvent.getInstance().SendJsonMsg(pn, pv, (int)EventSendID.asset_getBack);	//1026
	}
	public static void ProtectGetcheckCode(string phonenum)
	{
		string[] pn = new string[1]{ "phonenum" };
		string[] pv = new string[1]{ phonenum };

		JsonEvent.getInstance().SendJsonMsg(pn, pv, (int)EventSendID.getcheckCode);	//1027
	}
	public static void checkCodeAndPlay(string passwd)
	{
		string[] pn = new string[1]{ "passwd" };
		string[] pv = new string[1]{ passwd };

		JsonEvent.getInstance().SendJsonMsg( pn ,pv, (int)EventSendID.asset_checkCodeAndPlay );	//1028
	}

	public void ChangeAccount(string _account)
	{
		debug.Log("### Login切换账号方法");
	}

	//360登录
	public void Login360(string _data)
	{
		debug.Log("###360登录");
		StartCoroutine("get360Data",_data);
	}
	
	IEnumerator get360Data(string _data)
	{
		string _url = "https://openapi.360.cn/user/me.json?access_token="+_data+"&fields=id,name,avatar,sex,area";
		WWW getData = new WWW(_url);
		// Waits until the web request finishes before reading its result.
		yield return getData;
		// On success the id and name fields of the JSON reply are stored in UserInfo and the name
		// is passed to Login360AccountName.
		if (getData.error == null && getData.text != null) {
			JsonData jd2 = JsonMapper.ToObject(getData.text);
			GlobalClass.UserInfo.str_360AccountID = jd2["id"].ToString();
			GlobalClass.UserInfo.str_360AccountName =  jd2["name"].ToString();
			Login360AccountName(GlobalClass.UserInfo.str_360AccountName);
		}
		if (getData.error != null) {
			// On any error the coroutine restarts itself by name with the same token; string-based
			// StartCoroutine needs the method name to match, so renaming get360Data breaks this
			// and Login360.
			StartCoroutine("get360Data",_data);
		}
	}
	
	void Login360AccountName(string _360AccountName)
	{
	}

	//游戏外平台登录
	public void Login3rdGame(string _AccountName)
	{
	}
	public void Login3rdGame(string _AccountName, string _paw)
	{
	}
}
