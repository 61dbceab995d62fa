// Stand-in of the game's server (not rebuilt): the five-suit draw game (6_WXHH), rounds pushed from a timer, messages 175, 202-210, 2500, 2501.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using LitJson;

namespace GameServer
{
    public partial class Server
    {
        // Cards are suit << 4 | number: suits 0-3 spade, heart, club, diamond with 1-13; suit 4 the jokers 1 and 2.
        public int FiveBetSeconds = 20, FiveDrawSeconds = 10, FiveShoe = 48;
        public readonly int[] FiveOdds = { 4, 4, 4, 4, 20 }, FiveChips = { 10, 100, 1000 };
        public long FiveSuitCap = 50000, FiveTotalCap = 100000;
        public readonly HashSet<int> VipIds = new HashSet<int>();
        public bool FiveBetting => fiveLeft > 0 && fiveBet;

        readonly List<(int Card, DateTime Time)> fiveHistory = new List<(int, DateTime)>();
        readonly List<int> fiveDeck = new List<int>(), fiveRecords = new List<int>();
        readonly HashSet<Session> fivePlayers = new HashSet<Session>();
        readonly Dictionary<Account, long[]> fiveStakes = new Dictionary<Account, long[]>();
        readonly Dictionary<Account, List<JsonData>> fiveLogs = new Dictionary<Account, List<JsonData>>();
        readonly Dictionary<Account, long> fiveTurnover = new Dictionary<Account, long>();
        readonly HashSet<Account> fiveClaimed = new HashSet<Account>();
        readonly int[] fiveRewards = { 1000, 500, 200 };
        Timer fiveTimer;
        bool fiveBet;
        int fiveLeft;

        int FiveDraw()
        {
            if (fiveDeck.Count == 0 || fiveRecords.Count == FiveShoe)
            {
                fiveDeck.Clear();
                for (int suit = 0; suit < 4; suit++) for (int n = 1; n <= 13; n++) fiveDeck.Add(suit << 4 | n);
                fiveDeck.Add(4 << 4 | 1); fiveDeck.Add(4 << 4 | 2);
                for (int i = fiveDeck.Count - 1; i > 0; i--) { int j = rnd.Next(i + 1); (fiveDeck[i], fiveDeck[j]) = (fiveDeck[j], fiveDeck[i]); }
                fiveRecords.Clear();
            }
            int card = fiveDeck[0];
            fiveDeck.RemoveAt(0);
            fiveRecords.Add(card);
            return card;
        }

        public int FiveLast => fiveRecords[fiveRecords.Count - 1];
        string FiveTimer => (fiveBet ? fiveLeft : 0) + "," + (fiveBet ? FiveDrawSeconds : fiveLeft) + "," + (FiveLast >> 4) + "," + (FiveLast & 15);
        string FiveInning => fiveRecords.Count + "," + string.Join(",", Enumerable.Range(0, 5).Select(suit => fiveRecords.Count(c => c >> 4 == suit)));
        string FiveTotals => string.Join(";", Enumerable.Range(0, 5).Select(suit => suit + "," + fiveStakes.Values.Sum(v => v[suit])));
        void FivePush(int id, params object[] fields) { foreach (var p in fivePlayers.ToList()) p.Send(id, Text(id, p, fields)); }

        /// <summary>Each second: the betting phase ends in a draw that pays the stakes; the draw phase ends in a new round.</summary>
        void FiveTick()
        {
            lock (this)
            {
                if (--fiveLeft > 0) return;
                if (!fiveBet) { fiveBet = true; fiveLeft = FiveBetSeconds; FivePush(205, FiveTimer, "1"); return; }
                fiveBet = false;
                fiveLeft = FiveDrawSeconds;
                int card = FiveDraw(), suit = card >> 4;
                fiveHistory.Add((card, DateTime.Now));
                FivePush(204, suit + "," + (card & 15), FiveInning, string.Join(",", fiveRecords), FiveTimer);
                foreach (var (a, st) in fiveStakes)
                {
                    long win = suit == 4 ? st[4] * FiveOdds[4] + st.Take(4).Sum() : st[suit] * FiveOdds[suit];
                    a.Points += win;
                    if (!fiveLogs.ContainsKey(a)) fiveLogs[a] = new List<JsonData>();
                    fiveLogs[a].Add(new JsonData { ["Spade"] = st[0], ["Heart"] = st[1], ["Club"] = st[2], ["Diamond"] = st[3], ["Joker"] = st[4],
                        ["ShownCardType"] = suit, ["AwardMoney"] = win, ["InputTime"] = Clock(DateTime.Now) });
                    foreach (var p in fivePlayers.Where(p => p.Account == a).ToList()) p.Send(206, Text(206, p, win, a.Points));
                }
                fiveStakes.Clear();
            }
        }

        partial void AddFive()
        {
            Handlers[202] = (s, q) =>
            {
                if (fiveTimer == null)
                {
                    // The room has run before: three shoes of past draws, then a draw phase.
                    for (int i = 3 * FiveShoe; i > 0; i--) fiveHistory.Add((FiveDraw(), DateTime.Now.AddSeconds(-i * (FiveBetSeconds + FiveDrawSeconds))));
                    fiveRecords.Clear(); fiveDeck.Clear();
                    fiveHistory.Add((FiveDraw(), DateTime.Now));
                    fiveLeft = FiveDrawSeconds;
                    fiveTimer = new Timer(_ => FiveTick(), null, 1000, 1000);
                }
                fivePlayers.Add(s);
                var st = s.Account != null && fiveStakes.TryGetValue(s.Account, out var v) ? v : new long[5];
                s.Send(202, Text(202, s, string.Join(",", FiveOdds), string.Join(",", FiveChips), FiveTimer, FiveInning, string.Join(",", fiveRecords),
                    s.Account?.Points ?? 0, string.Join(",", st), FiveTotals));
            };
            Handlers[203] = (s, q) =>
            {
                var a = s.Account;
                bool ok = int.TryParse(q.F("PokerID"), out int suit) & int.TryParse(q.F("BetID"), out int chip);
                long amount = ok && chip >= 0 && chip < FiveChips.Length ? FiveChips[chip] : 0;
                var st = a != null && fiveStakes.TryGetValue(a, out var v) ? v : new long[5];
                string code = a == null || !fivePlayers.Contains(s) || suit < 0 || suit > 4 || amount == 0 ? "1" : !FiveBetting ? "2"
                    : a.Points < amount ? "3" : st[suit] + amount > FiveSuitCap ? "5" : st.Sum() + amount > FiveTotalCap ? "6" : "0";
                if (code == "0")
                {
                    a.Points -= amount;
                    st[suit] += amount;
                    fiveStakes[a] = st;
                    fiveTurnover[a] = (fiveTurnover.TryGetValue(a, out long t) ? t : 0) + amount;
                }
                s.Send(203, Text(203, s, code, a?.Points ?? 0, amount, Math.Clamp(suit, 0, 4)));
                if (code == "0") FivePush(210, FiveTotals);
            };
            Handlers[207] = (s, q) => { fivePlayers.Remove(s); s.Send(207, Text(207, s, "1")); };
            Handlers[175] = (s, q) => s.Send(175, Text(175, s, "1"));
            Handlers[208] = (s, q) =>
            {
                var rich = Accounts.OrderByDescending(a => a.Points).Take(10).Select((a, i) => "1," + (i + 1) + "," + a.Nick + "," + a.Points);
                var turn = fiveTurnover.OrderByDescending(p => p.Value).Take(10).Select((p, i) => "2," + (i + 1) + "," + p.Key.Nick + "," + p.Value + "," + (fiveClaimed.Contains(p.Key) ? 1 : 0));
                s.Send(208, Text(208, s, string.Join("#", rich.Concat(turn))));
            };
            Handlers[209] = (s, q) =>
            {
                var a = s.Account;
                int rank = a == null ? -1 : fiveTurnover.OrderByDescending(p => p.Value).Take(3).Select(p => p.Key).ToList().IndexOf(a);
                string code = q.F("KEY") != "2" || rank < 0 ? "1" : fiveClaimed.Contains(a) ? "2" : "0";
                if (code == "0") { fiveClaimed.Add(a); a.Points += fiveRewards[rank]; }
                s.Send(209, Text(209, s, code, code == "0" ? fiveRewards[rank] : 0));
            };
            Handlers[2501] = (s, q) =>
            {
                var logs = new JsonData(); logs.SetJsonType(JsonType.Array);
                if (s.Account != null && fiveLogs.TryGetValue(s.Account, out var l)) foreach (var j in Enumerable.Reverse(l).Take(20)) logs.Add(j);
                s.Send(2501, new JsonData { ["code"] = 2501, ["ret"] = 1, ["bets"] = logs }.ToJson());
            };
            Handlers[2500] = (s, q) =>
            {
                if (s.Account == null || !VipIds.Contains(s.Account.Id)) { Reply(s, 2500, "VIP才能使用此功能"); return; }
                var cards = new JsonData(); cards.SetJsonType(JsonType.Array);
                foreach (var (c, t) in fiveHistory.Skip(Math.Max(0, fiveHistory.Count - 3 * FiveShoe - fiveRecords.Count)))
                {
                    var one = new JsonData(); one.Add(c); one.Add(Clock(t)); cards.Add(one);
                }
                s.Send(2500, new JsonData { ["code"] = 2500, ["ret"] = 1, ["cards"] = cards }.ToJson());
            };
        }
    }
}
