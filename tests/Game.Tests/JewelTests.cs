/*
 * Plays the jewel game (3_BSFB) and its side screens through the UI while reading the test
 * server's per-account jewel state. EnterGame registers and prepares an account (logins, points,
 * lucky cards, today's winnings, loudspeakers), logs in, can visit the mall first, and starts the
 * game. Tests then play rounds and read the client's requests back from host.Server.Received by
 * message id, such as 102 for a round. They compare the client's labels and GlobalClass fields
 * with the server's figures. Fixed waits cover round animations that are not polled for.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The jewel game (3_BSFB), driven from the login and the hall as a player does.
/// </summary>
public class JewelTests
{
    static Host EnterGame(out GameServer.Account a, int lucky = 0, long points = 10000, long today = 0, int speakers = 0, bool shop = false)
    {
        Host host = Play.Boot();
        a = host.Server.Register("jade", "Jade", GameServer.Server.Md5("secret1"));
        // Logins is set to 1. The newbie test leaves it unset and gets the tutorial.
        a.Logins = 1;
        a.Points = points;
        host.Server.JewelOf(a).Lucky = lucky;
        host.Server.JewelOf(a).Today = today;
        // Loudspeaker counts live in a server dictionary keyed by account.
        host.Server.Speakers[a] = speakers;
        host.Do("click Btn_Click1", "type Input_Account jade", "type Input_Password secret1", "click Btn_Login");
        Assert.True(host.Until(() => Application.loadedLevelName == "2_Hall", 10), host.Show());
        host.Do("wait 1");
        // With shop set, the mall is opened and closed in the hall before the game starts.
        if (shop) host.Do("click Btn_Mall", "wait 0.5", "click Btn_CloseProps");
        host.Do("click Btn_Start");
        Assert.True(host.Until(() => Application.loadedLevelName == "3_BSFB", 10), host.Show());
        host.Do("wait 1.5");
        return host;
    }

    [Fact]
    public void J24_RoundStakeIsLinesTimesCountAndPointsFollowTheServer()
    {
        Host host = EnterGame(out var a);
        try
        {
            host.Do("click Btn_Addline", "click Btn_Addline", "click Btn_Addcount", "click Btn_MakeSure", "wait 12");
            var sent = host.Server.Received.Last(r => r.Id == 102).Fields;
            Assert.Equal("3", sent["Line"]);
            Assert.Equal("20", sent["Count"]);
            long won = host.Server.JewelOf(a).Today;
            Assert.Equal(10000 - 60 + won, a.Points);
            // Both labels must show the server's totals, not values counted on the client.
            Assert.Contains("Label_TotalScore: label \"" + a.Points + "\"", host.Shown("GamePanel"));
            Assert.Contains("Label_TodayScore: label \"" + won + "\"", host.Shown("GamePanel"));
        }
        finally { host.Stop(); }
    }

    [Fact]
    public void J25_AutoPlayRepeatsTheSuperBetUntilCancelled()
    {
        // Starts with 200000 points so auto play can afford repeated rounds at Count 1000.
        Host host = EnterGame(out var a, points: 200000);
        try
        {
            Assert.Contains("Toggle_Count1", host.Shown("Btn_SuperBet"));
            // Tapping the icon while the button still slides open sends it home, where it stays.
            Transform superBet = Host.Objects().First(g => g.name == "Btn_SuperBet").transform;
            // Records the button's resting x before it is tapped.
            float home = superBet.localPosition.x;
            host.Do("click Btn_SuperBet", "wait 0.1", "click Btn_SuperBetSprite", "wait 2");
            Assert.Equal(home, superBet.localPosition.x);
            // Opens the super bet, picks Toggle_Count1 and starts auto play. At least two round
            // requests must arrive within 40, each with Count 1000.
            host.Do("click Btn_SuperBet", "wait 2", "click Toggle_Count1", "click Btn_SuperBet", "wait 2", "click Btn_Trusteeship");
            Assert.True(host.Until(() => host.Server.Received.Count(r => r.Id == 102) >= 2, 40), host.Show());
            Assert.All(host.Server.Received.Where(r => r.Id == 102), r => Assert.Equal("1000", r.Fields["Count"]));
            // After cancelling, a wait of 20 lets a round already under way finish; the count of
            // round requests must then stay the same over the next 20.
            host.Do("click Btn_TrusteeshipCancel", "wait 20");
            int rounds = host.Server.Received.Count(r => r.Id == 102);
            host.Do("wait 20");
            Assert.Equal(rounds, host.Server.Received.Count(r => r.Id == 102));
        }
        finally { host.Stop(); }
    }

    [Fact]
    public void J29_PuzzleCheckRefusesAWrongSwapAndPassesTheRightOne()
    {
        Host host = EnterGame(out var a);
        // With PuzzleRounds at 1, the first round is followed by the puzzle check.
        host.Server.PuzzleRounds = 1;
        try
        {
            host.Do("click Btn_MakeSure");
            Assert.True(host.Until(() => host.Shown("AllObj/Tips").Contains("完成拼图获取验证码") && host.Server.Puzzles.Count == 1, 10), host.Show());
            // Rows 0-2 and 6-8 trade places and the middle row stays: image 1 is on tile 7, image
            // 7 on tile 1 and image 4 on tile 4.
            int Grid(int i) => i < 3 ? i + 6 : i >= 6 ? i - 6 : i; // the client shows image i on tile Grid(i)
            // The server's single puzzle holds the two images that must be swapped.
            var (x, y) = host.Server.Puzzles.Values.Single();
            // Swaps x with a third image, the first index from 0 to 8 that is neither x nor y; for
            // x=0 and y=1 that is 2.
            host.Do("wait 0.5", "click AllObj/" + Grid(x), "click AllObj/" + Grid(Enumerable.Range(0, 9).First(i => i != x && i != y)), "wait 0.8");
            Assert.Contains("拼图错误", host.Show());
            // The wrong swap makes the client fetch a second PuzzleImage while the server still
            // holds one puzzle, whose new pair is read next.
            Assert.True(host.Until(() => host.Server.Requests.Count(r => r.Method == "PuzzleImage") == 2 && host.Server.Puzzles.Count == 1, 10), host.Show());
            (x, y) = host.Server.Puzzles.Values.Single();
            host.Do("wait 0.5", "click AllObj/" + Grid(x), "click AllObj/" + Grid(y));
            Assert.True(host.Until(() => Host.Objects().Any(g => g.name == "AnimWin"), 10), host.Show());
            Assert.True(host.Until(() => host.Shown("AllObj/Tips").Contains("恭喜拼图成功！"), 10), host.Show());
            host.Do("wait 1");
            // After the success tip, the puzzle objects are gone from the scene.
            Assert.DoesNotContain("AllObj", host.Show());
        }
        finally { host.Stop(); }
    }

    [Fact]
    public void J27_RanklistShowsTheServersOrderAndALikeRaisesTheirCp()
    {
        // With 3000 for this account against 5000 for amber, amber's row must come first.
        Host host = EnterGame(out var a, today: 3000);
        try
        {
            var amber = host.Server.Register("amber", "Amber", GameServer.Server.Md5("secret1"));
            host.Server.JewelOf(amber).Today = 5000;
            host.Do("click Btn_Ranklist", "click Toggle_Ranklist1");
            Assert.True(host.Until(() => host.Shown("RanklistInfo1(Clone)").Contains("Amber"), 10), host.Show());
            string rows = host.Shown("RanklistPanel1/Grid");
            Assert.True(rows.IndexOf("Amber") < rows.IndexOf("Jade"));
            host.Do("wait 0.5", "click RanklistInfo1(Clone)/Btn_Like", "wait 1");
            // One like raises amber's Cp on the server to 10.
            Assert.Equal(10, host.Server.JewelOf(amber).Cp);
        }
        finally { host.Stop(); }
    }

    [Fact]
    public void J30_LeavingEndsTheServerGameAndStartEntersAgain()
    {
        Host host = EnterGame(out var a);
        try
        {
            host.Do("click Btn_ExitGame");
            Assert.True(host.Until(() => Application.loadedLevelName == "2_Hall", 10), host.Show());
            // Leaving clears InGame on the server, and Start sets it again.
            Assert.False(host.Server.JewelOf(a).InGame);
            host.Do("wait 1", "click Btn_Start");
            Assert.True(host.Until(() => Application.loadedLevelName == "3_BSFB" && host.Server.JewelOf(a).InGame, 10), host.Show());
        }
        finally { host.Stop(); }
    }

    [Fact]
    public void J26_LuckyCardIsSpentOnTheServerAndTheCountShowsIt()
    {
        Host host = EnterGame(out var a, lucky: 1, speakers: 2, shop: true);
        try
        {
            // The counts shown on entry come from the server: one lucky card and two speakers.
            Assert.Contains("Label_LuckyAmount: label \"1\"", host.Shown("GamePanel"));
            Assert.Contains("Label_LoudSpeakerAmount: label \"2\"", host.Shown("GamePanel"));
            Assert.Contains("Label_Speed: label \"3\"", host.Shown("GamePanel"));
            // Using the card spends it on the server and sets LuckyOn; the label follows with 0.
            host.Do("click Btn_Lucky", "click Btn_LuckySure", "wait 1");
            Assert.Equal(0, host.Server.JewelOf(a).Lucky);
            Assert.True(host.Server.JewelOf(a).LuckyOn);
            Assert.Contains("Label_LuckyAmount: label \"0\"", host.Shown("GamePanel"));
            host.Do("click Btn_Lucky");
            // A second tap with no cards left only shows the not-enough tip.
            Assert.Contains("手气卡不足!", host.Shown("TipsPanel(Clone)"));
        }
        finally { host.Stop(); }
    }

    [Fact]
    public void J26_APlayersLoudspeakerLineScrollsInTheBannerInTheServersColour()
    {
        Host host = EnterGame(out var a, speakers: 1);
        try
        {
            host.Do("click Btn_LoudSpeaker", "type Input_LoudSpeaker 大家好", "click Btn_LoudSpeakerSure");
            // The banner shows the text wrapped in the colour tags, and the one speaker is spent.
            Assert.True(host.Until(() => host.Shown("LoudSpeakerPanel").Contains("label \"[FFFF00]大家好[-]\""), 10), host.Show());
            Assert.Equal(0, host.Server.Speakers[a]);
        }
        finally { host.Stop(); }
    }

    [Fact]
    public void J31_BonusBallLandsOnTheServersPrizeThenClearsAndRestarts()
    {
        Host host = Play.Boot();
        // DiggerChance 1, Level 2 and bricks {0,0,2} make the digger appear; slot 2 goes from 2 to
        // 1 after the first round.
        host.Server.DiggerChance = 1;
        var a = host.Server.Register("ruby", "Ruby", GameServer.Server.Md5("secret1"));
        a.Logins = 1;
        host.Server.JewelOf(a).Level = 2;
        host.Server.JewelOf(a).Bricks = new[] { 0, 0, 2 };
        try
        {
            host.Do("click Btn_Click1", "type Input_Account ruby", "type Input_Password secret1", "click Btn_Login");
            Assert.True(host.Until(() => Application.loadedLevelName == "2_Hall", 10), host.Show());
            host.Do("wait 1", "click Btn_Start");
            Assert.True(host.Until(() => Application.loadedLevelName == "3_BSFB", 10), host.Show());
            // Each round's digger breaks one brick, on the client as on the server.
            host.Do("wait 1.5", "click Btn_MakeSure");
            Assert.True(host.Until(() => host.Shown("GamePanel/Btn_MakeSure").Contains("button enabled"), 30), host.Show());
            Assert.Equal(1f, GlobalClass.GameClass.f_brickArray[2]);
            host.Do("click Btn_MakeSure");
            // The second round moves to the bonus scene 4_LZTB.
            Assert.True(host.Until(() => Application.loadedLevelName == "4_LZTB", 30), host.Show());
            // Message 108 is sent only once the player starts the search.
            Assert.DoesNotContain(host.Server.Received, r => r.Id == 108);
            host.Do("wait 1", "click Btn_BeginSearch");
            Assert.True(host.Until(() => host.Server.Received.Any(r => r.Id == 108), 15), host.Show());
            string today = host.Server.JewelOf(a).Today.ToString();
            // The ball must stop on the slot whose option equals today's winnings; if that value
            // is at index 3 of str_dragonOption, the collider hit must be "Cube3".
            int slot = System.Array.IndexOf(GlobalClass.SearchClass.str_dragonOption, today);
            Assert.Equal("Cube" + slot, GlobalClass.SearchClass.str_colliderName);
            Assert.Contains("ClearingPanel/Label_TodayScore: label \"" + today + "\"", host.Shown("ClearingPanel"));
            // Restart from the clearing panel returns to 3_BSFB.
            host.Do("click Btn_Restart");
            Assert.True(host.Until(() => Application.loadedLevelName == "3_BSFB", 10), host.Show());
        }
        finally { host.Stop(); }
    }

    [Fact]
    public void J28_MyReplayIsUploadedPlayedAndTheCommentLandsOnIt()
    {
        Host host = EnterGame(out var a, speakers: 2);
        try
        {
            // A round with groups, kept locally as the game keeps a replay (SaveDate, '&'-joined key list).
            for (int i = 0; i < 30 && host.Server.JewelOf(a).Today == 0; i++) host.Do("click Btn_MakeSure", "wait 12");
            Assert.True(host.Server.JewelOf(a).Today > 0, Play.Log.ToString());
            // Stores the round's data under its key, then lists that key with a trailing '&' under
            // the account's video-list key, so My Video shows it as item 1001.
            SaveDate.SetString(GlobalClass.GameClass.str_Game_DataBy102Key, GlobalClass.GameClass.str_Game_DataBy102Value);
            SaveDate.SetString("jadeMyVedioKey", GlobalClass.GameClass.str_Game_DataBy102Key + "&");
            // Uploads item 1001, after which the public list shows the server's win for the day.
            host.Do("click Btn_VedioGame", "wait 1", "click Tg_MyVedio", "click MyVedioPanel/Grid/1001/Btn_UpLoading", "click Btn_Up", "wait 3", "click Tg_PublicVedio");
            Assert.True(host.Until(() => host.Shown("PublicVedioPanel/Grid").Contains("获得" + host.Server.JewelOf(a).Today), 10), host.Show());
            host.Do("click PublicVedioPanel/Grid/1001/Btn_PlayVedio", "wait 1");
            // Playing sends message 183 carrying the uploaded video's server Id.
            Assert.Equal(host.Server.Videos[0].Id.ToString(), host.Server.Received.Last(r => r.Id == 183).Fields["VedioID"]);
            // Waits 15 for the replay before commenting; the comment must land on the server's
            // video.
            host.Do("wait 15", "type Input_Comment nice digging", "click Btn_Send");
            Assert.True(host.Until(() => host.Shown("CommentPanel").Contains("nice digging"), 10), host.Show());
            Assert.Equal("nice digging", host.Server.Videos[0].Comments.Single().Text);
        }
        finally { host.Stop(); }
    }

    [Fact]
    public void J29_NewPlayerGetsTheTutorialAndSkippingItEntersTheRealGame()
    {
        Host host = Play.Boot();
        var a = host.Server.Register("opal", "Opal", GameServer.Server.Md5("secret1"));
        a.Points = 5000;
        try
        {
            host.Do("click Btn_Click1", "type Input_Account opal", "type Input_Password secret1", "click Btn_Login");
            Assert.True(host.Until(() => Application.loadedLevelName == "2_Hall", 10), host.Show());
            host.Do("wait 1", "click Btn_Start");
            Assert.True(host.Until(() => Application.loadedLevelName == "3_BSFB", 10), host.Show());
            host.Do("wait 1.5");
            // An account left without logins gets the tutorial: message 188 is sent, six scripted
            // rounds are loaded and the total shows 100 instead of 5000.
            Assert.Contains(host.Server.Received, r => r.Id == 188);
            Assert.Equal(6, GlobalClass.GameClass.str_Newbie_102Data.Length);
            Assert.Contains("Label_TotalScore: label \"100\"", host.Shown("GamePanel"));
            host.Do("click Btn_MakeSure", "wait 12");
            // Tutorial rounds send no round request 102.
            Assert.DoesNotContain(host.Server.Received, r => r.Id == 102);
            host.Do("click Btn_NewBieSkip");
            // Skipping sends message 180 and shows the real 5000 points.
            Assert.True(host.Until(() => host.Server.Received.Any(r => r.Id == 180) && host.Shown("GamePanel").Contains("Label_TotalScore: label \"5000\""), 10), host.Show());
            Assert.False(GlobalClass.UserInfo.isNewbie);
        }
        finally { host.Stop(); }
    }

    [Fact]
    public void J27_TopOfTheLuckyStarListClaimsItsRewardOnce()
    {
        Host host = EnterGame(out var a, today: 3000);
        try
        {
            var amber = host.Server.Register("amber", "Amber", GameServer.Server.Md5("secret1"));
            host.Server.JewelOf(amber).Today = 5000;
            host.Do("click Btn_Ranklist", "click Toggle_Ranklist2", "wait 1");
            // The receive button starts enabled on the second list.
            Assert.Contains("Btn_Receive: button enabled", host.Shown("RanklistPanel"));
            long before = a.Points;
            host.Do("click Btn_Receive", "wait 5");
            // Claiming sends message 172 with KEY "2" and adds 2000 to the points held before.
            Assert.Equal("2", host.Server.Received.Last(r => r.Id == 172).Fields["KEY"]);
            Assert.Equal(before + 2000, a.Points);
            // After the claim, the button is disabled, so it can be claimed only once.
            Assert.True(host.Shown("RanklistPanel").Contains("Btn_Receive: button disabled"), host.Shown("RanklistPanel"));
        }
        finally { host.Stop(); }
    }

    [Fact]
    public void SaveDateReadsBackWhatItWrote()
    {
        // Clears PlayerPrefs, so the read can only match the value written here.
        PlayerPrefs.DeleteAll();
        SaveDate.SetString("jadeMyVedioKey", "120534&98765");
        Assert.Equal("120534&98765", SaveDate.GetString("jadeMyVedioKey"));
    }
}
