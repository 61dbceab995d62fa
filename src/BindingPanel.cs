/*
 * Runs the phone-binding dialog in both the hall scene and the game scene. The user enters a
 * number, requests a verification code, then submits the code to bind the number, or to unbind it
 * if a number is already bound. Button handlers send socket JSON commands and upload statistics.
 * OnExtensionResponse shows each server reply as a tip, updates the global binding state and
 * starts the 60-second resend countdown. When the tip-hiding coroutine ends, it reads bClosePanel
 * and bResetBankCode to decide whether to close the dialog and whether to send the reset event.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BindingPanel : MonoBehaviour {
	
	public delegate void Callback();

	/// <summary>
	/// Static handle assigned in Awake, so other code can call UpdateInfo, Resend or
	/// OnExtensionResponse. It points at the most recent instance to wake.
	/// </summary>
	public static BindingPanel bindingPanel;

	public UIElement_Phone.BindingPanelElement BindingUI =new UIElement_Phone.BindingPanelElement();


	/// <summary>
	/// Seconds left before a code may be requested again. Resend counts it down once per second,
	/// and ResendOver restores it to 60.
	/// </summary>
	private int int_SendTime = 60;
	
	
	/// <summary>
	/// Set after a successful 194 or 192 reply so that CloseTipsPanel closes the dialog once the
	/// tip is hidden. Cleared each time the panel is enabled.
	/// </summary>
	private bool bClosePanel = false;

	/// <summary>
	/// True while CloseTipsPanel is waiting to hide the tip.
	/// </summary>
	private bool bTipsPending = false;
	
	/// <summary>
	/// One-shot callback that OnBtn_CloseClick runs and then clears, so a later close does not run
	/// it again.
	/// </summary>
	private Callback Mcb = null;


	/// <summary>
	/// Starts true and is set false only by a failing 191 reply. After that, CloseTipsPanel stops
	/// sending the ResetBankCode event for this instance.
	/// </summary>
	private bool bResetBankCode = true;

	void Awake () 
	{
		bindingPanel=this;
		BindingUI.Go_BindingPanel = gameObject;
		BindingUI.Btn_GetCode=BindingUI.Go_BindingPanel.transform.Find("Btn_GetCode").gameObject;
		BindingUI.Label_GetCode=BindingUI.Btn_GetCode.transform.Find("Label_217").GetComponent<UILabel>();
		BindingUI.Btn_Sure=BindingUI.Go_BindingPanel.transform.Find("Btn_Sure").gameObject;
		BindingUI.Btn_Close=BindingUI.Go_BindingPanel.transform.Find("Btn_Close").gameObject;
		BindingUI.Input_PhoneNum=BindingUI.Go_BindingPanel.transform.Find("Input_PhoneNum").GetComponent<UIInput>();
		BindingUI.Input_SecurityCode=BindingUI.Go_BindingPanel.transform.Find("Input_SecurityCode").GetComponent<UIInput>();
		BindingUI.Label_Tips=BindingUI.Go_BindingPanel.transform.Find("Label_216").GetComponent<UILabel>();
		UIEventListener.Get(BindingUI.Btn_GetCode).onClick=OnBtn_GetCodeClick;
		UIEventListener.Get(BindingUI.Btn_Sure).onClick=OnBtn_SureClick;
		UIEventListener.Get(BindingUI.Btn_Close).onClick=OnBtn_CloseClick;

		// In other scenes the labels keep their authored text until UpdateInfo is called, which
		// OnExtensionResponse does after bind and unbind replies.
		if(Application.loadedLevelName=="3_BSFB") UpdateInfo();//游戏绑定时初始化手机号码
	}

	void Start () 
	{
		BindingUI.Go_BindingPanel.SetActive(false);
	}

	void OnEnable()
	{
		// Reopening cancels a pending close and stops any running countdown. The get-code button
		// is re-enabled with a fresh 60 seconds.
		bClosePanel = false;
		ResendOver();
	}

	void OnDisable()
	{
		// Deactivation stops CloseTipsPanel, so hide the tip it was waiting to hide.
		if(bTipsPending)
		{
			bTipsPending = false;
			HideTipsPanel();
		}
	}

	public void setCB(Callback _CB)
	{
		Mcb = _CB;
	}

	public void UpdateInfo()
	{
		// A stored value of "0", null or empty all mean no phone is bound. The click handlers
		// repeat the same test.
		if(GlobalClass.HallClass.str_BindingPhone == "0" || string.IsNullOrEmpty(GlobalClass.HallClass.str_BindingPhone))
		{
			if(Application.loadedLevelName == "2_Hall")
			{	
				HallPanelController_Phone.hallpanelcontroller.HallUI.Go_Sprite_Binding.SetActive(true);
			}
			if(GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
			{
				// Text is set only for the two recognised language settings. Any other setting
				// leaves the label unchanged.
				BindingUI.Btn_Sure.transform.Find("Label_220").GetComponent<UILabel>().text="绑定";
			}
			else if(GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
			{
				BindingUI.Btn_Sure.transform.Find("Label_220").GetComponent<UILabel>().text="綁定";
			}
			BindingUI.Label_Tips.text = getNoticeTip();
			// Unbound state: the phone field's collider is on, so a number can be typed.
			BindingUI.Input_PhoneNum.GetComponent<BoxCollider>().enabled = true;
			if(GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
			{
				BindingUI.Go_BindingPanel.transform.Find("Bg_Binding/Label_Title").GetComponent<UILabel>().text="绑定手机";
			}
			else if(GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
			{
				BindingUI.Go_BindingPanel.transform.Find("Bg_Binding/Label_Title").GetComponent<UILabel>().text="綁定手機";
			}
		}
		else
		{
			if(Application.loadedLevelName == "2_Hall")
			{
				HallPanelController_Phone.hallpanelcontroller.HallUI.Go_Sprite_Binding.SetActive(false);
			}
			// Bound state: shows the stored number and disables the field's collider so it cannot
			// be edited. The code request therefore sends the bound number.
			BindingUI.Input_PhoneNum.value = GlobalClass.HallClass.str_BindingPhone;
			BindingUI.Input_PhoneNum.GetComponent<BoxCollider>().enabled = false;
			if(GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
			{
				BindingUI.Btn_Sure.transform.Find("Label_220").GetComponent<UILabel>().text="解绑";
				BindingUI.Label_Tips.text = "您的手机号码已经绑定本账号，\n\r解绑后再次绑定该号码将不会获得点数赠送。";
				BindingUI.Go_BindingPanel.transform.Find("Bg_Binding/Label_Title").GetComponent<UILabel>().text="解除绑定";
			}
			else if(GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
			{
				BindingUI.Btn_Sure.transform.Find("Label_220").GetComponent<UILabel>().text="解綁";
				BindingUI.Label_Tips.text = "您的手機號碼已經綁定本賬號，\n\r解綁後再次綁定該號碼將不會獲得點數贈送。";
				BindingUI.Go_BindingPanel.transform.Find("Bg_Binding/Label_Title").GetComponent<UILabel>().text="解除綁定";
			}
		}


	}

	void OnBtn_SureClick (GameObject go)
	{
		// A non-null hall controller instance is taken to mean the hall scene. Otherwise the
		// statistic is tagged "lhdb".
		string location = (HallPanelController_Phone.hallpanelcontroller != null)? "hall" : "lhdb";
		if(GlobalClass.HallClass.str_BindingPhone == "0" || string.IsNullOrEmpty(GlobalClass.HallClass.str_BindingPhone))
		{
			// The statistic is uploaded before validation, so it is recorded even when the fields
			// are empty. Its last value is "0" for a bind attempt and "1" for an unbind attempt.
			StatisticalAnalysis.instance.UploadData(statisticalPoint.phone_bind,new string[]{location,BindingUI.Input_PhoneNum.value,"0"});
		}
		else
		{
			StatisticalAnalysis.instance.UploadData(statisticalPoint.phone_bind,new string[]{location,BindingUI.Input_PhoneNum.value,"1"});
		}

		// Both fields must be non-empty. The tip text and panel used here belong to the hall,
		// whichever scene is loaded.
		if(string.IsNullOrEmpty(BindingUI.Input_PhoneNum.value) || string.IsNullOrEmpty(BindingUI.Input_SecurityCode.value))
		{
			if(GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
			{
				HallPanelController_Phone.TipsUI.Label_Tips.text = "手机号和验证码不能为空";
			}
			else if(GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
			{
				HallPanelController_Phone.TipsUI.Label_Tips.text = "手機號和驗證碼不能為空";
			}
			HallPanelController_Phone.TipsUI.TipsPanel.SetActive(true);
			HallPanelController_Phone.TipsUI.Btn_TipsSure.SetActive(false);
			StartCoroutine("CloseTipsPanel");
			return;
		}
		// The same code field is sent under either the bind check command or the unbind check
		// command, depending on the current binding state.
		if(GlobalClass.HallClass.str_BindingPhone == "0" || string.IsNullOrEmpty(GlobalClass.HallClass.str_BindingPhone))
		{
			JsonEvent.getInstance().SendJsonMsg("CheckCode", BindingUI.Input_SecurityCode.value, SocketJsonClass.EventCommand.bindingPhoneCheckCode);
		}
		else
		{
			JsonEvent.getInstance().SendJsonMsg("CheckCode", BindingUI.Input_SecurityCode.value, SocketJsonClass.EventCommand.unbindingCheckCode);
		}
	}

	void OnBtn_GetCodeClick(GameObject go)
	{
		string location = (HallPanelController_Phone.hallpanelcontroller != null)? "hall" : "lhdb";
		// Only the phone number is required. The countdown does not start here; it starts when a
		// successful 195 reply arrives.
		if(string.IsNullOrEmpty(BindingUI.Input_PhoneNum.value))
		{
			if(GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
			{
				HallPanelController_Phone.TipsUI.Label_Tips.text = "手机号码不能为空";
			}
			else if(GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
			{
				HallPanelController_Phone.TipsUI.Label_Tips.text = "手機號碼不能為空";
			}
			HallPanelController_Phone.TipsUI.TipsPanel.SetActive(true);
			HallPanelController_Phone.TipsUI.Btn_TipsSure.SetActive(false);
			StartCoroutine("CloseTipsPanel");
			return;
		}
		if(GlobalClass.HallClass.str_BindingPhone == "0" || string.IsNullOrEmpty(GlobalClass.HallClass.str_BindingPhone))
		{
			JsonEvent.getInstance().SendJsonMsg("PhoneNumber", BindingUI.Input_PhoneNum.value, SocketJsonClass.EventCommand.bindingWantPhoneCode);
			StatisticalAnalysis.instance.UploadData(statisticalPoint.phone_getCode,new string[]{location,BindingUI.Input_PhoneNum.value});
		}
		else
		{
			JsonEvent.getInstance().SendJsonMsg("PhoneNumber", BindingUI.Input_PhoneNum.value, SocketJsonClass.EventCommand.unbindingWantPhoneCode);
			StatisticalAnalysis.instance.UploadData(statisticalPoint.phone_getCode,new string[]{location,BindingUI.Input_PhoneNum.value});
		}
	}

	void OnBtn_CloseClick(GameObject go)
	{
		BindingUI.Go_BindingPanel.SetActive (false);

		// Logs the four values that decide whether the sign-in panel opens after the close.
		debug.Log ("+++++++++++++++++++++++++++++++:isOpenSignInPanel " + GlobalClass.HallClass.isOpenSignInPanel 
		           + " isNewbie: " + GlobalClass.UserInfo.isNewbie
		           + " str_VIPStatus:" + GlobalClass.TaskClass.str_VIPStatus
		           + " str_Hall_isSignIn: " + GlobalClass.UserInfo.str_Hall_isSignIn);
		if(GlobalClass.GameInfoForConfig.bUsingLuaPanel)
		{
			// The sign-in panel opens after closing only if sign-in is enabled, the user is not a
			// newbie, VIP status is "1" and the hall sign-in flag is "0". The Lua path and the C#
			// path test the same condition.
			if (GlobalClass.HallClass.isOpenSignInPanel && !GlobalClass.UserInfo.isNewbie
			    && GlobalClass.TaskClass.str_VIPStatus.Equals("1")
			    && GlobalClass.UserInfo.str_Hall_isSignIn == "0") {
				LuaFramework.Util.CallMethod ("Panel_Hall_Ctrl", "SigninBtnOnClick", null);
			}
		}
		else
		{
			if (GlobalClass.HallClass.isOpenSignInPanel && !GlobalClass.UserInfo.isNewbie
			    && GlobalClass.TaskClass.str_VIPStatus.Equals("1")
			    && GlobalClass.UserInfo.str_Hall_isSignIn == "0")
			{
				GameObject.Find("UI Root").GetComponent<HallPanelController_Phone>().openSignInPanel();
			}
		}

		
		// Cleared after the call, so each setCB makes the callback fire at most once.
		if(Mcb != null)
		{
			Mcb();
			Mcb = null;
		}
	}

	public void Resend()
	{
		// Guarded so the counter stops at 0. Example: starting from 60, the first call, which
		// InvokeRepeating makes with no delay, shows 59. The sixtieth call shows 0 and then
		// ResendOver re-enables the button.
		if(int_SendTime > 0)
		{
			int_SendTime-- ;
		}
		if(GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
		{
			BindingUI.Label_GetCode.text = "重发（" + int_SendTime + "）";
		}
		else if(GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
		{
			BindingUI.Label_GetCode.text = "重發（" + int_SendTime + "）";
		}
		
		if(int_SendTime == 0)
		{
			ResendOver();
		}
	}

	/// <summary>
	/// Ends a countdown by re-enabling the get-code button, restoring its label, cancelling the
	/// repeating Resend invoke and resetting the counter to 60. OnEnable also calls it when no
	/// countdown is running.
	/// </summary>
	public void ResendOver()
	{
		BindingUI.Btn_GetCode.GetComponent<UIButton>().isEnabled = true;
		if(GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
		{
			BindingUI.Label_GetCode.text = "获取验证码";
		}
		else if(GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
		{
			BindingUI.Label_GetCode.text = "獲取驗證碼";
		}
		CancelInvoke("Resend");
		int_SendTime = 60;

	}

	//接收手机号绑定的信息
	public void OnExtensionResponse(SocketClass.MessageStruct dataObj)
	{
		// The reply body is text split on '%' with empty parts dropped. Data[0] is a result code,
		// and "0" takes the success branches. Data[1] is the message shown to the user. Replies
		// without '%' are ignored.
		string str_data =  ComClass.ByteToString(dataObj.Data);
		if(str_data.Contains("%"))
		{
			string[] Data=str_data.Split(new char[]{'%'},StringSplitOptions.RemoveEmptyEntries);
			// IDs 191 to 195 share the tip display below. The later branches then act on the
			// specific ID and result.
			switch(dataObj.MainID.ToString())
			{
			case "191":
			case "192":
			case "193":
			case "194":
			case "195":
				// The tip goes to the tips panel of whichever scene is loaded. In any other scene
				// no tip shows, but the coroutine below still runs.
				if(Application.loadedLevelName=="2_Hall"){
					HallPanelController_Phone.TipsUI.Label_Tips.text = Data[1];
					HallPanelController_Phone.TipsUI.TipsPanel.SetActive(true);
					HallPanelController_Phone.TipsUI.Btn_TipsSure.SetActive(false);
				}else if(Application.loadedLevelName=="3_BSFB") {
					GamePanelController_Phone.gamepanelcontroller.TipsUI.Label_Tips.text = Data[1];
					GamePanelController_Phone.gamepanelcontroller.TipsUI.TipsPanel.SetActive(true);
					GamePanelController_Phone.gamepanelcontroller.TipsUI.Btn_TipsSure.SetActive(false);
				}
				
				StartCoroutine("CloseTipsPanel");
				
				if(dataObj.MainID.ToString() == "191" && Data[0] != "0") //发送验证码失败，不许重置商城状态
				{
					bResetBankCode = false;
				}
				
				// A success for any ID except 195 updates the binding state. A 194 clears the
				// bound number and shows the hall binding marker; the other IDs store the typed
				// number as bound. Both paths clear the code field, broadcast BindingPhoneMsg with
				// 0 or 1, and refresh the labels.
				if(dataObj.MainID.ToString() != "195" && Data[0] == "0")
				{
					if(dataObj.MainID.ToString() == "194")
					{
						if(Application.loadedLevelName=="2_Hall")
						{
							HallPanelController_Phone.hallpanelcontroller.HallUI.Go_Sprite_Binding.SetActive(true);
						}
						
						BindingUI.Input_PhoneNum.value = string.Empty;
						GlobalClass.HallClass.int_OpenBinding = 1;
						GlobalClass.HallClass.str_BindingPhone ="0";
						Singleton<EventMgr>.Instance.SendEvent("BindingPhoneMsg",0);//通知能量面板合约板
						BindingUI.Input_SecurityCode.value = string.Empty;
						debug.Log("###__"+BindingUI.Input_SecurityCode.value);
						
						UpdateInfo();
						bClosePanel = true;
					}
					else
					{
						GlobalClass.HallClass.str_BindingPhone =BindingUI.Input_PhoneNum.value;
						Singleton<EventMgr>.Instance.SendEvent("BindingPhoneMsg",1);//通知能量面板合约板
						BindingUI.Input_SecurityCode.value = string.Empty;
						debug.Log("###__"+BindingUI.Input_SecurityCode.value);
						
						UpdateInfo();
					}
					debug.Log("###__"+GlobalClass.HallClass.str_BindingPhone+"___"+BindingUI.Input_PhoneNum.value+"___"+BindingUI.Input_SecurityCode.value);
				}
				else if(dataObj.MainID.ToString() == "195" && Data[0] == "0")
				{
					// A successful 195 starts the countdown at once, then repeats every second.
					// The get-code button stays disabled until ResendOver runs.
					InvokeRepeating("Resend",0,1);
					BindingUI.Btn_GetCode.GetComponent<UIButton>().isEnabled = false;
				}
				
				//重置界面
				if(dataObj.MainID.ToString() == "192" && Data[0] == "0")
				{
					// A successful 192 also ends any countdown, hides the hall binding marker and
					// shows the newbie guide in the game scene when it applies. The dialog then
					// closes once the tip is hidden.
					ResendOver();
					
					if(Application.loadedLevelName=="2_Hall")
					{
						
						HallPanelController_Phone.hallpanelcontroller.HallUI.Go_Sprite_Binding.SetActive(false);
					}
					if (Application.loadedLevelName == "3_BSFB") {
						if(GlobalClass.UserInfo.isNewbie) GamePanelController_Phone.gamepanelcontroller.ShowNewBie();
					}
					bClosePanel = true;
				}
				// Every reply with an ID from 191 to 195 requests fresh user info, whatever its
				// result.
				JsonEvent.SendJsonMsg(SocketJsonClass.EventCommand.getUserInfo);//获取HallUI界面数据
				break;
			// Any other ID shows an unknown-error tip, but only in the hall scene.
			default:
				if(Application.loadedLevelName=="2_Hall")
				{
					if(GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
					{
						HallPanelController_Phone.TipsUI.Label_Tips.text = "未知错误";
					}
					else if(GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
					{
						HallPanelController_Phone.TipsUI.Label_Tips.text = "未知錯誤";
					}
					
					HallPanelController_Phone.TipsUI.TipsPanel.SetActive(true);
					HallPanelController_Phone.TipsUI.Btn_TipsSure.SetActive(false);
					StartCoroutine("CloseTipsPanel");
				}
				break;
			}
		}
	}
	
	/// <summary>
	/// Waits three seconds, then sends ResetBankCode unless a failed 191 reply disabled it. It then
	/// hides the tip and closes the dialog if a reply asked for that. bTipsPending lets OnDisable
	/// hide the tip if deactivation stops this coroutine first.
	/// </summary>
	IEnumerator CloseTipsPanel()
	{
		bTipsPending = true;
		yield return new WaitForSeconds(3f);
		bTipsPending = false;
		if(bResetBankCode == true)
		{
			debug.Log("+++++++++++++++: ResetBankCode");
			Singleton<EventMgr>.Instance.SendEvent("ResetBankCode",null);//重置商城绑定状态
		}
		HideTipsPanel();
		if (bClosePanel) {
			OnBtn_CloseClick(null);	
		}
	}

	/// <summary>
	/// Hides the tip of the scene the panel is in.
	/// </summary>
	void HideTipsPanel()
	{
		if(Application.loadedLevelName=="2_Hall")
		{
			HallPanelController_Phone.TipsUI.TipsPanel.SetActive(false);
		}
		else if(Application.loadedLevelName=="3_BSFB") 
		{
			GamePanelController_Phone.gamepanelcontroller.TipsUI.TipsPanel.SetActive(false);
		}
	}


	/// <summary>
	/// Chooses the binding prompt for the current language. The two listed serials get a plain
	/// prompt; any other serial gets a prompt that shows str_BindingPrice wrapped in red colour
	/// markup. An unrecognised language returns an empty string.
	/// </summary>
	public string getNoticeTip()
	{
		string str = string.Empty;
		if(GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
		{
			if(checkOfficeUniqueSerial()){
				str = "\n为了进一步优化您的游戏体验和保护账号安全\n请绑定手机\n\n";
			} else {
				str = "为了您的账号安全请绑定手机，\n\r首次绑定手机号码后即可获得[FF0000]"+ GlobalClass.HallClass.str_BindingPrice +"[-]点数。\n\r绑定操作不会扣除您任何费用,请您放心。";
			}
			
		}
		else if(GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
		{
			if(checkOfficeUniqueSerial()){
				str = "\n為了進一步優化您的遊戲體驗和保護賬號安全\n請綁定手機\n\n";
			} else {
				str = "為了您的賬號安全請綁定手機，\n\r首次綁定手機號碼後即可獲得[FF0000]"+ GlobalClass.HallClass.str_BindingPrice +"[-]點數。\n\r綁定操作不會扣除您任何費用,請您放心。";
			}
		}
		return str;
	}
	
	/// <summary>
	/// Matches by substring, so any serial that contains either entry anywhere counts as a match.
	/// </summary>
	public bool checkOfficeUniqueSerial(){
		string[] serialArr = {
			"000000-001",
			"000003-001"
		};
		for(int i=0;i<serialArr.Length;i++) {
			if(GlobalClass.GameInfoForConfig.UniqueSerial.Contains(serialArr[i])) {
				return true;
			}
		}
		return false;
	}
	
}
