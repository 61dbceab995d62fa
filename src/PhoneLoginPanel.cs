/*
 * Runs the login screen's phone-login, account-login, registration and two password-recovery
 * forms. Awake caches the NGUI widgets into the static LoginUI struct and binds click handlers,
 * and Start sets which panels are visible and can restore a saved phone number and password. Each
 * submit handler checks its fields in a fixed order and passes the country code, the inputs and
 * the MD5 of the password to LoginEvent. Server replies come back through RegCaptchaCall,
 * MSG_6102_CB and Login_60_CB. getCodeType, isautologin and isRegisting are set before a request
 * and read when its reply arrives, so they tie each reply to the form that sent it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using GameUtility;
using LitJson;
using UnityEngine;

public class PhoneLoginPanel : MonoBehaviour
{
	/// <summary>
	/// Assigned as the last step of Awake, so it stays null until every widget lookup has
	/// succeeded.
	/// </summary>
	public static PhoneLoginPanel instance;

	private GameObject BtnCustomUrl;

	/// <summary>
	/// Seconds left on the phone-login resend countdown. PhoneLoginGetCode counts it down to 0 and
	/// then puts it back to 60, and a failed RegCaptchaCall reply also sets it back to 60.
	/// </summary>
	private int int_SendTime = 60;

	/// <summary>
	/// Countdown for the register panel's code button, handled the same way by RegisterGetCode.
	/// </summary>
	private int int_SendTime_register = 60;

	/// <summary>
	/// Countdown for the find-password panel's code button, handled the same way by
	/// CodeFindGetCode.
	/// </summary>
	private int int_SendTime_codeFinde = 60;

	/// <summary>
	/// Countdown for the account-find panel's code button, handled the same way by
	/// AccountFindGetCode.
	/// </summary>
	private int int_SendTime_accountFinde = 60;

	/// <summary>
	/// Static widget cache, filled once per Awake. Every handler below reads widgets through it
	/// rather than looking them up again.
	/// </summary>
	public static UIElement_LoginSence.UIPhoneLogin LoginUI = default(UIElement_LoginSence.UIPhoneLogin);

	/// <summary>
	/// Set by autoLogin when stored credentials exist. Login_60_CB reads it to replace the server's
	/// failure text with an expired-login notice, to delete the stored credentials, and to leave
	/// savePhonePSW unchanged. It is cleared at the end of Login_60_CB.
	/// </summary>
	private static bool isautologin = false;

	/// <summary>
	/// Set only after a registration passes every check and is sent. Login_60_CB then saves the
	/// registration fields instead of the login fields and waits 1 second before loading the hall.
	/// </summary>
	private static bool isRegisting = false;

	/// <summary>
	/// Records which code button was pressed last: 0 phone login, 1 register, 2 find password, 3
	/// find account. RegCaptchaCall reads it when the reply arrives, so if two buttons are pressed
	/// before the reply comes, the reply drives the countdown of the later one.
	/// </summary>
	private int getCodeType = 0;

	private static Dictionary<string, int> rd;

	private static Callback re;

	private void Awake()
	{
		// The root is this object, and every other widget is found by its exact child name under
		// the root or under a sub-panel. Renaming a child in the scene breaks the matching lookup.
		LoginUI.LoginPanel = base.gameObject;
		LoginUI.PolicyPanel = UItool.FindDeepChild(LoginUI.LoginPanel, "PrivacyPolicyPanel").gameObject;
		LoginUI.PhonePanel = UItool.FindDeepChild(LoginUI.LoginPanel, "PhoneLoginPanel").gameObject;
		LoginUI.Btn_CodeFind_Phone = UItool.FindDeepChild(LoginUI.PhonePanel, "Btn_CodeFind_Phone").gameObject;
		LoginUI.Btn_Register_Phone = UItool.FindDeepChild(LoginUI.PhonePanel, "Btn_Register").gameObject;
		LoginUI.Btn_Login_Phone = UItool.FindDeepChild(LoginUI.PhonePanel, "Btn_Login_Phone").gameObject;
		LoginUI.Btn_GetCode = UItool.FindDeepChild(LoginUI.PhonePanel, "Btn_GetCode").gameObject;
		LoginUI.Btn_Switch_Phone = UItool.FindDeepChild(LoginUI.PhonePanel, "Btn_Switch_Phone").gameObject;
		LoginUI.Btn_Other_Phone = UItool.FindDeepChild(LoginUI.PhonePanel, "Btn_Other_Phone").gameObject;
		LoginUI.Label_LoginTips_Phone = UItool.FindDeepChild(LoginUI.PhonePanel, "Label_LoginTips").GetComponentInChildren<UILabel>();
		LoginUI.Toggle_SavePSW = UItool.FindDeepChild<UIToggle>(LoginUI.PhonePanel, "Btn_Toggle_code");
		LoginUI.AccountPanel = UItool.FindDeepChild(LoginUI.LoginPanel, "AccountPanel").gameObject;
		LoginUI.Btn_Login_Account = UItool.FindDeepChild(LoginUI.AccountPanel, "Btn_Login_Account").gameObject;
		LoginUI.Btn_Switch_Account = UItool.FindDeepChild(LoginUI.AccountPanel, "Btn_Switch_Account").gameObject;
		LoginUI.Btn_Other_Account = UItool.FindDeepChild(LoginUI.AccountPanel, "Btn_Other_Account").gameObject;
		LoginUI.Btn_CodeFind_Account = UItool.FindDeepChild(LoginUI.AccountPanel, "Btn_CodeFind_Account").gameObject;
		LoginUI.AutoLoginTipPanel = UItool.FindDeepChild(LoginUI.LoginPanel, "AutoLoginTipPanel").gameObject;
		LoginUI.Btn_Policy_Close = UItool.FindDeepChild(LoginUI.PolicyPanel, "Btn_Policy_Close").gameObject;
		LoginUI.Label_PrivacyPolicy = UItool.FindDeepChild(LoginUI.PolicyPanel, "Panel").GetComponentInChildren<UILabel>();
		LoginUI.Input_Account = UItool.FindDeepChild<UIInput>(LoginUI.AccountPanel, "Input_Account");
		LoginUI.Input_Password = UItool.FindDeepChild<UIInput>(LoginUI.AccountPanel, "Input_Password");
		LoginUI.Input_PhoneNum = UItool.FindDeepChild<UIInput>(LoginUI.PhonePanel, "Input_PhoneNum");
		LoginUI.Input_RegCode = UItool.FindDeepChild<UIInput>(LoginUI.PhonePanel, "Input_RegCode");
		LoginUI.Pop_CountryCode_Login = UItool.FindDeepChild<UIPopupList>(LoginUI.PhonePanel, "Pop_CountryCode");
		LoginUI.RegisterPanel = UItool.FindDeepChild(LoginUI.LoginPanel, "RegisterPanel").gameObject;
		LoginUI.Input_PhoneNum_Register = UItool.FindDeepChild<UIInput>(LoginUI.RegisterPanel, "Input_PhoneNum_Register");
		// Only the register, find-password and account-find phone inputs get the 11-character
		// limit here. The login phone input is left as the scene sets it.
		LoginUI.Input_PhoneNum_Register.characterLimit = 11;
		LoginUI.Pop_CountryCode = UItool.FindDeepChild(LoginUI.RegisterPanel, "Pop_CountryCode").GetComponent<UIPopupList>();
		LoginUI.Input_RegCode_Register = UItool.FindDeepChild<UIInput>(LoginUI.RegisterPanel, "Input_RegCode_Register");
		LoginUI.Input_PSW_Register = UItool.FindDeepChild<UIInput>(LoginUI.RegisterPanel, "Input_PSW_Register");
		LoginUI.Input_PSWSure_Register = UItool.FindDeepChild<UIInput>(LoginUI.RegisterPanel, "Input_PSWSure_Register");
		LoginUI.Btn_Close_Register = UItool.FindDeepChild(LoginUI.RegisterPanel, "Btn_Close_Register").gameObject;
		LoginUI.Btn_Sure_Register = UItool.FindDeepChild(LoginUI.RegisterPanel, "Btn_Sure_Register").gameObject;
		LoginUI.Btn_GetCode_Register = UItool.FindDeepChild(LoginUI.RegisterPanel, "Btn_GetCode_Register").gameObject;
		LoginUI.FindPanel = UItool.FindDeepChild(LoginUI.LoginPanel, "FindPanel").gameObject;
		LoginUI.Input_PhoneNum_CodeFind = UItool.FindDeepChild<UIInput>(LoginUI.FindPanel, "Input_PhoneNum_CodeFind");
		LoginUI.Input_PhoneNum_CodeFind.characterLimit = 11;
		LoginUI.Input_RegCode_CodeFind = UItool.FindDeepChild<UIInput>(LoginUI.FindPanel, "Input_RegCode_CodeFind");
		LoginUI.Input_PSW_CodeFind = UItool.FindDeepChild<UIInput>(LoginUI.FindPanel, "Input_PSW_CodeFind");
		LoginUI.Input_PSWSure_CodeFind = UItool.FindDeepChild<UIInput>(LoginUI.FindPanel, "Input_PSWSure_CodeFind");
		LoginUI.Btn_Close_CodeFind = UItool.FindDeepChild(LoginUI.FindPanel, "Btn_Close_CodeFind").gameObject;
		LoginUI.Btn_Sure_CodeFind = UItool.FindDeepChild(LoginUI.FindPanel, "Btn_Sure_CodeFind").gameObject;
		LoginUI.Btn_GetCode_CodeFind = UItool.FindDeepChild(LoginUI.FindPanel, "Btn_GetCode_CodeFind").gameObject;
		// Several panels each have a child named Pop_CountryCode. Searching from FindPanel rather
		// than from the root picks this panel's own popup.
		LoginUI.Pop_CountryCode_FindPanel = UItool.FindDeepChild<UIPopupList>(LoginUI.FindPanel, "Pop_CountryCode");
		LoginUI.AccountFindPanel = UItool.FindDeepChild(LoginUI.LoginPanel, "AccountFindPanel").gameObject;
		LoginUI.Input_Account_AccountFind = UItool.FindDeepChild<UIInput>(LoginUI.AccountFindPanel, "Input_Account_AccountFind");
		LoginUI.Input_PhoneNum_AccountFind = UItool.FindDeepChild<UIInput>(LoginUI.AccountFindPanel, "Input_PhoneNum_AccountFind");
		LoginUI.Input_PhoneNum_AccountFind.characterLimit = 11;
		LoginUI.Input_RegCode_AccountFind = UItool.FindDeepChild<UIInput>(LoginUI.AccountFindPanel, "Input_RegCode_AccountFind");
		LoginUI.Input_PSW_AccountFind = UItool.FindDeepChild<UIInput>(LoginUI.AccountFindPanel, "Input_PSW_AccountFind");
		LoginUI.Input_PSWSure_AccountFind = UItool.FindDeepChild<UIInput>(LoginUI.AccountFindPanel, "Input_PSWSure_AccountFind");
		LoginUI.Btn_Close_AccountFind = UItool.FindDeepChild(LoginUI.AccountFindPanel, "Btn_Close_AccountFind").gameObject;
		LoginUI.Btn_Sure_AccountFind = UItool.FindDeepChild(LoginUI.AccountFindPanel, "Btn_Sure_AccountFind").gameObject;
		LoginUI.Btn_GetCode_AccountFind = UItool.FindDeepChild(LoginUI.AccountFindPanel, "Btn_GetCode_AccountFind").gameObject;
		LoginUI.Toggle_PrivacyPolicy = UItool.FindDeepChild<UIToggle>(LoginUI.RegisterPanel, "Toggle_PrivacyPolicy");
		LoginUI.Btn_Policy_Phone = UItool.FindDeepChild(LoginUI.RegisterPanel, "Btn_Policy_Phone").gameObject;
		LoginUI.Pop_CountryCode_AccountFind = UItool.FindDeepChild<UIPopupList>(LoginUI.AccountFindPanel, "Pop_CountryCode");
		LoginUI.Btn_Custom = UItool.FindDeepChild(LoginUI.LoginPanel, "Btn_Custom").gameObject;
		LoginUI.Label_Custom = UItool.FindDeepChild<UILabel>(LoginUI.LoginPanel, "Label_Custom");
		// Btn_Other_Phone and Btn_Other_Account share one handler, and the login tips label below
		// opens the same find panel as Btn_CodeFind_Phone.
		UIEventListener.Get(LoginUI.Btn_Custom).onClick = OnBtn_CustomClick;
		BtnCustomUrl = UItool.FindDeepChild(LoginUI.LoginPanel, "LabelUrl").gameObject;
		UIEventListener.Get(BtnCustomUrl).onClick = OnBtn_CustomClickUrl;
		UIEventListener.Get(LoginUI.Btn_Login_Phone).onClick = OnBtn_Login_PhoneClick;
		UIEventListener.Get(LoginUI.Btn_GetCode).onClick = OnBtn_RegCodeClick;
		UIEventListener.Get(LoginUI.Btn_Other_Phone).onClick = OnBtn_OtherClcick;
		UIEventListener.Get(LoginUI.Btn_Policy_Phone).onClick = OnBtn_Policy_PhoneClcick;
		UIEventListener.Get(LoginUI.Btn_Switch_Phone).onClick = OnBtn_Switch_PhoneClcick;
		UIEventListener.Get(LoginUI.Btn_CodeFind_Phone).onClick = Btn_CodeFind_PhoneClcick;
		UIEventListener.Get(LoginUI.Btn_Register_Phone).onClick = Btn_Register_PhoneClcick;
		UIEventListener.Get(LoginUI.Btn_Login_Account).onClick = OnBtn_Login_AccountClick;
		UIEventListener.Get(LoginUI.Btn_Switch_Account).onClick = OnBtn_Switch_AccountClcick;
		UIEventListener.Get(LoginUI.Btn_CodeFind_Account).onClick = Btn_CodeFind_AccountClcick;
		UIEventListener.Get(LoginUI.Btn_Other_Account).onClick = OnBtn_OtherClcick;
		UIEventListener.Get(LoginUI.Btn_Policy_Close).onClick = OnBtn_Policy_CloseClcick;
		UIEventListener.Get(LoginUI.Btn_Close_Register).onClick = Btn_Close_RegisterClcick;
		UIEventListener.Get(LoginUI.Btn_Sure_Register).onClick = Btn_Sure_RegisterClcick;
		UIEventListener.Get(LoginUI.Btn_GetCode_Register).onClick = Btn_GetCode_RegisterClcick;
		UIEventListener.Get(LoginUI.Btn_Close_CodeFind).onClick = Btn_Close_CodeFindClcick;
		UIEventListener.Get(LoginUI.Btn_Sure_CodeFind).onClick = Btn_Sure_CodeFindClcick;
		UIEventListener.Get(LoginUI.Btn_GetCode_CodeFind).onClick = Btn_GetCode_CodeFindClcick;
		UIEventListener.Get(LoginUI.Btn_Close_AccountFind).onClick = Btn_Close_AccountFindClcick;
		UIEventListener.Get(LoginUI.Btn_Sure_AccountFind).onClick = Btn_Sure_AccountFindClcick;
		UIEventListener.Get(LoginUI.Btn_GetCode_AccountFind).onClick = Btn_GetCode_AccountFindClcick;
		UIEventListener.Get(LoginUI.Label_LoginTips_Phone.gameObject).onClick = Btn_CodeFind_PhoneClcick;
		UIEventListener.Get(LoginUI.Toggle_PrivacyPolicy.gameObject).onClick = OnToggle_PrivacyPolicyClick;
		// All four country popups are filled here, because every handler converts popup.value
		// through UtilityTools.GetCountryCode before sending.
		UtilityTools.SetCountryCodePopulist(LoginUI.Pop_CountryCode);
		UtilityTools.SetCountryCodePopulist(LoginUI.Pop_CountryCode_FindPanel);
		UtilityTools.SetCountryCodePopulist(LoginUI.Pop_CountryCode_AccountFind);
		UtilityTools.SetCountryCodePopulist(LoginUI.Pop_CountryCode_Login);
		// Must stay after the lookups, since initPolicyText writes to Label_PrivacyPolicy and to
		// the label under Btn_Policy_Phone.
		initPolicyText();
		instance = this;
	}

	/// <summary>
	/// Opens whatever follows the first full-width or ASCII colon in the label text. For example,
	/// "Site：abc" opens "abc". With no colon, IndexOfAny returns -1, so Substring(0) opens the
	/// whole text.
	/// </summary>
	private void OnBtn_CustomClickUrl(GameObject go)
	{
		UILabel label = go.GetComponent<UILabel>();
		int separatorIndex = label.text.IndexOfAny(new char[2] { '：', ':' });
		string url = label.text.Substring(separatorIndex + 1);
		Application.OpenURL(url);
	}

	/// <summary>
	/// Hides LoginPanel itself, so the screen starts hidden until other code activates it.
	/// PhonePanel is not switched off here, so it is the sub-panel shown when LoginPanel appears.
	/// </summary>
	private void Start()
	{
		LoginUI.AccountPanel.SetActive(false);
		LoginUI.LoginPanel.SetActive(false);
		LoginUI.PolicyPanel.SetActive(false);
		LoginUI.FindPanel.SetActive(false);
		LoginUI.RegisterPanel.SetActive(false);
		LoginUI.AccountFindPanel.SetActive(false);
		// The button text is set only for the two Chinese language types. Any other language keeps
		// the label text from the scene.
		if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
		{
			UItool.FindDeepChild<UILabel>(LoginUI.Btn_GetCode, "Label_0").text = "获取验证码";
		}
		else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
		{
			UItool.FindDeepChild<UILabel>(LoginUI.Btn_GetCode, "Label_0").text = "獲取驗證碼";
		}
		LoginUI.Label_LoginTips_Phone.text = GlobalClass.GameInfoForConfig.PhoneLoginTips;
		// When savePhonePSW is "1", the last successful phone number and password are put back
		// into the login fields. Inside this branch the toggle is always set to true.
		if (PlayerPrefs.HasKey("savePhonePSW") && PlayerPrefs.GetString("savePhonePSW").Equals("1"))
		{
			string savedPhone = PlayerPrefs.GetString("lastLoginPhoneNum", string.Empty);
			string savedPassword = PlayerPrefs.GetString("lastLoginPhonePSW", string.Empty);
			LoginUI.Input_PhoneNum.value = savedPhone;
			LoginUI.Input_RegCode.value = savedPassword;
			LoginUI.Toggle_SavePSW.value = PlayerPrefs.GetString("savePhonePSW").Equals("1") ? true : false;
		}
		// Limits the find-password phone input to integer input and 11 characters.
		LoginUI.Input_PhoneNum_CodeFind.validation = UIInput.Validation.Integer;
		LoginUI.Input_PhoneNum_CodeFind.characterLimit = 11;
		LoginUI.Label_Custom.text = GlobalClass.GameInfoForConfig.QQ;
		// bShowCustomService chooses between the customer-service button and the plain label that
		// shows the configured contact text. Exactly one of the two is active.
		if (!GlobalClass.SDKType.bShowCustomService)
		{
			LoginUI.Btn_Custom.SetActive(false);
			LoginUI.Label_Custom.gameObject.SetActive(true);
		}
		else
		{
			LoginUI.Btn_Custom.SetActive(true);
			LoginUI.Label_Custom.gameObject.SetActive(false);
		}
		LanguageMgr.GetInstance().SetLabelValueInPanel(base.transform);
	}

	private void OnEnable()
	{
	}

	/// <summary>
	/// Loads the TextConfig/Policy text asset and replaces every literal "gameName" in it. When
	/// logoChoice is 0 and the language is Chinese, a fixed localized name is used. Otherwise the
	/// enum member's name from ToString is used.
	/// </summary>
	private void initPolicyText()
	{
		TextAsset textAsset = (TextAsset)Resources.Load("TextConfig/Policy");
		string gameName = AndroidEvent.logoChoice.ToString();
		if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
		{
			if ((int)AndroidEvent.logoChoice == 0)
			{
				gameName = "宝石风暴";
			}
		}
		else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文" && (int)AndroidEvent.logoChoice == 0)
		{
			gameName = "寶石風暴";
		}
		// Replace substitutes every occurrence of the placeholder, not just the first.
		string policyText = textAsset.text.Replace("gameName", gameName);
		LoginUI.Label_PrivacyPolicy.text = policyText;
		// The same name is then wrapped in a localized agreement phrase for the policy button. For
		// any other language type, the button shows the bare game name.
		if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
		{
			gameName = "同意<<" + gameName + "使用条款及隐私政策>>";
		}
		else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
		{
			gameName = "同意<<" + gameName + "使用條款及隱私政策>>";
		}
		string policyLabel = gameName;
		UItool.FindDeepChild(LoginUI.Btn_Policy_Phone, "Label").GetComponentInChildren<UILabel>().text = policyLabel;
	}

	/// <summary>
	/// Starts auto-login only when needAutoLogin is "1" and both stored keys exist with non-empty
	/// values. The login itself happens in tipHide after a 1-second tip, and Login_60_CB handles
	/// the reply with isautologin set.
	/// </summary>
	public void autoLogin()
	{
		if (PlayerPrefs.GetString("needAutoLogin", string.Empty).Equals("1") && PlayerPrefs.HasKey("lastLoginPhoneNum") && PlayerPrefs.HasKey("lastLoginPhonePSW"))
		{
			string savedPhone = PlayerPrefs.GetString("lastLoginPhoneNum", string.Empty);
			string savedPassword = PlayerPrefs.GetString("lastLoginPhonePSW", string.Empty);
			if (!savedPhone.Equals(string.Empty) && !savedPassword.Equals(string.Empty))
			{
				isautologin = true;
				LoginUI.AutoLoginTipPanel.SetActive(true);
				StartCoroutine("tipHide");
			}
		}
	}

	/// <summary>
	/// Started by loadSaveAccount. It shows the tip for 1 second, then submits the account form
	/// with the restored values, passing a null sender.
	/// </summary>
	private IEnumerator autoAccountLogin()
	{
		LoginUI.AutoLoginTipPanel.SetActive(true);
		yield return new WaitForSeconds(1f);
		LoginUI.AutoLoginTipPanel.SetActive(false);
		OnBtn_Login_AccountClick(null);
	}

	/// <summary>
	/// Sends the stored number and the MD5 of the stored password. The country code comes from the
	/// login popup's current value, not from storage. The only other difference from the manual
	/// phone-login call is the third argument, "1" instead of an empty string.
	/// </summary>
	private IEnumerator tipHide()
	{
		yield return new WaitForSeconds(1f);
		LoginUI.AutoLoginTipPanel.SetActive(false);
		string loginPhone = PlayerPrefs.GetString("lastLoginPhoneNum", string.Empty);
		string loginPhonePSW = PlayerPrefs.GetString("lastLoginPhonePSW", string.Empty);
		string countrycode = UtilityTools.GetCountryCode(LoginUI.Pop_CountryCode_Login.value);
		LoginEvent.PhoneLoginGame(countrycode, loginPhone, "1", string.Empty, GlobalClass.GameInfoForConfig.UniqueSerial, ToMD5.Encrypt(loginPhonePSW));
	}

	/// <summary>
	/// When both account and password keys exist, it fills the fields and starts autoAccountLogin.
	/// Opening the account panel therefore logs in automatically after 1 second whenever
	/// credentials are stored. Otherwise it clears both fields.
	/// </summary>
	private void loadSaveAccount()
	{
		if (PlayerPrefs.HasKey("account") && PlayerPrefs.HasKey("password"))
		{
			LoginUI.Input_Password.value = PlayerPrefs.GetString("password");
			LoginUI.Input_Account.value = PlayerPrefs.GetString("account");
			StartCoroutine("autoAccountLogin");
			return;
		}
		LoginUI.Input_Password.value = string.Empty;
		LoginUI.Input_Account.value = string.Empty;
	}

	/// <summary>
	/// Checks the phone number first, then the password field (named Input_RegCode). Only the first
	/// missing field produces a tip, and the request is sent only when both are filled.
	/// </summary>
	public void OnBtn_Login_PhoneClick(GameObject go)
	{
		if (LoginUI.Input_PhoneNum.value == string.Empty)
		{
			if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2001, 2f, 0, "手机号码不能为空");
			}
			else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2001, 2f, 0, "手機號碼不能為空");
			}
		}
		else if (LoginUI.Input_RegCode.value == string.Empty)
		{
			if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2009, 2f, 0, "密码不能为空");
			}
			else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2009, 2f, 0, "密碼不能為空");
			}
		}
		else
		{
			GlobalClass.UserInfo.str_lastUserAccount = LoginUI.Input_Account.value;
			string extraInfo = string.Empty;
			// The password is sent only as its MD5, and the extra-information argument is always
			// empty here.
			LoginEvent.PhoneLoginGame(UtilityTools.GetCountryCode(LoginUI.Pop_CountryCode_Login.value), LoginUI.Input_PhoneNum.value, string.Empty, extraInfo, GlobalClass.GameInfoForConfig.UniqueSerial, ToMD5.Encrypt(LoginUI.Input_RegCode.value));
		}
	}

	/// <summary>
	/// Sets getCodeType to 0 before the request, so RegCaptchaCall starts PhoneLoginGetCode and
	/// disables Btn_GetCode on success.
	/// </summary>
	public void OnBtn_RegCodeClick(GameObject go)
	{
		if (LoginUI.Input_PhoneNum.value == string.Empty)
		{
			if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2001, 2f, 0, "手机号码不能为空");
			}
			else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2001, 2f, 0, "手機號碼不能為空");
			}
			return;
		}
		getCodeType = 0;
		LoginEvent.PhoneGetRet(UtilityTools.GetCountryCode(LoginUI.Pop_CountryCode_Login.value), LoginUI.Input_PhoneNum.value, GlobalClass.GameInfoForConfig.UniqueSerial);
	}

	private void OnBtn_Policy_PhoneClcick(GameObject go)
	{
		LoginUI.PolicyPanel.SetActive(true);
	}

	/// <summary>
	/// Calls loadSaveAccount, which may start an automatic account login.
	/// </summary>
	private void OnBtn_Switch_PhoneClcick(GameObject go)
	{
		LoginUI.AccountPanel.SetActive(true);
		LoginUI.PhonePanel.SetActive(false);
		loadSaveAccount();
	}

	/// <summary>
	/// If either field is empty, it shows tip ID1008 and sends nothing. Otherwise it writes the
	/// account and password to PlayerPrefs before sending, regardless of the login outcome, which
	/// is what loadSaveAccount later restores.
	/// </summary>
	public void OnBtn_Login_AccountClick(GameObject go)
	{
		if (LoginUI.Input_Account.value == string.Empty || LoginUI.Input_Password.value == string.Empty)
		{
			TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID1008, 2f, 0);
			return;
		}
		PlayerPrefs.SetString("account", LoginUI.Input_Account.value);
		PlayerPrefs.SetString("password", LoginUI.Input_Password.value);
		GlobalClass.UserInfo.str_lastUserAccount = LoginUI.Input_Account.value;
		LoginEvent.LoginGame(LoginUI.Input_Account.value, ToMD5.Encrypt(LoginUI.Input_Password.value), GlobalClass.GameInfoForConfig.UniqueSerial);
	}

	/// <summary>
	/// Shows the third-party login panel, and resetPanel hides this one. The next time it opens, it
	/// shows the phone form with the account and policy panels closed.
	/// </summary>
	private void OnBtn_OtherClcick(GameObject go)
	{
		ThirdLoginPanel.ThirdLoginUI.ThirdLoginPanel.SetActive(true);
		resetPanel();
	}

	private void OnBtn_Policy_AccountClcick(GameObject go)
	{
		LoginUI.PolicyPanel.SetActive(true);
	}

	private void OnBtn_Switch_AccountClcick(GameObject go)
	{
		LoginUI.AccountPanel.SetActive(false);
		LoginUI.PhonePanel.SetActive(true);
	}

	private void OnBtn_Policy_CloseClcick(GameObject go)
	{
		LoginUI.PolicyPanel.SetActive(false);
	}

	public void Btn_CodeFind_PhoneClcick(GameObject go)
	{
		LoginUI.FindPanel.SetActive(true);
	}

	/// <summary>
	/// The register confirm button is enabled only while the policy toggle is checked. Until the
	/// first click, its state is whatever the scene sets.
	/// </summary>
	public void OnToggle_PrivacyPolicyClick(GameObject go)
	{
		if (LoginUI.Toggle_PrivacyPolicy.value)
		{
			LoginUI.Btn_Sure_Register.GetComponent<UIButton>().isEnabled = true;
		}
		else
		{
			LoginUI.Btn_Sure_Register.GetComponent<UIButton>().isEnabled = false;
		}
	}

	public void Btn_CodeFind_AccountClcick(GameObject go)
	{
		LoginUI.AccountFindPanel.SetActive(true);
	}

	public void Btn_Register_PhoneClcick(GameObject go)
	{
		LoginUI.RegisterPanel.SetActive(true);
	}

	/// <summary>
	/// On a filled phone number, sets getCodeType to 1 and requests a code for the register panel's
	/// popup country and number.
	/// </summary>
	public void Btn_GetCode_RegisterClcick(GameObject go)
	{
		if (LoginUI.Input_PhoneNum_Register.value == string.Empty)
		{
			if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2001, 2f, 0, "手机号码不能为空");
			}
			else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2001, 2f, 0, "手機號碼不能為空");
			}
		}
		else
		{
			getCodeType = 1;
			LoginEvent.PhoneGetRet(UtilityTools.GetCountryCode(LoginUI.Pop_CountryCode.value), LoginUI.Input_PhoneNum_Register.value, GlobalClass.GameInfoForConfig.UniqueSerial);
		}
	}

	/// <summary>
	/// Uses getCodeType 2 and PhoneFindGetRet with an empty account and true. The account-find
	/// handler below passes the account and false instead.
	/// </summary>
	public void Btn_GetCode_CodeFindClcick(GameObject go)
	{
		if (LoginUI.Input_PhoneNum_CodeFind.value == string.Empty)
		{
			if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2001, 2f, 0, "手机号码不能为空");
			}
			else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2001, 2f, 0, "手機號碼不能為空");
			}
		}
		else
		{
			getCodeType = 2;
			LoginEvent.PhoneFindGetRet(UtilityTools.GetCountryCode(LoginUI.Pop_CountryCode_FindPanel.value), LoginUI.Input_PhoneNum_CodeFind.value, GlobalClass.GameInfoForConfig.UniqueSerial, string.Empty, true);
		}
	}

	/// <summary>
	/// Requires the account first, then the phone number. Only a fully filled form sets getCodeType
	/// to 3 and sends the request.
	/// </summary>
	public void Btn_GetCode_AccountFindClcick(GameObject go)
	{
		if (LoginUI.Input_Account_AccountFind.value == string.Empty)
		{
			if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2001, 2f, 0, "账号不能为空");
			}
			else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2001, 2f, 0, "賬號不能為空");
			}
		}
		else if (LoginUI.Input_PhoneNum_AccountFind.value == string.Empty)
		{
			if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2001, 2f, 0, "手机号码不能为空");
			}
			else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2001, 2f, 0, "手機號碼不能為空");
			}
		}
		else
		{
			getCodeType = 3;
			LoginEvent.PhoneFindGetRet(UtilityTools.GetCountryCode(LoginUI.Pop_CountryCode_AccountFind.value), LoginUI.Input_PhoneNum_AccountFind.value, GlobalClass.GameInfoForConfig.UniqueSerial, LoginUI.Input_Account_AccountFind.value, false);
		}
	}

	/// <summary>
	/// Checks in this order: phone, verification code, password, confirmation match, then
	/// checkPSWForm, which shows its own tip. isRegisting is set only when every check passes,
	/// right before the request.
	/// </summary>
	public void Btn_Sure_RegisterClcick(GameObject go)
	{
		if (LoginUI.Input_PhoneNum_Register.value == string.Empty)
		{
			if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2001, 2f, 0, "手机号码不能为空");
			}
			else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2001, 2f, 0, "手機號碼不能為空");
			}
		}
		else if (LoginUI.Input_RegCode_Register.value == string.Empty)
		{
			TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2009, 2f, 0);
		}
		else if (LoginUI.Input_PSW_Register.value == string.Empty)
		{
			TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2003, 2f, 0);
		}
		else if (LoginUI.Input_PSWSure_Register.value != LoginUI.Input_PSW_Register.value)
		{
			TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2004, 2f, 0);
		}
		else if (checkPSWForm(LoginUI.Input_PSWSure_Register.value))
		{
			isRegisting = true;
			LoginEvent.PhoneRegisterGame(UtilityTools.GetCountryCode(LoginUI.Pop_CountryCode.value), LoginUI.Input_PhoneNum_Register.value, LoginUI.Input_RegCode_Register.value, string.Empty, GlobalClass.GameInfoForConfig.UniqueSerial, ToMD5.Encrypt(LoginUI.Input_PSW_Register.value));
		}
	}

	/// <summary>
	/// Uses the same check chain as registration, with the new password sent as its MD5.
	/// MSG_6102_CB handles the reply.
	/// </summary>
	public void Btn_Sure_CodeFindClcick(GameObject go)
	{
		if (LoginUI.Input_PhoneNum_CodeFind.value == string.Empty)
		{
			if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2001, 2f, 0, "手机号码不能为空");
			}
			else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2001, 2f, 0, "手機號碼不能為空");
			}
		}
		else if (LoginUI.Input_RegCode_CodeFind.value == string.Empty)
		{
			TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2009, 2f, 0);
		}
		else if (LoginUI.Input_PSW_CodeFind.value == string.Empty)
		{
			TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2003, 2f, 0);
		}
		else if (LoginUI.Input_PSW_CodeFind.value != LoginUI.Input_PSWSure_CodeFind.value)
		{
			TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2004, 2f, 0);
		}
		else if (checkPSWForm(LoginUI.Input_PSW_CodeFind.value))
		{
			LoginEvent.PhoneFindPSW(UtilityTools.GetCountryCode(LoginUI.Pop_CountryCode_FindPanel.value), LoginUI.Input_PhoneNum_CodeFind.value, LoginUI.Input_RegCode_CodeFind.value, GlobalClass.GameInfoForConfig.UniqueSerial, ToMD5.Encrypt(LoginUI.Input_PSW_CodeFind.value), string.Empty, true);
		}
	}

	/// <summary>
	/// Like the find-password handler, but it also requires the account name first and passes it
	/// with false to PhoneFindPSW.
	/// </summary>
	public void Btn_Sure_AccountFindClcick(GameObject go)
	{
		if (LoginUI.Input_Account_AccountFind.value == string.Empty)
		{
			if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2001, 2f, 0, "账号不能为空");
			}
			else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2001, 2f, 0, "賬號不能為空");
			}
		}
		else if (LoginUI.Input_PhoneNum_AccountFind.value == string.Empty)
		{
			if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2001, 2f, 0, "手机号码不能为空");
			}
			else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2001, 2f, 0, "手機號碼不能為空");
			}
		}
		else if (LoginUI.Input_RegCode_AccountFind.value == string.Empty)
		{
			TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2009, 2f, 0);
		}
		else if (LoginUI.Input_PSW_AccountFind.value == string.Empty)
		{
			TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2003, 2f, 0);
		}
		else if (LoginUI.Input_PSW_AccountFind.value != LoginUI.Input_PSWSure_AccountFind.value)
		{
			TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2004, 2f, 0);
		}
		else if (checkPSWForm(LoginUI.Input_PSW_AccountFind.value))
		{
			LoginEvent.PhoneFindPSW(UtilityTools.GetCountryCode(LoginUI.Pop_CountryCode_AccountFind.value), LoginUI.Input_PhoneNum_AccountFind.value, LoginUI.Input_RegCode_AccountFind.value, GlobalClass.GameInfoForConfig.UniqueSerial, ToMD5.Encrypt(LoginUI.Input_PSW_AccountFind.value), LoginUI.Input_Account_AccountFind.value, false);
		}
	}

	/// <summary>
	/// Clears all four find-password inputs on close. Closing registration only hides that panel
	/// and keeps its inputs.
	/// </summary>
	public void Btn_Close_CodeFindClcick(GameObject go)
	{
		LoginUI.FindPanel.SetActive(false);
		LoginUI.Input_PhoneNum_CodeFind.value = string.Empty;
		LoginUI.Input_RegCode_CodeFind.value = string.Empty;
		LoginUI.Input_PSW_CodeFind.value = string.Empty;
		LoginUI.Input_PSWSure_CodeFind.value = string.Empty;
	}

	public void Btn_Close_AccountFindClcick(GameObject go)
	{
		LoginUI.AccountFindPanel.SetActive(false);
		LoginUI.Input_Account_AccountFind.value = string.Empty;
		LoginUI.Input_RegCode_AccountFind.value = string.Empty;
		LoginUI.Input_PhoneNum_AccountFind.value = string.Empty;
		LoginUI.Input_PSW_AccountFind.value = string.Empty;
		LoginUI.Input_PSWSure_AccountFind.value = string.Empty;
	}

	public void Btn_Close_RegisterClcick(GameObject go)
	{
		LoginUI.RegisterPanel.SetActive(false);
	}

	/// <summary>
	/// Hides this screen and restores PhonePanel as the sub-panel shown the next time LoginPanel is
	/// activated.
	/// </summary>
	private void resetPanel()
	{
		LoginUI.LoginPanel.SetActive(false);
		LoginUI.AccountPanel.SetActive(false);
		LoginUI.PhonePanel.SetActive(true);
		LoginUI.PolicyPanel.SetActive(false);
	}

	/// <summary>
	/// Started by name from RegCaptchaCall so the string-based StopCoroutine there can cancel it.
	/// Starting from 60, the label reads 60, 59 … 1, one step per second. When the count reaches 0,
	/// the label is restored, the button is re-enabled and the count returns to 60.
	/// </summary>
	private IEnumerator PhoneLoginGetCode()
	{
		debug.Log("PhoneLoginGetCode");
		while (int_SendTime > 0)
		{
			if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
			{
				UItool.FindDeepChild<UILabel>(LoginUI.Btn_GetCode, "Label_0").text = "重发(" + int_SendTime + ")";
			}
			else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
			{
				UItool.FindDeepChild<UILabel>(LoginUI.Btn_GetCode, "Label_0").text = "重發(" + int_SendTime + ")";
			}
			int_SendTime--;
			yield return new WaitForSeconds(1f);
		}
		StopCoroutine("PhoneLoginGetCode");
		if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
		{
			UItool.FindDeepChild<UILabel>(LoginUI.Btn_GetCode, "Label_0").text = "获取验证码";
		}
		else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
		{
			UItool.FindDeepChild<UILabel>(LoginUI.Btn_GetCode, "Label_0").text = "獲取驗證碼";
		}
		LoginUI.Btn_GetCode.GetComponent<UIButton>().isEnabled = true;
		int_SendTime = 60;
	}

	/// <summary>
	/// Same countdown, on the register button's Label_46 child and int_SendTime_register.
	/// </summary>
	private IEnumerator RegisterGetCode()
	{
		debug.Log("RegisterGetCode");
		while (int_SendTime_register > 0)
		{
			if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
			{
				UItool.FindDeepChild<UILabel>(LoginUI.Btn_GetCode_Register, "Label_46").text = "重发(" + int_SendTime_register + ")";
			}
			else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
			{
				UItool.FindDeepChild<UILabel>(LoginUI.Btn_GetCode_Register, "Label_46").text = "重發(" + int_SendTime_register + ")";
			}
			int_SendTime_register--;
			yield return new WaitForSeconds(1f);
		}
		StopCoroutine("RegisterGetCode");
		if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
		{
			UItool.FindDeepChild<UILabel>(LoginUI.Btn_GetCode_Register, "Label_46").text = "获取验证码";
		}
		else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
		{
			UItool.FindDeepChild<UILabel>(LoginUI.Btn_GetCode_Register, "Label_46").text = "獲取驗證碼";
		}
		LoginUI.Btn_GetCode_Register.GetComponent<UIButton>().isEnabled = true;
		int_SendTime_register = 60;
	}

	/// <summary>
	/// Same countdown, on the find-password button's Label_23 child and int_SendTime_codeFinde.
	/// </summary>
	private IEnumerator CodeFindGetCode()
	{
		debug.Log("CodeFindGetCode");
		while (int_SendTime_codeFinde > 0)
		{
			if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
			{
				UItool.FindDeepChild<UILabel>(LoginUI.Btn_GetCode_CodeFind, "Label_23").text = "重发(" + int_SendTime_codeFinde + ")";
			}
			else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
			{
				UItool.FindDeepChild<UILabel>(LoginUI.Btn_GetCode_CodeFind, "Label_23").text = "重發(" + int_SendTime_codeFinde + ")";
			}
			int_SendTime_codeFinde--;
			yield return new WaitForSeconds(1f);
		}
		StopCoroutine("CodeFindGetCode");
		if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
		{
			UItool.FindDeepChild<UILabel>(LoginUI.Btn_GetCode_CodeFind, "Label_23").text = "获取验证码";
		}
		else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
		{
			UItool.FindDeepChild<UILabel>(LoginUI.Btn_GetCode_CodeFind, "Label_23").text = "獲取驗證碼";
		}
		LoginUI.Btn_GetCode_CodeFind.GetComponent<UIButton>().isEnabled = true;
		int_SendTime_codeFinde = 60;
	}

	/// <summary>
	/// Same countdown, on the account-find button's Label_35 child and int_SendTime_accountFinde.
	/// </summary>
	private IEnumerator AccountFindGetCode()
	{
		debug.Log("AccountFindGetCode");
		while (int_SendTime_accountFinde > 0)
		{
			if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
			{
				UItool.FindDeepChild<UILabel>(LoginUI.Btn_GetCode_AccountFind, "Label_35").text = "重发(" + int_SendTime_accountFinde + ")";
			}
			else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
			{
				UItool.FindDeepChild<UILabel>(LoginUI.Btn_GetCode_AccountFind, "Label_35").text = "重發(" + int_SendTime_accountFinde + ")";
			}
			int_SendTime_accountFinde--;
			yield return new WaitForSeconds(1f);
		}
		StopCoroutine("AccountFindGetCode");
		if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
		{
			UItool.FindDeepChild<UILabel>(LoginUI.Btn_GetCode_AccountFind, "Label_35").text = "获取验证码";
		}
		else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
		{
			UItool.FindDeepChild<UILabel>(LoginUI.Btn_GetCode_AccountFind, "Label_35").text = "獲取驗證碼";
		}
		LoginUI.Btn_GetCode_AccountFind.GetComponent<UIButton>().isEnabled = true;
		int_SendTime_accountFinde = 60;
	}

	/// <summary>
	/// Parses the reply immediately but queues the UI work through GlobalUpdate.AddForUIRun. On ret
	/// "1", it starts the countdown for the form named by getCodeType and disables that form's
	/// button. On any other ret, it shows info.desc, resets that form's counter and stops its
	/// coroutine. The button needs no re-enabling there, because only a successful reply disables
	/// it.
	/// </summary>
	public void RegCaptchaCall(string str)
	{
		JsonData jd = JsonMapper.ToObject(str);
		GlobalUpdate.AddForUIRun(delegate
		{
			if (jd["ret"].ToString() == "1")
			{
				if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
				{
					TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 2f, 0, "验证码已发送，请注意查收!");
				}
				else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
				{
					TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 2f, 0, "驗證碼已發送，請注意查收!");
				}
				if (getCodeType == 0)
				{
					StartCoroutine("PhoneLoginGetCode");
					LoginUI.Btn_GetCode.GetComponent<UIButton>().isEnabled = false;
				}
				if (getCodeType == 1)
				{
					StartCoroutine("RegisterGetCode");
					LoginUI.Btn_GetCode_Register.GetComponent<UIButton>().isEnabled = false;
				}
				if (getCodeType == 2)
				{
					StartCoroutine("CodeFindGetCode");
					LoginUI.Btn_GetCode_CodeFind.GetComponent<UIButton>().isEnabled = false;
				}
				if (getCodeType == 3)
				{
					StartCoroutine("AccountFindGetCode");
					LoginUI.Btn_GetCode_AccountFind.GetComponent<UIButton>().isEnabled = false;
				}
			}
			else
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 1f, 0, jd["info"]["desc"].ToString());
				if (getCodeType == 0)
				{
					int_SendTime = 60;
					StopCoroutine("PhoneLoginGetCode");
				}
				if (getCodeType == 1)
				{
					int_SendTime_register = 60;
					StopCoroutine("RegisterGetCode");
				}
				if (getCodeType == 2)
				{
					int_SendTime_codeFinde = 60;
					StopCoroutine("CodeFindGetCode");
				}
				if (getCodeType == 3)
				{
					int_SendTime_accountFinde = 60;
					StopCoroutine("AccountFindGetCode");
				}
			}
		});
	}

	/// <summary>
	/// Passes the URL straight to SDKManager.OpenVerify.
	/// </summary>
	public void GetVerify(string url)
	{
		SDKManager.OpenVerify(url);
	}

	/// <summary>
	/// Sends the string returned by verification together with the login phone input and the
	/// configured serial.
	/// </summary>
	public void VerifySuccess(string str)
	{
		JsonEvent.getInstance().SendJsonMsg("phone", "ticket", "token", LoginUI.Input_PhoneNum.value, str, GlobalClass.GameInfoForConfig.UniqueSerial, 6001);
	}

	/// <summary>
	/// Shows a localized failure tip for the two Chinese language types. Other languages get no
	/// tip.
	/// </summary>
	public void VerifyFail(string str)
	{
		if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
		{
			TipsPanel.tipsPanel.SetTipsPanel(null, 2f, 0, "未验证成功");
		}
		else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
		{
			TipsPanel.tipsPanel.SetTipsPanel(null, 2f, 0, "未驗證成功");
		}
	}

	/// <summary>
	/// A null or empty reply is only logged. On success, both find panels are hidden but their
	/// inputs are not cleared, unlike the close buttons. On failure, the server's info.desc is
	/// shown.
	/// </summary>
	public void MSG_6102_CB(string str)
	{
		if (str == null || str.Equals(string.Empty))
		{
			debug.Log("获取6102消息失败");
			return;
		}
		JsonData jd = JsonMapper.ToObject(str);
		GlobalUpdate.AddForUIRun(delegate
		{
			if (jd["ret"].ToString() == "1")
			{
				if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
				{
					TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 2f, 0, "修改密码成功!");
				}
				else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
				{
					TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 2f, 0, "修改密碼成功!");
				}
				LoginUI.FindPanel.SetActive(false);
				LoginUI.AccountFindPanel.SetActive(false);
			}
			else
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 1f, 0, jd["info"]["desc"].ToString());
			}
		});
	}

	/// <summary>
	/// Hides the auto-login tip first, even when the reply turns out to be empty.
	/// </summary>
	public void Login_60_CB(string str)
	{
		LoginUI.AutoLoginTipPanel.SetActive(false);
		if (str == null || str.Equals(string.Empty))
		{
			debug.Log("获取60消息失败");
			return;
		}
		JsonData response = JsonMapper.ToObject(str);
		JsonData info = response["info"];
		// The user counts as new only when guide is present and equals "0". A missing guide key
		// means not new.
		if (info.Keys.Contains("guide") && info["guide"].ToString().Equals("0"))
		{
			GlobalClass.UserInfo.isNewbie = true;
		}
		else
		{
			GlobalClass.UserInfo.isNewbie = false;
		}
		// Some flags fall back to a default when their key is missing: show_bind becomes "0", and
		// bind_code, code_open, open_safety and need_modify_nickname become false. need_binding,
		// need_check_game, bind_ident and age keep their earlier values when absent.
		if (info.Keys.Contains("show_bind"))
		{
			GlobalClass.HallClass.str_OpenBindingPhone = info["show_bind"].ToString();
			debug.LogWarning("set show_bind == " + GlobalClass.HallClass.str_OpenBindingPhone + " to " + info["show_bind"].ToString());
		}
		else
		{
			GlobalClass.HallClass.str_OpenBindingPhone = "0";
		}
		if (info.Keys.Contains("need_binding"))
		{
			// int.Parse throws if need_binding is not an integer string.
			GlobalClass.HallClass.int_OpenBinding = int.Parse(info["need_binding"].ToString());
		}
		if (info.Keys.Contains("need_check_game"))
		{
			GlobalClass.UserInfo.isVGame = info["need_check_game"].ToString().Equals("1");
			// check_url is read whenever need_check_game is present, so both keys must come
			// together.
			GlobalClass.UserInfo.vGameIpPort = info["check_url"].ToString();
		}
		if (info.Keys.Contains("bind_ident"))
		{
			GlobalClass.HallClass.bIDSecurity_Binding = info["bind_ident"].ToString().Equals("1");
		}
		if (info.Keys.Contains("age"))
		{
			// Age 18 or more counts as legal. For example, "17" sets false and "18" sets true.
			GlobalClass.HallClass.bAgeLegal = ((int.Parse(info["age"].ToString()) < 18) ? false : true);
		}
		if (info.Keys.Contains("bind_code"))
		{
			GlobalClass.HallClass.bCodeProtect_Binding = info["bind_code"].ToString().Equals("1");
		}
		else
		{
			GlobalClass.HallClass.bCodeProtect_Binding = false;
		}
		if (info.Keys.Contains("code_open"))
		{
			GlobalClass.HallClass.bCodeProtect_Open = info["code_open"].ToString().Equals("1");
		}
		else
		{
			GlobalClass.HallClass.bCodeProtect_Open = false;
		}
		if (info.Keys.Contains("open_safety"))
		{
			GlobalClass.HallClass.OpenSafety = info["open_safety"].ToString().Equals("1");
		}
		else
		{
			GlobalClass.HallClass.OpenSafety = false;
		}
		GlobalClass.HallClass.CanModifyPSW = false;
		if (info.Keys.Contains("need_modify_nickname"))
		{
			GlobalClass.HallClass.need_Modify_NickName = info["need_modify_nickname"].ToString().Equals("1");
		}
		else
		{
			GlobalClass.HallClass.need_Modify_NickName = false;
		}
		if (info.Keys.Contains("isNew"))
		{
			GlobalClass.UserInfo.isNew = info["isNew"].ToString().Equals("1");
		}
		else
		{
			GlobalClass.HallClass.CanModifyPSW = false;
		}
		// A need_enter_dice of "1" takes the reconnect path: a tip plus a request carrying the
		// user id. It skips the ret switch and the session resets below, though both flags are
		// still cleared at the end.
		if (info.Keys.Contains("need_enter_dice") && info["need_enter_dice"].ToString().Equals("1"))
		{
			debug.Log("断线重连。。。");
			GlobalClass.DiceGameClass.offLine = true;
			TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID3007, 1f);
			JsonEvent.getInstance().SendJsonMsg("id", info["userid"].ToString(), 401);
		}
		else
		{
			switch (response["ret"].ToString())
			{
			case "1":
				GlobalClass.UserInfo.str_UserID = info["userid"].ToString();
				GlobalClass.UserInfo.str_UserNickname = info["nick_name"].ToString();
				GlobalClass.UserInfo.isAnonymous = false;
				// On a normal login with a phone number entered, the number and password are
				// stored and needAutoLogin is set, which is what autoLogin checks next time.
				// savePhonePSW follows the toggle only on a manual login, so auto-login keeps the
				// earlier choice.
				if (!isRegisting)
				{
					if (!LoginUI.Input_PhoneNum.value.Equals(string.Empty))
					{
						PlayerPrefs.SetString("lastLoginPhoneNum", LoginUI.Input_PhoneNum.value);
						PlayerPrefs.SetString("lastLoginPhonePSW", LoginUI.Input_RegCode.value);
						PlayerPrefs.SetString("needAutoLogin", "1");
						PlayerPrefs.Save();
						if (!isautologin)
						{
							if (LoginUI.Toggle_SavePSW.value)
							{
								PlayerPrefs.SetString("savePhonePSW", "1");
							}
							else
							{
								PlayerPrefs.SetString("savePhonePSW", "0");
							}
						}
						PlayerPrefs.Save();
					}
				}
				else if (!LoginUI.Input_PhoneNum_Register.value.Equals(string.Empty))
				{
					PlayerPrefs.SetString("lastLoginPhoneNum", LoginUI.Input_PhoneNum_Register.value);
					PlayerPrefs.SetString("lastLoginPhonePSW", LoginUI.Input_PSW_Register.value);
					PlayerPrefs.SetString("needAutoLogin", "1");
					PlayerPrefs.SetString("savePhonePSW", "1");
					PlayerPrefs.Save();
				}
				// A registration waits 1 second on a timer so its success tip stays visible before
				// the hall scene loads. A plain login hides the tip and loads at once.
				if (isRegisting)
				{
					if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
					{
						TipsPanel.tipsPanel.SetTipsPanel(null, 1f, 0, "注册成功，自动登录中...");
					}
					else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
					{
						TipsPanel.tipsPanel.SetTipsPanel(null, 1f, 0, "注冊成功，自動登錄中...");
					}
					Singleton<TimerMgr>.Instance.AddTimer(1f, delegate
					{
						TipsPanel.TipsUI.TipsPanel.SetActive(false);
						Application.LoadLevel("2_Hall");
					});
				}
				else
				{
					TipsPanel.TipsUI.TipsPanel.SetActive(false);
					Application.LoadLevel("2_Hall");
				}
				break;
			// For a manual login, the server's desc is shown. For an auto-login, a localized
			// expired notice is shown and the stored number and password are deleted, so the next
			// autoLogin fails its HasKey check.
			case "0":
				if (!isautologin)
				{
					TipsPanel.tipsPanel.SetTipsPanel(null, 2f, 0, info["desc"].ToString());
				}
				else
				{
					if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
					{
						TipsPanel.tipsPanel.SetTipsPanel(null, 2f, 0, "自动登录已过期，请重新进行登录！");
					}
					else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
					{
						TipsPanel.tipsPanel.SetTipsPanel(null, 2f, 0, "自動登錄已過期，請重新進行登錄！");
					}
					PlayerPrefs.DeleteKey("lastLoginPhoneNum");
					PlayerPrefs.DeleteKey("lastLoginPhonePSW");
					PlayerPrefs.Save();
				}
				break;
			// Any ret other than "1" or "0" is handled exactly like "0".
			default:
				if (!isautologin)
				{
					TipsPanel.tipsPanel.SetTipsPanel(null, 2f, 0, info["desc"].ToString());
				}
				else
				{
					if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
					{
						TipsPanel.tipsPanel.SetTipsPanel(null, 2f, 0, "自动登录已过期，请重新进行登录！");
					}
					else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
					{
						TipsPanel.tipsPanel.SetTipsPanel(null, 2f, 0, "自動登錄已過期，請重新進行登錄！");
					}
					PlayerPrefs.DeleteKey("lastLoginPhoneNum");
					PlayerPrefs.DeleteKey("lastLoginPhonePSW");
					PlayerPrefs.Save();
				}
				break;
			}
			// These session resets and the login_success upload run after the switch for every ret
			// value.
			GlobalClass.DiceGameClass.offLine = false;
			GlobalClass.HallClass.fangChenMiEnabled = 0;
			GlobalClass.DiceGameClass.opponentIsJoin = false;
			GlobalClass.HallClass.bCodeProtect_HaveChecked = false;
			GlobalClass.HallClass.firstOpenHall = true;
			StatisticalAnalysis.instance.UploadData(statisticalPoint.login_success);
		}
		// Both flags are cleared on every path that parses the reply. An empty reply returns
		// earlier and leaves them as they were.
		isautologin = false;
		isRegisting = false;
	}

	/// <summary>
	/// Builds a code-60 reply locally and hands it to Response.OnExtensionResponse as MainID 60. On
	/// success, info carries fixed user fields. On failure, ret is 0 and info carries reasonType
	/// plus a localized desc.
	/// </summary>
	private void SendMessage60(bool succ)
	{
		JsonData message = new JsonData();
		message["code"] = 60;
		message["ret"] = ((!succ) ? 0 : 1);
		JsonData info = new JsonData();
		if (succ)
		{
			info["userid"] = 256353;
			if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
			{
				info["nick_name"] = "游客29356";
			}
			else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
			{
				info["nick_name"] = "遊客29356";
			}
			info["visitor"] = 0;
			info["guide"] = 0;
			info["need_binding"] = 0;
			info["can_change_nickname"] = 1;
			info["need_enter_dice"] = 0;
			info["need_check_game"] = 0;
			info["check_url"] = 0;
			info["bind_ident"] = 1;
			info["age"] = 0;
			info["bind_code"] = 1;
			info["code_open"] = 1;
			info["show_bind"] = 0;
		}
		else
		{
			info["reasonType"] = "10001";
			if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
			{
				info["desc"] = "服务器将于10分钟后进行维护，为避免您的游戏数据发送异常，请及时下线。";
			}
			else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
			{
				info["desc"] = "服務器將于10分鍾後進行維護，為避免您的遊戲數據發送異常，請及時下線。";
			}
		}
		message["info"] = info;
		string json = message.ToJson();
		debug.Log(json);
		Response.OnExtensionResponse(new SocketClass.MessageStruct
		{
			MainID = 60,
			Data = ComClass.StringToByte(json)
		});
	}

	/// <summary>
	/// Builds a code-61 reply in the same way. reasonType is set in both branches, and desc is
	/// added only on failure.
	/// </summary>
	private void SendMessage61(bool succ)
	{
		JsonData message = new JsonData();
		message["code"] = 61;
		message["ret"] = ((!succ) ? 0 : 1);
		JsonData info = new JsonData();
		if (succ)
		{
			info["reasonType"] = "10001";
		}
		else
		{
			info["reasonType"] = "10001";
			if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
			{
				info["desc"] = "服务器将于10分钟后进行维护，为避免您的游戏数据发送异常，请及时下线。";
			}
			else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
			{
				info["desc"] = "服務器將于10分鍾後進行維護，為避免您的遊戲數據發送異常，請及時下線。";
			}
		}
		message["info"] = info;
		string json = message.ToJson();
		debug.Log(json);
		Response.OnExtensionResponse(new SocketClass.MessageStruct
		{
			MainID = 61,
			Data = ComClass.StringToByte(json)
		});
	}

	/// <summary>
	/// Returns true only when three checks all pass. The length must be 6 to 16. Every character
	/// must be a letter, a digit or one of ! @ # $ % ^ &amp; * . ~ _. There must be at least one
	/// digit and at least one non-digit from that set. Each failure shows its own tip for the two
	/// Chinese language types and returns false. For example, "a1b2c3" passes, "123456" fails the
	/// last check and "abc 123" fails the character check.
	/// </summary>
	private bool checkPSWForm(string PSW)
	{
		// The simplified form of the word is the default for every language except Traditional
		// Chinese, which swaps it.
		string pswName = "密码";
		if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
		{
		}
		else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
		{
			pswName = "密碼";
		}
		if (PSW.Length < 6 || PSW.Length > 16)
		{
			if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID1008, 2f, 0, pswName + "长度为6-16位");
			}
			else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID1008, 2f, 0, pswName + "長度為6-16位");
			}
			return false;
		}
		// The regex repeats the 6–16 length bound, but the check above has already returned first
		// with the more specific length message.
		Regex formRegex = new Regex("^[A-Za-z0-9\\!\\@\\#\\$\\%\\^\\&\\*\\.\\~_]{6,16}$");
		if (!formRegex.IsMatch(PSW))
		{
			if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID1008, 2f, 0, pswName + "格式不正确");
			}
			else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID1008, 2f, 0, pswName + "格式不正確");
			}
			return false;
		}
		Regex digitRegex = new Regex("[0-9]");
		Regex letterRegex = new Regex("[A-Za-z\\!\\@\\#\\$\\%\\^\\&\\*\\.\\~_]");
		if (!digitRegex.IsMatch(PSW) || !letterRegex.IsMatch(PSW))
		{
			if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID1008, 2f, 0, "密码必须包含字母和数字!");
			}
			else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID1008, 2f, 0, "密碼必須包含字母和數字!");
			}
			return false;
		}
		return true;
	}

	/// <summary>
	/// Bound to Btn_Custom in Awake. Start shows that button only when bShowCustomService is set.
	/// </summary>
	public void OnBtn_CustomClick(GameObject go)
	{
		SDKManager.callKeFu(string.Empty, string.Empty, string.Empty);
	}
}
