// Stand-in of the game server's bank (2001-2005): a bank balance and password per account beside its wallet points.
using System;
using System.Collections.Generic;
using LitJson;

namespace GameServer
{
    public class BankBox
    {
        public long Points;
        public string Pwd;          // MD5; null until changed, when the login password opens it
        public int Errors;
    }

    public partial class Server
    {
        public readonly Dictionary<int, BankBox> Banks = new Dictionary<int, BankBox>();
        public const int BankMaxErrors = 5;

        public BankBox BankOf(Account a)
        {
            if (!Banks.TryGetValue(a.Id, out var b)) Banks[a.Id] = b = new BankBox();
            return b;
        }

        static void BankReply(Session s, int id, string reason, JsonData info = null)
        {
            info ??= new JsonData { ["reasonType"] = reason };
            s.Send(id, new JsonData { ["code"] = id, ["ret"] = reason == null ? 1 : 0, ["info"] = info }.ToJson());
        }

        JsonData Balances(Account a, BankBox b) => new JsonData
        {
            ["bPoint"] = b.Points.ToString(), ["aPoint"] = a.Points.ToString(), ["isLock"] = b.Errors >= BankMaxErrors ? 1 : 0, ["bChangedPasswd"] = b.Pwd == null ? 0 : 1
        };

        // The password check of withdraw and change: null if right, else the reason.
        string BankCheck(Account a, BankBox b, string md5, JsonData info)
        {
            if (b.Errors >= BankMaxErrors) return "1009";
            if (string.Equals(b.Pwd ?? a.Pwd, md5, StringComparison.OrdinalIgnoreCase)) { b.Errors = 0; return null; }
            info["errorCount"] = ++b.Errors;
            return b.Errors >= BankMaxErrors ? "1009" : "1002";
        }

        partial void AddBank()
        {
            Handlers[2001] = (s, q) =>
            {
                if (s.Account == null) BankReply(s, 2001, "1001");
                else BankReply(s, 2001, null, Balances(s.Account, BankOf(s.Account)));
            };
            Handlers[2003] = (s, q) =>
            {
                var a = s.Account;
                if (a == null) { BankReply(s, 2003, "1001"); return; }
                if (!long.TryParse(q.F("point"), out var p)) BankReply(s, 2003, "1011");
                else if (p <= 0) BankReply(s, 2003, "1007");
                else if (p > a.Points) BankReply(s, 2003, "1006");
                else { a.Points -= p; BankOf(a).Points += p; BankReply(s, 2003, null, Balances(a, BankOf(a))); }
            };
            Handlers[2004] = (s, q) =>
            {
                var a = s.Account;
                if (a == null) { BankReply(s, 2004, "1001"); return; }
                var b = BankOf(a);
                var info = new JsonData();
                if (!long.TryParse(q.F("point"), out var p)) { BankReply(s, 2004, "1011"); return; }
                var why = BankCheck(a, b, q.F("passwd"), info);
                if (why != null) { info["reasonType"] = why; BankReply(s, 2004, why, info); }
                else if (p <= 0) BankReply(s, 2004, "1007");
                else if (p > b.Points) BankReply(s, 2004, "1008");
                else { b.Points -= p; a.Points += p; BankReply(s, 2004, null, Balances(a, b)); }
            };
            Handlers[2002] = (s, q) =>
            {
                var a = s.Account;
                if (a == null) { BankReply(s, 2002, "1001"); return; }
                var b = BankOf(a);
                var info = new JsonData();
                var why = q.F("newPasswd") == "" ? "1003" : BankCheck(a, b, q.F("passwd"), info);
                if (why != null) { info["reasonType"] = why; BankReply(s, 2002, why, info); }
                else { b.Pwd = q.F("newPasswd"); BankReply(s, 2002, null, Balances(a, b)); }
            };
            Handlers[2005] = (s, q) =>
            {
                var a = s.Account;
                if (a == null) BankReply(s, 2005, "1001");
                else if (a.Phone == "") BankReply(s, 2005, "1012");
                else if (a.Phone != q.F("phone")) BankReply(s, 2005, "1013");
                else if (q.F("newPasswd") == "") BankReply(s, 2005, "1003");
                else { var b = BankOf(a); b.Pwd = q.F("newPasswd"); b.Errors = 0; BankReply(s, 2005, null, Balances(a, b)); }
            };
        }
    }
}
