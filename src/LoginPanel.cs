/*
 * Drives the account login panel: Awake stores its buttons, toggle and inputs in the static
 * LoginUI struct that LoginEvent also reads, and wires the click handlers. Start sets the register
 * button text by configuration and language, then hides the panel. Logging in checks the inputs,
 * saves or clears the remembered credentials in PlayerPrefs, and hands the account and
 * ToMD5.Encrypt of the password to LoginEvent.LoginGame.
 */
using UnityEngine;
using System.Security.Cryptography;
using static UIElement_LoginSence;

public class LoginPanel : MonoBehaviour {
	
	/// <summary>
	/// Static so LoginEvent.Start and other classes can fill and read the inputs.
	/// </summary>
	public static UILogin LoginUI;

    void Awake()
    {
        LoginUI.LoginPanel = gameObject;
        LoginUI.Btn_Login = GameUtility.UItool.FindDeepChild(LoginUI.LoginPanel, "Btn_Login").gameObject;
        LoginUI.Btn_CloseLoginPanel = GameUtility.UItool.FindDeepChild(LoginUI.LoginPanel, "Btn_CloseLoginPanel").gameObject;
        LoginUI.Btn_Register = GameUtility.UItool.FindDeepChild(LoginUI.LoginPanel, "Btn_Register").gameObject;
        LoginUI.Toggle_Account = GameUtility.UItool.FindDeepChild<UIToggle>(LoginUI.LoginPanel, "Toggle_Account");
        LoginUI.Input_Account = GameUtility.UItool.FindDeepChild<UIInput>(LoginUI.LoginPanel, "Input_Account");
        LoginUI.Input_Password = GameUtility.UItool.FindDeepChild<UIInput>(LoginUI.LoginPanel, "Input_Password");

        UIEventListener.Get(LoginUI.Btn_Login).onClick = OnBtn_LoginClick;
        UIEventListener.Get(LoginUI.Btn_Register).onClick = OnBtn_RegisterClick;
        UIEventListener.Get(LoginUI.Btn_CloseLoginPanel).onClick = OnBtn_CloseLoginPanelClick;
        UIEventListener.Get(LoginUI.Toggle_Account.gameObject).onClick = OnToggle_AccountClcick;
		// Applies localized label text; Start then overrides the register label for the two
		// Chinese language types.
		LanguageMgr.GetInstance().SetLabelValueInPanel(transform);
    }

	void Start()
	{
		UILabel label = GameUtility.UItool.FindDeepChild<UILabel> (LoginUI.Btn_Register, "Label");
		// registerNeedBind 0 gives a plain register text, anything else a phone register text;
		// other languages keep the text LanguageMgr set.
		if (GlobalClass.GameInfoForConfig.registerNeedBind == 0) {
			if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文") {
				label.text = "立即注册";
			} else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文") {
				label.text = "立即註冊";
			}
		} else {
			if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文") {
				label.text = "手机注册";
			} else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文") {
				label.text = "手機註冊";
			}
		}

		// Hidden after setup; its widgets stay reachable through LoginUI.
		LoginUI.LoginPanel.SetActive(false);
	}
	
	
	public static void OnBtn_LoginClick(GameObject go)
	{
		// An empty account or password shows tip ID1008 for 2 seconds and sends nothing.
		if (LoginUI.Input_Account.value == string.Empty || LoginUI.Input_Password.value == string.Empty)
		{
			TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID1008,2.0f,0,null,null,null);
			return;
		}
		GlobalClass.UserInfo.str_lastUserAccount = LoginUI.Input_Account.value;

		// With remember on, the entered account and password are saved; otherwise both keys are
		// overwritten with empty strings, which AccountInfo_PlayerPrefs later reads as not
		// remembered.
		if (GlobalClass.LoginClass.isrememberAccount)
		{
			PlayerPrefs.SetString("account", GlobalClass.UserInfo.str_lastUserAccount);
			PlayerPrefs.SetString("password", LoginUI.Input_Password.value);
		}
		else
		{
			PlayerPrefs.SetString("account", string.Empty);
			PlayerPrefs.SetString("password", string.Empty);
		}
		LoginEvent.LoginGame(LoginUI.Input_Account.value,
									ToMD5.Encrypt(LoginUI.Input_Password.value),
									GlobalClass.GameInfoForConfig.UniqueSerial);

		StatisticalAnalysis.instance.UploadData (statisticalPoint.login_enter);

	}

    void OnBtn_RegisterClick(GameObject go)
    {
		// 用老的注册
		if( GlobalClass.GameInfoForConfig.registerNeedBind == 0){
			// With registerNeedBind 0, UseOld switches to the old registration flow before the
			// shared register panel is shown.
			RegisterPanelOld.UseOld ();
		}

        RegisterPanel.RegisterUI.RegisterPanel.SetActive(true);
    }
	void OnBtn_CloseLoginPanelClick(GameObject _go)
	{
		// Closing returns to the third-party login panel.
		ThirdLoginPanel.ThirdLoginUI.ThirdLoginPanel.SetActive(true);
		LoginUI.LoginPanel.SetActive(false);
	}
    void OnToggle_AccountClcick(GameObject go)
    {
        // Flips the remember flag and keeps the toggle matched; PlayerPrefs change only at the
        // next login click.
        if (GlobalClass.LoginClass.isrememberAccount)
        {
            GlobalClass.LoginClass.isrememberAccount = false;
            LoginUI.Toggle_Account.value = false;
        }
        else
        {
            GlobalClass.LoginClass.isrememberAccount = true;
            LoginUI.Toggle_Account.value = true;
        }
    }
}
