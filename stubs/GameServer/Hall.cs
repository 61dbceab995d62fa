// Stand-in of the game's server (not rebuilt): the hall's messages — user info 113, activities and bulletins 176-179, phone binding 191-195, real-name check 1022, passcode and password 1023-1030, nickname 1032-1034.
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
    public class HallState
    {
        public long Gold, Diamond, Exp;
        public string Passcode = "", PendingPhone = "";
        public int NickChanges;
        public bool EverBound;
        public readonly HashSet<string> Received = new HashSet<string>();
    }

    public partial class Server
    {
        public long BindBonus = 2000, ExpPerLevel = 1000, SuperBetPoints = 100000, CommentSpeakers = 1;
        public bool SlotOpen = true;
        /// <summary>The hall's limits (113 field 11): level for the arena, level for the five-suit game, arena stake shown
        /// first, points a player keeps, two unused, arena fee % for players and for VIPs; and the arena's stake buttons.</summary>
        public string[] HallLevels = { "1", "1", "100", "0", "0", "0", "5", "5" }, BetCounts = { "100", "1000", "10000" };
        public int MaxNickChanges = 3;
        /// <summary>id, title, text, reward points (0 for a bulletin, which has no reward)</summary>
        public readonly List<(string Id, string Title, string Text, long Reward)> Activities = new List<(string, string, string, long)>
        {
            ("1", "新手礼包", "首次领取赠送点数", 500),
        };
        public readonly List<(string Id, string Title, string Text)> Bulletins = new List<(string, string, string)>
        {
            ("1", "系统公告", "欢迎来到游戏大厅"),
            ("2", "维护通知", "每周二凌晨维护"),
        };
        readonly Dictionary<Account, HallState> hall = new Dictionary<Account, HallState>();
        static readonly string[] nickHeads = { "快乐", "勇敢", "闪耀", "幸运", "安静" }, nickTails = { "小虎", "星辰", "飞鱼", "海风", "石头" };

        public HallState Hall(Account a) => hall.TryGetValue(a, out var h) ? h : hall[a] = new HallState();

        partial void AddHall()
        {
            void On(int id, Action<Session, Account, Dictionary<string, string>> fn) => Handlers[id] = (s, q) => { if (s.Account != null) fn(s, s.Account, q); };
            void Text(Session s, int id, params object[] f) => s.Send(id, id + "%" + s.Account.Id + "%" + string.Join("%", f));
            void Bind(Session s, int id, string status, string msg) => s.Send(id, status + "%" + msg);

            On(113, (s, a, q) =>
            {
                var h = Hall(a);
                long level = h.Exp / ExpPerLevel + 1;
                Text(s, 113, a.Points, h.Gold, h.Diamond, level, h.Exp, (level - 1) * ExpPerLevel, level * ExpPerLevel, a.Nick, a.Phone == "" ? "0" : a.Phone,
                    string.Join(",", HallLevels), string.Join(",", BetCounts), BindBonus, CommentSpeakers, SuperBetPoints, SlotOpen ? "1" : "0");
            });

            On(176, (s, a, q) => Text(s, 176, Activities.Select(x =>
                string.Join("#", x.Id, x.Title, x.Text, "0", x.Reward > 0 ? "1" : "0", Hall(a).Received.Contains(x.Id) ? "1" : "0")).ToArray()));
            On(177, (s, a, q) =>
            {
                var act = Activities.Find(x => x.Id == q.F("KEY"));
                if (act.Id == null) Text(s, 177, "活动不存在");
                else if (!Hall(a).Received.Add(act.Id)) Text(s, 177, "您已领取过该活动奖励");
                else { a.Points += act.Reward; Text(s, 177, "领取成功，获得" + act.Reward + "点数"); }
            });
            On(178, (s, a, q) => Text(s, 178, Bulletins.Select(x => x.Id + "#" + x.Title).ToArray()));
            On(179, (s, a, q) =>
            {
                var b = Bulletins.Find(x => x.Id == q.F("KEY"));
                if (b.Id != null) Text(s, 179, b.Id, b.Text);
            });

            // Binding replies are "status%message" (0 = done): a code request answers 195 when the code is sent, or its own id with status 1 and the reason.
            On(191, (s, a, q) =>
            {
                string p = q.F("PhoneNumber");
                string err = a.Phone != "" ? "此账号已经绑定过手机" : !IsPhone(p) ? "手机号码格式不正确" : ByPhone(p) != null ? "该手机号已绑定其他账号" : null;
                if (err != null) { Bind(s, 191, "1", err); return; }
                Hall(a).PendingPhone = p;
                SendCode(p);
                Bind(s, 195, "0", "验证码已发送，请注意查收");
            });
            On(192, (s, a, q) =>
            {
                var h = Hall(a);
                if (h.PendingPhone == "" || !UseCode(h.PendingPhone, q.F("CheckCode"))) { Bind(s, 192, "1", "验证码错误"); return; }
                a.Phone = h.PendingPhone;
                h.PendingPhone = "";
                if (!h.EverBound) a.Points += BindBonus;
                Bind(s, 192, "0", h.EverBound ? "绑定成功" : "绑定成功，获得" + BindBonus + "点数");
                h.EverBound = true;
            });
            On(193, (s, a, q) =>
            {
                string err = a.Phone == "" ? "此账号未绑定手机" : q.F("PhoneNumber") != a.Phone ? "手机号码与绑定的不一致" : null;
                if (err != null) { Bind(s, 193, "1", err); return; }
                SendCode(a.Phone);
                Bind(s, 195, "0", "验证码已发送，请注意查收");
            });
            On(194, (s, a, q) =>
            {
                if (a.Phone == "" || !UseCode(a.Phone, q.F("CheckCode"))) { Bind(s, 194, "1", "验证码错误"); return; }
                a.Phone = "";
                Bind(s, 194, "0", "解绑成功");
            });

            On(1022, (s, a, q) =>
            {
                int age = IdAge(q.F("id"));
                if (age < 0) { Reply(s, 1022, "请输入准确的身份证号码", new JsonData { ["reasonType"] = "4012", ["desc"] = "请输入准确的身份证号码" }); return; }
                a.IdentBound = true;
                a.Age = age;
                Reply(s, 1022, null, new JsonData { ["age"] = age });
            });

            JsonData Ok(Account a) => new JsonData { ["userid"] = a.Id };
            On(1023, (s, a, q) =>
            {
                if (a.CodeBound) Reply(s, 1023, "已设置过安全口令");
                else if (q.F("passwd") == "") Reply(s, 1023, "安全口令不能为空");
                else { Hall(a).Passcode = q.F("passwd"); a.CodeBound = true; a.CodeOpen = false; Reply(s, 1023, null, Ok(a)); }
            });
            On(1024, (s, a, q) =>
            {
                if (!a.CodeBound) Reply(s, 1024, "请先设置安全口令");
                else if (q.F("passwd") != Hall(a).Passcode) Reply(s, 1024, "安全口令错误");
                else { a.CodeOpen = q.F("enable") == "1"; Reply(s, 1024, null, Ok(a)); }
            });
            On(1025, (s, a, q) =>
            {
                if (!a.CodeBound || q.F("passwd") != Hall(a).Passcode) Reply(s, 1025, "原安全口令错误");
                else if (q.F("newpasswd") == "") Reply(s, 1025, "安全口令不能为空");
                else { Hall(a).Passcode = q.F("newpasswd"); Reply(s, 1025, null, Ok(a)); }
            });
            On(1026, (s, a, q) =>
            {
                if (a.Phone == "") Reply(s, 1026, "请绑定手机后再找回口令");
                else if (!UseCode(a.Phone, q.F("code"))) Reply(s, 1026, "验证码错误");
                else if (q.F("newpasswd") == "") Reply(s, 1026, "安全口令不能为空");
                else { Hall(a).Passcode = q.F("newpasswd"); a.CodeBound = true; Reply(s, 1026, null, Ok(a)); }
            });
            On(1027, (s, a, q) =>
            {
                if (a.Phone == "" || q.F("phonenum") != a.Phone) Reply(s, 1027, "手机号码与绑定的不一致");
                else { SendCode(a.Phone, "voice"); Reply(s, 1027, null, Ok(a)); }
            });
            On(1028, (s, a, q) =>
            {
                if (a.CodeBound && a.CodeOpen && q.F("passwd") != Hall(a).Passcode) Reply(s, 1028, "安全口令错误");
                else Reply(s, 1028, null, Ok(a));
            });
            On(1030, (s, a, q) =>
            {
                if (!string.Equals(a.Pwd, q.F("passwd"), StringComparison.OrdinalIgnoreCase)) Reply(s, 1030, "原密码错误");
                else if (q.F("newpass") == "") Reply(s, 1030, "新密码不能为空");
                else { a.Pwd = q.F("newpass"); Reply(s, 1030, null, Ok(a)); }
            });

            On(1032, (s, a, q) =>
            {
                var free = nickHeads.SelectMany(x => nickTails.Select(y => x + y)).Where(n => !Accounts.Exists(x => x.Nick == n)).OrderBy(n => rnd.Next()).Take(5);
                var names = new JsonData();
                names.SetJsonType(JsonType.Array);
                foreach (var n in free) names.Add(n);
                s.Send(1032, new JsonData { ["code"] = 1032, ["ret"] = 1, ["info"] = new JsonData { ["nickname"] = names } }.ToJson());
            });
            On(1033, (s, a, q) =>
            {
                string n = q.F("nickname").Trim();
                int reason = n.Length < 2 ? 105 : n.Length > 16 ? 106 : n.Any(c => "%#&'\"<>\\/ ".Contains(c)) ? 101
                    : Accounts.Exists(x => x != a && x.Nick == n) ? 103 : Hall(a).NickChanges >= MaxNickChanges ? 102 : 0;
                if (reason == 0) { a.Nick = n; Hall(a).NickChanges++; }
                s.Send(1033, new JsonData { ["code"] = 1033, ["ret"] = reason == 0 ? 1 : 0, ["info"] = new JsonData { ["reasonType"] = reason } }.ToJson());
            });
            On(1034, (s, a, q) => s.Send(1034, new JsonData
            {
                ["code"] = 1034, ["ret"] = 1,
                ["info"] = new JsonData { ["isRegByMobile"] = a.Phone != "" && a.Name == a.Phone ? 1 : 0, ["changeTimes"] = MaxNickChanges - Hall(a).NickChanges }
            }.ToJson()));
        }

        /// <summary>The age of an 18-digit resident ID's holder, or -1 when the number, its birth date or its check digit is wrong.</summary>
        static int IdAge(string id)
        {
            if (id.Length != 18 || !id[..17].All(char.IsDigit)) return -1;
            int[] w = { 7, 9, 10, 5, 8, 4, 2, 1, 6, 3, 7, 9, 10, 5, 8, 4, 2 };
            int sum = 0;
            for (int i = 0; i < 17; i++) sum += (id[i] - '0') * w[i];
            if (char.ToUpperInvariant(id[17]) != "10X98765432"[sum % 11]) return -1;
            if (!DateTime.TryParseExact(id.Substring(6, 8), "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out var birth) || birth > DateTime.Today) return -1;
            int age = DateTime.Today.Year - birth.Year;
            return birth.AddYears(age) > DateTime.Today ? age - 1 : age;
        }
    }
}
