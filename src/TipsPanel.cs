/*
 * Shows one shared tips dialog. SetTipsPanel sets the label from a caller string or a TipsEnum
 * description, picks which buttons show, and starts a ClosePanel countdown. When the countdown
 * ends, ClosePanel reads the text saved in Lb_Tips and then chains to the next tip, restarts the
 * connection, finishes registration by logging in, or hides the panel. The first time
 * GlobalClass.UserInfo.systemMsg is set, Update pins that message and later countdowns are
 * suspended. EnumUtility turns enum values into the description for the current language.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using LuaInterface;
using System;
using System.Security.Cryptography;

public class TipsPanel : MonoBehaviour
{
    GameObject Btn_Exit;
    GameObject BtnCustom;
     GameObject BtnCustomUrl;
    /// <summary>
    /// Run by the Sure button. Every SetTipsPanel call replaces it, so a call without back clears
    /// the earlier callback.
    /// </summary>
    private CallBack Myback;

    public static TipsPanel tipsPanel;
    /// <summary>
    /// Label text captured when a countdown starts; ClosePanel switches on it after the wait.
    /// </summary>
    public string Lb_Tips = null;

    /// <summary>
    /// Static, so the widgets found in Awake are shared with all code that reads TipsPanel.TipsUI.
    /// </summary>
    public static UIElement_Phone.TipsElement TipsUI = new UIElement_Phone.TipsElement();

    static UIEventListener.VoidDelegate rg;
    static Dictionary<string, int> rh;
    /// <summary>
    /// Cleared the first time a system message appears and not set back anywhere in this class, so
    /// from then on SetTipsPanel starts no countdown.
    /// </summary>
    bool bCanShowSysMsg = true;
    /// <summary>
    /// Kept so that a new tip or a system message can stop the pending countdown.
    /// </summary>
    Coroutine closeRoutine;

    private void Awake()
    {
        tipsPanel = this;

        TipsUI.TipsPanel = gameObject;
        TipsUI.Label_Tips = GameUtility.UItool.FindDeepChild<UILabel>(TipsUI.TipsPanel, "Label_Tips");
        TipsUI.Btn_TipsSure = GameUtility.UItool.FindDeepChild(TipsUI.TipsPanel, "Btn_TipsSure").gameObject;
        TipsUI.Btn_TipsCancel = GameUtility.UItool.FindDeepChild(TipsUI.TipsPanel, "Btn_TipsCancel").gameObject;
        TipsUI.Btn_Yes = GameUtility.UItool.FindDeepChild(TipsUI.TipsPanel, "Btn_Yes").gameObject;

        Btn_Exit = GameUtility.UItool.FindDeepChild(TipsUI.TipsPanel, "Btn_Exit").gameObject;
        BtnCustom = GameUtility.UItool.FindDeepChild(TipsUI.TipsPanel, "Btn_Custom").gameObject;
        BtnCustomUrl = GameUtility.UItool.FindDeepChild(TipsUI.TipsPanel, "LabelUrl").gameObject;

        UIEventListener.Get(TipsUI.Btn_TipsSure).onClick = OnBtn_TipsSureClick;
        UIEventListener.Get(TipsUI.Btn_TipsCancel).onClick = OnBtn_TipsCancelClick;
        UIEventListener.Get(TipsUI.Btn_Yes).onClick = OnBtn_YesClick;

        UIEventListener.Get(BtnCustom).onClick = OnBtn_CustomClick;
        UIEventListener.Get(BtnCustomUrl).onClick = OnBtn_CustomClickUrl;
    }

    /// <summary>
    /// Hides everything, then reopens at once with ID3003 and a 20 second countdown; ButtonState 0
    /// shows no buttons, so only ClosePanel moves it on.
    /// </summary>
    private void Start()
    {
        UIEventListener.Get(Btn_Exit).onClick =
            (GameObject o) =>
            {
                Application.Quit();
            };

        TipsUI.TipsPanel.SetActive(false);
        Btn_Exit.SetActive(false);
        BtnCustom.SetActive(false);
        SetTipsPanel(TipsEnum.ID3003, 20);
    }

    /// <summary>
    /// Stopping closeRoutine keeps a pending countdown from hiding or replacing the system message.
    /// </summary>
    void Update()
    {
        if (bCanShowSysMsg && !string.IsNullOrEmpty(GlobalClass.UserInfo.systemMsg))
        {
            bCanShowSysMsg = false;
            if (closeRoutine != null) StopCoroutine(closeRoutine);
            TipsUI.TipsPanel.SetActive(true);
            TipsUI.Label_Tips.text = GlobalClass.UserInfo.systemMsg;
        }
    }

    /// <summary>
    /// Hides first, so a callback that opens a new tip is not hidden afterwards.
    /// </summary>
    private void OnBtn_TipsSureClick(GameObject go)
    {
        TipsUI.TipsPanel.SetActive(false);

        if (Myback != null)
        {
            Myback();
        }
    }

    private void OnBtn_TipsCancelClick(GameObject go)
    {
        TipsUI.TipsPanel.SetActive(false);
    }

    private void OnBtn_YesClick(GameObject go)
    {
        SocketWork.PySocket.CloseSocket(0);
        Application.LoadLevel("1_Login");
    }

    void OnBtn_CustomClick(GameObject go)
    {
        SDKManager.callKeFu(string.Empty, string.Empty, string.Empty);
    }

    /// <summary>
    /// The URL is the text after the first full-width or ASCII colon; with no colon IndexOfAny
    /// gives -1 and Substring(0) opens the whole text.
    /// </summary>
    void OnBtn_CustomClickUrl(GameObject go)
    {
        UILabel lb = go.GetComponent<UILabel>();
        int index = lb.text.IndexOfAny(new char[] { '：', ':' });
        string url = lb.text.Substring(index + 1);
        Application.OpenURL(url);
    }

    /// <summary>
    /// Each call resets the callback and both captions, with 确定 and 取消 as defaults. Button states:
    /// -1 shows Exit and Custom, 1 shows Yes only, 2 shows Sure and Cancel, and 0 or any other
    /// value shows none. An f_time of exactly 100 means no countdown.
    /// </summary>
    public void SetTipsPanel(object _object = null, float f_time = 2, int ButtonState = 0, string label = null, CallBack back = null, string sureStr = null, string CancelStr = null)
    {
        Myback = back;
        TipsUI.TipsPanel.SetActive(true);
        if (sureStr != null)
        {
            TipsUI.Btn_TipsSure.GetComponentInChildren<UILabel>().text = sureStr;
        }
        else
        {
            TipsUI.Btn_TipsSure.GetComponentInChildren<UILabel>().text = "确定" ;
        }
        if (CancelStr != null)
        {
            TipsUI.Btn_TipsCancel.GetComponentInChildren<UILabel>().text = CancelStr;
        }
        else
        {
            TipsUI.Btn_TipsCancel.GetComponentInChildren<UILabel>().text = "取消";
        }
        
        switch (ButtonState)
        {
            // Returns early, so the label and any running countdown stay as the previous call left
            // them.
            case -1:
                TipsUI.Btn_TipsSure.SetActive(false);
                TipsUI.Btn_TipsCancel.SetActive(false);
                TipsUI.Btn_Yes.SetActive(false);

                Btn_Exit.SetActive(true);
                BtnCustom.SetActive(true);
                return;
            case 0:
                TipsUI.Btn_TipsSure.SetActive(false);
                TipsUI.Btn_TipsCancel.SetActive(false);
                TipsUI.Btn_Yes.SetActive(false);

                Btn_Exit.SetActive(false);
                BtnCustom.SetActive(false);
                break;
            case 1:
                TipsUI.Btn_Yes.SetActive(true);
                TipsUI.Btn_TipsSure.SetActive(false);
                TipsUI.Btn_TipsCancel.SetActive(false);

                Btn_Exit.SetActive(false);
                BtnCustom.SetActive(false);
                break;
            case 2:
                TipsUI.Btn_TipsSure.SetActive(true);
                TipsUI.Btn_TipsCancel.SetActive(true);
                TipsUI.Btn_Yes.SetActive(false);

                Btn_Exit.SetActive(false);
                BtnCustom.SetActive(false);
                break;
            default:
                TipsUI.Btn_TipsSure.SetActive(false);
                TipsUI.Btn_TipsCancel.SetActive(false);
                TipsUI.Btn_Yes.SetActive(false);

                Btn_Exit.SetActive(false);
                BtnCustom.SetActive(false);
                break;
        }

        if (label != null)
        {
            TipsUI.Label_Tips.text = label;
        }
        else
        {
            // If both label and _object are null, GetName yields "UNKNOWN", GetField finds no such
            // field and the caught exception also gives "UNKNOWN".
            TipsUI.Label_Tips.text = EnumUtility.GetDescription(typeof(TipsEnum), _object);
        }

        if (!bCanShowSysMsg)//如果是系统维护暂不倒数
        {
            return;
        }

        Lb_Tips = TipsUI.Label_Tips.text;

        // Only one countdown runs at a time; the old one is stopped even when f_time is 100.
        if (closeRoutine != null) StopCoroutine(closeRoutine);
        if (f_time != 100)
        {
            closeRoutine = StartCoroutine(ClosePanel(f_time));
        }
        debug.LogWarning("Label_Tips___" + Lb_Tips);
    }

    /// <summary>
    /// Each case lists both script spellings because the shown text depends on LanguageType. Trace
    /// from Start: ID3003 waits 20 s, then with no system message ID3005 shows for 2 s. Its end
    /// shows ID3004 for 20 s and calls StartConnect, and ID3004 leads back to ID3005, so the loop
    /// repeats until another tip replaces it.
    /// </summary>
    IEnumerator ClosePanel(float time)
    {
        yield return new WaitForSeconds(time);
        switch (Lb_Tips)
        {
            case "正在登录...":
            case "正在登錄...":
                SetTipsPanel(TipsEnum.ID1006, 3f);
                break;
            case "正在加载中...":
            case "正在加載中...":
                SetTipsPanel(TipsEnum.ID3002, 3f);
                break;
            case "正在连接服务器...":
            case "正在連接服務器...":
            case "正在重新连接...":
            case "正在重新連接...":
                // While a system message is set, the connecting tip stays up with no follow-up.
                if (string.IsNullOrEmpty(GlobalClass.UserInfo.systemMsg))
                {
                    SetTipsPanel(TipsEnum.ID3005, 2);
                }
                break;
            case "连接超时...":
            case "連接超時...":
                SetTipsPanel(TipsEnum.ID3004, 20);
                debug.Log("222222222222222222222");
                GameObject.Find("AndroidEvent").GetComponent<AndroidEvent>().StartConnect();
                break;
            case "申请注册中,请稍等":
            case "申請註冊中,請稍等":
                SetTipsPanel(TipsEnum.ID2008, 2);
                break;
            case "注册成功！":
            case "註冊成功！":
                // Copies the new account and the live password input into the login form and turns
                // on remember-account.
                LoginPanel.LoginUI.Input_Account.value = RegisterPanel.RegisterUI.strAccount;
                LoginPanel.LoginUI.Input_Password.value = RegisterPanel.RegisterUI.Input_LoginPassword.value;
                GlobalClass.LoginClass.isrememberAccount = true;
                LoginPanel.LoginUI.Toggle_Account.value = true;
                RegisterPanel.RegisterUI.RegisterPanel.SetActive(false);
                // Waits one more second after hiding the register panel, then runs the login
                // button handler.
                yield return new WaitForSeconds(1f);
                LoginPanel.OnBtn_LoginClick(gameObject);
                break;
            case "连接超时，请检查网络":
            case "連接超時，請檢查網絡":
                SetTipsPanel(TipsEnum.ID3004, 4);
                debug.Log("3333333333333333333333333333");
                GameObject.Find("AndroidEvent").GetComponent<AndroidEvent>().StartConnect();
                break;
            default:
                TipsUI.TipsPanel.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// ButtonState values of SetTipsPanel by name.
    /// </summary>
    public static class TipsStyle
    {
        public const int Style_0 = 0;
        public const int Style_2 = 2;
    }

    /// <summary>
    /// Each Description holds two texts split by '%'. Members without a value follow the previous
    /// one, so ID1002 is 1002 and ID3008 is 3008. ID2010 has no Description, so GetDescription
    /// shows its name.
    /// </summary>
    public enum TipsEnum
    {
        [Description("未知错误...%未知錯誤...")]
        ID1000 = 1000,
        [Description("此账号已登录%此賬號已登錄")]
        ID1001 = 1001,
        [Description("不存在此账号，请检查%不存在此賬號，請檢查")]
        ID1002,
        [Description("账号或密码错误%賬號或密碼錯誤")]
        ID1003,
        [Description("房间人数已满%房間人數已滿")]
        ID1004,
        [Description("正在登录...%正在登錄...")]
        ID1005,
        [Description("连接超时，请检查网络%連接超時，請檢查網絡")]
        ID1006,
        [Description("本账号被禁用%本賬號被禁用")]
        ID1007,
        [Description("账号或密码不能为空%賬號或密碼不能為空")]
        ID1008,
        [Description("登录平台不匹配%登錄平臺不匹配")]
        ID1009,
        [Description("连接失败，请检查网络%連接失敗，請檢查網絡")]
        ID1010,
        [Description("此IP已经登录!%此IP已經登錄!")]
        ID1011,
        [Description("本账号已在其他地方登录，\n\r如果不是本人操作，\n\r请及时修改密码。%本賬號已在其他地方登錄，\n\r如果不是本人操作，\n\r請及時修改密碼。")]
        ID1012,
        [Description("登录异常,请联系客服。%登錄異常,請聯系客服。")]
        ID1013,
        [Description("您已经在大话骰房间内，无法登录。%您已經在大話股房間內，無法登錄。")]
        ID1014,

        [Description("账号不能为空%賬號不能為空")]
        ID2001 = 2001,
        [Description("昵称不能为空%昵稱不能為空")]
        ID2002,
        [Description("登录密码不能为空%登錄密碼不能為空")]
        ID2003,
        [Description("两次输入密码不同%兩次輸入密碼不同")]
        ID2004,
        [Description("您未同意隐私政策，\r\n无法注册！%您未同意隱私政策，\r\n無法註冊！")]
        ID2005,
        [Description("账号登录错误%賬號登錄錯誤")]
        ID2006,
        [Description("申请注册中,请稍等%申請註冊中,請稍等")]
        ID2007,
        [Description("对不起，注册失败%對不起，註冊失敗")]
        ID2008,
        [Description("验证码不能为空%驗證碼不能為空")]
        ID2009,
        ID2010,


        [Description("正在加载中...%正在加載中...")]
        ID3001 = 3001,
        [Description("加载失败...%加載失敗...")]
        ID3002,
        [Description("正在连接服务器...%正在連接服務器...")]
        ID3003,
        [Description("正在重新连接...%正在重新連接...")]
        ID3004,
        [Description("连接超时...%連接超時...")]
        ID3005,
        [Description("当前人数较多,\n\r正在拼命为你加载..%當前人數較多,\n\r正在拼命為妳加載..")]
        ID3006,
        [Description("连接成功%連接成功")]
        ID3007,
        [Description("系统维护%系統維護")]
        ID3008,
    }
}

public static class EnumUtility
{
    /// <summary>
    /// Enum.GetName throws for a null value or a value of the wrong type, and that becomes
    /// "UNKNOWN"; an undefined number returns null instead.
    /// </summary>
    static string GetName(Type t, object v)//通过值得到枚举名
    {
        try
        {
            return Enum.GetName(t, v);
        }
        catch
        {
            return "UNKNOWN";
        }
    }

    /// <summary>
    /// Example: ID3007 with LanguageType "繁体中文" returns the text after '%'. Any other LanguageType,
    /// or no Description, returns the enum name. Any exception, such as a missing second part or an
    /// undefined value, returns "UNKNOWN".
    /// </summary>
    public static string GetDescription(Type t, object v)//通过值得到枚举的描述
    {
        try
        {
            System.Reflection.FieldInfo fi = t.GetField(GetName(t, v));
            DescriptionAttribute[] list = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (list.Length > 0)
            {
                string[] strDescription = list[0].Description.Split('%');
               if(GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
               {
                   return strDescription[0];
               }else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
               {
                   return strDescription[1];
               }
            
            }
            return GetName(t, v);
        }
        catch
        {
            return "UNKNOWN";
        }
    }

    public static void OPenClub()
    {
        LuaFramework.Util.CallMethod("Panel_Hall_Ctrl", "ClubBtnOnClick");
    }
}
