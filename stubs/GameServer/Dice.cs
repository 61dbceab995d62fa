// Stand-in of the game server's dice game (messages 401-425, 5105-5108): lobby, rooms, seats, dice, bids, open and settle, room settings, invites, match log; plus the shop lists 150/160.
// A player of the stand-in's own, DiceBot, keeps one public room open and joins any room it is invited to; it
// readies when its opponent does, opens with its most common face and raises the count by one while the count is at most one more than its own dice of that face, else opens.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using LitJson;

namespace GameServer
{
    public class DiceRoom
    {
        public int Rid;
        public string Name, Pwd = "", Mode = "1", Public = "1", Guild = "0", Quick = "0";
        public long Bet = 100;
        public Account O, C, Turn, BidBy, First;
        public Session OS, CS;
        public bool OReady, CReady, Running;
        public int[] OD, CD;
        public int Bid, OBid, CBid;
    }

    public partial class Server
    {
        public readonly List<DiceRoom> DiceRooms = new List<DiceRoom>();
        public readonly Account DiceBot = new Account { Id = 99999, Name = "dicebot", Nick = "骰子机器人", Points = 1000000 };
        public int DiceProtect = 100, DiceWait = 30, DiceAuto = 20;
        readonly HashSet<Session> diceLobby = new HashSet<Session>();
        readonly Dictionary<int, string> inviteConfig = new Dictionary<int, string>();
        readonly Dictionary<int, List<JsonData>> diceLog = new Dictionary<int, List<JsonData>>();
        int nextRid = 100000;
        static readonly Regex RoomNameRule = new Regex("^[A-Za-z0-9\\u4E00-\\u9FA5]{1,11}$");

        static void DiceReply(Session s, int id, string reason, JsonData info = null)
        {
            if (s == null) return;
            var j = new JsonData { ["code"] = id, ["ret"] = reason == null ? 1 : 0 };
            if (reason != null)
            {
                string desc = DiceDesc.TryGetValue(reason, out var d) ? d : reason;
                info = new JsonData { ["reasonType"] = reason, ["desc"] = desc };
                j["reasonType"] = reason; j["desc"] = desc;
            }
            j["info"] = info ?? new JsonData { ["desc"] = "" };
            s.Send(id, j.ToJson());
        }

        static readonly Dictionary<string, string> DiceDesc = new Dictionary<string, string>
        {
            ["4001"] = "房间不存在", ["4002"] = "房间已满", ["4003"] = "房间密码错误", ["4004"] = "点数不足", ["4005"] = "房间名字已存在",
            ["4006"] = "您已在房间中", ["4007"] = "不能加入自己的房间", ["4008"] = "房间名字只能是中文、字母和数字", ["4009"] = "叫骰不合法",
            ["4010"] = "还没轮到您", ["4011"] = "对局进行中", ["4012"] = "只有房主可以操作", ["4013"] = "押注点数不合法", ["1002"] = "玩家已离开"
        };

        DiceRoom RoomOf(Account a) => a == null ? null : DiceRooms.Find(r => r.O == a || r.C == a);
        DiceRoom RoomById(string rid) => DiceRooms.Find(r => r.Rid.ToString() == rid);
        static long Usable(Account a, long protect) => Math.Max(0, a.Points - protect);
        static string Dice(int[] d) => d == null ? "" : string.Join("-", d);

        void Push(DiceRoom r, Account a, int id, JsonData info)
        {
            if (a == r.O) DiceReply(r.OS, id, null, info);
            else if (a == r.C) DiceReply(r.CS, id, null, info);
        }

        JsonData Syn(DiceRoom r) => new JsonData
        {
            ["oName"] = r.O.Nick, ["cName"] = r.C?.Nick ?? "", ["oPoint"] = r.O.Points.ToString(), ["cPoint"] = (r.C?.Points ?? 0).ToString(),
            ["owner"] = r.O.Id.ToString(), ["challenger"] = (r.C?.Id ?? 0).ToString(), ["oReady"] = r.OReady ? "1" : "0", ["cReady"] = r.CReady ? "1" : "0"
        };

        JsonData Turn(DiceRoom r, JsonData j)
        {
            j["oCanBid"] = r.Running && r.Turn == r.O ? 1 : 0;
            j["cCanBid"] = r.Running && r.Turn == r.C ? 1 : 0;
            j["owner"] = r.O.Id.ToString();
            return j;
        }

        DiceRoom NewRoom(Session s, string name)
        {
            var r = new DiceRoom { Rid = nextRid++, Name = name, O = s?.Account ?? DiceBot, OS = s };
            DiceRooms.Add(r);
            return r;
        }

        JsonData Created(DiceRoom r) => new JsonData
        {
            ["pwd"] = r.Rid.ToString(), ["betP"] = r.Bet.ToString(), ["protectPoint"] = DiceProtect.ToString(), ["waitTime"] = DiceWait.ToString(),
            ["autoTime"] = DiceAuto.ToString(), ["isQuickMode"] = r.Quick
        };

        // Seats a as challenger; null if seated, else the reason.
        string Join(DiceRoom r, Account a, Session s, string md5, bool needPwd)
        {
            if (r == null) return "4001";
            if (r.O == a) return "4007";
            if (r.C != null) return "4002";
            if (a != DiceBot && RoomOf(a) != null) return "4006";
            if (needPwd && r.Pwd != "" && !string.Equals(r.Pwd, md5, StringComparison.OrdinalIgnoreCase)) return "4003";
            if (Usable(a, DiceProtect) < r.Bet) return "4004";
            r.C = a; r.CS = s; r.CReady = false;
            Push(r, r.O, 405, Syn(r));
            return null;
        }

        void Joined(Session s, int id, DiceRoom r, string why)
        {
            if (why != null) { DiceReply(s, id, why); return; }
            var info = Created(r);
            info["oname"] = r.O.Nick; info["cPoint"] = r.C.Points.ToString(); info["oPoint"] = r.O.Points.ToString();
            info["roomName"] = r.Name; info["diceMode"] = r.Mode;
            DiceReply(s, id, null, info);
            Push(r, r.C, 405, Syn(r));
        }

        void Start(DiceRoom r)
        {
            if (r.O == DiceBot) r.OReady = r.CReady;
            if (r.C == DiceBot) r.CReady = r.OReady;
            if (r.C == null || !r.OReady || !r.CReady || r.Running) return;
            r.OD = Enumerable.Range(0, 5).Select(_ => rnd.Next(1, 7)).ToArray();
            r.CD = Enumerable.Range(0, 5).Select(_ => rnd.Next(1, 7)).ToArray();
            r.Running = true; r.Bid = r.OBid = r.CBid = 0; r.BidBy = null;
            r.Turn = r.First ?? r.O;
            foreach (var a in new[] { r.O, r.C })
                Push(r, a, 408, Turn(r, new JsonData { ["dice"] = Dice(a == r.O ? r.OD : r.CD), ["betP"] = r.Bet.ToString() }));
            BotMove(r);
        }

        // A raise: count 2-10, face 1-6, above the last bid (more dice, or as many of a higher face).
        public static bool LegalRaise(int last, int bid)
        {
            int c = bid / 10, f = bid % 10;
            return c >= 2 && c <= 10 && f >= 1 && f <= 6 && (c > last / 10 || c == last / 10 && f > last % 10);
        }

        string DoBid(DiceRoom r, Account a, int bid)
        {
            if (r == null || !r.Running) return "4001";
            if (r.Turn != a) return "4010";
            if (!LegalRaise(r.Bid, bid)) return "4009";
            r.Bid = bid; r.BidBy = a;
            if (a == r.O) r.OBid = bid; else r.CBid = bid;
            r.Turn = a == r.O ? r.C : r.O;
            foreach (var p in new[] { r.O, r.C }) Push(r, p, 407, Turn(r, new JsonData { ["id"] = a.Id.ToString(), ["bid"] = bid.ToString() }));
            BotMove(r);
            return null;
        }

        string DoOpen(DiceRoom r, Account a)
        {
            if (r == null || !r.Running) return "4001";
            if (r.Turn != a || r.Bid == 0) return "4010";
            int count = r.Bid / 10, face = r.Bid % 10;
            int total = r.OD.Concat(r.CD).Count(d => d == face);
            var winner = total >= count ? r.BidBy : a;
            var loser = winner == r.O ? r.C : r.O;
            long win = Math.Min(r.Bet, loser.Points);
            loser.Points -= win; winner.Points += win;
            r.Running = false; r.OReady = r.CReady = false; r.First = loser;
            var log = new JsonData
            {
                ["prize"] = win.ToString(), ["ownerId"] = r.O.Id.ToString(), ["oName"] = r.O.Nick, ["challengerId"] = r.C.Id.ToString(), ["cName"] = r.C.Nick,
                ["winner"] = winner.Id.ToString(), ["endTime"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString()
            };
            foreach (var p in new[] { r.O, r.C })
            {
                if (!diceLog.TryGetValue(p.Id, out var l)) diceLog[p.Id] = l = new List<JsonData>();
                l.Insert(0, log);
                bool own = p == r.O;
                Push(r, p, 409, new JsonData
                {
                    ["opener"] = a.Id.ToString(), ["owner"] = r.O.Id.ToString(), ["winner"] = winner.Id.ToString(), ["win"] = win.ToString(),
                    ["total"] = total, ["face"] = face, ["oPoint"] = r.O.Points.ToString(), ["cPoint"] = r.C.Points.ToString(),
                    ["diceContent"] = Dice(own ? r.OD : r.CD) + "-" + Dice(own ? r.CD : r.OD)
                });
            }
            Start(r);
            return null;
        }

        void BotMove(DiceRoom r)
        {
            if (!r.Running || r.Turn != DiceBot) return;
            var d = r.O == DiceBot ? r.OD : r.CD;
            if (r.Bid == 0)
            {
                int face = Enumerable.Range(1, 6).OrderByDescending(f => d.Count(x => x == f) * 10 + f).First();
                DoBid(r, DiceBot, Math.Max(2, d.Count(x => x == face)) * 10 + face);
                return;
            }
            int c = r.Bid / 10, fc = r.Bid % 10;
            if (c < 10 && c + 1 <= d.Count(x => x == fc) + 1) DoBid(r, DiceBot, (c + 1) * 10 + fc);
            else DoOpen(r, DiceBot);
        }

        void Leave(DiceRoom r, Account a)
        {
            if (r == null) return;
            r.Running = false;
            if (a == r.O && r.O != DiceBot)
            {
                DiceRooms.Remove(r);
                DiceReply(r.OS, 406, null, new JsonData { ["userid"] = a.Id.ToString() });
                if (r.C != null) DiceReply(r.CS, 406, null, new JsonData { ["userid"] = r.C.Id.ToString() });
                return;
            }
            var s = a == r.O ? r.OS : r.CS;
            r.C = null; r.CS = null; r.First = null; r.OReady = false;
            DiceReply(s, 406, null, new JsonData { ["userid"] = a.Id.ToString() });
            Push(r, r.O, 406, new JsonData { ["userid"] = a.Id.ToString() });
        }

        JsonData Relink(DiceRoom r, Account a)
        {
            bool own = a == r.O;
            var j = Turn(r, Created(r));
            j["oLeftTime"] = j["cLeftTime"] = DiceAuto.ToString(); j["isOwner"] = own ? "1" : "0";
            j["oName"] = r.O.Nick; j["cName"] = r.C?.Nick ?? ""; j["challenger"] = (r.C?.Id ?? 0).ToString();
            j["oAuto"] = j["cAuto"] = "0"; j["oReady"] = r.OReady ? "1" : "0"; j["cReady"] = r.CReady ? "1" : "0";
            j["oBid"] = r.OBid.ToString(); j["cBid"] = r.CBid.ToString(); j["oPoint"] = r.O.Points.ToString(); j["cPoint"] = (r.C?.Points ?? 0).ToString();
            j["isRunning"] = r.Running ? "1" : "0";
            j["diceContent"] = r.Running ? Dice(own ? r.OD : r.CD) + "-" + Dice(own ? r.CD : r.OD) : "";
            return j;
        }

        partial void AddDice()
        {
            NewRoom(null, "骰子机器人的房间");
            Handlers[418] = (s, q) =>
            {
                if (s.Account == null) return;
                diceLobby.Add(s);
                var mine = RoomOf(s.Account);
                if (mine != null && (mine.O == s.Account ? mine.OS : mine.CS) != s)
                {
                    if (mine.O == s.Account) mine.OS = s; else mine.CS = s;
                    DiceReply(s, 410, null, Relink(mine, s.Account));
                }
                string name = q.F("searchName"), mode = q.F("searchMode");
                var club = ClubOf(s.Account);
                var rows = new JsonData(); rows.SetJsonType(JsonType.Array);
                foreach (var r in DiceRooms)
                {
                    bool guild = r.Guild == "1" && club != null && ClubOf(r.O) == club;
                    if (!(r.Public == "1" || guild || r.Rid.ToString() == name)) continue;
                    if (name != "" && !r.Rid.ToString().Contains(name) && !r.Name.Contains(name)) continue;
                    if (mode == "2" && r.C != null || mode == "3" && !guild) continue;
                    var row = new JsonData();
                    foreach (var v in new object[] { r.Rid, r.Name, r.O.Id, r.O.Nick, r.Mode, r.Bet, r.C != null ? 1 : 0, r.Pwd != "" ? 1 : 0 }) row.Add(v.ToString());
                    rows.Add(row);
                }
                DiceReply(s, 418, null, new JsonData { ["result"] = rows });
            };
            Handlers[413] = (s, q) =>
            {
                if (s.Account == null) return;
                string name = q.F("roomName");
                if (!RoomNameRule.IsMatch(name)) { DiceReply(s, 413, "4008"); return; }
                if (DiceRooms.Any(x => x.Name == name)) { DiceReply(s, 413, "4005"); return; }
                if (RoomOf(s.Account) != null) { DiceReply(s, 413, "4006"); return; }
                var r = NewRoom(s, name);
                r.Pwd = q.F("passwd"); r.Mode = q.F("mode") == "" ? "1" : q.F("mode"); r.Public = q.F("isPublic"); r.Guild = q.F("isJustForGuild"); r.Quick = q.F("isQuickMode");
                DiceReply(s, 413, null, Created(r));
            };
            Handlers[401] = (s, q) =>
            {
                if (s.Account == null) return;
                if (RoomOf(s.Account) != null) { DiceReply(s, 401, "4006"); return; }
                var r = NewRoom(s, "房间" + nextRid);
                r.Public = "0";
                var info = Created(r);
                info["roomName"] = r.Name;
                DiceReply(s, 401, null, info);
            };
            foreach (int id in new[] { 412, 425 })
                Handlers[id] = (s, q) => { if (s.Account != null) { var r = RoomById(q.F("rid")); Joined(s, id, r, Join(r, s.Account, s, q.F("passwd"), true)); } };
            Handlers[402] = (s, q) => { if (s.Account != null) { var r = RoomById(q.F("rid")); Joined(s, 402, r, Join(r, s.Account, s, "", false)); } };
            foreach (int id in new[] { 403, 414 })
                Handlers[id] = (s, q) =>
                {
                    var r = RoomOf(s.Account);
                    if (r != null) Leave(r, s.Account);
                    diceLobby.Remove(s);
                    DiceReply(s, id, null);
                };
            Handlers[406] = (s, q) => Leave(RoomOf(s.Account), s.Account);
            Handlers[408] = (s, q) =>
            {
                var r = RoomOf(s.Account);
                if (r == null || r.C == null) { DiceReply(s, 408, "4001"); return; }
                if (Usable(r.O, DiceProtect) < r.Bet || Usable(r.C, DiceProtect) < r.Bet) { DiceReply(s, 408, "4004"); return; }
                if (r.O == s.Account) r.OReady = true; else r.CReady = true;
                Start(r);
                if (!r.Running) foreach (var a in new[] { r.O, r.C }) Push(r, a, 405, Syn(r));
            };
            Handlers[407] = (s, q) =>
            {
                int.TryParse(q.F("bid"), out int bid);
                var why = DoBid(RoomOf(s.Account), s.Account, bid);
                if (why != null) DiceReply(s, 407, why);
            };
            Handlers[409] = (s, q) => { var why = DoOpen(RoomOf(s.Account), s.Account); if (why != null) DiceReply(s, 409, why); };
            Handlers[415] = (s, q) =>
            {
                var r = RoomById(q.F("rid"));
                if (r == null) { DiceReply(s, 415, "4001"); return; }
                var res = new JsonData();
                foreach (var v in new object[] { r.Rid, r.Name, r.Pwd != "" ? 1 : 0, r.Mode, r.Bet, r.C != null ? 1 : 0, r.Public, r.Guild, r.Quick, r.Bet }) res.Add(v.ToString());
                DiceReply(s, 415, null, new JsonData { ["result"] = res });
            };
            Handlers[416] = (s, q) =>
            {
                var r = RoomById(q.F("rid"));
                string why = r == null ? "4001" : r.O != s.Account ? "4012" : r.Running ? "4011" : !RoomNameRule.IsMatch(q.F("roomName")) ? "4008" : null;
                if (why == null && (!long.TryParse(q.F("newP"), out long p) || p < 1 || p > Usable(r.O, DiceProtect) || r.C != null && p > Usable(r.C, DiceProtect))) why = "4013";
                if (why != null) { DiceReply(s, 416, why); return; }
                r.Name = q.F("roomName"); r.Pwd = q.F("passwd") ?? ""; r.Mode = q.F("mode"); r.Public = q.F("isPublic"); r.Guild = q.F("isJustForGuild");
                r.Quick = q.F("isQuickMode"); r.Bet = long.Parse(q.F("newP"));
                DiceReply(s, 416, null);
            };
            Handlers[417] = (s, q) =>
            {
                var r = RoomById(q.F("rid"));
                if (r == null || r.C == null) { DiceReply(s, 417, "4001"); return; }
                if (r.O != s.Account) { DiceReply(s, 417, "4012"); return; }
                if (r.Running) { DiceReply(s, 417, "4011"); return; }
                Leave(r, r.C);
                DiceReply(s, 417, null);
            };
            Handlers[421] = (s, q) => { if (s.Account != null) DiceReply(s, 421, null, new JsonData { ["config"] = inviteConfig.TryGetValue(s.Account.Id, out var c) ? c : "1" }); };
            Handlers[420] = (s, q) => { if (s.Account != null) { inviteConfig[s.Account.Id] = q.F("inviteConfig") == "0" ? "0" : "1"; DiceReply(s, 420, null); } };
            Handlers[5105] = (s, q) =>
            {
                var list = new JsonData(); list.SetJsonType(JsonType.Array);
                var free = new[] { DiceBot }.Concat(diceLobby.Where(x => Sessions.Contains(x) && x.Account != null && x != s).Select(x => x.Account)).Distinct();
                foreach (var a in free) { var row = new JsonData(); row.Add(a.Id.ToString()); row.Add(a.Nick); row.Add(a == DiceBot || RoomOf(a) == null ? "1" : "0"); list.Add(row); }
                DiceReply(s, 5105, null, new JsonData { ["result"] = list });
            };
            Handlers[5106] = (s, q) =>
            {
                var r = RoomOf(s.Account);
                if (r == null || r.O != s.Account) { DiceReply(s, 5106, "4012"); return; }
                if (q.F("userid") == DiceBot.Id.ToString()) { DiceReply(s, 5106, Join(r, DiceBot, null, r.Pwd, true)); return; }
                var to = diceLobby.FirstOrDefault(x => Sessions.Contains(x) && x.Account?.Id.ToString() == q.F("userid"));
                if (to == null || RoomOf(to.Account) != null) { DiceReply(s, 5106, "1002"); return; }
                if (!(inviteConfig.TryGetValue(to.Account.Id, out var c) && c == "0")) Invite(to, r);
                DiceReply(s, 5106, null);
            };
            Handlers[5107] = (s, q) =>
            {
                var r = RoomOf(s.Account);
                var club = ClubOf(s.Account);
                if (r == null || club == null) { DiceReply(s, 5107, "4001"); return; }
                foreach (var to in diceLobby.Where(x => Sessions.Contains(x) && x != s && ClubOf(x.Account) == club && RoomOf(x.Account) == null)) Invite(to, r);
                DiceReply(s, 5107, null);
            };
            Handlers[422] = (s, q) =>
            {
                var l = new JsonData(); l.SetJsonType(JsonType.Array);
                if (s.Account != null && diceLog.TryGetValue(s.Account.Id, out var logs)) foreach (var x in logs) l.Add(x);
                s.Send(422, new JsonData { ["code"] = 422, ["ret"] = 1, ["info"] = l }.ToJson());
            };
            // Shop lists in the shape Panel_PropShop parses. 150: the two props the code knows (speaker,
            // lucky card) "id,price,type,name,VIP price" at the prices 152 charges (no VIP discount there),
            // then point packs "PayID,money,points,money type";
            // 160: VIP packs "PayID,name,money,days,type". Both from Items.
            Handlers.TryAdd(150, (s, q) => s.Send(150, Pct(150, 1, $"1,{SpeakerPrice},1,喇叭,{SpeakerPrice};2,{LuckyPrice},2,幸运卡,{LuckyPrice}",
                string.Join(";", Items.Where(i => !i.Value.Vip).Select(i => $"{i.Key},{i.Value.Money},{i.Value.Points},1")), "")));
            Handlers.TryAdd(160, (s, q) => s.Send(160, Pct(160, 1, string.Join(";", Items.Where(i => i.Value.Vip).Select(i => $"{i.Key},{i.Value.Name},{i.Value.Money},{i.Value.Days},1")), "")));
        }

        public void Invite(Session to, DiceRoom r) =>
            to.Send(5108, new JsonData { ["code"] = 5108, ["ret"] = 1, ["ownerNickName"] = r.O.Nick, ["passwd"] = r.Pwd, ["diceMode"] = r.Mode, ["rid"] = r.Rid.ToString() }.ToJson());
    }
}
