/*
 * A lazily created helper that sends POST requests from coroutines. Alerts go to several
 * recipients, each as a small JSON body, and other callers can post a string and receive the reply
 * text through a callback.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class HttpWeb : MonoBehaviour
{
    private static HttpWeb thisWeb;

    public static HttpWeb httpWeb
    {
        get
        {
            // Created on first access on a new GameObject. It is not marked DontDestroyOnLoad, so
            // after a scene load the destroyed component compares equal to null and a new one is
            // created.
            if (thisWeb == null)
            {
                thisWeb = new GameObject().AddComponent<HttpWeb>();
            }
            return thisWeb;
        }
    }

    public void SendErrorMsg(string key, string subject, string content)
    {
        // Four posts go out: two to the email endpoint and two to the phone endpoint, each
        // carrying the same key.
        string url = "203.0.113.20:23457";
        httpWeb.PostRequest("http://" + url + "/email", key, "alerts1@mail.example", subject, content);
        httpWeb.PostRequest("http://" + url + "/email", key, "alerts2@mail.example", subject, content);
        httpWeb.PostRequest("http://" + url + "/phone", key, "10000000001");
        httpWeb.PostRequest("http://" + url + "/phone", key, "10000000002");
    }


    public void PostRequest(string url, string key, string addr, string subject, string content)
    {
        JsonData json = new JsonData();
        json["key"] = key;
        json["addr"] = addr;
        json["subject"] = subject;
        json["content"] = content;

        // No callback is passed, so the reply is only logged.
        StartCoroutine(StartPostRequestForIE(url, json.ToJson(), null));
    }

    public void PostRequest(string url, string key, string phone)
    {
        JsonData json = new JsonData();
        json["key"] = key;
        json["phone"] = phone;

        StartCoroutine(StartPostRequestForIE(url, json.ToJson(), null));
    }

    public void PostRequest(string url, string sendStr,System.Action<string> action = null)
    {
        debug.Log("PostRequest "+url+"__"+sendStr);
        StartCoroutine(StartPostRequestForIE(url, sendStr, action));
    }

    System.Collections.IEnumerator StartPostRequestForIE(string url, string sendStr, System.Action<string> action = null)
    {
        // The body is sent as UTF-8 bytes; passing post data makes WWW issue a POST.
        byte[] post_data = System.Text.Encoding.UTF8.GetBytes(sendStr);
        WWW www = new WWW(url, post_data);
        yield return www;
        // On error the callback is not invoked, so callers get no reply at all.
        if (www.error != null)
        {
            debug.LogError("StartPostRequestForIE Error " + www.error);
        }
        else
        {
            if (action != null)
                action(www.text);
            debug.Log("StartPostRequestForIE text " + www.text);
        }
    }
}
