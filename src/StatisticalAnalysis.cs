/*
 * Sends analytics events as JSON over HTTP POST from one persistent MonoBehaviour. The instance
 * property finds or creates that object, and Awake picks the target URL and keeps the object
 * across scene loads. Each UploadData or UploadDataByPointNum call builds a JsonData record of
 * topic, serial and event-specific fields read from GlobalClass, then starts a coroutine that
 * posts it. Failures are only logged: a field that throws while being read stops the remaining
 * fields of that event, and a network error skips the optional callback.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Text;
using System;
using System.Security.Cryptography;
//数据统计
public class StatisticalAnalysis : MonoBehaviour
{
	/// <summary>
	/// These are the two candidates for _url that Awake chooses between.
	/// </summary>
	string _officialUrl = "http://stats.example:56789/log";
	string _testlUrl = "http://stats.example:56790/log"; 


	/// <summary>
	/// Used when Awake finds no AndroidEvent; its value equals _officialUrl.
	/// </summary>
	string _url = "http://stats.example:56789/log"; // 正式版地址正式版地址

	private static StatisticalAnalysis _instance = null;
	/// <summary>
	/// Resolves the instance lazily: the cached one, else one found in the loaded scenes, else a
	/// new GameObject named StatisticalAnalysis with this component added.
	/// </summary>
	public static StatisticalAnalysis instance
	{
		get{
			if(_instance != null)
			{
				return _instance;
			}
			_instance = FindObjectOfType (typeof(StatisticalAnalysis)) as StatisticalAnalysis;
			// AddComponent runs Awake at once, so a created instance already has its URL chosen
			// and is marked DontDestroyOnLoad.
			_instance = _instance??new GameObject("StatisticalAnalysis").AddComponent<StatisticalAnalysis>();
			return _instance;
		}
	}

	void Start () {		

	}
	void Update () {
	}

	public void Awake(){
		// The URL is chosen once here; changing servername later does not affect _url.
		AndroidEvent and = FindObjectOfType (typeof(AndroidEvent)) as AndroidEvent;
		if (and != null) {
			// Only the bsfb11 server selects the official URL; any other value selects the test
			// one.
			_url = and.servername == AndroidEvent.ServerName.bsfb11 ? _officialUrl : _testlUrl;
		}
		// Keeps this object when scenes change, so the cached _instance still points to a live
		// object.
		DontDestroyOnLoad (this.gameObject);
	}


	/// <summary>
	/// 上传数据
	/// </summary>
	/// <param name="point">统计点</param>
	/// <param name="values">参数</param>
	public void UploadData(statisticalPoint point,params string[] values)
	{
		// Events are sent in the background; the call returns before the request finishes, and no
		// response is handed back.
		JsonData data =_GetJsonData (point, values);
		StartCoroutine (_StartPostRequest (data));
	}
	/// <summary>
	/// 根据统计点获取需要上传的bytes数据
	/// </summary>
	/// <returns>The by point.</returns>
	/// <param name="point">Point.</param>
	/// <param name="values">Values.</param>
	JsonData _GetJsonData(statisticalPoint point,string[] values)
	{
		JsonData jsondata = new JsonData ();
		// The topic is the enum member's name, for example "login_enter".
		jsondata ["topic"] =point.ToString();
		jsondata ["serial"] = GlobalClass.GameInfoForConfig.UniqueSerial;
		// Only this overload adds a time field; the int overload sends none.
		jsondata ["time"] = UtilityTools.GetTimeStamp ();

		// Cases that read values index it without a length check, so too few values throw inside
		// this try and the event is still sent with the fields set before the failing one. For
		// phone_bind with one value, source is written, phone throws and isBind is never set.
		try{
			switch (point) {
			case statisticalPoint.activate:
				jsondata ["deviceID"] = GlobalClass.LoginClass.iosUUID;
				break;
			case statisticalPoint.login_enter:
				jsondata ["deviceID"] = GlobalClass.LoginClass.iosUUID;
				jsondata ["account"] = GlobalClass.UserInfo.str_UserAccount;
				jsondata ["loginType"] = GlobalClass.GameInfoForConfig.LoginMode;
				break;
			case statisticalPoint.login_success:
			
				jsondata ["deviceID"] = GlobalClass.LoginClass.iosUUID;
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["loginType"] = GlobalClass.GameInfoForConfig.LoginMode;

				break;
			case statisticalPoint.lhdb_enter:
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["isNew"] = GlobalClass.UserInfo.isNew;
				break;
			case statisticalPoint.lhdb_chooseLine:
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["isNew"] = GlobalClass.UserInfo.isNew;

				jsondata ["line"] =values[0];
				break;
			case statisticalPoint.lhdb_lineValue:
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["isNew"] = GlobalClass.UserInfo.isNew;

				jsondata ["line"] =values[0];
				break;
			case statisticalPoint.lhdb_start:

				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["isNew"] = GlobalClass.UserInfo.isNew;
				break;
			case statisticalPoint.phone_bind:
				//phone_bind
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["isNew"] = GlobalClass.UserInfo.isNew;

				jsondata ["source"] = values[0];
				jsondata ["phone"] =values[1];
				jsondata ["isBind"] = values[2];
				break;
			case statisticalPoint.phone_getCode:
				//phone_getCode
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["isNew"] = GlobalClass.UserInfo.isNew;

				jsondata ["source"] =values[0];
				jsondata ["phone"] =values[1];
				break;
			case statisticalPoint.wxhh_enter:
				//趣味娃娃进入后UI是否显示
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["isNew"] = GlobalClass.UserInfo.isNew;
				break;
			case statisticalPoint.dice_enter:
				//骰宝UI是否显示
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["isNew"] = GlobalClass.UserInfo.isNew;
				break;
			case statisticalPoint.arena_enter:
				//ios版娱乐竞技UI是否显示
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["isNew"] = GlobalClass.UserInfo.isNew;
				break;
			case statisticalPoint.login_award:
				//首次登录获奖
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["isNew"] = GlobalClass.UserInfo.isNew;
				break;
			case statisticalPoint.guild_enter:
				//公会UI执行
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["isNew"] = GlobalClass.UserInfo.isNew;
				break;
			case statisticalPoint.vip_award:
				//我的VIP领取成功
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["isNew"] = GlobalClass.UserInfo.isNew;
				break;
			case statisticalPoint.bank_enter:
				//保险柜UI是否显示
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["isNew"] = GlobalClass.UserInfo.isNew;
				break;
			case statisticalPoint.assist_receive:
				//助力：点击立即领取
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["isNew"] = GlobalClass.UserInfo.isNew;
				break;
			case statisticalPoint.lhdb_giveupGuide:
				//放弃连环引导执行
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["isNew"] = GlobalClass.UserInfo.isNew;
				break;
			case statisticalPoint.game_logout:
				//次日留存
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["isNew"] = GlobalClass.UserInfo.isNew;
				break;
			case statisticalPoint.show_shop:
				//显示商品界面
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				// show_shop and buy_success send userid without isNew, plus two caller values
				// each.
				jsondata ["fromwhere"] = values[0]; 
				jsondata ["opentype"] = values[1]; 
				break;
			case statisticalPoint.buy_success:
				//购买成功
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["fromwhere"] = values[0]; 
				jsondata ["money"] = values[1]; 
				break;
			// These three events send only userid beyond the common fields.
			case statisticalPoint.wxhh_myrecord:
				//趣味娃娃查看我的记录
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				break;
			case statisticalPoint.wxhh_histroyrecord:
				//趣味娃娃查看开采历史记录
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				break;
			case statisticalPoint.lhdb_sharevideo:
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				break;

			// luaVersion sends no user fields, only the caller's version string.
			case statisticalPoint.luaVersion:
				//lua端版本验证统计
				
				jsondata ["luaversion"] = values[0];
				break;

			// Any other point, including a valid member not listed, sends only topic, serial and
			// time.
			default:
				break;
			}
		}catch(Exception e) {
			debug.LogError("_GetJsonData Error "+e);
		}
		// Logged after the catch, so even a partly built record is shown.
		debug.Log("统计数据"+jsondata.ToJson());
		return jsondata;
	}

	/// <summary>
	/// 上传数据
	/// </summary>
	/// <param name="point">统计点</param>
	/// <param name="values">参数</param>
	public void UploadDataByPointNum(int point,string[] values)
	{
		// Follows the same path as UploadData, but the event is picked by number.
		JsonData data =_GetJsonData (point, values);
		StartCoroutine (_StartPostRequest (data));
	}

	/// <summary>
	/// 根据统计点获取需要上传的bytes数据
	/// </summary>
	/// <returns>The by point.</returns>
	/// <param name="point">Point.</param>
	/// <param name="values">Values.</param>
	JsonData _GetJsonData(int point,string[] values)
	{
		JsonData jsondata = new JsonData ();
		// Here the topic is the number itself, for example "7" rather than a member name.
		jsondata ["topic"] =point.ToString();
		jsondata ["serial"] = GlobalClass.GameInfoForConfig.UniqueSerial;

		try{
			// Numbers 0 to 17 set the same fields as the first 18 enum cases above, in the same
			// order; any other number, including 18 and above, sends only topic and serial.
			switch (point) {
			case  0:
				jsondata ["deviceID"] = GlobalClass.LoginClass.iosUUID;
				break;
			case  1:
				jsondata ["deviceID"] = GlobalClass.LoginClass.iosUUID;
				jsondata ["account"] = GlobalClass.UserInfo.str_UserAccount;
				jsondata ["loginType"] = GlobalClass.GameInfoForConfig.LoginMode;
				break;
			case  2:
				jsondata ["deviceID"] = GlobalClass.LoginClass.iosUUID;
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["loginType"] = GlobalClass.GameInfoForConfig.LoginMode;

				break;
			case  3:
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["isNew"] = GlobalClass.UserInfo.isNew;
				break;
			case  4:
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["isNew"] = GlobalClass.UserInfo.isNew;

				jsondata ["line"] =values[0];
				break;
			case  5:
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["isNew"] = GlobalClass.UserInfo.isNew;

				jsondata ["line"] =values[0];
				break;
			case  6:
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["isNew"] = GlobalClass.UserInfo.isNew;
				break;
			// Needs three values: source, phone and isBind.
			case  7:
				//phone_bind
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["isNew"] = GlobalClass.UserInfo.isNew;

				jsondata ["source"] = values[0];
				jsondata ["phone"] =values[1];

				jsondata ["isBind"] = values[2];
				break;
			// Needs two values: source and phone.
			case  8:
				//phone_getCode
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["isNew"] = GlobalClass.UserInfo.isNew;

				jsondata ["source"] =values[0];
				jsondata ["phone"] =values[1];
				break;
			case  9:
				//趣味娃娃进入后UI是否显示
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["isNew"] = GlobalClass.UserInfo.isNew;
				break;
			case  10:
				//骰宝UI是否显示
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["isNew"] = GlobalClass.UserInfo.isNew;
				break;
			case  11:
				//ios版娱乐竞技UI是否显示
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["isNew"] = GlobalClass.UserInfo.isNew;
				break;
			case  12:
				//首次登录获奖
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["isNew"] = GlobalClass.UserInfo.isNew;
				break;
			case  13:
				//公会UI执行
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["isNew"] = GlobalClass.UserInfo.isNew;
				break;
			case  14:
				//我的VIP领取成功
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["isNew"] = GlobalClass.UserInfo.isNew;
				break;
			case  15:
				//保险柜UI是否显示
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["isNew"] = GlobalClass.UserInfo.isNew;
				break;
			case  16:
				//助力：点击立即领取
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["isNew"] = GlobalClass.UserInfo.isNew;
				break;
			case  17:
				//放弃连环引导执行
				jsondata ["userid"] = GlobalClass.UserInfo.str_UserID;
				jsondata ["isNew"] = GlobalClass.UserInfo.isNew;
				break;
			default:
				break;
			}
		}catch(Exception e) {
			debug.LogError("_GetJsonData Error "+e);
		}
		debug.Log("统计数据"+jsondata.ToJson());
		return jsondata;
	}
	/// <summary>
	/// 发送 http post请求
	/// </summary>
	/// <returns>The post request.</returns>
	IEnumerator _StartPostRequest(JsonData data,Action<string> action = null)
	{
		// The body is the raw UTF-8 JSON text.
		byte[] post_data = Encoding.UTF8.GetBytes(data.ToJson());
		// Passing post data makes WWW send a POST rather than a GET.
		WWW www = new WWW(_url,post_data);
		// Suspends the coroutine until the request completes or fails.
		yield return www;	
		// On a non-null error only a warning is logged and action is not called.
		if(www.error!=null)
		{
			debug.LogWarning("StartPostRequest Error "+www.error);
		}
		else
		{
			// Neither caller in this class passes action, so here only the response text is
			// logged.
			if(action!=null)
				action(www.text);
			debug.Log("StartPostRequest text "+www.text);
		}
	}
}
