// Stand-in of the game's server (not rebuilt): clubs (guilds) with levels, positions, applications and the grant pool, messages 1001-1018, 1029 and 1031.
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
    public class ClubMember
    {
        public Account A;
        public int Pos, Used, Month;
        public long Donated, Received;
        public DateTime LastOn = DateTime.Now;
    }

    public class Club
    {
        public int Id, Level = 1, VerifyType = 1;
        public string Name, Notice = "";
        public long Pool;
        public int[] Times = { 10, 8, 6, 4 };
        public readonly List<ClubMember> Members = new List<ClubMember>();
        public readonly List<(int Id, Account A, long Time, int State)> Applies = new List<(int, Account, long, int)>();
        public readonly List<JsonData> Log = new List<JsonData>();
        public int MaxNum => 10 + 10 * Level;
    }

    public partial class Server
    {
        public readonly List<Club> Clubs = new List<Club>();
        public long ClubCost = 5000;
        public int ClubMaxLevel = 10, ClubMaxSetTimes = 30, ClubSetTimesLevel = 6;
        static readonly string[] PosNames = { "会长", "副会长", "精英", "会员" };
        static readonly long[] PosDonate = { 5000, 3000, 2000, 1000 };
        public long ClubEachGet = 5000;
        int applyIds;

        public Club ClubOf(Account a) => a == null ? null : Clubs.Find(c => c.Members.Any(m => m.A == a));
        static int PosMax(Club c, int pos) => pos == 1 ? 1 : pos == 2 ? 2 : pos == 3 ? 2 + c.Level : c.MaxNum;
        static long UpgradeCost(int level) => 20000L * level;
        static long DoleLimit(int level) => 500000L * level;

        static int Left(Club c, ClubMember m)
        {
            int month = DateTime.Now.Year * 12 + DateTime.Now.Month;
            if (m.Month != month) { m.Month = month; m.Used = 0; }
            return Math.Max(0, c.Times[m.Pos - 1] - m.Used);
        }

        static void ClubReply(Session s, int id, bool ok, int desc, JsonData info = null)
        {
            info ??= new JsonData();
            info["desc"] = desc;
            s.Send(id, new JsonData { ["code"] = id, ["ret"] = ok ? 1 : 0, ["info"] = info }.ToJson());
        }

        JsonData PositionInfo(Club c)
        {
            var j = new JsonData();
            j.SetJsonType(JsonType.Object);
            for (int p = 1; p <= 4; p++)
                j[p.ToString()] = new JsonData { c.Members.Count(m => m.Pos == p), PosMax(c, p), c.Times[p - 1], ClubEachGet, PosDonate[p - 1] };
            return j;
        }

        JsonData ClubInfo(Club c, ClubMember me)
        {
            var define = new JsonData();
            define.SetJsonType(JsonType.Object);
            for (int p = 1; p <= 4; p++) define[p.ToString()] = new JsonData { p.ToString(), PosNames[p - 1], p <= 2 ? "1" : "0", p <= 2 ? "1" : "0" };
            var members = new JsonData();
            members.SetJsonType(JsonType.Array);
            foreach (var m in c.Members)
                members.Add(new JsonData { m.A.Id, m.A.Nick, m.Pos.ToString(), m.Donated, m.Received, m.LastOn.ToString("yyyy-MM-dd HH:mm:ss"), m.Pos });
            return new JsonData
            {
                ["position"] = me.Pos.ToString(), ["maxSetTimes"] = ClubMaxSetTimes, ["leftTimes"] = Left(c, me), ["members"] = members,
                ["details"] = new JsonData
                {
                    ["id"] = c.Id, ["name"] = c.Name, ["level"] = c.Level, ["num"] = c.Members.Count, ["maxnum"] = c.MaxNum, ["pool"] = c.Pool,
                    ["DolelLimit"] = DoleLimit(c.Level), ["positionDefine"] = define, ["positionInfo"] = PositionInfo(c), ["VerifyType"] = c.VerifyType,
                    ["Notice"] = c.Notice, ["applyNum"] = c.Applies.Count(x => x.State == 0)
                }
            };
        }

        void AddToClub(Club c, Account a)
        {
            c.Members.Add(new ClubMember { A = a, Pos = 4 });
            for (int i = 0; i < c.Applies.Count; i++)
                if (c.Applies[i].A == a && c.Applies[i].State == 0) c.Applies[i] = (c.Applies[i].Id, a, c.Applies[i].Time, 1);
            foreach (var o in Clubs.Where(o => o != c)) o.Applies.RemoveAll(x => x.A == a && x.State == 0);
        }

        /// <summary>Approves (1) or refuses (0) an application: the ClubTipsEnum code of the outcome.</summary>
        int Handle(Club c, int applyId, string agree)
        {
            int i = c.Applies.FindIndex(x => x.Id == applyId && x.State == 0);
            if (i < 0) return 5084;
            var ap = c.Applies[i];
            if (agree != "1") { c.Applies[i] = (ap.Id, ap.A, ap.Time, 2); return 5085; }
            if (ClubOf(ap.A) != null) return 5083;
            if (c.Members.Count >= c.MaxNum) return 5101;
            AddToClub(c, ap.A);
            return 5085;
        }

        void LogDole(Club c, Account a, long point, string action) =>
            c.Log.Add(new JsonData { ["userid"] = a.Id, ["gid"] = c.Id, ["nickname"] = a.Nick, ["point"] = point, ["action"] = action, ["date"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds() });

        /// <summary>A club request of a member: the club and the member, or a reply of the code and null.</summary>
        ClubMember Me(Session s, int id, out Club c, bool manager = false)
        {
            c = ClubOf(s.Account);
            var me = c?.Members.Find(m => m.A == s.Account);
            if (me == null) { ClubReply(s, id, false, 5072); return null; }
            me.LastOn = DateTime.Now;
            if (manager && me.Pos > 2) { ClubReply(s, id, false, 5034); return null; }
            return me;
        }

        partial void AddClub()
        {
            Handlers[1001] = (s, q) =>
            {
                var c = ClubOf(s.Account);
                if (s.Account == null) { s.Send(1001, new JsonData { ["code"] = 1001, ["ret"] = -1 }.ToJson()); return; }
                if (c == null) { s.Send(1001, new JsonData { ["code"] = 1001, ["ret"] = 0, ["info"] = new JsonData { ["config"] = new JsonData { ["cost"] = ClubCost, ["minLevel"] = 1 } } }.ToJson()); return; }
                var me = c.Members.Find(m => m.A == s.Account);
                me.LastOn = DateTime.Now;
                s.Send(1001, new JsonData { ["code"] = 1001, ["ret"] = 1, ["info"] = ClubInfo(c, me) }.ToJson());
            };
            Handlers[1002] = (s, q) =>
            {
                string name = q.F("guildName").Trim();
                int desc = s.Account == null ? 5081 : ClubOf(s.Account) != null ? 5012 : name != "" && name.All(char.IsDigit) ? 5016 : name.Length < 2 ? 5008
                    : name.Length > 12 ? 5009 : Clubs.Any(c => c.Name == name) ? 5082 : s.Account.Points < ClubCost ? 5005 : 0;
                if (desc != 0) { ClubReply(s, 1002, false, desc); return; }
                s.Account.Points -= ClubCost;
                var club = new Club { Id = 10001 + Clubs.Count, Name = name };
                club.Members.Add(new ClubMember { A = s.Account, Pos = 1 });
                foreach (var o in Clubs) o.Applies.RemoveAll(x => x.A == s.Account && x.State == 0);
                Clubs.Add(club);
                ClubReply(s, 1002, true, 5085, new JsonData { ["id"] = club.Id });
            };
            Handlers[1003] = (s, q) =>
            {
                string key = q.F("guildID").Trim();
                var c = Clubs.Find(x => x.Id.ToString() == key) ?? Clubs.Find(x => key != "" && x.Name == key);
                if (c == null) { ClubReply(s, 1003, false, 5001); return; }
                ClubReply(s, 1003, true, 0, new JsonData { ["id"] = c.Id, ["name"] = c.Name, ["num"] = c.Members.Count, ["maxnum"] = c.MaxNum });
            };
            Handlers[1004] = (s, q) =>
            {
                var c = Clubs.Find(x => x.Id.ToString() == q.F("guildID"));
                int desc = c == null ? 5001 : s.Account == null ? 5081 : ClubOf(s.Account) != null ? 5012 : c.VerifyType == 0 ? 5013
                    : c.Members.Count >= c.MaxNum ? 5014 : c.VerifyType == 2 ? 5015 : 5011;
                if (desc == 5015) AddToClub(c, s.Account);
                else if (desc == 5011)
                {
                    c.Applies.RemoveAll(x => x.A == s.Account && x.State == 0);
                    c.Applies.Add((++applyIds, s.Account, DateTimeOffset.UtcNow.ToUnixTimeSeconds(), 0));
                }
                ClubReply(s, 1004, desc == 5015, desc);
            };
            Handlers[1005] = (s, q) =>
            {
                if (Me(s, 1005, out var c) == null) return;
                if (c.Level >= ClubMaxLevel) { ClubReply(s, 1005, false, 5021); return; }
                var next = new Club { Level = c.Level + 1, Times = c.Times };
                var config = new JsonData();
                config.SetJsonType(JsonType.Array);
                for (int p = 1; p <= 4; p++) config.Add(new JsonData { PosMax(next, p), c.Times[p - 1], ClubEachGet });
                ClubReply(s, 1005, true, 0, new JsonData { ["level"] = next.Level, ["maxnum"] = next.MaxNum, ["cost"] = UpgradeCost(c.Level), ["position_config"] = config });
            };
            Handlers[1006] = (s, q) =>
            {
                var me = Me(s, 1006, out var c);
                if (me == null) return;
                int desc = me.Pos != 1 ? 5022 : c.Level >= ClubMaxLevel ? 5021 : s.Account.Points < UpgradeCost(c.Level) ? 5023 : 5024;
                if (desc == 5024) { s.Account.Points -= UpgradeCost(c.Level); c.Level++; }
                ClubReply(s, 1006, desc == 5024, desc);
            };
            Handlers[1008] = (s, q) =>
            {
                var me = Me(s, 1008, out var c);
                if (me == null) return;
                if (me.Pos == 1) { ClubReply(s, 1008, false, 5032); return; }
                c.Members.Remove(me);
                ClubReply(s, 1008, true, 5031);
            };
            Handlers[1009] = (s, q) =>
            {
                if (Me(s, 1009, out var c, true) == null) return;
                if (c.Applies.Count == 0) { ClubReply(s, 1009, false, 5033); return; }
                var list = new JsonData();
                list.SetJsonType(JsonType.Array);
                foreach (var x in c.Applies) list.Add(new JsonData { x.Id, x.A.Nick, x.Time, x.State, x.A.Id });
                ClubReply(s, 1009, true, 0, new JsonData { ["apply"] = list });
            };
            Handlers[1010] = (s, q) =>
            {
                if (Me(s, 1010, out var c, true) == null) return;
                if (!int.TryParse(q.F("verifyType"), out int v) || v < 0 || v > 2) { ClubReply(s, 1010, false, 5006); return; }
                if (v == c.VerifyType) { ClubReply(s, 1010, false, 5041); return; }
                c.VerifyType = v;
                ClubReply(s, 1010, true, 5042, new JsonData { ["verifyType"] = v });
            };
            Handlers[1011] = (s, q) =>
            {
                var me = Me(s, 1011, out var c);
                if (me == null) return;
                long.TryParse(q.F("point"), out long point);
                int desc = point != PosDonate[me.Pos - 1] ? 5051 : s.Account.Points < point ? 5005 : c.Pool + point > DoleLimit(c.Level) ? 5053 : 5054;
                if (desc != 5054) { ClubReply(s, 1011, false, desc); return; }
                s.Account.Points -= point;
                c.Pool += point;
                me.Donated += point;
                LogDole(c, s.Account, point, "Donate");
                ClubReply(s, 1011, true, desc, new JsonData { ["totalDole"] = c.Pool, ["point"] = me.Donated });
            };
            Handlers[1012] = (s, q) =>
            {
                var me = Me(s, 1012, out var c);
                if (me == null) return;
                int left = Left(c, me), n = q.F("getAll") == "1" ? left : Math.Min(1, left);
                if (c.Pool < n * ClubEachGet) n = (int)(c.Pool / ClubEachGet);
                int desc = ClubEachGet <= 0 ? 5061 : left <= 0 ? 5063 : n <= 0 ? 5062 : 5064;
                if (desc != 5064) { ClubReply(s, 1012, false, desc); return; }
                long point = n * ClubEachGet;
                c.Pool -= point;
                s.Account.Points += point;
                me.Received += point;
                me.Used += n;
                LogDole(c, s.Account, point, "Receive");
                ClubReply(s, 1012, true, desc, new JsonData { ["totalDole"] = c.Pool, ["remainTimes"] = Left(c, me), ["point"] = me.Received });
            };
            Action<Session, Dictionary<string, string>, int> setPosition = (s, q, id) =>
            {
                var me = Me(s, id, out var c, true);
                if (me == null) return;
                var target = c.Members.Find(m => m.A.Id.ToString() == (id == 1031 ? q.F("new") : q.F("memberID")));
                int.TryParse(id == 1031 ? "1" : q.F("position"), out int pos);
                int desc = target == null ? 5002 : pos < 1 || pos > 4 ? 5073 : target.Pos <= me.Pos || pos < me.Pos || pos == 1 && (me.Pos != 1 || target.Pos != 2) ? 5075
                    : pos == target.Pos ? 5074 : pos > 1 && c.Members.Count(m => m.Pos == pos) >= PosMax(c, pos) ? 5076 : pos == me.Pos && pos != 1 ? 5075 : 5077;
                if (desc == 5077)
                {
                    if (pos == 1) me.Pos = 2;
                    target.Pos = pos;
                }
                ClubReply(s, id, desc == 5077, desc, new JsonData { ["positionInfo"] = PositionInfo(c) });
            };
            Handlers[1013] = (s, q) => setPosition(s, q, 1013);
            Handlers[1031] = (s, q) => setPosition(s, q, 1031);
            Handlers[1014] = (s, q) =>
            {
                var me = Me(s, 1014, out var c, true);
                if (me == null) return;
                var target = c.Members.Find(m => m.A.Id.ToString() == q.F("memberID"));
                int desc = target == null ? 5002 : target.Pos <= me.Pos ? 5075 : 5079;
                if (desc == 5079) c.Members.Remove(target);
                ClubReply(s, 1014, desc == 5079, desc, new JsonData { ["positionInfo"] = PositionInfo(c) });
            };
            Handlers[1015] = (s, q) =>
            {
                if (Me(s, 1015, out var c, true) == null) return;
                int.TryParse(q.F("applyID"), out int applyId);
                int desc = Handle(c, applyId, q.F("isAgree"));
                ClubReply(s, 1015, desc == 5085, desc);
            };
            Handlers[1016] = (s, q) =>
            {
                if (Me(s, 1016, out var c, true) == null) return;
                c.Notice = q.F("notice");
                ClubReply(s, 1016, true, 5086, new JsonData { ["notice"] = c.Notice });
            };
            Handlers[1017] = (s, q) =>
            {
                var me = Me(s, 1017, out var c);
                if (me == null) return;
                if (me.Pos != 1) { ClubReply(s, 1017, false, 5022); return; }
                if (c.Level < ClubSetTimesLevel) { ClubReply(s, 1017, false, 5010); return; }
                var config = q.F("config").StartsWith("{") ? JsonMapper.ToObject(q.F("config")) : null;
                var times = (int[])c.Times.Clone();
                foreach (var k in config?.Keys ?? new List<string>())
                    if (!int.TryParse(k, out int p) || p < 1 || p > 4 || !int.TryParse(config[k].ToString(), out times[p - 1]) || times[p - 1] < 0) { ClubReply(s, 1017, false, 5073); return; }
                if (times.Any(t => t > ClubMaxSetTimes)) { ClubReply(s, 1017, false, 5089); return; }
                c.Times = times;
                ClubReply(s, 1017, true, 5088);
            };
            Handlers[1018] = (s, q) =>
            {
                if (Me(s, 1018, out var c, true) == null) return;
                var list = q.F("applyList").StartsWith("[") ? JsonMapper.ToObject(q.F("applyList")) : null;
                if (list == null || list.Count == 0) { ClubReply(s, 1018, false, 5033); return; }
                int last = 5102;
                for (int i = 0; i < list.Count; i++)
                    if (int.TryParse(list[i].ToString(), out int applyId) && Handle(c, applyId, q.F("isAgree")) == 5101) last = 5101;
                ClubReply(s, 1018, true, last);
            };
            Handlers[1029] = (s, q) =>
            {
                var c = Clubs.Find(x => x.Id.ToString() == q.F("gid"));
                var datas = new JsonData();
                datas.SetJsonType(JsonType.Array);
                if (c != null && c == ClubOf(s.Account)) foreach (var e in Enumerable.Reverse(c.Log)) datas.Add(e);
                s.Send(1029, new JsonData { ["code"] = 1029, ["datas"] = datas }.ToJson());
            };
        }
    }
}
