/*
 * Covers the start screen's extras in a freshly booted host. The update panel either opens a link
 * or asks the phone to download, and it shows the progress. The tests also cover customer service
 * and language calls to the phone, the logo changing with the language, the coloured on-screen log
 * and the start event sent to the statistics server. Each test checks the recorded engine calls,
 * the UI components or the server's records.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The start's extras: update notice (J2), phone bridge (J5), logo and language (J6), the on-screen
/// log (J7) and statistics (J8).
/// </summary>
public class PlatformTests
{
    [Fact]
    public void J2_UpdateNoticeOpensTheUrlOrDownloadsAndCloseCarriesOn()
    {
        Host host = Play.Boot();
        try
        {
            // The notice and its address are set by the Lua side, which the first commit lacks.
            GlobalClass.GameInfoForConfig.UpdateURL = "@WebURL@http://update.gameserver.example/bsfb.apk";
            UpdatePanel.UpdateUI.Go_UpdatePanel.SetActive(true);
            host.Do("click UpdatePanel/Btn_Update");
            Assert.Equal("http://update.gameserver.example/bsfb.apk", Engine.OpenedUrls.Last());
            // Without the prefix, the same button asks the phone to download the file.
            GlobalClass.GameInfoForConfig.UpdateURL = "http://update.gameserver.example/bsfb.apk";
            host.Do("click UpdatePanel/Btn_Update");
            Assert.Contains(Engine.PhoneCalls, c => c.EndsWith("doDownload(http://update.gameserver.example/bsfb.apk)"));
            // A progress message of 37.9 shows as 37 in the tip, so the fraction is dropped.
            host.Do("send UpdatePanel downPercent 37.9");
            Assert.Contains("ProgressBar", host.Shown("UpdatePanel/ProgressBar"));
            Assert.Equal("下载中,已完成37%", UpdatePanel.UpdateUI.Go_ProgressBarTip.text);
            // Closing the panel hides it and leaves the game on the login scene.
            host.Do("click UpdatePanel/Btn_Close", "wait 0.5");
            Assert.False(UpdatePanel.UpdateUI.Go_UpdatePanel.activeSelf);
            Assert.Equal("1_Login", Application.loadedLevelName);
        }
        finally { host.Stop(); }
    }

    [Fact]
    public void J5_CustomerServiceAndLanguageGoThroughThePhone()
    {
        Host host = Play.Boot();
        try
        {
            // The language code is requested from the phone during boot, before any click.
            Assert.Contains(Engine.PhoneCalls, c => c.Contains("getLanguageCode"));
            host.Do("click ThirdLoginPanel/Btn_Custom");
            Assert.Contains(Engine.PhoneCalls, c => c.Contains("callKeFu"));
        }
        finally { host.Stop(); }
    }

    [Fact]
    public void J6_LogoFollowsTheLanguage()
    {
        Host host = Play.Boot();
        try
        {
            UISprite logo = host.Find("ThirdLoginPanel/Logo").GetComponent<UISprite>();
            Assert.Equal("BSFB_LHDB2", logo.spriteName);
            // The language screen is on the Lua side: it sets the language and sends the event.
            GlobalClass.GameInfoForConfig.LanguageType = "繁体中文";
            // Sending the event is enough to swap the logo's sprite.
            Singleton<EventMgr>.Instance.SendEvent("ChangeLanguageMsg");
            Assert.Equal("BSFB_LHDB_12", logo.spriteName);
        }
        finally { GlobalClass.GameInfoForConfig.LanguageType = "简体中文"; host.Stop(); }
    }

    [Fact]
    public void J7_DebugWindowShowsColouredLines()
    {
        Host host = Play.Boot();
        try
        {
            // Turning ShowLog on creates the Chat Area label that the log lines are written to.
            debug.ShowLog = true;
            host.Do("click ThirdLoginPanel/Btn_Custom");
            // Normal lines are wrapped in black colour tags.
            Assert.Contains("[000000]callKeFu data= [-]", host.Find("Chat Area").GetComponent<UILabel>().text);
            debug.LogError("boom");
            // Errors are wrapped in red.
            Assert.Contains("[FF0000]boom[-]", host.Find("Chat Area").GetComponent<UILabel>().text);
            debug.ShowLog = false;
            // With the window off, the Chat Area object no longer exists, and Find throws.
            Assert.Throws<System.ArgumentException>(() => host.Find("Chat Area"));
        }
        finally { debug.ShowLog = false; host.Stop(); }
    }

    [Fact]
    public void J8_StartIsCountedByTheStatisticsServer()
    {
        Host host = Play.Boot();
        try
        {
            // The start event reaches the statistics server asynchronously, so this waits for an
            // "activate" point.
            Assert.True(host.Until(() => host.Server.Stats.Any(s => s["topic"].ToString() == "activate"), 5));
            LitJson.JsonData point = host.Server.Stats.First(s => s["topic"].ToString() == "activate");
            // The point carries the device's unique identifier.
            Assert.Equal(SystemInfo.deviceUniqueIdentifier, point["deviceID"].ToString());
        }
        finally { host.Stop(); }
    }
}
