// Stand-in of the game's server (not rebuilt): the rock-paper-scissors arena (5_Stone), messages 302 and 306-310.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public class Arena
    {
        public int Id, Gesture, ChallengerGesture = -1, Result = -1; // result: -1 open, 0 owner won, 1 challenger won, 2 draw, 3 timed out
        public string Name, Password = "";
        public Account Owner, Challenger; // a null owner is the house
        public long Stake, Fee;
        public DateTime Time;
        public string OwnerNick => Owner?.Nick ?? "系统擂主";
    }

    public partial class Server
    {
        public readonly List<Arena> Arenas = new List<Arena>();
        public long ArenaMinStake = 100, ArenaMaxStake = 500000, ArenaKeepPoints = 0;
        public int ArenaFeePercent = 5;
        public TimeSpan ArenaTimeout = TimeSpan.FromHours(24);

        static string Clock(DateTime t) => t.ToString("yyyy-MM-dd HH:mm:ss");
        static string Text(int id, Session s, params object[] fields) => id + "%" + (s.Account?.Id ?? 0) + "%" + string.Join("%", fields);

        /// <summary>0 stone, 1 scissors, 2 paper: stone beats scissors, scissors beat paper, paper beats stone.</summary>
        public static bool Beats(int a, int b) => (b - a + 3) % 3 == 1;

        void Expire()
        {
            foreach (var a in Arenas.Where(a => a.Result == -1 && DateTime.Now - a.Time > ArenaTimeout))
            {
                a.Result = 3;
                if (a.Owner != null) a.Owner.Points += a.Stake;
            }
        }

        partial void AddArena()
        {
            for (int i = 0; i < 10; i++)
                Arenas.Add(new Arena { Id = i + 1, Name = "擂台" + (i + 1), Gesture = rnd.Next(3), Stake = 100 * (i + 1), Password = i == 9 ? "8888" : "", Time = DateTime.Now });

            Handlers[302] = (s, q) => s.Send(302, Text(302, s, "1"));
            Handlers[306] = (s, q) =>
            {
                var me = s.Account;
                string name = q.F("ArenaName").Trim(), pw = q.F("ArenaPassword");
                long.TryParse(q.F("ArenaScore"), out long stake);
                int.TryParse(q.F("GestureChoice"), out int g);
                Expire();
                string cause = me == null ? "2" : name == "" ? "0" : name.IndexOfAny(new[] { '%', '#', ',' }) >= 0 ? "10"
                    : g < 0 || g > 2 || q.F("GestureChoice") == "" ? "5" : Arenas.Any(a => a.Result == -1 && a.Name == name) ? "1"
                    : pw.Length > 16 || pw.IndexOfAny(new[] { '%', '#', ',' }) >= 0 ? "4" : stake < ArenaMinStake || stake > ArenaMaxStake ? "3"
                    : me.Points - stake < ArenaKeepPoints ? "12" : null;
                if (cause != null) { s.Send(306, Text(306, s, "0", cause)); return; }
                me.Points -= stake;
                Arenas.Add(new Arena { Id = Arenas.Count + 1, Name = name, Gesture = g, Stake = stake, Password = pw, Owner = me, Time = DateTime.Now });
                s.Send(306, Text(306, s, "1", me.Points));
            };
            Handlers[309] = (s, q) =>
            {
                Expire();
                var rows = Arenas.OrderByDescending(a => a.Result == -1).ThenByDescending(a => a.Time).ThenByDescending(a => a.Id).Take(64).Select(a => string.Join(",",
                    a.Id, a.Name, a.OwnerNick, a.Stake, a.Password == "" ? "0" : "1", a.Challenger?.Nick ?? "null", a.ChallengerGesture, a.Result,
                    a.Result == -1 ? -1 : a.Gesture, Clock(a.Time), a.Fee, ArenaFeePercent));
                s.Send(309, Text(309, s, rows.ToArray()).TrimEnd('%'));
            };
            Handlers[307] = (s, q) =>
            {
                var a = Arenas.Find(x => x.Id.ToString() == q.F("LoginID"));
                s.Send(307, Text(307, s, a != null && a.Password == q.F("LoginPW") ? "1" : "0"));
            };
            Handlers[308] = (s, q) =>
            {
                var me = s.Account;
                var a = Arenas.Find(x => x.Id.ToString() == q.F("LoginID"));
                int.TryParse(q.F("GestureChoice"), out int g);
                Expire();
                string refuse = me == null || a == null || a.Result != -1 ? "4" : a.Owner == me ? "7"
                    : me.Points < a.Stake || me.Points - a.Stake < ArenaKeepPoints ? "6" : g < 0 || g > 2 ? "4" : null;
                if (refuse == null && a.Password != "" && a.Password != q.F("LoginPW")) { s.Send(307, Text(307, s, "0")); return; }
                if (refuse != null) { s.Send(308, Text(308, s, refuse, -1, -1, a?.Stake ?? 0, 0)); return; }
                a.Challenger = me;
                a.ChallengerGesture = g;
                a.Result = g == a.Gesture ? 2 : Beats(g, a.Gesture) ? 1 : 0;
                a.Fee = a.Result == 2 ? 0 : a.Stake * ArenaFeePercent / 100;
                if (a.Result == 1) me.Points += a.Stake - a.Fee;
                else if (a.Result == 0) { me.Points -= a.Stake; if (a.Owner != null) a.Owner.Points += 2 * a.Stake - a.Fee; }
                else if (a.Owner != null) a.Owner.Points += a.Stake;
                s.Send(308, Text(308, s, a.Result, a.Gesture, g, a.Stake, a.Fee));
            };
            Handlers[310] = (s, q) =>
            {
                Expire();
                var rows = Arenas.Where(a => a.Owner != null && a.Owner == s.Account).OrderByDescending(a => a.Id).Select(a => string.Join(",",
                    a.Name, a.Stake, a.Gesture, a.ChallengerGesture, a.Result, a.Password == "" ? "0" : "1", a.Fee,
                    a.Challenger?.Nick ?? "-1", Clock(a.Time), a.Result == 3 ? "1" : "0"));
                s.Send(310, Text(310, s, string.Join("#", rows)).TrimEnd('%'));
            };
        }
    }
}
