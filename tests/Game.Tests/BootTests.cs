using UnityEngine;
using Xunit;

public class BootTests
{
    [Fact]
    public void J1_BootFillsGlobalsConnectsAndOpensLogin()
    {
        Host host = Play.Boot();
        try
        {
            Assert.Equal("1_Login", Application.loadedLevelName);
            Assert.True(SocketWork.PySocket.IsConnect());
            Assert.Equal(4, GlobalClass.GameInfoForConfig.CountryCodeCount);
            Assert.Equal(host.Server.LineMax, GlobalClass.GameClass.LineMax);
            // The server's login tip is stored wrapped in underline tags.
            Assert.Equal("[u]" + host.Server.LoginTip + "[/u]", GlobalClass.GameInfoForConfig.PhoneLoginTips);
            Assert.StartsWith("http://share.", GlobalClass.ShareInfo.WXShareURL);
            Assert.Equal(2, AndroidEvent.PanelList.Count);
            Assert.Contains("Btn_Click0/Label: label \"手机登录\"", host.Show());
        }
        finally
        {
            host.Stop();
        }
    }
}
