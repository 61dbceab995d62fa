using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// J32 the arena (5_Stone) and J33 the five-suit game (6_WXHH), entered from the hall.
/// </summary>
public class ArenaTests
{
    /// <summary>
    /// Index order matches the server's gesture numbers, as a created arena's Gesture 2 for Paper
    /// shows. (g + 2) % 3 picks the gesture that beats g: 0 Stone gives 2 Paper, 1 Scissor gives 0
    /// Stone, and 2 Paper gives 1 Scissor.
    /// </summary>
    static readonly string[] Gestures = { "Stone", "Scissor", "Paper" };

    /// <summary>
    /// Logs in, clicks the hall button and fails the test unless the named scene loads. The caller
    /// owns the returned host and must Stop it.
    /// </summary>
    static Host Enter(string button, string scene)
    {
        Host host = Play.InHall("alice", "Alice", out GameServer.Account alice);
        host.Do("wait 1", "click " + button);
        Assert.True(host.Until(() => Application.loadedLevelName == scene, 10));
        host.Do("wait 1");
        return host;
    }

    [Fact]
    public void J32_ChallengeWithPasswordWinsThenCreatesListsAndLeaves()
    {
        Host host = Enter("Btn_Stone", "5_Stone");
        try
        {
            var alice = host.Server.Find("alice");
            // Single throws unless the server holds exactly one arena with a password; that arena
            // is the one challenged below.
            var arena = host.Server.Arenas.Single(a => a.Password != "");
            Assert.Contains("Label_Pages: label \"2\"", host.Show());
            host.Do("click Btn_Challenge(Clone)", "type Arena_Challenge3/Input_ArenaPassword 1111", "click Btn_Sure_ArenaPassword", "wait 0.3");
            Assert.Contains("密码错误！", host.Shown("TipsPanel"));
            host.Do("wait 2", "type Arena_Challenge3/Input_ArenaPassword " + arena.Password, "click Btn_Sure_ArenaPassword", "wait 0.3");
            Assert.Contains("Label_ArenaName4: label \"" + arena.Name + "\"", host.Show());
            host.Do("click Toggle_Challenge_" + Gestures[(arena.Gesture + 2) % 3], "click Btn_ChallengeSure", "wait 0.3");
            // This is the stake less the fee, with the fee rounded down by integer division: a
            // stake of 999 at 5 percent gives 999 - 4995 / 100 = 999 - 49 = 950.
            long net = arena.Stake - arena.Stake * host.Server.ArenaFeePercent / 100;
            Assert.Contains("Label_ChallengeResult5: label \"" + net + "\"", host.Show());
            Assert.Equal(10000 + net, alice.Points);

            host.Do("click Toggle_Arena", "type Input_ArenaName Alice's", "type Arena_Challenge0/Input_ArenaPassword 12", "click Btn_ArenaSure", "wait 0.3");
            Assert.Contains("密码不能少于4位", host.Shown("TipsPanel"));
            host.Do("wait 3", "type Arena_Challenge0/Input_ArenaPassword ", "click Toggle_Arena_Paper", "type Input_Count 500", "click Btn_ArenaSure", "wait 0.3");
            var mine = host.Server.Arenas.Last();
            Assert.Equal(("Alice's", 2, 500L, alice), (mine.Name, mine.Gesture, mine.Stake, mine.Owner));
            Assert.Equal(10000 + net - 500, alice.Points);
            host.Do("click Toggle_MyArena", "wait 0.3");
            Assert.Contains("Label_ArenaName: label \"Alice's\"", host.Shown("MyArenaInfoItem(Clone)"));

            host.Do("click Btn_CloseStone");
            Assert.True(host.Until(() => Application.loadedLevelName == "2_Hall", 10));
        }
        finally { host.Stop(); }
    }

    [Fact]
    public void J33_BetOnASuitIsPaidByTheDrawAndLogged()
    {
        Host host = Enter("Btn_Five", "6_WXHH");
        try
        {
            var alice = host.Server.Find("alice");
            host.Server.FiveBetSeconds = 3;
            host.Server.FiveDrawSeconds = 2;
            Assert.True(host.Until(() => host.Server.FiveBetting, 20));
            host.Do("wait 0.2", "click Toggle_Count1", "click Btn_bet0", "wait 0.2");
            Assert.Contains("Label_BetCount0: label \"100\"", host.Show());
            Assert.Contains("Label_MyCount: label \"9900\"", host.Show());
            Assert.True(host.Until(() => !host.Server.FiveBetting, 10));
            host.Do("wait 2");
            // The suit is FiveLast shifted right by four bits, so 0x23 gives suit 2.
            int suit = host.Server.FiveLast >> 4;
            // The payout expected for the 100 bet on suit 0 is four times the bet if suit 0 is
            // drawn, the bet back on suit 4, and nothing otherwise.
            long win = suit == 0 ? 400 : suit == 4 ? 100 : 0;
            Assert.Equal(9900 + win, alice.Points);
            Assert.Contains("Label_MyCount: label \"" + alice.Points + "\"", host.Show());
            host.Do("click Btn_MyLog", "wait 0.3");
            Assert.Contains("Card_Label1: label \"100\"", host.Shown("LogItem(Clone)"));
            // The log shows win minus bet in colour tags: a win of 400 gives [00FF00]+300[-], 100
            // gives [FF0000]0[-] and 0 gives [FF0000]-100[-].
            Assert.Contains("Label_Result: label \"" + (win > 100 ? "[00FF00]+" : "[FF0000]") + (win - 100) + "[-]\"", host.Shown("LogItem(Clone)"));

            host.Do("click Btn_History", "wait 0.3");
            Assert.DoesNotContain(host.Server.Received, r => r.Id == 2500);

            // The draw comes while the round's countdown still runs (no frames meanwhile): the
            // countdown starts again from the draw's seconds and still drops one a second.
            string Time() => host.Shown("Go_Time/Label_Time");
            // A draw length of 5, above the betting countdown's 3, makes a restart from the draw's
            // seconds visible.
            host.Server.FiveDrawSeconds = 5;
            Assert.True(host.Until(() => host.Server.FiveBetting && Time().Contains("label \"3\""), 20), Time());
            for (var end = System.DateTime.Now.AddSeconds(10); host.Server.FiveBetting && System.DateTime.Now < end; ) System.Threading.Thread.Sleep(10);
            Assert.True(host.Until(() => Time().Contains("label \"5\""), 5), Time());
            // Starting from 5, two and a half seconds of one-a-second drops leave 3.
            host.Do("wait 2.5");
            Assert.Contains("label \"3\"", Time());
            host.Do("click Btn_QuitFive");
            Assert.True(host.Until(() => Application.loadedLevelName == "2_Hall", 10));
        }
        finally { host.Stop(); }
    }
}
