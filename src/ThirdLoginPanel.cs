/*
 * Sets up the third-party login screen. Awake stores the instance and fills the static
 * ThirdLoginUI, hides the three Btn_Click buttons and wires the customer-service controls. It also
 * starts the Lua script and, when enabled, a 300-second error-report timer. Start loads
 * JsonSetting/BtnLoginType and calls ShowLoginButton, which turns the configured layout and color
 * values into the buttons that show, with their sprites, labels and icons. Each shown button's
 * click reads a method name from the settings and invokes that BtnLoginHelp method through
 * reflection.
 */
using System;
using LitJson;
using static UIElement_LoginSence;
using UnityEngine;

public class ThirdLoginPanel : MonoBehaviour
{
	public static ThirdLoginPanel thirdLoginPanel;
	public static UIElement_LoginSence.UIThirdLogin ThirdLoginUI;
	GameObject BtnCustomUrl;
	JsonData JDataOut;

	/// <summary>
	/// The single 300-second wait used by Send5Time before it sends one report.
	/// </summary>
	private WaitForSeconds www = new WaitForSeconds(300f);
	void Awake ()
	{
		ThirdLoginPanel.thirdLoginPanel = this;
		ThirdLoginUI.ThirdLoginPanel = this.gameObject;
		ThirdLoginUI.Btn_Click = new GameObject[3];
		for(int i=0;i<3;i++)
		{
			ThirdLoginUI.Btn_Click[i] = GameUtility.UItool.FindDeepChild (ThirdLoginUI.ThirdLoginPanel, "Btn_Click"+i).gameObject;
			ThirdLoginUI.Btn_Click[i].SetActive(false);
		}
		if(GlobalClass.bLoginErrorSendServer)
		{
			// The report is sent only if this object stays active for the whole 300 seconds.
			// Deactivating it, as the BtnLoginHelp actions do, stops the coroutine.
			StartCoroutine(Send5Time());
		}

		ThirdLoginUI.Btn_Custom = GameUtility.UItool.FindDeepChild (ThirdLoginUI.ThirdLoginPanel, "Btn_Custom").gameObject;
		ThirdLoginUI.Label_Custom = GameUtility.UItool.FindDeepChild<UILabel> (ThirdLoginUI.ThirdLoginPanel, "Label_Custom");
		UIEventListener.Get (ThirdLoginUI.Btn_Custom).onClick = OnBtn_CustomClick;
		
		GameObject.Find("GameManager").GetComponent<LuaFramework.GameManager>().StartLuaScript();
		LanguageMgr.GetInstance().SetLabelValueInPanel(this.transform);
		BtnCustomUrl = GameUtility.UItool.FindDeepChild (ThirdLoginUI.ThirdLoginPanel, "LabelUrl").gameObject;
		UIEventListener.Get (BtnCustomUrl).onClick = OnBtn_CustomClickUrl;
	}
	void OnBtn_CustomClickUrl(GameObject go)
	{
		UILabel label=go.GetComponent<UILabel>();
		// Uses the text after the first full-width or ASCII colon as the URL, so "A：B" opens "B".
		// With no colon, IndexOfAny returns -1 and the whole text is used.
		int index=label.text.IndexOfAny(new char[]{'：', ':'});
		string str=label.text.Substring (index+1);
		Application.OpenURL (str);
	}
	public void OnBtn_CustomClick (GameObject go)
	{
		SDKManager.callKeFu (string.Empty,string.Empty,string.Empty);
	}
	System.Collections.IEnumerator Send5Time()
	{
		yield return www;
		HttpWeb.httpWeb.SendErrorMsg("static_1","登录失败警告","失败时间:"+System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+" 渠道id:"+GlobalClass.GameInfoForConfig.UniqueSerial+" 失败原因:5分钟无法登陆成功.");
	}
	void Start ()
	{
		ServerMsg.serverMsg.SetSDKType (GlobalClass.GameInfoForConfig.SDKType);
		TextAsset ta = Resources.Load("JsonSetting/BtnLoginType") as TextAsset;
		debug.Log("登录按钮=="+ta.ToString());
		JDataOut = JsonMapper.ToObject (ta.ToString());
		ShowLoginButton (GlobalClass.GameInfoForConfig.LoginWay,GlobalClass.GameInfoForConfig.ButtonType);

		ThirdLoginUI.Label_Custom.text = GlobalClass.GameInfoForConfig.QQ;
		
		if (!GlobalClass.SDKType.bShowCustomService) {
			ThirdLoginUI.Btn_Custom.SetActive (false);
			ThirdLoginUI.Label_Custom.gameObject.SetActive(true);
		} else {
			ThirdLoginUI.Btn_Custom.SetActive (true);
			ThirdLoginUI.Label_Custom.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// 显示登录按钮
	/// </summary>
	public void ShowLoginButton(int iBtnType,int iBtnColor)
	{
		// iBtnColor packs one byte per button. Bits 0-7 pick the ButtonSetting for button 0, bits
		// 8-15 for button 1, and bits 16-23 for button 2; for example, 0x020100 gives {0,1,2}.
		byte[] byBtnColor = new byte[3];
		byBtnColor [2] = (byte)(iBtnColor>>16 & 0xff);
		byBtnColor [1] = (byte)(iBtnColor>>8 & 0xff);
		byBtnColor [0] = (byte)(iBtnColor & 0xff);

		byte[] byBtnType = new byte[1];
		// Only the low three bits choose the ButtonNum entry, so 9 selects entry 1.
		byBtnType [0] = (byte)(iBtnType & 0x07);
		int iBtnCount = int.Parse( JDataOut["ButtonNum"][byBtnType[0]]["showBtnNum"].ToString());
		// The count must not exceed the three buttons created in Awake.
		if(iBtnCount>ThirdLoginUI.Btn_Click.Length)
		{
			debug.LogError("length == "+iBtnCount+ " ThirdLoginUI.Btn_Click.Length == "+ThirdLoginUI.Btn_Click.Length);
			return;
		}

		for(int i=0;i<iBtnCount;i++)
		{
			// iButton indexes both Btn_Click and byBtnColor, so each showBtn value must be 0, 1 or
			// 2.
			int iButton = int.Parse( JDataOut["ButtonNum"][byBtnType[0]]["showBtn"+i].ToString());
			// A setting whose type equals ShowWay is logged and its button stays hidden.
			if(int.Parse(JDataOut["ButtonSetting"][byBtnColor[iButton]]["type"].ToString()) == GlobalClass.GameInfoForConfig.ShowWay)
			{
				debug.LogError("隐藏按钮"+iButton);
			}
			else
			{
				ThirdLoginUI.Btn_Click[iButton].SetActive(true);
				ThirdLoginUI.Btn_Click[iButton].GetComponent<UIButton>().normalSprite = JDataOut["ButtonSetting"][byBtnColor[iButton]]["BtnColor"].ToString();
				// A BtnName containing None hides the label. Otherwise only the two listed
				// language types set the text; any other type keeps the label's existing text.
				if(JDataOut["ButtonSetting"][byBtnColor[iButton]]["BtnName"].ToJson().Contains("None")){
					GameUtility.UItool.FindDeepChild(ThirdLoginUI.Btn_Click[iButton],"Label").gameObject.SetActive(false);
				}
				else
				{
					if(GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
					{
						GameUtility.UItool.FindDeepChild<UILabel>(ThirdLoginUI.Btn_Click[iButton],"Label").text = JDataOut["ButtonSetting"][byBtnColor[iButton]]["BtnName"].ToString();
					}
					else if(GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
					{
						GameUtility.UItool.FindDeepChild<UILabel>(ThirdLoginUI.Btn_Click[iButton],"Label").text = JDataOut["ButtonSetting"][byBtnColor[iButton]]["BtnName2"].ToString();
					}
				}	

				if(JDataOut["ButtonSetting"][byBtnColor[iButton]]["BtnIcom"].ToJson().Contains("None")){
					GameUtility.UItool.FindDeepChild(ThirdLoginUI.Btn_Click[iButton],"Icon").gameObject.SetActive(false);
				}
				else
				{
					GameUtility.UItool.FindDeepChild<UISprite>(ThirdLoginUI.Btn_Click[iButton],"Icon").spriteName = JDataOut["ButtonSetting"][byBtnColor[iButton]]["BtnIcom"].ToString();
				}

				// iButton is declared inside the loop, so each handler keeps its own index. The
				// handler reads BtnAction when clicked and invokes the public BtnLoginHelp method
				// of that name with no arguments.
				UIEventListener.Get(ThirdLoginUI.Btn_Click[iButton]).onClick = (GameObject go)=>{
					debug.Log("ClickBtn "+iButton);
					BtnLoginHelp temp = new BtnLoginHelp();
					Type myType = typeof(BtnLoginHelp);
					myType.GetMethod(JDataOut["ButtonSetting"][byBtnColor[iButton]]["BtnAction"].ToString()).Invoke(temp, null);
				};
			}
		}
	}
}
