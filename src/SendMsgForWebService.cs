/*
 * Builds a URL-encoded form from alternating name and value strings and posts it with WWW from a
 * coroutine on one hidden host object. It then passes the reply text to the caller's
 * ServiceBallCall. Each public method only fixes the service method name and its field names. Post
 * does the encoding and starts the request, and Request waits for the reply.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;
using ServiceBallCall = GlobalPanel.ServiceBallCall;

/// <summary>
/// Calls the web service at ServerClass.str_WebName: each method posts its named fields to
/// &lt;str_WebName&gt;/&lt;method&gt; and hands the reply text to the callback on the main thread.
/// </summary>
public class SendMsgForWebService : MonoBehaviour
{
    /// <summary>
    /// Created on the first Post and kept across scene loads, so running requests are not stopped
    /// along with a scene's objects.
    /// </summary>
    private static SendMsgForWebService instance;

    public static void ChecekUSAIP(ServiceBallCall call) { Post("ChecekUSAIP", call); }
    public static void GetLoginTipConfig(ServiceBallCall call) { Post("GetLoginTipConfig", call); }
    public static void GetCountryCode(ServiceBallCall call) { Post("GetCountryCode", call); }
    public static void GetBindPhoneRemind(ServiceBallCall call) { Post("GetBindPhoneRemind", call); }
    public static void GetShareInfo(string serial, ServiceBallCall call) { Post("GetShareInfo", call, "UniqueSerial", serial); }
    public static void GetWxConfig(string serial, ServiceBallCall call) { Post("GetWxConfig", call, "UniqueSerial", serial); }
    public static void GetMoreGameList(string serial, ServiceBallCall call) { Post("GetMoreGameList", call, "UniqueSerial", serial); }
    public static void GetLhdbExRoomConfig(string serial, ServiceBallCall call) { Post("GetLhdbExRoomConfig", call, "UniqueSerial", serial); }
    public static void GetSmallRecharge(string serial, ServiceBallCall call) { Post("GetSmallRecharge", call, "UniqueSerial", serial); }

    public static void ApplePay(string tradeNo, string receipt, string serial, ServiceBallCall call)
    {
        Post("ApplePay", call, "TradeNo", tradeNo, "Receipt", receipt, "UniqueSerial", serial);
    }

    /// <summary>
    /// call defaults to null, so the reply to this post is dropped unless a callback is given.
    /// </summary>
    public static void SendPayAndroid(string payId, string userId, string account, int payType, ServiceBallCall call = null)
    {
        Post("SendPayAndroid", call, "PayID", payId, "UserID", userId, "Account", account, "PayType", payType.ToString());
    }

    public static void SendRegValidCode(string mobile, string serial, ServiceBallCall call)
    {
        Post("SendRegValidCode", call, "Mobile", mobile, "UniqueSerial", serial);
    }

    public static void UserMobileReg(string mobile, string nickName, string passWord, string captcha, string serial, ServiceBallCall call)
    {
        Post("UserMobileReg", call, "Mobile", mobile, "NickName", nickName, "PassWord", passWord, "Captcha", captcha, "UniqueSerial", serial);
    }

    public static void UserReg(string account, string nickName, string passWord, string serial, ServiceBallCall call)
    {
        Post("UserReg", call, "Account", account, "NickName", nickName, "PassWord", passWord, "UniqueSerial", serial);
    }

    /// <summary>
    /// Posts data under the field key to the named method.
    /// </summary>
    public static void setWSData(string data, string method, ServiceBallCall call, string key)
    {
        Post(method, call, key, data);
    }

    private static void Post(string method, ServiceBallCall call, params string[] fields)
    {
        StringBuilder form = new StringBuilder();
        // fields alternate name and value, read two at a time: GetShareInfo("a b", call) gives the
        // form "UniqueSerial=a%20b", and a call with no fields gives an empty form.
        for (int i = 0; i < fields.Length; i += 2)
        {
            if (i > 0) form.Append('&');
            // Both names and values are percent-encoded, and a null value is sent as an empty one.
            form.Append(Uri.EscapeDataString(fields[i])).Append('=').Append(Uri.EscapeDataString(fields[i + 1] ?? string.Empty));
        }
        if (instance == null)
        {
            instance = new GameObject("SendMsgForWebService").AddComponent<SendMsgForWebService>();
            DontDestroyOnLoad(instance.gameObject);
        }
        // The URL is the server name, a slash and the method, so GetCountryCode posts to
        // str_WebName + "/GetCountryCode"; the body is the form's UTF-8 bytes.
        instance.StartCoroutine(instance.Request(ServerClass.str_WebName + "/" + method, Encoding.UTF8.GetBytes(form.ToString()), call));
    }

    private IEnumerator Request(string url, byte[] form, ServiceBallCall call)
    {
        // A WWW given form bytes is sent as a POST, and yielding it resumes this coroutine on the
        // main thread once the reply or an error arrives.
        WWW www = new WWW(url, form);
        yield return www;
        // On an error the callback is never called, so the caller gets no reply at all; on success
        // a null callback just drops the reply.
        if (!string.IsNullOrEmpty(www.error))
        {
            debug.LogError(url + " " + www.error);
        }
        else if (call != null)
        {
            call(www.text);
        }
    }
}
