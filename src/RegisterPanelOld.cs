/*
 * Provides an older registration form that can take over the shared RegisterPanel.RegisterUI.
 * Awake stores the instance and hides its object. UseOld later activates it, replaces RegisterUI
 * with a fresh UIRegister, and runs AwakeOld then StartOld, which find this form's controls, load
 * the privacy text, hide the panel and wire the clicks. A submit checks account, nickname,
 * password, matching confirmation and agreement, then sends an account registration through
 * SendMsgForWebService.UserReg.
 */
using UnityEngine;
using GameUtility;
using static GlobalPanel;
using static UIElement_LoginSence;
using System;
using LitJson;

public class RegisterPanelOld : MonoBehaviour
{

	/// <summary>
	/// Set in Awake. UseOld reads it, so UseOld must run only after this object's Awake.
	/// </summary>
	static RegisterPanelOld instance ;

	void Awake ()
	{
		instance = this;
		this.gameObject.SetActive (false);
	}

	public static void UseOld()
	{
		instance.gameObject.SetActive (true);
		// Must happen before AwakeOld, which writes into this new object. Any references set
		// earlier by RegisterPanel.Awake are dropped. StartOld then hides the panel again, so the
		// old form is left wired but hidden.
		RegisterPanel.RegisterUI = new UIRegister();
		instance.AwakeOld ();
		instance.StartOld ();
	}

		void AwakeOld ()
	{
		RegisterPanel.RegisterUI.RegisterPanel = this.gameObject;
		RegisterPanel.RegisterUI.Btn_RegisterComplete = UItool.FindDeepChild (RegisterPanel.RegisterUI.RegisterPanel, "Btn_RegisterComplete").gameObject;
		RegisterPanel.RegisterUI.Btn_Reset = UItool.FindDeepChild (RegisterPanel.RegisterUI.RegisterPanel, "Btn_Reset").gameObject;
		RegisterPanel.RegisterUI.Btn_CloseRegister = UItool.FindDeepChild (RegisterPanel.RegisterUI.RegisterPanel, "Btn_CloseRegister").gameObject;
		RegisterPanel.RegisterUI.Input_Account = UItool.FindDeepChild<UIInput> (RegisterPanel.RegisterUI.RegisterPanel, "Input_Account");
		RegisterPanel.RegisterUI.Input_Nickname = UItool.FindDeepChild<UIInput> (RegisterPanel.RegisterUI.RegisterPanel, "Input_Nickname");
		RegisterPanel.RegisterUI.Input_LoginPassword = UItool.FindDeepChild<UIInput> (RegisterPanel.RegisterUI.RegisterPanel, "Input_LoginPassword");
		RegisterPanel.RegisterUI.Input_ConfirmPassword = UItool.FindDeepChild<UIInput> (RegisterPanel.RegisterUI.RegisterPanel, "Input_ConfirmPassword");
		RegisterPanel.RegisterUI.Btn_PrivacyPolicy = UItool.FindDeepChild (RegisterPanel.RegisterUI.RegisterPanel, "Btn_PrivacyPolicy").gameObject;
		RegisterPanel.RegisterUI.Toggle_PrivacyPolicy = UItool.FindDeepChild<UIToggle> (RegisterPanel.RegisterUI.RegisterPanel, "Toggle_PrivacyPolicy");
		// Starts the agreement as ticked, as in the newer form.
		RegisterPanel.RegisterUI.Toggle_PrivacyPolicy.value = true;
		RegisterPanel.RegisterUI.PrivacyPolicyPanel = UItool.FindDeepChild (RegisterPanel.RegisterUI.RegisterPanel, "PrivacyPolicyPanel").gameObject;
		RegisterPanel.RegisterUI.Btn_ClosePrivacyPolicy = UItool.FindDeepChild (RegisterPanel.RegisterUI.PrivacyPolicyPanel, "Btn_ClosePrivacyPolicy").gameObject;
		RegisterPanel.RegisterUI.Label_PrivacyPolicy = UItool.FindDeepChild(RegisterPanel.RegisterUI.PrivacyPolicyPanel, "Panel").GetComponentInChildren<UILabel>();
		initPolicyText();
	}
	
	void StartOld ()
	{
		RegisterPanel.RegisterUI.RegisterPanel.SetActive (false);
		RegisterPanel.RegisterUI.PrivacyPolicyPanel.SetActive (false);
		UIEventListener.Get (RegisterPanel.RegisterUI.Btn_RegisterComplete).onClick = OnBtn_RegisterCompleteClick;
		UIEventListener.Get (RegisterPanel.RegisterUI.Btn_Reset).onClick = OnBtn_ResetClick;
		UIEventListener.Get (RegisterPanel.RegisterUI.Btn_CloseRegister).onClick = OnBtn_CloseRegisterClick;
		UIEventListener.Get (RegisterPanel.RegisterUI.Btn_PrivacyPolicy).onClick = OnBtn_PrivacyPolicyClick;
		UIEventListener.Get (RegisterPanel.RegisterUI.Btn_ClosePrivacyPolicy).onClick = OnBtn_ClosePrivacyPolicyClick;
	}
	/// <summary>
	/// Makes the same gameName substitution as RegisterPanel.initPolicyText, but writes the text
	/// into this form's label.
	/// </summary>
	private void initPolicyText()
	{
		TextAsset textClauseInfoasset = (TextAsset)Resources.Load("TextConfig/Policy");
		string gameNameStr = AndroidEvent.logoChoice.ToString();
		string policyStr = textClauseInfoasset.text.Replace("gameName", gameNameStr);
		RegisterPanel.RegisterUI.Label_PrivacyPolicy.text = policyStr;
	}

		void OnBtn_RegisterCompleteClick (GameObject go)
	{
		if (RegisterPanel.RegisterUI.Input_Account.value == string.Empty) {
			TipsPanel.tipsPanel.SetTipsPanel (TipsPanel.TipsEnum.ID2001, 2f);
			return;
		} else if (RegisterPanel.RegisterUI.Input_Nickname.value == string.Empty) {
			TipsPanel.tipsPanel.SetTipsPanel (TipsPanel.TipsEnum.ID2002, 2f);
			return;
		} else if (RegisterPanel.RegisterUI.Input_LoginPassword.value == string.Empty) {
			TipsPanel.tipsPanel.SetTipsPanel (TipsPanel.TipsEnum.ID2003, 2f);
			return;
		}  else if (RegisterPanel.RegisterUI.Input_LoginPassword.value != RegisterPanel.RegisterUI.Input_ConfirmPassword.value) {
			TipsPanel.tipsPanel.SetTipsPanel (TipsPanel.TipsEnum.ID2004, 2f);
			return;
		} else if (!RegisterPanel.RegisterUI.Toggle_PrivacyPolicy.value) {
			TipsPanel.tipsPanel.SetTipsPanel (TipsPanel.TipsEnum.ID2005, 2f);
			return;
		}
		TipsPanel.tipsPanel.SetTipsPanel (TipsPanel.TipsEnum.ID2007, 6);
		SendMsgForWebService.UserReg (RegisterPanel.RegisterUI.Input_Account.value, RegisterPanel.RegisterUI.Input_Nickname.value, RegisterPanel.RegisterUI.Input_ConfirmPassword.value, GlobalClass.GameInfoForConfig.UniqueSerial, RegMsgCall);
	}

	/// <summary>
	/// Unlike RegisterPanel.RegMsgCall, this checks no code. Whatever the result, it stores the
	/// typed account and shows the server's Msg with the ID2009 tip, after also logging the Value
	/// and Data fields.
	/// </summary>
	void RegMsgCall (string str)
	{
		debug.Log ("申请回调==" + str);
		JsonData jd = JsonMapper.ToObject (str);
		debug.Log (jd ["Code"].ToString ());
		debug.Log (jd ["Msg"].ToString ());
		debug.Log (jd ["Value"].ToString ());
		debug.Log (jd ["Data"].ToString ());

		GlobalUpdate.AddForUIRun(()=> {
			RegisterPanel.RegisterUI.strAccount = RegisterPanel.RegisterUI.Input_Account.value;
			TipsPanel.tipsPanel.SetTipsPanel (TipsPanel.TipsEnum.ID2009, 2, 0, jd ["Msg"].ToString ());
		});
	}
	
	void OnBtn_ResetClick (GameObject go)
	{
		// Clears all four text inputs; the agreement toggle keeps its state.
		RegisterPanel.RegisterUI.Input_Account.value = null;
		RegisterPanel.RegisterUI.Input_Nickname.value = null;
		RegisterPanel.RegisterUI.Input_LoginPassword.value = null;
		RegisterPanel.RegisterUI.Input_ConfirmPassword.value = null;
	}
	
	public void OnBtn_CloseRegisterClick (GameObject go)
	{
		RegisterPanel.RegisterUI.RegisterPanel.SetActive (false);
		// Closing also clears the inputs, so the form opens empty next time.
		OnBtn_ResetClick (null);
	}
	
	void OnBtn_PrivacyPolicyClick (GameObject go)
	{
		RegisterPanel.RegisterUI.PrivacyPolicyPanel.SetActive (true);
	}
	
	public void OnBtn_ClosePrivacyPolicyClick (GameObject go)
	{
		RegisterPanel.RegisterUI.PrivacyPolicyPanel.SetActive (false);
	}

}
