// J4: the Lua layer through host's lua command.
using Xunit;

public class LuaTests
{
    [Fact]
    public void J4_LuaReadsAndSetsGameClassCallsGameManagerAndReportsErrors()
    {
        Host host = Play.Boot();
        try
        {
            // One chunk can set a field and then return it. The host prints each returned value
            // and ends the output with a newline, and the C# side sees the new value.
            Assert.Equal("7\n", host.Command("lua GlobalClass.GameClass.int_level = 7 return GlobalClass.GameClass.int_level"));
            Assert.Equal(7, GlobalClass.GameClass.int_level);
            // Several return values are joined by a tab, and enum members reach Lua as their
            // integer values.
            Assert.Equal((int)PluginsSDK.PluginsEvent.UM_PAY + "\t" + (int)UIInput.Validation.InputPhoneNumber + "\n",
                host.Command("lua return PluginsSDK.PluginsEvent.UM_PAY, UIInput.Validation.InputPhoneNumber"));
            UnityEngine.PlayerPrefs.SetString("LuaVersion", "1.0.3");
            // The instance gm is passed as the first argument.
            Assert.Equal("1.0.3\n", host.Command("lua return LuaFramework.GameManager.GetLuaVersion(gm, false)"));
            Assert.Null(LuaFramework.Util.CallMethod("Panel_Hall_Ctrl", "openChat", null));
            // A call with a missing argument comes back as text starting with "lua error: " and
            // does not throw.
            Assert.StartsWith("lua error: ", host.Command("lua LuaFramework.GameManager.GetLuaVersion(gm)"));
        }
        finally
        {
            host.Stop();
        }
    }
}
