/*
 * Runs a form for registering an anonymous account. Awake finds the panel's buttons and inputs by
 * child name, stores them in a shared static holder and wires the click handlers. Start hides the
 * panel. The complete button validates the inputs and then sends a single registration message.
 * Each validation failure shows the hall's tips panel for two seconds, with its confirm button
 * hidden, using a coroutine.
 */
using UnityEngine;
using System.Collections;

public class AnonymousPanel : MonoBehaviour {

	/// <summary>
	/// Static so that other code can reach the panel's elements through the class. Awake overwrites
	/// its fields, so the holder belongs to the last instance to wake.
	/// </summary>
	public static UIElement_Phone.AnonymousElement AnonymousUI =new UIElement_Phone.AnonymousElement();
	
	void Awake()
	{
		AnonymousUI.AnonymousPanel=this.gameObject;
		// Each lookup uses an exact child name. A missing child makes Find return null, and the
		// following .gameObject or GetComponent call then throws.
		AnonymousUI.Btn_AnonymousComplete=AnonymousUI.AnonymousPanel.transform.Find("Btn_AnonymousComplete").gameObject;
		AnonymousUI.Btn_CloseAnonymous=AnonymousUI.AnonymousPanel.transform.Find("Btn_CloseAnonymous").gameObject;
		AnonymousUI.Btn_Reset=AnonymousUI.AnonymousPanel.transform.Find("Btn_Reset").gameObject;
		AnonymousUI.Input_Account=AnonymousUI.AnonymousPanel.transform.Find("Input_Account").GetComponent<UIInput>();
		AnonymousUI.Input_Nickname=AnonymousUI.AnonymousPanel.transform.Find("Input_Nickname").GetComponent<UIInput>();
		AnonymousUI.Input_LoginPassword=AnonymousUI.AnonymousPanel.transform.Find("Input_LoginPassword").GetComponent<UIInput>();
		AnonymousUI.Input_ConfirmPassword=AnonymousUI.AnonymousPanel.transform.Find("Input_ConfirmPassword").GetComponent<UIInput>();
		UIEventListener.Get(AnonymousUI.Btn_AnonymousComplete.gameObject).onClick = this.OnBtn_AnonymousCompleteClick;
		UIEventListener.Get(AnonymousUI.Btn_Reset.gameObject).onClick = this.OnBtn_ResetClick;
		UIEventListener.Get(AnonymousUI.Btn_CloseAnonymous.gameObject).onClick = this.OnBtn_CloseAnonymousClick;
	}
	
	void Start () 
	{
		// Starts hidden. Awake has already cached every reference, so showing the panel later
		// needs no lookups.
		AnonymousUI.AnonymousPanel.SetActive(false);
	}
	
	IEnumerator CloseAnonymousTips()
	{
		HallPanelController_Phone.TipsUI.TipsPanel.SetActive(true);
		HallPanelController_Phone.TipsUI.Btn_TipsSure.SetActive(false);
		yield return new WaitForSeconds(2f);
		HallPanelController_Phone.TipsUI.TipsPanel.SetActive(false);
	}
	
	void OnBtn_AnonymousCompleteClick(GameObject _go)
	{
		// The checks run in order and stop at the first failure, so only one message shows: empty
		// account, empty nickname, empty login password, then mismatched passwords. An empty
		// confirm field can only match an empty login password, which the earlier check already
		// rejects.
		if(AnonymousUI.Input_Account.value==string.Empty)
		{
			HallPanelController_Phone.TipsUI.Label_Tips.text="账号不能为空！";
			StartCoroutine("CloseAnonymousTips");
			return;
		}
		else if(AnonymousUI.Input_Nickname.value==string.Empty)
		{
			HallPanelController_Phone.TipsUI.Label_Tips.text="昵称不能为空！";
			StartCoroutine("CloseAnonymousTips");
			return;
		}
		else if(AnonymousUI.Input_LoginPassword.value==string.Empty)
		{
			HallPanelController_Phone.TipsUI.Label_Tips.text="登录密码不能为空！";
			StartCoroutine("CloseAnonymousTips");
			return;
		}
		else if(AnonymousUI.Input_LoginPassword.value!=AnonymousUI.Input_ConfirmPassword.value)
		{
			HallPanelController_Phone.TipsUI.Label_Tips.text="两次输入密码不同！";
			StartCoroutine("CloseAnonymousTips");
			return;
		}
		// Sends the three field names, then their values in the same order (account, login
		// password, nickname), under the anonymous registration command.
		JsonEvent.getInstance().SendJsonMsg("Account", "LoginPassword", "Nickname", AnonymousUI.Input_Account.value, AnonymousUI.Input_LoginPassword.value, AnonymousUI.Input_Nickname.value, SocketJsonClass.EventCommand.registerHallAndGameAnonymous);
	}
	
	void OnBtn_ResetClick(GameObject _go)
	{
		// Clears all four inputs, including the confirm field.
		AnonymousUI.Input_Account.value=null;
		AnonymousUI.Input_Nickname.value=null;
		AnonymousUI.Input_LoginPassword.value=null;
		AnonymousUI.Input_ConfirmPassword.value=null;
	}
	
	void OnBtn_CloseAnonymousClick(GameObject _go)
	{
		AnonymousUI.AnonymousPanel.SetActive(false);
	}
}
