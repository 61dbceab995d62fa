// Stand-in of the game's server and web service (not rebuilt): accounts, SMS and voice codes (each sent to the phone as a message: Texted), the login scene's messages and registration web methods.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using LitJson;

namespace GameServer
{
    public class Account
    {
        public int Id, Logins, Age;
        public string Name, Nick, Pwd, Phone = "", OpenId;
        public long Points;
        public bool IdentBound, CodeBound, CodeOpen, Ticket;
    }

    public partial class Server
    {
        public readonly List<Account> Accounts = new List<Account>();
        public long StartPoints = 10000;
        /// <summary>The lucky, speed and loudspeaker cards a new account starts with.</summary>
        public int StartLucky = 3, StartSpeed = 3, StartSpeakers = 3;
        readonly Dictionary<string, string> codes = new Dictionary<string, string>();
        readonly Random rnd = new Random();

        /// <summary>Each message sent to a phone: how (sms, or voice for a call), the number and the text.</summary>
        public event Action<string, string, string> Texted;

        public string LastCode(string phone) { lock (this) return codes.TryGetValue(phone, out var c) ? c : null; }
        public static string Md5(string s) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(s))).ToLowerInvariant();
        public Account Find(string name) => Accounts.Find(a => a.Name == name);
        Account ByPhone(string phone) => phone == "" ? null : Accounts.Find(a => a.Phone == phone);

        public Account Register(string name, string nick, string pwdMd5, string phone = "")
        {
            lock (this)
            {
                var a = new Account { Id = 100001 + Accounts.Count, Name = name, Nick = nick, Pwd = pwdMd5, Phone = phone, Points = StartPoints };
                a.Nick ??= "玩家" + a.Id;
                Accounts.Add(a);
                Speakers[a] = StartSpeakers;
                JewelOf(a).Lucky = StartLucky;
                JewelOf(a).Speed = StartSpeed;
                return a;
            }
        }

        /// <summary>A new code for the phone, sent to it.</summary>
        void SendCode(string phone, string how = "sms")
        {
            codes[phone] = rnd.Next(100000, 1000000).ToString();
            Texted?.Invoke(how, phone, "验证码 " + codes[phone]);
        }

        bool UseCode(string phone, string code)
        {
            if (code == "" || LastCode(phone) != code) return false;
            codes.Remove(phone);
            return true;
        }

        Account Target(Dictionary<string, string> q)
        {
            if (q.F("isPhonePasswd") != "0") return ByPhone(q.F("phone"));
            var a = Find(q.F("username"));
            return a != null && a.Phone != "" && a.Phone == q.F("phone") ? a : null;
        }

        static bool IsPhone(string p) => p.Length >= 6 && p.Length <= 15 && long.TryParse(p, out _);

        static void Reply(Session s, int id, string desc, JsonData info = null)
        {
            info ??= new JsonData { ["reasonType"] = "10001", ["desc"] = desc ?? "" };
            s.Send(id, new JsonData { ["code"] = id, ["ret"] = desc == null ? 1 : 0, ["info"] = info }.ToJson());
        }

        void LoggedIn(Session s, int id, Account a)
        {
            s.Account = a;
            a.Logins++;
            var info = new JsonData
            {
                ["userid"] = a.Id, ["nick_name"] = a.Nick, ["visitor"] = a.OpenId == null ? 0 : 1, ["guide"] = a.Logins > 1 ? 1 : 0,
                ["isNew"] = a.Logins == 1 ? 1 : 0, ["show_bind"] = a.Phone == "" ? 1 : 0, ["need_binding"] = 1,
                ["bind_ident"] = a.IdentBound ? 1 : 0, ["bind_code"] = a.CodeBound ? 1 : 0, ["code_open"] = a.CodeOpen ? 1 : 0,
                ["need_modify_nickname"] = a.Nick == "玩家" + a.Id ? 1 : 0
            };
            if (a.IdentBound) info["age"] = a.Age;
            Reply(s, id, null, info);
        }

        void AddLogin()
        {
            Handlers[90] = (s, q) =>
            {
                var a = Find(q.F("account"));
                if (a == null) Reply(s, 90, "账号不存在");
                else if (a.OpenId != null ? !a.Ticket : !string.Equals(a.Pwd, q.F("password"), StringComparison.OrdinalIgnoreCase)) Reply(s, 90, a.OpenId != null ? "登录已过期，请重新登录" : "密码错误");
                else { a.Ticket = false; LoggedIn(s, 90, a); }
            };
            Handlers[61] = (s, q) =>
            {
                if (!IsPhone(q.F("phone"))) { Reply(s, 61, "手机号码格式不正确"); return; }
                SendCode(q.F("phone"));
                Reply(s, 61, null, new JsonData { ["reasonType"] = "0" });
            };
            Handlers[6101] = (s, q) =>
            {
                var a = Target(q);
                if (a == null) Reply(s, 6101, q.F("isPhonePasswd") == "0" ? "账号与手机号不匹配" : "该手机号未注册");
                else { SendCode(a.Phone); Reply(s, 6101, null, new JsonData { ["reasonType"] = "0" }); }
            };
            Handlers[60] = (s, q) =>
            {
                string p = q.F("phone");
                if (!IsPhone(p)) Reply(s, 60, "手机号码格式不正确");
                else if (ByPhone(p) != null || Find(p) != null) Reply(s, 60, "该手机号已注册");
                else if (!UseCode(p, q.F("checkcode"))) Reply(s, 60, "验证码错误");
                else if (q.F("passwd") == "") Reply(s, 60, "密码不能为空");
                else LoggedIn(s, 60, Register(p, null, q.F("passwd"), p));
            };
            Handlers[6100] = (s, q) =>
            {
                var a = ByPhone(q.F("phone"));
                if (a == null) Reply(s, 6100, "该手机号未注册");
                // The phone login panel's one field takes the password or the code the phone got, and sends it hashed as passwd.
                else if (!string.Equals(a.Pwd, q.F("passwd"), StringComparison.OrdinalIgnoreCase) && !UseCode(a.Phone, q.F("checkcode"))
                    && !(LastCode(a.Phone) is string c && string.Equals(Md5(c), q.F("passwd"), StringComparison.OrdinalIgnoreCase) && UseCode(a.Phone, c)))
                    Reply(s, 6100, q.F("passwd") != "" ? "密码错误" : "验证码错误");
                else LoggedIn(s, 6100, a);
            };
            Handlers[6102] = (s, q) =>
            {
                var a = Target(q);
                if (a == null) Reply(s, 6102, q.F("isPhonePasswd") == "0" ? "账号与手机号不匹配" : "该手机号未注册");
                else if (!UseCode(a.Phone, q.F("checkcode"))) Reply(s, 6102, "验证码错误");
                else if (q.F("passwd") == "") Reply(s, 6102, "密码不能为空");
                else { a.Pwd = q.F("passwd"); Reply(s, 6102, null, new JsonData { ["reasonType"] = "0" }); }
            };

            WebMethods["SendRegValidCode"] = q =>
            {
                string p = q.F("Mobile");
                string err = !IsPhone(p) ? "手机号码格式不正确" : ByPhone(p) != null || Find(p) != null ? "该手机号已注册" : null;
                if (err == null) SendCode(p, "voice");
                return new JsonData { ["Code"] = err == null ? "200" : "1", ["Msg"] = err ?? "发送成功" }.ToJson();
            };
            WebMethods["UserMobileReg"] = q =>
            {
                string p = q.F("Mobile"), nick = q.F("NickName") != "" ? q.F("NickName") : "玩家" + p[Math.Max(0, p.Length - 4)..];
                string code = "1", msg = !IsPhone(p) ? "手机号码格式不正确" : ByPhone(p) != null || Find(p) != null ? "该手机号已注册"
                    : q.F("PassWord") == "" ? "密码不能为空" : LastCode(p) != q.F("Captcha") ? "验证码错误" : null;
                if (msg == null && Accounts.Exists(a => a.Nick == nick)) { code = "9"; msg = "昵称已存在，请重新输入"; }
                if (msg == null) { UseCode(p, q.F("Captcha")); Register(p, nick, Md5(q.F("PassWord")), p); code = "200"; msg = p; }
                return new JsonData { ["Code"] = code, ["Msg"] = msg }.ToJson();
            };
            WebMethods["UserReg"] = q =>
            {
                string n = q.F("Account"), nick = q.F("NickName");
                string msg = n == "" || nick == "" || q.F("PassWord") == "" ? "信息不完整" : Find(n) != null ? "账号已存在"
                    : Accounts.Exists(a => a.Nick == nick) ? "昵称已存在" : null;
                var a = msg == null ? Register(n, nick, Md5(q.F("PassWord"))) : null;
                return new JsonData { ["Code"] = a != null ? "200" : "1", ["Msg"] = msg ?? "注册成功", ["Value"] = a?.Id ?? 0, ["Data"] = a?.Name ?? "" }.ToJson();
            };
            WebMethods["ThirdLogin"] = q =>
            {
                string openid = null, nick = null;
                try { var t = JsonMapper.ToObject(q.F("Through")); openid = t["openid"]?.ToString(); nick = t.Keys.Contains("nickename") ? t["nickename"]?.ToString() : null; } catch (Exception) { }
                if (string.IsNullOrEmpty(openid)) return new JsonData { ["Code"] = "1", ["Msg"] = "登录信息有误", ["UserName"] = "", ["Ts"] = "", ["Data"] = "", ["AccountId"] = "" }.ToJson();
                var a = Accounts.Find(x => x.OpenId == openid) ?? Register("wx" + openid, string.IsNullOrEmpty(nick) ? null : nick, null);
                a.OpenId = openid;
                a.Ticket = true;
                return new JsonData
                {
                    ["Code"] = "200", ["Msg"] = "", ["UserName"] = a.Name, ["AccountId"] = a.Id.ToString(),
                    ["Ts"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString(), ["Data"] = Md5(openid + rnd.Next())[..16]
                }.ToJson();
            };
        }
    }
}
