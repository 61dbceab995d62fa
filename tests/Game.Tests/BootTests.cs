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
            Assert.Equal(host.Server.Accounts.Count, 0);
            Assert.Equal(GlobalClass.GameInfoForConfig.CountryCodeJsonData.Count, GlobalClass.GameInfoForConfig.CountryCodeCount);
            Assert.Equal(host.Server.LineMax, GlobalClass.GameClass.LineMax);
            Assert.StartsWith("[u]", GlobalClass.GameInfoForConfig.PhoneLoginTips);
            Assert.NotNull(GameObject.Find("GlobalPanelRoot/TipsPanel"));
        }
        finally
        {
            host.Stop();
        }
    }
}
