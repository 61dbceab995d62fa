/*
 * Calls static Java methods on native Android helper classes for downloads, support chat,
 * verification pages, WeChat config and locale lookup. Each method returns early off Android.
 * _plugin is one cached class handle: Initialise sets it, and doDownLoad uses it as is, so
 * Initialise must run first. callKeFu, OpenVerify and getLanguageCode create it on demand and call
 * setup before each request.
 */
using UnityEngine;

public class SDKManager
{
    /// <summary>
    /// Null until Initialise or one of the on-demand methods runs; shared by all methods.
    /// </summary>
    static AndroidJavaClass _plugin = null;
	public static void Initialise ()
	{
		if(Application.platform != RuntimePlatform.Android)return;
		debug.Log ("SDKManager Initialise");
		
		_plugin = new AndroidJavaClass ("com.telberio.bsfb.update.SDKManager");
		
	}
	
	public static void doDownLoad (string URL)
	{
		if(Application.platform != RuntimePlatform.Android)return;
		debug.Log ("SDKManager doDownLoad "+URL);
		_plugin.CallStatic ("doDownload", URL);
	
	}		
	
	
	public static void setWxConfig (string data)
	{
		if(Application.platform != RuntimePlatform.Android)return;
		debug.Log ("setWxConfig data= "+ data );
        AndroidJavaClass constant = new AndroidJavaClass("com.telberio.bsfb.simcpux.Constants");
		constant.CallStatic("setWxInfo",data);
	}
	public static void callKeFu(string userName, string password,string IMNumber)
	{
		// Logs before the platform check, so it logs on every platform; the password is not in the
		// log.
		debug.Log("callKeFu data= "+userName+IMNumber );
		if(Application.platform != RuntimePlatform.Android)return;
		_plugin = _plugin ?? new AndroidJavaClass ("com.telberio.bsfb.update.SDKManager");
		_plugin.CallStatic("setup");
		_plugin.CallStatic ("callKeFu",userName,password,IMNumber);
	}

    public static void OpenVerify(string url)
    {
        debug.Log("验证码地址 " + url);
        if (Application.platform != RuntimePlatform.Android) return;
        _plugin = _plugin ?? new AndroidJavaClass("com.telberio.bsfb.update.SDKManager");
        _plugin.CallStatic("setup");
        _plugin.CallStatic("gotoVerifyActivity", url);
    }

	public static void getLanguageCode()
	{
		if(Application.platform != RuntimePlatform.Android)return;
		_plugin = _plugin ?? new AndroidJavaClass ("com.telberio.bsfb.update.SDKManager");
		_plugin.CallStatic("setup");
		// Expects "language#country", e.g. "zh#CN" stores zh and CN; a reply without '#' makes
		// getstrArr[1] throw.
		string getstr=_plugin.CallStatic<string>("getLanguageCode",new object[0] );
		string[] getstrArr = getstr.Split('#');
		GlobalClass.GameInfoForConfig.LanguageCode=getstrArr[0];
		GlobalClass.GameInfoForConfig.CurCountryCode=getstrArr[1];
	} 
} 
