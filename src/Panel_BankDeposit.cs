/*
 * Drives the bank deposit dialog. On Show it asks the bank server for the user's balances. Each
 * EnterBank or Deposit reply is parsed as JSON, its bank and wallet points are copied into the
 * shared GlobalClass.Bank state, and the balances are shown formatted. The amount to deposit lives
 * in the PassWord item, filled either by the all-money button from the wallet label or by the
 * numeric input panel's callback. Confirming through a dialog sends the Deposit request, and a
 * successful reply closes the window after a one-second timer; the draw toggle instead hides this
 * panel and shows Panel_BankDrawMoney in the same window.
 */
using Client.UIScript;
using UnityEngine;
using System;
using System.Linq;
using DiceGame;

public class Panel_BankDeposit : Client.UIScript.UIPanel
{
    /// <summary>
    /// Filled by View.AssignAssetsInChildren in the constructor. In this panel PassWord holds the
    /// deposit amount text that OkBtnHandler sends, while UsedPoints and ProtectPoints show the
    /// wallet and bank balances.
    /// </summary>
    public class UIInfo
    {
        public UIItem Input;
        public UIItem ProtectPoints;
        public UIItem UsedPoints;
        public UIItem PassWord;
        public GameObject Label_PassError;

        public GameObject Anchor;
        public GameObject BGShade;
        public GameObject Tips;
    }

    private UIInfo uiInfo = new UIInfo();

    /// <summary>
    /// The click listener compares the clicked GameObject's name against these constants, and the
    /// switch has no default, so a button whose name matches none of them is ignored.
    /// </summary>
    struct Button
    {
        public const string DrawToggle = "DrawToggle";
        public const string AllMoneyBtn = "AllMoneyBtn";
        public const string OKBtn = "OKBtn";
        public const string Input = "Input";
        public const string CloseBtn = "CloseBtn";
    }

#region Init
    public Panel_BankDeposit(UIBaseWindow window, string path = "")
        : base(window, path)
    {
        View.AssignAssetsInChildren(uiInfo);
        View.SetOnClickListener(
            delegate(GameObject btn)
            {
                switch (btn.name)
                {
                    case Button.AllMoneyBtn:
                        AllMoneyBtnHandler();
                        break;
                    case Button.DrawToggle:
                        DrawToggleHandler();
                        break;
                    case Button.OKBtn:
                        OkBtnHandler();
                        break;
                    case Button.Input:
                        InputBtnHandler();
                        break;
                    case Button.CloseBtn:
                        DestroyPanel();
                        break;
                }
            }
        );
        // Clicking the background shade only hides the Tips object, and does nothing when Tips is
        // already hidden.
        UIEventListener.Get(uiInfo.BGShade).onClick = delegate(GameObject go)
        {
            if (uiInfo.Tips.activeSelf)
            {
                uiInfo.Tips.SetActive(false);
            }
        };
        // The lock label starts hidden; EnterBankMsgReply turns it on when the reply's isLock is
        // "1".
        uiInfo.Label_PassError.SetActive(false);
    }

    protected override void RegisterListen()
    {
        // Event names are the numeric MainID values as strings, the same ids HandleEvent casts
        // back to MainID_BankSvr.
        Singleton<EventMgr>.Instance.AddListener(this, ((int)MainID_BankSvr.EnterBank).ToString());
        Singleton<EventMgr>.Instance.AddListener(this, ((int)MainID_BankSvr.Deposit).ToString());
    }

    protected override void RemoveListen()
    {
        // Skipped when no EventMgr instance exists, so removal during teardown does not depend on
        // one.
        if (Singleton<EventMgr>.HaveInstance())
        {
            Singleton<EventMgr>.Instance.RemoveListener(this, ((int)MainID_BankSvr.EnterBank).ToString());
            Singleton<EventMgr>.Instance.RemoveListener(this, ((int)MainID_BankSvr.Deposit).ToString());
        }
    }

    public override bool HandleEvent(string eventName, object eventData1 = null, object eventData2 = null, object eventData3 = null)
    {
        // Every event this panel listens to must carry a SocketClass.MessageStruct in eventData1
        // whose Data bytes are JSON text; the cast and parse run before the MainID switch.
        SocketClass.MessageStruct msgStruct = (SocketClass.MessageStruct)eventData1;
        string msg = ComClass.ByteToString(msgStruct.Data);

        debug.Log(GetType().Name + ": " + msg);

        LitJson.JsonData jsonData = LitJson.JsonMapper.ToObject(msg);
        int code = Int32.Parse(jsonData["code"].ToString());
        
        switch ((MainID_BankSvr)msgStruct.MainID)
        {
            case MainID_BankSvr.EnterBank:
                {
                    EnterBankMsgReply(jsonData);
                }
                break;
            case MainID_BankSvr.Deposit:
                {
                    DepositMsgReply(jsonData);
                }
                break;
        }

        return false;
    }

    private void EnterBankMsgReply(LitJson.JsonData jsonData)
    {
        // Only ret "1" and "0" are handled; any other value leaves state and UI unchanged.
        string ret = jsonData["ret"].ToString();
        if (ret == "1")
        {
            // bPoint goes to BankPoints and aPoint to WalletPoints as Int64. AllMoneyBtnHandler
            // and InputBtnHandler later test WalletPoints for zero, and the raw strings are
            // formatted for the labels.
            string bankPoints = jsonData["info"]["bPoint"].ToString();
            GlobalClass.Bank.BankPoints = Int64.Parse(bankPoints);

            string usedPoints = jsonData["info"]["aPoint"].ToString();
            GlobalClass.Bank.WalletPoints = Int64.Parse(usedPoints);

            string isLock = jsonData["info"]["isLock"].ToString();
            if (isLock == "1")
            {
                GlobalClass.Bank.bLock = true;
                uiInfo.Label_PassError.SetActive(true);
            }
            else
            {
                GlobalClass.Bank.bLock = false;
                uiInfo.Label_PassError.SetActive(false);
            }

            debug.Log("bankPoints:" + bankPoints + " usedPoints:" + usedPoints + " isLock: " + isLock);
            SetBankPoints(bankPoints);
            SetWalletPoints(usedPoints);
        }
        else if (ret == "0")
        {
            string reason = jsonData["info"]["reasonType"].ToString();
            string msg = BankMsgTips.GetDescription(reason);

            Panel_DialogBox dialogPanel = null;
            dialogPanel = Window.GetUIPanel<Panel_DialogBox>();
            // Reason "1001" gets a dialog whose callback destroys the whole window; other reasons
            // get a plain tip.
            if (reason == "1001")
            {
                dialogPanel.SetTipsPanel(null, msg, 0, 1, (obj) => { UIMgr.GetInstance().DestroyWindow(Window); });
            }
            else
            {
                dialogPanel.SetTipsPanel(null, msg, 2);
            }
        }
    }

    private void DepositMsgReply(LitJson.JsonData jsonData)
    {
        string ret = jsonData["ret"].ToString();
        if (ret == "1")
        {
            string bankPoints = jsonData["info"]["bPoint"].ToString();
            GlobalClass.Bank.BankPoints = Int64.Parse(bankPoints);

            string usedPoints = jsonData["info"]["aPoint"].ToString();
            GlobalClass.Bank.WalletPoints = Int64.Parse(usedPoints);

            debug.Log("bankPoints:" + bankPoints + " usedPoints:" + usedPoints);

            JsonEvent.SendJsonMsg(113);
            SetBankPoints(bankPoints);
            SetWalletPoints(usedPoints);

            Panel_DialogBox dialogPanel = Window.GetUIPanel<Panel_DialogBox>();
            dialogPanel.SetTipsPanel(null, "存入成功！", (int)Panel_DialogBox.NumBtn.OK);

            // The panel closes one second after the success tip appears, through DestroyPanel's
            // shrink tween.
            Singleton<TimerMgr>.Instance.AddTimer(1f, DestroyPanel);
        }
        else if (ret == "0")
        {
            string reason = jsonData["info"]["reasonType"].ToString();
            string msg = BankMsgTips.GetDescription(reason);

            Panel_DialogBox dialogPanel = Window.GetUIPanel<Panel_DialogBox>();
            dialogPanel.SetTipsPanel(null, msg, 2);
        }
    }
#endregion

#region UIMethod
    public override void Show()
    {
        base.Show();

        // Clears the amount left from a previous visit before requesting fresh balances; the reply
        // arrives later through HandleEvent.
        uiInfo.PassWord.text = string.Empty;
        debug.Log("2001--userID: " + GlobalClass.UserInfo.str_UserID);
        JsonEvent.getInstance().SendJsonMsg("userid", GlobalClass.UserInfo.str_UserID, (int)MainID_BankSvr.EnterBank);
    }

    /// <summary>
    /// Shrinks Anchor from full to half scale over 0.1 seconds and destroys the window when the
    /// tween finishes. onFinished is cleared first so repeated closes do not stack DestroyWindow
    /// callbacks, and ResetToBeginning restarts the tween from its 'from' value. Without an Anchor
    /// or a TweenScale the window is destroyed at once.
    /// </summary>
    private void DestroyPanel()
    {
        if (uiInfo.Anchor != null)
        {
            TweenScale scaleTween = uiInfo.Anchor.GetComponent<TweenScale>();
            if (scaleTween != null)
            {
                scaleTween.from = Vector3.one;
                scaleTween.to = new Vector3(0.5f, 0.5f, 1f);
                scaleTween.duration = 0.1f;
                scaleTween.onFinished.Clear();
                scaleTween.onFinished.Add(new EventDelegate(DestroyWindow));
                scaleTween.ResetToBeginning();
                scaleTween.Play();
            }
            else
            {
                DestroyWindow();
            }
        }
        else
        {
            DestroyWindow();
        }
    }

    private void DestroyWindow()
    {
        UIMgr.GetInstance().DestroyWindow(Window);
    }

    private void AllMoneyBtnHandler()
    {
        debug.Log("AllMoneyBtnHandler");

        // WalletPoints comes from the last server reply, so before any reply arrives this check
        // uses whatever GlobalClass.Bank already held.
        if (GlobalClass.Bank.WalletPoints == 0)
        {
            Panel_DialogBox dialogPanel = Window.GetUIPanel<Panel_DialogBox>();
            dialogPanel.SetTipsPanel(null, "钱包点数为0，无法存入！", (int)Panel_DialogBox.NumBtn.OK);
            return;
        }
        // Copies the comma-formatted wallet text as the deposit amount; OkBtnHandler converts it
        // back with ConventNumStr.
        uiInfo.PassWord.text = uiInfo.UsedPoints.text;
    }

    private void DrawToggleHandler()
    {
        debug.Log("DrawToggleHandler");
        
        Hide();
        Window.GetUIPanel<Panel_BankDrawMoney>().Show();
    }

    private void OkBtnHandler()
    {
        debug.Log("OkBtnHandler");

        // The amount is converted and captured here, so the request sent from the confirm dialog
        // uses the text as it was at click time, even if the field changes while the dialog is
        // open.
        string point = ComClass.ConventNumStr(uiInfo.PassWord.text);
        Panel_DialogBox dialogPanel = null;

        if (string.IsNullOrEmpty(point))
        {
            dialogPanel = Window.GetUIPanel<Panel_DialogBox>();
            dialogPanel.SetTipsPanel(null, "存入点数不能为空", (int)Panel_DialogBox.NumBtn.OK);
            return;
        }

        dialogPanel = Window.GetUIPanel<Panel_DialogBox>();
        // The Deposit request is sent only from this dialog callback.
        dialogPanel.SetTipsPanel(null, "确定存入？", 0, 2,
            (obj) =>
            {
                JsonEvent.getInstance().SendJsonMsg("userid", "point", GlobalClass.UserInfo.str_UserID, point,
                    (int)MainID_BankSvr.Deposit);
            }, null
        );
    }


    private void InputBtnHandler()
    {
        if (GlobalClass.Bank.WalletPoints == 0)
        {
            Panel_DialogBox dialogPanel = Window.GetUIPanel<Panel_DialogBox>();
            dialogPanel.SetTipsPanel(null, "钱包点数为0，无法存入！", (int)Panel_DialogBox.NumBtn.OK);
            return;
        }
        Panel_BankInputNum numPanel = Window.GetUIPanel<Panel_BankInputNum>();
        // Opens the numeric input panel with the current amount; the entered value comes back
        // through GetInputValueCallBack.
        numPanel.Show(uiInfo.PassWord.text, GetInputValueCallBack, Panel_BankInputNum.InputType.Deposit);
    }

    private void SetWalletPoints(string points)
    {
        // Formats the server's point string for display.
        uiInfo.UsedPoints.text = ComClass.ConventCommaStr(points);
    }

    private void SetBankPoints(string points)
    {
        uiInfo.ProtectPoints.text = ComClass.ConventCommaStr(points);
    }

    private void GetInputValueCallBack(object points)
    {
        // points must be a string; it is comma-formatted before being stored in the amount field,
        // keeping the same form OkBtnHandler expects.
        string pointsStr = (string)points;
        uiInfo.PassWord.text = ComClass.ConventCommaStr(pointsStr);
    }

#endregion
}
