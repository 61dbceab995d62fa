// Stand-in of the phone's own services (not rebuilt): sign-in, billing and the clipboard answer the
// game's executePulginsEvent("id#param") calls the way the phone does, by UnitySendMessage to
// GlobalPanel on a later frame. Billing answers unpaid unless a test's own call sets Paid; then it
// tells the server stand-in itself that the money was taken (no request the game sends can).
// The messages the server stand-in sends to phone numbers (SMS and voice codes) arrive in Inbox.
using System.Collections.Generic;
using System.Linq;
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
    private static readonly Queue<string> inbox = new Queue<string>();
    private static GameServer.Server server;

    /// <param name="gameServer">The server stand-in whose billing notice and phone messages this phone takes; null for another server.</param>
    public static void Install(GameServer.Server gameServer = null)
    {
        Paid = false;
        Clipboard = string.Empty;
        answers.Clear();
        lock (inbox) inbox.Clear();
        server = gameServer;
        if (server != null) server.Texted += (how, to, text) => { lock (inbox) inbox.Enqueue(how + " " + to + ": " + text); };
        Engine.PhoneAnswer = Answer;
    }

    /// <summary>
    /// What the phone received since the last call, one message a line ("sms 13912345678: 验证码 482913").
    /// </summary>
    public static string Inbox()
    {
        lock (inbox)
        {
            string text = string.Concat(inbox.Select(m => m + "\n"));
            inbox.Clear();
            return text;
        }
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
    /// Takes the money for the order and tells the server stand-in, as a billing service does.
    /// </summary>
    private static bool Bill(string order)
    {
        try
        {
            JsonData v = JsonMapper.ToObject(order)["Value"];
            return server != null && server.PayNotify(v["OrderNo"].ToString(), v["OrderMoney"].ToString());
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
