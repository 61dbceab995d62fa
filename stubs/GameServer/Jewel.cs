// Stand-in of the game's server (not rebuilt): the jewel game 3_BSFB and its bonus stage (entry handshake, rounds on a simulated board, props, ranklist, replays, tutorial), messages 100-188.
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
    public class JewelState
    {
        public int Level, Lucky, Speed, Rounds;
        public int[] Bricks = { 15, 15, 15 };
        public long Today, Slot, Cp;
        public bool SpeedOn, LuckyOn, InGame, Claimed;
        public string Nonce;
        public long[] Dragon;
        /// <summary>The replay last asked for with 183: comments (185/187) name no video, so they go to this one.</summary>
        public int Watching;
        public readonly Dictionary<int, string> Rated = new Dictionary<int, string>();
    }

    public partial class Server
    {
        public readonly Dictionary<Account, JewelState> Jewels = new Dictionary<Account, JewelState>();
        public readonly List<(int Id, Account By, string Title, string Code, List<(string Nick, string Text, DateTime At)> Comments)> Videos
            = new List<(int, Account, string, string, List<(string, string, DateTime)>)>();
        public readonly Dictionary<int, int> Plays = new Dictionary<int, int>();
        public int LuckyPrice = 1000, SpeedPrice = 1000, SpeakerPrice = 1000;
        /// <summary>Chance that a round's board holds a digger.</summary>
        public double DiggerChance = 0.5;

        public JewelState JewelOf(Account a)
        {
            if (!Jewels.TryGetValue(a, out var j)) Jewels[a] = j = new JewelState();
            return j;
        }

        static string Pct(params object[] f) => string.Join("%", f);

        partial void AddJewel()
        {
            Handlers[109] = (s, q) =>
            {
                if (s.Account == null || q.F("userid") != s.Account.Id.ToString()) { s.Send(109, new JsonData { ["ret"] = 0, ["info"] = "" }.ToJson()); return; }
                var j = JewelOf(s.Account);
                j.Nonce = rnd.Next(100000, 1000000).ToString();
                s.Send(109, new JsonData { ["ret"] = 1, ["info"] = j.Nonce }.ToJson());
            };
            Handlers[100] = (s, q) =>
            {
                var j = s.Account == null ? null : JewelOf(s.Account);
                if (j == null || j.Nonce == null || q.F("param") != Md5(89 * 2 * s.Account.Id + j.Nonce + 9700)) { s.Send(101, Pct(101, 0, "校验失败")); return; }
                j.Nonce = null;
                j.InGame = true;
                s.Send(100, Pct(100, 1, s.Account.Points, j.Today, j.Level, string.Join(",", j.Bricks), j.Slot));
            };
            Handlers[102] = (s, q) =>
            {
                if (s.Account == null || !JewelOf(s.Account).InGame) { s.Send(104, Pct(104, 0)); return; }
                int.TryParse(q.F("Count"), out int count);
                int.TryParse(q.F("Line"), out int line);
                if (count < 10 || count > 5000 || count % 10 != 0 || line < 1 || line > 5) { s.Send(104, Pct(104, 0)); return; }
                if (s.Account.Points < count * line) { s.Send(105, Pct(105, 0)); return; }
                s.Send(102, Round(s.Account, JewelOf(s.Account), count, line));
            };
            Handlers[103] = (s, q) =>
            {
                var j = s.Account == null ? null : JewelOf(s.Account);
                if (j?.Dragon == null) { s.Send(104, Pct(104, 0)); return; }
                long today = j.Dragon[rnd.Next(j.Dragon.Length)], prize = today - j.Today;
                j.Dragon = null;
                j.Today = today;
                s.Account.Points += prize;
                s.Send(103, Pct(103, 1, prize, today, s.Account.Points));
            };
            Handlers[104] = (s, q) => Leave(s, 104);
            Handlers[114] = (s, q) => Leave(s, 114);
            Handlers[108] = (s, q) =>
            {
                if (s.Account == null) return;
                var j = JewelOf(s.Account);
                if (j.Bricks[2] == 0) { j.Bricks = new[] { 15, 15, 15 }; j.Level = 0; }
                s.Send(108, Pct(108, 1));
            };
            if (!Handlers.ContainsKey(113)) Handlers[113] = (s, q) => { if (s.Account != null) s.Send(113, Pct(113, 1, s.Account.Points)); };
            Handlers[151] = (s, q) =>
            {
                if (s.Account == null) return;
                var j = JewelOf(s.Account);
                s.Send(151, Pct(151, 1, "1," + SpeakersOf(s.Account) + ";2," + j.Lucky + ";3," + j.Speed));
            };
            Handlers[152] = (s, q) =>
            {
                if (s.Account == null) return;
                var j = JewelOf(s.Account);
                int.TryParse(q.F("Account"), out int n);
                string id = q.F("PropsID");
                int price = id == "1" ? SpeakerPrice : id == "2" ? LuckyPrice : id == "3" ? SpeedPrice : 0;
                string code = price == 0 || n < 1 ? "2" : s.Account.Points < (long)price * n ? "1" : "0";
                if (code == "0")
                {
                    s.Account.Points -= (long)price * n;
                    if (id == "1") Speakers[s.Account] = SpeakersOf(s.Account) + n;
                    else if (id == "2") j.Lucky += n;
                    else j.Speed += n;
                }
                s.Send(152, Pct(152, 1, id, n, code, s.Account.Points));
            };
            Handlers[153] = (s, q) =>
            {
                if (s.Account == null) return;
                var j = JewelOf(s.Account);
                string id = q.F("PropsID");
                if (id == "3")
                {
                    string c3 = j.SpeedOn ? "5" : j.Speed < 1 ? "1" : "0";
                    if (c3 == "0") { j.Speed--; j.SpeedOn = true; }
                    s.Send(153, Pct(153, 1, 3, c3));
                    return;
                }
                string text = q.F("LoudSpeakerInfo");
                // 0 used, 1 unknown prop, 2 lucky card already on for the next round, 3 none left, 6 blank loudspeaker text
                string c = id != "1" && id != "2" ? "1" : id == "1" && text.Trim() == "" ? "6" : id == "2" && j.LuckyOn ? "2"
                    : (id == "1" ? SpeakersOf(s.Account) : j.Lucky) < 1 ? "3" : "0";
                if (c == "0" && id == "1")
                {
                    Speakers[s.Account] = SpeakersOf(s.Account) - 1;
                    lock (Sessions) foreach (var o in Sessions) o.Send(154, Pct(154, 1, s.Account.Name, text, "FFFF00", "1", Vip(s.Account)));
                }
                if (c == "0" && id == "2") { j.Lucky--; j.LuckyOn = true; }
                s.Send(153, Pct(153, 1, id, c));
            };
            Handlers[158] = (s, q) => { if (s.Account != null) s.Send(158, Pct(158, 1, Vip(s.Account), Vip(s.Account) == "1" ? "30" : "0")); };
            Handlers[161] = (s, q) => { };
            Handlers[170] = (s, q) =>
            {
                if (s.Account == null) return;
                string type = q.F("TopType");
                var rows = Accounts.Select(a => (a, v: type == "1" ? a.Points : JewelOf(a).Today)).Where(r => r.v > 0)
                    .OrderByDescending(r => r.v).Take(10).ToList();
                string list = string.Join(";", rows.Select((r, i) => (i + 1) + "," + r.a.Id + "," + r.a.Nick + "," + r.v + "," + (type == "3" ? Award(i + 1) : JewelOf(r.a).Cp)));
                int mine = rows.FindIndex(r => r.a == s.Account) + 1;
                // my entry: rank, gap to the entry above and my value on the list; on the lucky-star list (3) rank, points and the rank's reward
                string me = type == "3" ? mine + "," + JewelOf(s.Account).Today + "," + Award(mine)
                    : mine + "," + (mine > 1 ? rows[mine - 2].v - rows[mine - 1].v : 0) + "," + (type == "1" ? s.Account.Points : JewelOf(s.Account).Today);
                s.Send(170, Pct(170, 1, type, list == "" ? "null" : list, me));
            };
            Handlers[171] = (s, q) =>
            {
                var j = s.Account == null ? null : JewelOf(s.Account);
                var to = int.TryParse(q.F("UserID"), out int id) ? Accounts.Find(a => a.Id == id) : null;
                if (j == null || to == null || to == s.Account || j.Rated.Count >= 3 || j.Rated.ContainsKey(id)) { s.Send(171, Pct(171, 0)); return; }
                j.Rated[id] = q.F("Type");
                JewelOf(to).Cp += q.F("Type") == "1" ? 10 : -10;
                s.Send(171, Pct(171, 1, id, JewelOf(to).Cp));
            };
            Handlers[172] = (s, q) =>
            {
                if (s.Account == null) return;
                var j = JewelOf(s.Account);
                string key = q.F("KEY");
                // KEY 0 asks whether this player's reward is still unclaimed (code 2; the list, 170, tells the rank and the reward, which
                // the player's rounds may change after this); a rank claims it: 0 claimed, 1 not on the list, 2 already claimed
                if (key == "0") { s.Send(172, Pct(172, 1, "0", j.Claimed ? "0" : "2")); return; }
                int rank = Accounts.Where(a => JewelOf(a).Today > 0).OrderByDescending(a => JewelOf(a).Today).ToList().IndexOf(s.Account) + 1;
                string c = key != rank.ToString() || rank == 0 || rank > 3 ? "1" : j.Claimed ? "2" : "0";
                if (c == "0") { j.Claimed = true; s.Account.Points += Award(rank); }
                s.Send(172, Pct(172, 1, "1", c));
            };
            Handlers[173] = (s, q) =>
            {
                if (s.Account == null) return;
                var r = JewelOf(s.Account).Rated.Select(p => p.Key + "," + p.Value);
                s.Send(173, r.Any() ? Pct(173, 1, string.Join(";", r)) : Pct(173, 1));
            };
            Handlers[188] = (s, q) =>
            {
                if (s.Account == null) return;
                var demo = new JewelState();
                var steps = DemoRounds.Select(board => Round(s.Account, demo, 20, 5, board).Replace('%', '&'));
                s.Send(188, Pct(188, 1, string.Join("%", steps)));
            };
            AddPuzzle();
            Handlers[180] = (s, q) => { if (s.Account != null) s.Send(180, Pct(180, 1)); };
            Handlers[184] = (s, q) =>
            {
                if (s.Account == null) return;
                bool ok = q.F("VedioTitle").Trim() != "" && q.F("VedioCode").Contains('&');
                if (ok) lock (Videos) Videos.Add((Videos.Count + 1, s.Account, q.F("VedioTitle"), q.F("VedioCode"), new List<(string, string, DateTime)>()));
                s.Send(184, Pct(184, 1, ok ? "0" : "1", ok ? "上传成功" : "录像数据有误"));
            };
            Handlers[182] = (s, q) =>
            {
                int.TryParse(q.F("Page"), out int page);
                var all = Videos.AsEnumerable().Reverse().ToList();
                var list = all.Skip(Math.Max(0, page - 1) * 5).Take(5).Select(v => v.Id + "#" + v.By.Nick + "#" + v.Title + "#" + Plays.GetValueOrDefault(v.Id));
                s.Send(182, Pct(182, page * 5 < all.Count ? "1" : "-1", string.Join(";", list)));
            };
            Handlers[183] = (s, q) =>
            {
                var v = Videos.Find(x => x.Id.ToString() == q.F("VedioID"));
                if (v.Code != null && s.Account != null) { JewelOf(s.Account).Watching = v.Id; Plays[v.Id] = Plays.GetValueOrDefault(v.Id) + 1; }
                s.Send(183, Pct(183, 1, v.Code ?? "-1"));
            };
            Handlers[185] = (s, q) =>
            {
                if (s.Account == null) return;
                var v = Videos.Find(x => x.Id == JewelOf(s.Account).Watching);
                string text = q.F("VedioComments").Trim();
                string err = v.Code == null ? "视频不存在" : text == "" ? "评论不能为空" : SpeakersOf(s.Account) < CommentSpeakers ? "喇叭不足" : null;
                if (err == null) { Speakers[s.Account] = SpeakersOf(s.Account) - (int)CommentSpeakers; v.Comments.Add((s.Account.Nick, text.Replace("#", " "), DateTime.Now)); }
                s.Send(185, Pct(185, err ?? "评论成功"));
            };
            Handlers[187] = (s, q) =>
            {
                int.TryParse(q.F("Page"), out int page);
                var v = s.Account == null ? default : Videos.Find(x => x.Id == JewelOf(s.Account).Watching);
                var list = (v.Comments ?? new List<(string, string, DateTime)>()).AsEnumerable().Reverse().Skip(Math.Max(0, page - 1) * 10).Take(10)
                    .Select(c => "0#" + c.Nick + "#" + c.Text + "#" + c.At.ToString("yyyy-MM-dd HH:mm:ss"));
                s.Send(187, Pct(187, 1, string.Join(";", list)));
            };
        }

        /// <summary>The tutorial's demo rounds (188) on level 0 at 20 points on 5 lines, as its text walks through them: four 4s
        /// win 100 ("恭喜您赢得100点数"), a digger breaks a brick ("爆完15个 杀入下一关"), a round with nothing, then three wins in a row
        /// ("连续中了三次"). Each column from the bottom up, then what falls into it; 0 is the digger.</summary>
        static readonly string[][] DemoRounds =
        {
            new[] { "432132", "413251", "451324", "432513" },
            new[] { "53213", "410243", "25132", "43251" },
            new[] { "53213", "41524", "25132", "43251" },
            new[] { "222253141", "13152", "42413", "15241" },
            new[] { "3312425", "351423", "342514", "314235" },
            new[] { "152341", "354212", "251432", "453124" },
        };

        /// <summary>The reward of the top three of the lucky-star list.</summary>
        static long Award(int rank) => rank >= 1 && rank <= 3 ? 1000 * (4 - rank) : 0;

        string Vip(Account a) => VipIds.Contains(a.Id) ? "1" : "0";

        void Leave(Session s, int id)
        {
            if (s.Account != null) JewelOf(s.Account).InGame = false;
            s.Send(id, Pct(id, 1));
        }

        /// <summary>
        /// One round: a board of the level's jewels (and maybe a digger) falls; the digger breaks
        /// a brick first, then every 4-connected group of 4 or more is cleared, turn by turn, while
        /// the columns refill. Points move by the scores computed from the stake (count x lines).
        /// A demo round (the tutorial's) plays its given board and moves no points.
        /// </summary>
        string Round(Account a, JewelState j, int count, int line, string[] demo = null)
        {
            int level = j.Level, n = 4 + level, stake = count * line;
            var cols = new List<int>[n];
            var supply = new List<int>[n];
            var fell = new int[n];
            int Jewel(int x)
            {
                if (demo == null) return level * 10 + rnd.Next(1, 6);
                char c = demo[x][fell[x]++];
                return c == '0' ? 30 : level * 10 + c - '0';
            }
            for (int x = 0; x < n; x++)
            {
                cols[x] = Enumerable.Range(0, n).Select(_ => Jewel(x)).ToList();
                supply[x] = new List<int> { Jewel(x) };
                cols[x].Add(supply[x][0]);
            }
            bool digger = demo == null ? rnd.NextDouble() < DiggerChance && j.Bricks[level] > 0 : cols.Any(c => c.Contains(30));
            if (digger && demo == null) cols[rnd.Next(n)][rnd.Next(n)] = 30;
            string init = string.Join(";", Enumerable.Range(0, n).Select(y => string.Join(",", Enumerable.Range(0, n).Select(x => cols[x][y]))));
            void Refill()
            {
                for (int x = 0; x < n; x++)
                    while (cols[x].Count < n + 1) { int t = Jewel(x); supply[x].Add(t); cols[x].Add(t); }
            }
            // The reply carries the counts before the digger's break: the client takes the brick off itself when it shows the digger.
            string bricks = string.Join(",", j.Bricks);
            if (digger)
            {
                for (int x = 0; x < n; x++) cols[x].Remove(30);
                Refill();
                j.Bricks[level]--;
            }
            var turns = new List<string>();
            var groups = new List<string>();
            long win = 0;
            int best = 0;
            while (true)
            {
                var seen = new bool[n, n];
                var found = new List<List<(int x, int y)>>();
                for (int x = 0; x < n; x++)
                    for (int y = 0; y < n; y++)
                    {
                        if (seen[x, y]) continue;
                        var g = new List<(int x, int y)>();
                        var stack = new Stack<(int x, int y)>();
                        stack.Push((x, y));
                        seen[x, y] = true;
                        while (stack.Count > 0)
                        {
                            var p = stack.Pop();
                            g.Add(p);
                            foreach (var d in new[] { (1, 0), (-1, 0), (0, 1), (0, -1) })
                            {
                                int nx = p.x + d.Item1, ny = p.y + d.Item2;
                                if (nx < 0 || ny < 0 || nx >= n || ny >= n || seen[nx, ny] || cols[nx][ny] != cols[x][y]) continue;
                                seen[nx, ny] = true;
                                stack.Push((nx, ny));
                            }
                        }
                        if (g.Count >= 4) found.Add(g);
                    }
                if (found.Count == 0) break;
                foreach (var g in found)
                {
                    int type = cols[g[0].x][g[0].y];
                    long score = (long)stake * (type % 10) * (g.Count - 3) / 4;
                    win += score;
                    best = Math.Max(best, g.Count);
                    groups.Add(type + "," + g.Count + "," + line + "," + score);
                }
                turns.Add(string.Join("#", found.Select(g => string.Join(";", g.Select(p => p.y + "," + p.x)))));
                foreach (var p in found.SelectMany(g => g).OrderByDescending(p => p.y)) cols[p.x].RemoveAt(p.y);
                Refill();
            }
            if (j.LuckyOn) { win *= 2; j.LuckyOn = false; }
            string slot = "0";
            j.Slot += stake / 10;
            // the jackpot: a stake of 100 or more and a group of 16/20/24 on level 1/2/3
            if (stake >= 100 && best >= 16 + 4 * level && j.Slot > 0) { slot = "1," + j.Slot; win += j.Slot; j.Slot = 0; }
            long lastTotal = (demo != null ? 100 : a.Points) - stake, lastToday = j.Today, lastSlot = j.Slot - stake / 10;
            string dig = "0";
            if (digger && j.Bricks[level] == 0 && level < 2) j.Level++;
            else if (digger && j.Bricks[level] == 0)
            {
                j.Dragon = new long[] { 2, 5, 10, 20, 50 }.Select(m => lastToday + win + m * stake).ToArray();
                dig = "1;" + string.Join(",", j.Dragon);
            }
            if (demo == null) { a.Points = lastTotal + win; j.Today += win; j.Rounds++; }
            else j.Today += win;
            return Pct(102, 1, lastTotal, lastToday, lastSlot, lastTotal + win, lastToday + win, j.Slot, level, init,
                string.Join(";", supply.Select(c => string.Join(",", c))), count, line, bricks,
                groups.Count == 0 ? "null" : string.Join(";", groups), turns.Count == 0 ? "null$" : string.Join("$", turns), slot, dig);
        }
    }
}
