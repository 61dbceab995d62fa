// Stand-in of the game's server and web service (not rebuilt): raw HTTP/1.1 server taking proxy-form requests, web methods of the start-up.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using LitJson;

namespace GameServer
{
    public partial class Server
    {
        public readonly Dictionary<string, Func<Dictionary<string, string>, string>> WebMethods = new Dictionary<string, Func<Dictionary<string, string>, string>>();
        public readonly List<(string Method, Dictionary<string, string> Fields)> Requests = new List<(string, Dictionary<string, string>)>();
        public string CountryCodes = "[{\"name\":\"中国\",\"code\":\"86\"},{\"name\":\"香港\",\"code\":\"852\"},{\"name\":\"澳门\",\"code\":\"853\"},{\"name\":\"台湾\",\"code\":\"886\"}]";
        public string LoginTip = "手机登录遇到问题？请联系客服";
        public int LineMax = 9, PointMax = 200;
        public long BindPhoneRemind;
        public bool USAIP;

        void AddWeb()
        {
            WebMethods["ChecekUSAIP"] = q => USAIP ? "1" : "0";
            WebMethods["GetLoginTipConfig"] = q => LoginTip;
            WebMethods["GetCountryCode"] = q => CountryCodes;
            WebMethods["GetBindPhoneRemind"] = q => new JsonData { ["number"] = BindPhoneRemind }.ToJson();
            WebMethods["GetShareInfo"] = q => new JsonData
            {
                ["IsOpenWx"] = "1", ["Wx_Title"] = "宝石风暴", ["Wx_Content"] = "来玩宝石风暴", ["QQ_Title"] = "宝石风暴", ["QQ_Content"] = "来玩宝石风暴",
                ["Wx_WebUrl"] = "http://share.gameserver.example/" + q.F("UniqueSerial"), ["QQ_WebUrl"] = "http://share.gameserver.example/" + q.F("UniqueSerial"),
                ["DownLoadUrl"] = "http://share.gameserver.example/download/" + q.F("UniqueSerial")
            }.ToJson();
            WebMethods["GetWxConfig"] = q => new JsonData { ["AppId"] = "wx-standin-" + q.F("UniqueSerial") }.ToJson();
            WebMethods["GetMoreGameList"] = q => "{\"IsOpen\":\"0\",\"Data\":[]}";
            WebMethods["GetLhdbExRoomConfig"] = q => new JsonData { ["Field1"] = LineMax, ["Field2"] = PointMax }.ToJson();
            WebMethods["GetSmallRecharge"] = q => "0";
        }

        static void Form(string s, Dictionary<string, string> f)
        {
            foreach (var kv in s.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int i = kv.IndexOf('=');
                f[WebUtility.UrlDecode(i < 0 ? kv : kv[..i])] = i < 0 ? "" : WebUtility.UrlDecode(kv[(i + 1)..]);
            }
        }

        void Http(TcpClient c)
        {
            var n = c.GetStream();
            var head = new MemoryStream();
            while (head.Length < 4 || Encoding.ASCII.GetString(head.GetBuffer(), (int)head.Length - 4, 4) != "\r\n\r\n")
            {
                int b = n.ReadByte();
                if (b < 0) return;
                head.WriteByte((byte)b);
            }
            var lines = Encoding.UTF8.GetString(head.ToArray()).Split("\r\n");
            var target = lines[0].Split(' ')[1];
            if (target.Contains("://")) target = new Uri(target).PathAndQuery;
            int len = 0;
            foreach (var l in lines)
                if (l.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) len = int.Parse(l[15..].Trim());
            var body = new byte[len];
            ReadAll(n, body);
            var f = new Dictionary<string, string>();
            int q = target.IndexOf('?');
            if (q >= 0) Form(target[(q + 1)..], f);
            Form(Encoding.UTF8.GetString(body), f);
            var method = (q >= 0 ? target[..q] : target).TrimEnd('/');
            method = method[(method.LastIndexOf('/') + 1)..];
            string reply = null;
            lock (this)
            {
                Requests.Add((method, f));
                if (WebMethods.TryGetValue(method, out var fn)) reply = fn(f);
            }
            var rb = Encoding.UTF8.GetBytes(reply ?? "");
            var hb = Encoding.ASCII.GetBytes((reply == null ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK") +
                "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: " + rb.Length + "\r\nConnection: close\r\n\r\n");
            n.Write(hb, 0, hb.Length);
            n.Write(rb, 0, rb.Length);
        }
    }
}
