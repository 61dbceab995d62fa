/*
 * Drives the mobile registration panel. Awake fills the shared static RegisterUI with controls
 * found by name under this object and loads the privacy text; Start hides the panel and its
 * sub-windows and wires the clicks. Asking for a code starts a once-a-second countdown on the code
 * button and sends a code request; submitting checks the fields and sends a registration request.
 * Both replies arrive as JSON strings and are applied to the UI through GlobalUpdate.AddForUIRun.
 * A reply code of "9" opens a rename window, whose confirm button resubmits with the typed name.
 */
using UnityEngine;
using GameUtility;
using static GlobalPanel;
using static UIElement_LoginSence;
using System;
using LitJson;

public class RegisterPanel : MonoBehaviour
{
	/// <summary>
	/// Shared with RegisterPanelOld. Its UseOld replaces this object with a new UIRegister, and
	/// both classes then read and write the same static.
	/// </summary>
	public static UIRegister RegisterUI;

	//短信
	/// <summary>
	/// 重新发送时间
	/// </summary>
	int int_SendTime = 60;

	void Awake()
	{
		RegisterUI.RegisterPanel = this.gameObject;
		RegisterUI.Btn_RegisterComplete = UItool.FindDeepChild(RegisterUI.RegisterPanel, "Btn_RegisterComplete").gameObject;
		RegisterUI.Btn_CloseRegister = UItool.FindDeepChild(RegisterUI.RegisterPanel, "Btn_CloseRegister").gameObject;
		RegisterUI.Input_Account = UItool.FindDeepChild<UIInput>(RegisterUI.RegisterPanel, "Input_Account");
		RegisterUI.Input_LoginPassword = UItool.FindDeepChild<UIInput>(RegisterUI.RegisterPanel, "Input_LoginPassword");
		RegisterUI.Input_captcha = UItool.FindDeepChild<UIInput>(RegisterUI.RegisterPanel, "Input_captcha");
		RegisterUI.Btn_captcha = UItool.FindDeepChild(RegisterUI.RegisterPanel, "Btn_captcha").gameObject;
		RegisterUI.Btn_PrivacyPolicy = UItool.FindDeepChild(RegisterUI.RegisterPanel, "Btn_PrivacyPolicy").gameObject;
		RegisterUI.Toggle_PrivacyPolicy = UItool.FindDeepChild<UIToggle>(RegisterUI.RegisterPanel, "Toggle_PrivacyPolicy");
		// Starts the agreement as ticked, so a submit passes the ID2005 check unless the player
		// unticks it.
		RegisterUI.Toggle_PrivacyPolicy.value = true;
		RegisterUI.PrivacyPolicyPanel = UItool.FindDeepChild(RegisterUI.RegisterPanel, "PrivacyPolicyPanel").gameObject;
		RegisterUI.Btn_ClosePrivacyPolicy = UItool.FindDeepChild(RegisterUI.PrivacyPolicyPanel, "Btn_ClosePrivacyPolicy").gameObject;
		RegisterUI.repeatWin = UItool.FindDeepChild(RegisterUI.RegisterPanel, "repeatWin").gameObject;
		RegisterUI.Input_name = UItool.FindDeepChild<UIInput>(RegisterUI.RegisterPanel, "Input_name");
		RegisterUI.Btn_renameOk = UItool.FindDeepChild(RegisterUI.RegisterPanel, "Btn_renameOk").gameObject;
		RegisterUI.Btn_CloseReName = UItool.FindDeepChild(RegisterUI.RegisterPanel, "Btn_CloseReName").gameObject;
		RegisterUI.Label_PrivacyPolicy = UItool.FindDeepChild(RegisterUI.PrivacyPolicyPanel, "Panel").GetComponentInChildren<UILabel>();
		// Needs Label_PrivacyPolicy from the line above to be found first.
		initPolicyText();
	}

	void Start()
	{
		RegisterUI.RegisterPanel.SetActive(false);
		RegisterUI.PrivacyPolicyPanel.SetActive(false);
		RegisterUI.repeatWin.SetActive(false);
		UIEventListener.Get(RegisterUI.Btn_RegisterComplete).onClick = OnBtn_RegisterCompleteClick;
		UIEventListener.Get(RegisterUI.Btn_captcha).onClick = OnBtn_captchaClick;
		UIEventListener.Get(RegisterUI.Btn_CloseRegister).onClick = OnBtn_CloseRegisterClick;
		UIEventListener.Get(RegisterUI.Btn_PrivacyPolicy).onClick = OnBtn_PrivacyPolicyClick;
		UIEventListener.Get(RegisterUI.Btn_ClosePrivacyPolicy).onClick = OnBtn_ClosePrivacyPolicyClick;
		UIEventListener.Get(RegisterUI.Btn_renameOk).onClick = OnBtn_renameOk;
		UIEventListener.Get(RegisterUI.Btn_CloseReName).onClick = OnBtn_CloseReName;
	}
	/// <summary>
	/// Loads the TextConfig/Policy resource, replaces each occurrence of the literal word gameName
	/// with AndroidEvent.logoChoice as text, and shows the result in the policy label.
	/// </summary>
	private void initPolicyText()
	{
		TextAsset textClauseInfoasset = (TextAsset)Resources.Load("TextConfig/Policy");
		string gameNameStr = AndroidEvent.logoChoice.ToString();
		string policyStr = textClauseInfoasset.text.Replace("gameName", gameNameStr);
		RegisterUI.Label_PrivacyPolicy.text = policyStr;
	}
	void OnBtn_CloseReName(GameObject go)
	{
		RegisterUI.repeatWin.SetActive(false);
	}
	/// <summary>
	/// Goes through the normal submit path. Because go is not Btn_RegisterComplete, the name typed
	/// in the rename window is kept and sent.
	/// </summary>
	void OnBtn_renameOk(GameObject go)
	{
		OnBtn_RegisterCompleteClick(go);
	}
	/// <summary>
	/// 短信倒计时
	/// </summary>
	public void Resend()
	{
		// Called each second by InvokeRepeating, and the guard keeps the count from going below
		// zero. From 60, the first call at time 0 shows 59, and the sixtieth call reaches 0 and
		// calls ResendOver. If RegCaptchaCall has already set the count to 0, the next tick skips
		// the decrement and ends the countdown at once.
		if (int_SendTime > 0)
		{
			int_SendTime--;
		}
		UItool.FindDeepChild<UILabel>(RegisterUI.Btn_captcha, "Label").text = "重发(" + int_SendTime + ")";
		if (int_SendTime == 0)
		{
			ResendOver();
		}
	}
	/// <summary>
	/// 短信倒计时结束
	/// </summary>
	public void ResendOver()
	{
		RegisterUI.Btn_captcha.GetComponent<UIButton>().isEnabled = true;
		UItool.FindDeepChild<UILabel>(RegisterUI.Btn_captcha, "Label").text = "获取验证码";
		// Stops the repeating Resend and resets the counter, so the next request counts down from
		// 60 again.
		CancelInvoke("Resend");
		int_SendTime = 60;
	}
	/// <summary>
	/// 获取验证码
	/// </summary>
	void OnBtn_captchaClick(GameObject go)
	{
		// Only an empty account blocks the request. The countdown and the disabled button start
		// before any reply comes back.
		if (RegisterUI.Input_Account.value == string.Empty)
		{
			TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2001, 2);
			return;
		}
		InvokeRepeating("Resend", 0, 1f);
		RegisterUI.Btn_captcha.GetComponent<UIButton>().isEnabled = false;
		SendMsgForWebService.SendRegValidCode(RegisterUI.Input_Account.value, GlobalClass.GameInfoForConfig.UniqueSerial, RegCaptchaCall);
	}
	void RegCaptchaCall(string str)
	{
		// The reply is parsed where the callback arrives; only the UI changes are queued for the
		// UI run.
		JsonData jd = JsonMapper.ToObject(str);
		GlobalUpdate.AddForUIRun(() =>
		{
			// Any code other than "200" shows the server's Msg and sets the counter to 0. The next
			// Resend tick then re-enables the button.
			if (jd["Code"].ToString() == "200")
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 2f, 0, "语音验证码发送成功，请留意手机来电");
			}
			else
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 1f, 0, jd["Msg"].ToString());
				int_SendTime = 0;
			}
		});
	}
	void OnBtn_RegisterCompleteClick(GameObject go)
	{
		// Checks run in order: account, password, code, then agreement. Only the first failure is
		// shown as a tip.
		if (RegisterUI.Input_Account.value == string.Empty)
		{
			TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2001, 2f);
			return;
		}
		if (RegisterUI.Input_LoginPassword.value == string.Empty)
		{
			TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2003, 2f);
			return;
		}

		if (RegisterUI.Input_captcha.value == string.Empty)
		{
			TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2009, 2f);
			return;
		}
		if (!RegisterUI.Toggle_PrivacyPolicy.value)
		{
			TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2005, 2f);
			return;
		}
		// This 6-second waiting tip stays up during the request. The reply's tip replaces it, or a
		// code of "9" hides it.
		TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2007, 6);
		// A direct submit clears the name, so only a resubmit from the rename window sends one.
		if (go == RegisterUI.Btn_RegisterComplete)
		{ 
			RegisterUI.Input_name.value = string.Empty;
		}
		SendMsgForWebService.UserMobileReg(RegisterUI.Input_Account.value, RegisterUI.Input_name.value, RegisterUI.Input_LoginPassword.value, RegisterUI.Input_captcha.value, GlobalClass.GameInfoForConfig.UniqueSerial, RegMsgCall);
	}
	void RegMsgCall(string str)
	{
		debug.Log("申请回调==" + str);
		JsonData jd = JsonMapper.ToObject(str);
		debug.Log(jd["Code"].ToString());
		debug.Log(jd["Msg"].ToString());
		GlobalUpdate.AddForUIRun(() =>
		{
			if (jd["Code"].ToString() == "200")
			{
				// On success the stored account is the server's Msg value, not the typed phone
				// number. It is kept together with the typed password and the newAcount flag in
				// the shared RegisterUI.
				RegisterUI.strAccount = jd["Msg"].ToString();
				RegisterUI.LoginPassword = RegisterUI.Input_LoginPassword.value;
				RegisterUI.newAcount = true;
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 2, 0, "注册成功！");
			}
			else if (jd["Code"].ToString() == "9")
			{
				// Hides the tips panel so the rename window is shown in its place.
				TipsPanel.tipsPanel.gameObject.SetActive(false);
				RegisterUI.repeatWin.SetActive(true);
			}
			else
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 2, 0, jd["Msg"].ToString());
		});
	}
	void OnBtn_ResetClick(GameObject go)
	{
		// Clears only the account and password; the code and name fields keep their values.
		RegisterUI.Input_Account.value = null;
		RegisterUI.Input_LoginPassword.value = null;
	}
	public void OnBtn_CloseRegisterClick(GameObject go)
	{
		RegisterUI.RegisterPanel.SetActive(false);
		OnBtn_ResetClick(null);
	}
	void OnBtn_PrivacyPolicyClick(GameObject go)
	{
		RegisterUI.PrivacyPolicyPanel.SetActive(true);
	}
	public void OnBtn_ClosePrivacyPolicyClick(GameObject go)
	{
		RegisterUI.PrivacyPolicyPanel.SetActive(false);
	}




	
	public void OnTogglePrivacyPolicyValueChange(UIButton reg)
	{
		// Enables the given button only while the privacy toggle is ticked.
		reg.isEnabled = RegisterUI.Toggle_PrivacyPolicy.value;
	}
}
