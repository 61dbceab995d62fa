/*
 * Runs a passcode gate panel. Awake fills the shared static BindingUI from this object's children
 * and hooks the two buttons, and Start then hides the panel. The Sure button sends the MD5 of the
 * typed code to LoginEvent.checkCodeAndPlay. MSGSCB handles the JSON reply: ret "0" shows the
 * server's message, and any other value marks the check done, runs the static _mCB and closes the
 * panel. SendMessage builds a reply of the same shape and passes it to
 * Response.OnExtensionResponse.
 */
using UnityEngine;
using LuaFramework;
using Client.UIScript;
using DiceGame;

public class GameProtectPanel : MonoBehaviour {
	public delegate void resultCB();
	/// <summary>
	/// MSGSCB calls this directly on success, so it must be assigned before a successful reply
	/// arrives.
	/// </summary>
	public static resultCB _mCB;

	public static UIElement_Phone.GameProtectElement BindingUI;

	void Awake ()
	{
		// Every later lookup goes through BindingUI, so this assignment has to come first.
		BindingUI.Go_GameProtectPanel = this.gameObject;

		BindingUI.Btn_Sure = BindingUI.Go_GameProtectPanel.transform.Find ("Btn_Sure").gameObject;
		BindingUI.Btn_Close = BindingUI.Go_GameProtectPanel.transform.Find ("Btn_Close").gameObject;

		BindingUI.Input_Code = BindingUI.Go_GameProtectPanel.transform.Find ("Input_PhoneNum").GetComponent< UIInput > ();

		//监听按钮事件
		UIEventListener.Get (BindingUI.Btn_Sure).onClick = OnBtn_SureClick;
		UIEventListener.Get (BindingUI.Btn_Close).onClick = OnBtn_CloseClick;
	}

	void Start () {
		// Hidden only after Awake has wired it, so the panel stays closed until something
		// activates it.
		BindingUI.Go_GameProtectPanel.SetActive (false);
	}
	void OnEnable () {
	}
	void OnDisable(){
		// Each time the panel is disabled, the Sure label is reset.
		BindingUI.Btn_Sure.transform.FindChild ("Label").GetComponent<UILabel>().text = "进入游戏";
	}
	/// <summary>
	/// Handles on button sure click.点击确认 校验口令并进入游戏
	/// </summary>
	/// <param name="go">Go.</param>
	private void OnBtn_SureClick(GameObject go)
	{
		// Only an exactly empty string is rejected; a value of only spaces still passes.
		if (BindingUI.Input_Code.value == string.Empty) {
			TipsPanel.tipsPanel.SetTipsPanel (TipsPanel.TipsEnum.ID2010, 2.0f, 0, "口令不能为空");
			return;
		}
		LoginEvent.checkCodeAndPlay (ToMD5.Encrypt(BindingUI.Input_Code.value));
	}

	/// <summary>
	/// Handles on button click. 关闭界面
	/// </summary>
	private void OnBtn_CloseClick(GameObject go){
		BindingUI.Go_GameProtectPanel.SetActive (false);
		BindingUI.Input_Code.value = string.Empty;

	}

	public void MSGSCB(string data){
		LitJson.JsonData response = LitJson.JsonMapper.ToObject (data);
		// Failure keeps the panel open and shows info.desc for one second.
		if (response ["ret"].ToString () == "0") {
			TipsPanel.tipsPanel.SetTipsPanel (TipsPanel.TipsEnum.ID2010, 1.0f, 0, response["info"]["desc"].ToString());
			return;
		}
		GlobalClass.HallClass.bCodeProtect_HaveChecked = true;
		_mCB ();
		// Closing also clears the input field.
		OnBtn_CloseClick (null);

	}

	/// <summary>
	/// Success carries ret 1 and info.userid; failure carries ret 0 with reasonType and desc.
	/// Either way, MainID is set to code.
	/// </summary>
	void SendMessage(bool succ, int code){
		LitJson.JsonData response = new LitJson.JsonData ();
		response ["code"] = code;
		response ["ret"] = succ ? 1 : 0;
		LitJson.JsonData info = new LitJson.JsonData();
		if (succ) {
			info ["userid"] = 256353;
		} else {
			info ["reasonType"] =  "10001";
			info ["desc"] = "服务器将于10分钟后进行维护，为避免您的游戏数据发送异常，请及时下线。";
		}
		response ["info"] = info;
		string temp = response.ToJson();
		debug.Log (temp);
		SocketClass.MessageStruct tempMessages = new SocketClass.MessageStruct();
		tempMessages.MainID = code;
		tempMessages.Data = ComClass.StringToByte(temp);
		Response.OnExtensionResponse(tempMessages);
	}
}
