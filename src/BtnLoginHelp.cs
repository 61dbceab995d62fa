/*
 * Holds the click actions that ThirdLoginPanel calls by name through reflection, so each public
 * method name here must match a BtnAction value in the button settings JSON. The account and phone
 * actions swap the third-party panel for another login panel, and the anonymous action opens a
 * tips panel. The numbered platform actions set a LoginNum index of 0, 1 or 2, then call
 * PluginsSDK.PlatformLogin with the bGetCodes entry at that same index.
 */
using UnityEngine;

public class BtnLoginHelp : MonoBehaviour {

	public void OnBtn_AccountLoginClick ()
	{
		ThirdLoginPanel.ThirdLoginUI.ThirdLoginPanel.SetActive (false);
		LoginPanel.LoginUI.LoginPanel.SetActive(true);
	}

	public void OnBtn_PhoneLoginClick ()
	{
		ThirdLoginPanel.ThirdLoginUI.ThirdLoginPanel.SetActive (false);
		PhoneLoginPanel.LoginUI.LoginPanel.SetActive (true);
		// autoLogin is called only after the phone panel has been activated on the line above.
		PhoneLoginPanel.LoginUI.LoginPanel.transform.GetComponent<PhoneLoginPanel>().autoLogin();
	}
	
	public void OnBtn_AnonymousLoginClick ()
	{
		debug.Log("AnonymousLogin");
		AnonymousTipsPanel.AnonymousUI.AnonymousTipsPanel.SetActive (true);
	}


	/// <summary>
	/// 3002登录
	/// </summary>
	public void OnBtn_3002LoginClick ()
	{
		debug.Log("LoginSend3002");
		GlobalClass.SDKType.LoginNum = 1;
		PluginsSDK.PlatformLogin (PluginsSDK.PluginsEvent.PLATFORM_3002LOGIN,GlobalClass.HallClass.bGetCodes[1]);
	}
	
	/// <summary>
	/// 3003登录
	/// </summary>
	public void OnBtn_3003LoginClick ()
	{
		debug.Log("LoginSend3003");
		GlobalClass.SDKType.LoginNum = 2;
		PluginsSDK.PlatformLogin (PluginsSDK.PluginsEvent.PLATFORM_3003LOGIN,GlobalClass.HallClass.bGetCodes[2]);
	}
	
	/// <summary>
	/// 3001 or AnySDK 登录
	/// </summary>
		public void OnBtn_3001LoginClick ()
	{
		debug.Log("LoginSend3001 or AnySDK");
		// iLoginNum lives on GlobalClass, so it keeps counting across clicks. Clicks 1 to 3 only
		// log in. From the fourth click on, every click also sends the error report, as long as
		// bLoginErrorSendServer is set.
		GlobalClass.iLoginNum++;
		if(GlobalClass.iLoginNum > 3 && GlobalClass.bLoginErrorSendServer )
		{
			HttpWeb.httpWeb.SendErrorMsg("static_2","登录失败警告","失败时间:"+System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+" 渠道id:"+GlobalClass.GameInfoForConfig.UniqueSerial+" 失败原因:点击三次登陆无法登陆.");
		}
		
		GlobalClass.SDKType.LoginNum = 0;
		PluginsSDK.PlatformLogin (PluginsSDK.PluginsEvent.PLATFORM_3001LOGIN,GlobalClass.HallClass.bGetCodes[0]);
	}

}
