// Stand-in of the phone's own services (not rebuilt): sign-in, billing and the clipboard answer the
// game's executePulginsEvent("id#param") calls the way the phone does, by UnitySendMessage to
// GlobalPanel on a later frame. Billing answers unpaid unless a test's own call sets Paid; then it
// notifies the order's address that the money was taken.
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public static class Phone
{
    /// <summary>
    /// What the billing service answers; only a test sets it.
    /// </summary>
    public static bool Paid;
    public static string Clipboard = string.Empty;
    private static readonly Queue<string[]> answers = new Queue<string[]>();

    public static void Install()
    {
        Paid = false;
        Clipboard = string.Empty;
        answers.Clear();
        Engine.PhoneAnswer = Answer;
    }

    /// <summary>
    /// Hands the queued answers to the game; the host calls it between frames.
    /// </summary>
    public static void Deliver()
    {
        while (answers.Count > 0)
        {
            string[] a = answers.Dequeue();
            Engine.SendMessage("GlobalPanel", a[0], a[1]);
        }
    }

    /// <summary>
    /// Takes the money for the order and tells the order's notify address, as a billing service does.
    /// </summary>
    private static bool Bill(string order)
    {
        try
        {
            JsonData v = JsonMapper.ToObject(order)["Value"];
            using (var web = new System.Net.Http.HttpClient())
                return web.PostAsync(v["NotifyUrl"].ToString(), new System.Net.Http.FormUrlEncodedContent(new Dictionary<string, string>
                    { ["OrderNo"] = v["OrderNo"].ToString(), ["Money"] = v["OrderMoney"].ToString() })).Result.Content.ReadAsStringAsync().Result == "success";
        }
        catch (System.Exception) { return false; }
    }

    private static object Answer(string cls, string method, object[] args)
    {
        if (method != "executePulginsEvent") return null;
        string[] call = args[0].ToString().Split(new[] { '#' }, 2);
        string param = call.Length > 1 ? call[1] : string.Empty;
        switch (call[0])
        {
            case "3001":
            case "3002":
            case "3003":
                // The sign-in service: an account of this phone on the chosen platform.
                JsonData through = new JsonData();
                through["openid"] = call[0] + "-" + SystemInfo.deviceUniqueIdentifier;
                through["nickename"] = string.Empty;
                through["accesstoken"] = SystemInfo.deviceUniqueIdentifier;
                JsonData login = new JsonData();
                login["Code"] = "200";
                login["ErrorStr"] = string.Empty;
                login["Through"] = through.ToJson();
                answers.Enqueue(new[] { "LoginMsg3rd", login.ToJson() });
                break;
            case "1001":
            case "1002":
            case "1003":
            case "1004":
            case "1005":
            case "1100":
                bool paid = Paid && Bill(param);
                JsonData pay = new JsonData();
                pay["Code"] = paid ? 200 : -1;
                pay["message"] = paid ? "支付成功" : "支付未完成";
                answers.Enqueue(new[] { "PayOver", pay.ToJson() });
                break;
            case "8001":
                Clipboard = param;
                break;
            case "8002":
                answers.Enqueue(new[] { "GetRoomNum", Clipboard });
                break;
        }
        return null;
    }
}
