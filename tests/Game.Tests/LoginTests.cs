/*
 * Plays the login scene as a player would: each test clicks and types into named panels, waits
 * with Until for a tip, the scene or the server to change, and then checks the server's accounts
 * and codes, PlayerPrefs and GlobalClass.UserInfo. Each test gets its own host from Play.Boot or
 * Play.InHall and stops it in finally, so the server, data folder and log start fresh every time.
 * Play's assembly attribute runs the tests one at a time, which matters because they read shared
 * statics such as Application.loadedLevelName and SocketWork.PySocket. RegisterByPhone and Tip are
 * helpers shared by several tests.
 */
using UnityEngine;
using Xunit;

public class LoginTests
{
    /// <summary>
    /// Registers a new player by phone from the login-method screen; the code comes from the stand-in.
    /// </summary>
    static void RegisterByPhone(Host host, string phone, string password)
    {
        // Btn_Click0 opens the phone panel and Btn_Register opens its form; asking for a code
        // makes the server record one for this number.
        host.Do("click Btn_Click0", "click PhoneLoginPanel/Btn_Register",
            "type Input_PhoneNum_Register " + phone, "click Btn_GetCode_Register");
        // The code request is answered asynchronously, so this waits until the server has recorded
        // a code for the number before the code is read back and typed.
        host.Until(() => host.Server.LastCode(phone) != null, 5);
        // The same password goes into both fields so the form's match check passes; the closing
        // wait gives the register reply time to arrive before the caller waits for the hall.
        host.Do("type Input_RegCode_Register " + host.Server.LastCode(phone),
            "type Input_PSW_Register " + password, "type Input_PSWSure_Register " + password,
            "click Btn_Sure_Register", "wait 2");
    }

    /// <summary>
    /// Returns the show lines for the tips label, joined by newlines, or an empty string when no
    /// tips panel is up, which lets tests assert that no tip is shown.
    /// </summary>
    private static string Tip(Host host)
    {
        return host.Shown("TipsPanel(Clone)/Label_Tips");
    }

    [Fact]
    public void J9_J10_AccountLoginRemembersTheAccountAndRefusesEmptyFields()
    {
        Host host = Play.Boot();
        try
        {
            // The account is created directly on the server with the MD5 of the password, which is
            // also how J12 finds the password stored after registering through the client.
            host.Server.Register("bob", "Bobby", GameServer.Server.Md5("pw1234"));
            // In the default edition, slot 1 on the login-method screen is account login.
            Assert.Contains("Btn_Click1/Label: label \"账号登录\"", host.Show());
            // The password is left empty, so the form refuses the login and shows the tip at once,
            // without waiting for a server reply.
            host.Do("click Btn_Click1", "type LoginPanel/Input_Account bob", "click LoginPanel/Btn_Login");
            Assert.Contains("账号或密码不能为空", Tip(host));
            host.Do("type LoginPanel/Input_Password wrong1", "click LoginPanel/Btn_Login");
            // A wrong password does reach the server, so the refusal tip arrives asynchronously
            // and needs Until.
            Assert.True(host.Until(() => Tip(host).Contains("密码错误"), 5));
            // Toggle_Account is switched on before this login, and the PlayerPrefs check at the
            // end shows that the account name was saved.
            host.Do("click Toggle_Account", "type LoginPanel/Input_Password pw1234", "click LoginPanel/Btn_Login", "wait 1");
            Assert.True(host.Until(() => Application.loadedLevelName == "2_Hall", 10));
            // The nickname comes from the server's record ("Bobby"), not from the typed account
            // ("bob").
            Assert.Equal("Bobby", GlobalClass.UserInfo.str_UserNickname);
            Assert.Equal("bob", PlayerPrefs.GetString("account"));
        }
        finally
        {
            host.Stop();
        }
    }

    [Fact]
    public void J11_PhoneLoginThenAutoLoginWithTheSavedKeys()
    {
        Host host = Play.Boot();
        Host again = null;
        try
        {
            // The phone number is both the account name and the fourth registration argument, so
            // this account can log in through the phone form.
            host.Server.Register("13900002222", null, GameServer.Server.Md5("abc123"), "13900002222");
            // The phone form takes the password in its Input_RegCode field.
            host.Do("click Btn_Click0", "type PhoneLoginPanel/Input_PhoneNum 13900002222",
                "type PhoneLoginPanel/Input_RegCode abc123", "click Btn_Login_Phone", "wait 1");
            Assert.True(host.Until(() => Application.loadedLevelName == "2_Hall", 10));
            // A successful phone login stores needAutoLogin as "1"; the second host relies on it.
            Assert.Equal("1", PlayerPrefs.GetString("needAutoLogin"));
            // The first client's socket is closed so that only the second host talks to the server
            // from here on.
            SocketWork.PySocket.CloseSocket(DisType.Disconnect);

            // The second host points at the same server ports and the same persistent root, so it
            // reads the PlayerPrefs and keys the first run saved.
            again = new Host("127.0.0.1:" + host.Server.TcpPort, "http://127.0.0.1:" + host.Server.HttpPort, UnityEngine.Engine.PersistentRoot);
            again.Start();
            // Nothing is typed here, so reaching the hall shows that the login came from the saved
            // keys.
            again.Do("click Btn_Click0");
            Assert.True(again.Until(() => Application.loadedLevelName == "2_Hall", 10));
            Assert.Equal(host.Server.Find("13900002222").Id.ToString(), GlobalClass.UserInfo.str_UserID);
        }
        finally
        {
            host.Stop();
            // again stays null if anything fails before it is created, so it is only stopped when
            // it exists.
            if (again != null) again.Stop();
        }
    }

    [Fact]
    public void J12_PhoneRegistrationChecksThePasswordRulesAndLogsIn()
    {
        Host host = Play.Boot();
        try
        {
            // The two passwords differ (abcdef and abcdeg), and the mismatch check fails before
            // the dummy code "1" matters.
            host.Do("click Btn_Click0", "click PhoneLoginPanel/Btn_Register", "type Input_PhoneNum_Register 13800001111",
                "type Input_RegCode_Register 1", "type Input_PSW_Register abcdef", "type Input_PSWSure_Register abcdeg",
                "click Btn_Sure_Register");
            Assert.Contains("两次输入密码不同", Tip(host));
            // The passwords now match but contain only letters, so the letters-and-digits rule is
            // the next check to fail.
            host.Do("type Input_PSWSure_Register abcdef", "click Btn_Sure_Register");
            Assert.Contains("密码必须包含字母和数字!", Tip(host));
            // Closes the form and returns to the login-method screen, which is where
            // RegisterByPhone expects to start.
            host.Do("click Btn_Close_Register", "click PhoneLoginPanel/Btn_Other_Phone");

            // abc123 mixes letters and digits, so this registration passes both checks and logs
            // in.
            RegisterByPhone(host, "13800001111", "abc123");
            Assert.True(host.Until(() => Application.loadedLevelName == "2_Hall", 10));
            GameServer.Account account = host.Server.Find("13800001111");
            Assert.Equal(account.Id.ToString(), GlobalClass.UserInfo.str_UserID);
            // The server keeps the MD5 of the chosen password.
            Assert.Equal(GameServer.Server.Md5("abc123"), account.Pwd);
        }
        finally
        {
            host.Stop();
        }
    }

    [Fact]
    public void J13_FindPasswordWithTheSmsCode()
    {
        Host host = Play.Boot();
        try
        {
            host.Server.Register("13700003333", null, GameServer.Server.Md5("old111"), "13700003333");
            // Opens the find-password form from the phone panel and asks for an SMS code for the
            // registered number.
            host.Do("click Btn_Click0", "click Btn_CodeFind_Phone", "type Input_PhoneNum_CodeFind 13700003333",
                "click Btn_GetCode_CodeFind");
            Assert.True(host.Until(() => host.Server.LastCode("13700003333") != null, 5));
            // The code the server recorded is typed back together with the new password, entered
            // twice.
            host.Do("type Input_RegCode_CodeFind " + host.Server.LastCode("13700003333"),
                "type Input_PSW_CodeFind new222", "type Input_PSWSure_CodeFind new222", "click Btn_Sure_CodeFind");
            Assert.True(host.Until(() => Tip(host).Contains("修改密码成功!"), 5));
            // The stored hash changes from that of old111 to that of new222.
            Assert.Equal(GameServer.Server.Md5("new222"), host.Server.Find("13700003333").Pwd);
        }
        finally
        {
            host.Stop();
        }
    }

    [Fact]
    public void J14_OldRegistrationFormRegistersOnTheWebService()
    {
        Host host = Play.Boot();
        try
        {
            // The confirmation differs from the password by its last digit, so the form stops at
            // the mismatch tip.
            host.Do("click Btn_Click1", "click LoginPanel/Btn_Register", "type RegisterPanelOld/Input_Account carol",
                "type RegisterPanelOld/Input_Nickname Caro", "type RegisterPanelOld/Input_LoginPassword pw9999",
                "type RegisterPanelOld/Input_ConfirmPassword pw9998", "click RegisterPanelOld/Btn_RegisterComplete");
            Assert.Contains("两次输入密码不同", Tip(host));
            host.Do("type RegisterPanelOld/Input_ConfirmPassword pw9999", "click RegisterPanelOld/Btn_RegisterComplete");
            // Both conditions are waited for together, because the account appears on the server
            // and the success tip appears at different moments.
            Assert.True(host.Until(() => host.Server.Find("carol") != null && Tip(host).Contains("注册成功"), 5));
            Assert.Equal("Caro", host.Server.Find("carol").Nick);
        }
        finally
        {
            host.Stop();
        }
    }

    [Fact]
    public void J15_J16_GuestLoginGoesThroughThirdLoginIntoTheHall()
    {
        // An edition whose login screen has the guest button: slot 1 takes setting 2.
        Host host = Play.Boot(() =>
        {
            // These settings are made inside configure, which Boot runs before host.Start, so the
            // login screen is built with the guest button.
            GlobalClass.GameInfoForConfig.ButtonType = 0x000201;
            GlobalClass.GameInfoForConfig.LoginWay = 3;
        });
        try
        {
            Assert.Contains("Btn_Click1/Label: label \"游客登录\"", host.Show());
            host.Do("click Btn_Click1", "click Btn_AnonymousSure", "wait 1");
            Assert.True(host.Until(() => Application.loadedLevelName == "2_Hall", 10));
            // Nothing is registered beforehand, so the only server account is the one the guest
            // login created.
            Assert.Equal(host.Server.Accounts[0].Id.ToString(), GlobalClass.UserInfo.str_UserID);
        }
        finally
        {
            host.Stop();
        }
    }

    [Fact]
    public void J3_DroppedConnectionShowsTheDialogAndReconnectsFromLogin()
    {
        Host host = Play.Boot();
        try
        {
            host.Server.Register("dan", "Dan", GameServer.Server.Md5("pw1234"));
            // A normal account login, so that the drop happens in the hall.
            host.Do("click Btn_Click1", "type LoginPanel/Input_Account dan", "type LoginPanel/Input_Password pw1234",
                "click LoginPanel/Btn_Login", "wait 1");
            Assert.True(host.Until(() => Application.loadedLevelName == "2_Hall", 10));
            // Closing with DisType.Exception shows the reconnect dialog. J11 closes with
            // DisType.Disconnect instead.
            SocketWork.PySocket.CloseSocket(DisType.Exception);
            Assert.True(host.Until(() => host.Show().Contains("您已断线，需要重新登录!"), 5));
            host.Do("click Panel_DialogBox/Btn_Yes", "wait 0.5");
            Assert.True(host.Until(() => Application.loadedLevelName == "1_Login", 10));
            Assert.True(host.Until(() => SocketWork.PySocket.IsConnect(), 5));
            // Waiting ten seconds after the reconnect checks that no late tip turns up on the
            // login screen.
            host.Wait(10f);
            Assert.Equal("", Tip(host));
            // Split returns one more piece than there are matches: two "socket connected" lines
            // (the boot connection and the reconnect) give three pieces, so the count is 2.
            Assert.Equal(2, Play.Log.ToString().Split("socket connected").Length - 1);

            // A login that gets no answer times out, and the tips walk on to a reconnect.
            SocketWork.PySocket.CloseSocket(DisType.Exception);
            // The socket is closed at this point, so the phone login is sent without a connection
            // and gets no answer.
            host.Do("click Btn_Click0", "type PhoneLoginPanel/Input_PhoneNum 13600004444",
                "type PhoneLoginPanel/Input_RegCode pw1234", "click Btn_Login_Phone");
            Assert.Contains("正在登录...", Tip(host));
            // Waiting just past five seconds lets the login time out.
            host.Wait(5.2f);
            Assert.Contains("连接超时，请检查网络", Tip(host));
            // Right after the timeout the socket is still down, and the reconnect then follows
            // within the next five.
            Assert.False(SocketWork.PySocket.IsConnect());
            Assert.True(host.Until(() => SocketWork.PySocket.IsConnect(), 5));
        }
        finally
        {
            host.Stop();
        }
    }

    [Fact]
    public void J9_J16_PlatformLoginSignsInOnThePhoneAndOpensTheHall()
    {
        // An edition whose login screen has the platform button: slot 1 takes setting 3.
        Host host = Play.Boot(() =>
        {
            GlobalClass.GameInfoForConfig.ButtonType = 0x000301;
            GlobalClass.GameInfoForConfig.LoginWay = 3;
        });
        try
        {
            Assert.Contains("Btn_Click1/Label: label \"平台登录\"", host.Show());
            // A single click with no typing is the whole platform login.
            host.Do("click Btn_Click1", "wait 1");
            // The game log is passed as the failure message so that a failed run shows what the
            // client did.
            Assert.True(host.Until(() => Application.loadedLevelName == "2_Hall", 10), Play.Log.ToString());
            // The logged-in account is found by its user id, and its OpenId carries the prefix
            // that platform login gives it.
            Assert.StartsWith("3001-", host.Server.Accounts.Find(a => a.Id.ToString() == GlobalClass.UserInfo.str_UserID).OpenId);
        }
        finally
        {
            host.Stop();
        }
    }

    [Fact]
    public void J12_AfterARefusedCodeTheNextOneCountsDown()
    {
        Host host = Play.Boot();
        try
        {
            // "123" is rejected as a phone number, so no code is sent for it.
            host.Do("click Btn_Click0", "click PhoneLoginPanel/Btn_Register", "type Input_PhoneNum_Register 123", "click Btn_GetCode_Register");
            Assert.True(host.Until(() => Tip(host).Contains("手机号码格式不正确"), 5));
            // A valid number sent right after the refusal gets a code, and its countdown starts.
            host.Do("type Input_PhoneNum_Register 13800002222", "click Btn_GetCode_Register");
            Assert.True(host.Until(() => host.Server.LastCode("13800002222") != null, 5));
            // After just over one second the button is disabled and its label shows the countdown
            // value asserted below.
            host.Wait(1.1f);
            Assert.Contains("Btn_GetCode_Register: button disabled", host.Show());
            Assert.Contains("Label_46: label \"重发(59)\"", host.Show());
        }
        finally
        {
            host.Stop();
        }
    }

    [Fact]
    public void J3_EachDropInOneLaunchShowsTheDialogAndLeadsBackToTheHall()
    {
        // InHall registers fay with the password secret1, which is what the re-login below types.
        Host host = Play.InHall("fay", "Fay", out _);
        try
        {
            // Two drops in one launch show that the dialog and the way back still work after the
            // first reconnect.
            for (int drop = 0; drop < 2; drop++)
            {
                SocketWork.PySocket.CloseSocket(DisType.Exception);
                Assert.True(host.Until(() => host.Show().Contains("您已断线，需要重新登录!"), 5));
                host.Do("click Panel_DialogBox/Btn_Yes", "wait 0.5");
                Assert.True(host.Until(() => Application.loadedLevelName == "1_Login" && SocketWork.PySocket.IsConnect(), 10));
                // Clicking Yes removes the dialog, so it is not left over on the login screen.
                Assert.DoesNotContain("您已断线", host.Show());
                host.Do("click Btn_Click1", "type LoginPanel/Input_Account fay", "type LoginPanel/Input_Password secret1", "click LoginPanel/Btn_Login");
                Assert.True(host.Until(() => Application.loadedLevelName == "2_Hall", 10));
                // Letting the hall settle before the next drop keeps the two rounds apart.
                host.Wait(0.5f);
            }
        }
        finally
        {
            host.Stop();
        }
    }

    [Fact]
    public void J14_QuickRegistrationShowsItsCardInTheHall()
    {
        // registerNeedBind is set before start, which switches the account form's register button
        // to the quick form with a captcha.
        Host host = Play.Boot(() => GlobalClass.GameInfoForConfig.registerNeedBind = 1);
        try
        {
            // The phone number is the account, and Btn_captcha makes the server record a code for
            // it.
            host.Do("click Btn_Click1", "click LoginPanel/Btn_Register", "type RegisterPanel/Input_Account 13500005555", "click RegisterPanel/Btn_captcha");
            Assert.True(host.Until(() => host.Server.LastCode("13500005555") != null, 5));
            host.Do("type RegisterPanel/Input_captcha " + host.Server.LastCode("13500005555"), "type RegisterPanel/Input_LoginPassword abc123",
                "click RegisterPanel/Btn_RegisterComplete");
            Assert.True(host.Until(() => Tip(host).Contains("注册成功！"), 5));
            host.Do("click RegisterPanel/Btn_CloseRegister", "type LoginPanel/Input_Account 13500005555", "type LoginPanel/Input_Password abc123", "click LoginPanel/Btn_Login");
            Assert.True(host.Until(() => Application.loadedLevelName == "2_Hall", 10));
            // After login the hall shows the quickRegister card with the new account.
            Assert.Contains("Label_Username: label \"账号：13500005555\"", host.Shown("quickRegister"));
            host.Do("click quickRegister/Btn_savePic", "wait 0.1");
            Assert.True(System.IO.File.Exists(Application.persistentDataPath + "/RegPic.png"));
            // Saving the picture writes RegPic.png and closes the card, so nothing under
            // quickRegister is shown any more.
            Assert.Equal("", host.Shown("quickRegister"));
        }
        finally
        {
            host.Stop();
        }
    }

    [Fact]
    public void J3_TheBackKeyInTheHallOpensTheQuitPanelWhoseQuitLeaves()
    {
        Host host = Play.InHall("dan", "Dan", out GameServer.Account dan);
        try
        {
            Assert.DoesNotContain("QuitPanel", host.Show());
            // In the hall, Escape opens the quit panel.
            host.Do("key Escape");
            Assert.Contains("QuitPanel(Clone)/Btn_Quit: tap", host.Show());
            // A second Escape closes the panel again, so the key toggles it.
            host.Do("key Escape");
            Assert.DoesNotContain("QuitPanel", host.Show());
            // The panel is reopened, and its quit button calls the engine's quit.
            host.Do("key Escape", "click Btn_Quit");
            Assert.True(Engine.QuitCalled);
        }
        finally
        {
            host.Stop();
        }
    }
}
