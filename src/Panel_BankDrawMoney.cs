/*
 * Drives the bank withdrawal dialog. Show or ShowOnly request balances from the bank server, and
 * EnterBank and DrawMoney replies update GlobalClass.Bank, the balance labels, and the lock and
 * password-change hints. The amount in InputPoints' Num label and the password field are
 * validated, then a confirm dialog sends the DrawMoney request with the password passed through
 * ToMD5. The remember checkbox and password text are kept in GlobalClass.Bank.BankCode as a flag
 * and a value joined by '%'. That value is read back on each show and written on Hide and on
 * close, and a separate ResetBankCode event opens the reset-code panel while this one is visible.
 */
using Client.UIScript;
using System;
using UnityEngine;
using System.Text;
using DiceGame;

public class Panel_BankDrawMoney : Client.UIScript.UIPanel
{
    /// <summary>
    /// Filled by View.AssignAssetsInChildren. InputPoints is a GameObject whose child named Num
    /// holds the amount label, and that child is looked up by name wherever the amount is read or
    /// written.
    /// </summary>
    public class UIInfo
    {
        public UIItem InputPassWord;
        public GameObject InputPoints;
        public GameObject HelpTips;
        public GameObject Tips;
        public GameObject BG;

        public UIItem ProtectPoints;
        public UIItem UsedPoints;

        public GameObject BottomInfo;
        public GameObject Label_PassError;

        public UIItem Checkbox_Rember;
        public GameObject DepositToggle;

        public GameObject PasteBtn;
        public GameObject PasteBtn2;

        public GameObject Label_Tips;
    }

    private UIInfo uiInfo = new UIInfo();

    /// <summary>
    /// Matched against clicked object names; an unmatched click falls through the switch with no
    /// effect.
    /// </summary>
    struct Button
    {
        public const string OKBtn = "OKBtn";
        public const string ModifyPassWordBtn = "ModifyPassWordBtn";
        public const string AllMoneyBtn = "AllMoneyBtn";
        public const string HelpBtn = "HelpBtn";
        public const string DepositToggle = "DepositToggle";
        public const string CloseBtn = "CloseBtn";

        public const string InputPoints = "InputPoints";
    }

#region Init
    public Panel_BankDrawMoney(UIBaseWindow window, string path = "")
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
                    case Button.CloseBtn:
                        CloseWin();
                        break;
                    case Button.DepositToggle:
                        Hide();
                        Window.GetUIPanel<Panel_BankDeposit>().Show();
                        break;
                    case Button.HelpBtn:
                        HelpBtnHandler();
                        break;
                    case Button.InputPoints:
                        InputPointsHandler();
                        break;
                    case Button.ModifyPassWordBtn:
                        window.GetUIPanel<Panel_BankModifyCode>().Show();
                        break;
                    case Button.OKBtn:
                        OkBtnHandler();
                        break;
                }
            }
        );
        // Tips starts hidden; the BG handler below hides it again and also clears the password
        // error tip.
        uiInfo.Tips.SetActive(false);
        // Clicking the help overlay itself dismisses it.
        UIEventListener.Get(uiInfo.HelpTips).onClick = delegate(GameObject go)
        {
            if (uiInfo.HelpTips.activeSelf)
            {
                uiInfo.HelpTips.SetActive(false);
            }
        };
        UIEventListener.Get(uiInfo.BG).onClick = delegate(GameObject go)
        {
            if (uiInfo.Tips.activeSelf)
            {
                uiInfo.Tips.SetActive(false);
            }
            ShowPassWordErrorTip(false);
        };
        // Every edit of the password field runs InputPassWordChange, which clears the error tip
        // and limits the length.
        uiInfo.InputPassWord.Input.onChange.Add(new EventDelegate(InputPassWordChange));
    }

    /// <summary>
    /// Clears both inputs and hides the second paste button before requesting balances.
    /// ReadPlayerPrefs then runs at once, so a remembered password it restores replaces the cleared
    /// field.
    /// </summary>
    public override void Show()
    {
        base.Show();

        uiInfo.InputPassWord.InputValue = string.Empty;
        uiInfo.InputPoints.transform.FindChild("Num").GetComponent<UILabel>().text = string.Empty;
        uiInfo.PasteBtn2.SetActive(false);

        JsonEvent.getInstance().SendJsonMsg("userid", GlobalClass.UserInfo.str_UserID, (int)MainID_BankSvr.EnterBank);
        ReadPlayerPrefs();
    }

    /// <summary>
    /// Hides the deposit toggle and first paste button, shows the second paste button, and disables
    /// the toggle's collider, all before base.Show. It then resets inputs, requests balances and
    /// restores prefs the same way Show does.
    /// </summary>
    public void ShowOnly()
    {
        uiInfo.PasteBtn.SetActive(false);
        uiInfo.DepositToggle.SetActive(false);
        uiInfo.PasteBtn2.SetActive(true);

        base.Show();

        uiInfo.InputPassWord.InputValue = string.Empty;
        uiInfo.InputPoints.transform.FindChild("Num").GetComponent<UILabel>().text = string.Empty;

        JsonEvent.getInstance().SendJsonMsg("userid", GlobalClass.UserInfo.str_UserID, (int)MainID_BankSvr.EnterBank);
        uiInfo.DepositToggle.GetComponent<BoxCollider>().enabled = false;

        ReadPlayerPrefs();
    }

    /// <summary>
    /// Saving on Hide keeps the remember state when the deposit toggle switches panels, since that
    /// path calls Hide.
    /// </summary>
    public override void Hide()
    {
        base.Hide();
        SavePlayerPrefs();
    }

    /// <summary>
    /// Saves the remember state first, then destroys the whole window.
    /// </summary>
    private void CloseWin()
    {
        SavePlayerPrefs();
        UIMgr.GetInstance().DestroyWindow(Window);
    }

    private void GetInputValueCallBack(object points)
    {
        string pointsStr = (string)points;
        uiInfo.InputPoints.transform.FindChild("Num").GetComponent<UILabel>().text = ComClass.ConventCommaStr(pointsStr);
    }

    /// <summary>
    /// BankHelp stores the last user ID that was shown the help overlay. It is shown on the first
    /// open ever or when a different user opens the bank, and the stored ID is then updated; the
    /// same user gets it hidden.
    /// </summary>
    private void ReadPlayerPrefs()
    {
        string saveUserID = PlayerPrefs.GetString("BankHelp");

        if (string.IsNullOrEmpty(saveUserID))
        {
            HelpBtnHandler();
            PlayerPrefs.SetString("BankHelp", GlobalClass.UserInfo.str_UserID);
        }
        else if (saveUserID != GlobalClass.UserInfo.str_UserID)
        {
            HelpBtnHandler();
            PlayerPrefs.SetString("BankHelp", GlobalClass.UserInfo.str_UserID);
        }
        else
        {
            uiInfo.HelpTips.SetActive(false);
        }

        string passwordStr = GlobalClass.Bank.BankCode;
        if (!string.IsNullOrEmpty(passwordStr))
        {
            // BankCode has the form flag%value written by SavePlayerPrefs. "1%abc" splits to
            // ["1","abc"], ticking remember and filling abc. "1%" and "0%" lose the empty part and
            // become one element, so remember is ticked with the field left as Show cleared it, or
            // unticked with the field emptied.
            string[] param = passwordStr.Split(new char[] { '%' }, StringSplitOptions.RemoveEmptyEntries);
            if (param[0] == "1")
            {
                uiInfo.Checkbox_Rember.uiToggle.value = true;
                if (param.Length > 1)
                {
                    uiInfo.InputPassWord.InputValue = param[1];
                }
            }
            else
            {
                uiInfo.Checkbox_Rember.uiToggle.value = false;
                uiInfo.InputPassWord.InputValue = string.Empty;
            }
        }
        else
        {
            uiInfo.Checkbox_Rember.uiToggle.value = false;
            uiInfo.InputPassWord.InputValue = string.Empty;
        }
    }

    private void SavePlayerPrefs()
    {
        // Produces "1%" plus the current field text when remember is ticked, else "0%";
        // ReadPlayerPrefs parses this back.
        bool remember = uiInfo.Checkbox_Rember.uiToggle.value;
        string saveTip = remember ? "1" : "0";
        saveTip += "%" + (remember ? uiInfo.InputPassWord.InputValue : string.Empty);
        GlobalClass.Bank.BankCode = saveTip;
    }
#endregion

#region NetMessage
    protected override void RegisterListen()
    {
        Singleton<EventMgr>.Instance.AddListener(this, ((int)MainID_BankSvr.EnterBank).ToString());
        Singleton<EventMgr>.Instance.AddListener(this, ((int)MainID_BankSvr.DrawMoney).ToString());

        // ResetBankCode is a plain named event, checked in HandleEvent before the MessageStruct
        // cast.
        Singleton<EventMgr>.Instance.AddListener(this, "ResetBankCode");
    }

    protected override void RemoveListen()
    {
        if (Singleton<EventMgr>.HaveInstance())
        {
            Singleton<EventMgr>.Instance.RemoveListener(this, ((int)MainID_BankSvr.EnterBank).ToString());
            Singleton<EventMgr>.Instance.RemoveListener(this, ((int)MainID_BankSvr.DrawMoney).ToString());

            Singleton<EventMgr>.Instance.RemoveListener(this, "ResetBankCode");
        }
    }

    public override bool HandleEvent(string eventName, object eventData1 = null, object eventData2 = null, object eventData3 = null)
    {
        // Handled before the cast below, so the message path only sees EnterBank and DrawMoney
        // events; while the panel is hidden this event is ignored.
        if (eventName == "ResetBankCode")
        {
            if (IsShow)
            {
                BindingPanel.bindingPanel.BindingUI.Go_BindingPanel.SetActive(false);
                Window.GetUIPanel<Panel_BankResetCode>().Show();
            }
            return false;
        }

        // Bank events must carry a SocketClass.MessageStruct in eventData1 whose Data bytes are
        // JSON text.
        SocketClass.MessageStruct msgStruct = (SocketClass.MessageStruct)eventData1;
        string msg = ComClass.ByteToString(msgStruct.Data);

        debug.Log(GetType().Name + ": " + msg);

        LitJson.JsonData jsonData = LitJson.JsonMapper.ToObject(msg);
        
        switch ((MainID_BankSvr)msgStruct.MainID)
        {
            case MainID_BankSvr.EnterBank:
                {
                    EnterBankMsgReply(jsonData);
                }
                break;
            case MainID_BankSvr.DrawMoney:
                {
                    DrawMoneyMsgReply(jsonData);
                }
                break;
        }
        return false;
    }

    private void InputPointsHandler()
    {
        // Blocks opening the input panel when the bank balance from the last reply is zero.
        if (GlobalClass.Bank.BankPoints == 0)
        {
            Panel_DialogBox dialogPanel = Window.GetUIPanel<Panel_DialogBox>();
            dialogPanel.SetTipsPanel(null, "银行点数为0，无法取出", (int)Panel_DialogBox.NumBtn.OK);
            return;
        }

        Panel_BankInputNum numPanel = Window.GetUIPanel<Panel_BankInputNum>();
        numPanel.Show(uiInfo.InputPoints.transform.FindChild("Num").GetComponent<UILabel>().text, GetInputValueCallBack,
            Panel_BankInputNum.InputType.DrawMoney);
    }

    private void EnterBankMsgReply(LitJson.JsonData jsonData)
    {
        string ret = jsonData["ret"].ToString();
        if (ret == "1")
        {
            string bankPoints = jsonData["info"]["bPoint"].ToString();
            GlobalClass.Bank.BankPoints = Int64.Parse(bankPoints);

            string usedPoints = jsonData["info"]["aPoint"].ToString();
            GlobalClass.Bank.WalletPoints = Int64.Parse(usedPoints);

            string isLock = jsonData["info"]["isLock"].ToString();
            // bChangedPasswd of "0" shows Label_Tips; any other value hides it.
            string isModify = jsonData["info"]["bChangedPasswd"].ToString();

            if (isLock == "1")
            {
                GlobalClass.Bank.bLock = true;
            }
            else
            {
                GlobalClass.Bank.bLock = false;
            }

            debug.Log("bankPoints:" + bankPoints + " usedPoints:" + usedPoints + " isLock: " + isLock);

            if (isModify == "0")
            {
                uiInfo.Label_Tips.SetActive(true);
            }
            else
            {
                uiInfo.Label_Tips.SetActive(false);
            }

            // SetPassError uses the bLock value just stored, swapping BottomInfo for the lock
            // label when locked.
            SetPassError(GlobalClass.Bank.bLock);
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

    private void DrawMoneyMsgReply(LitJson.JsonData jsonData)
    {
        string ret = jsonData["ret"].ToString();
        if (ret == "1")
        {
            string bankPoints = jsonData["info"]["bPoint"].ToString();
            GlobalClass.Bank.BankPoints = Int64.Parse(bankPoints);

            string usedPoints = jsonData["info"]["aPoint"].ToString();
            GlobalClass.Bank.WalletPoints = Int64.Parse(usedPoints);

            JsonEvent.SendJsonMsg(113);
            // The ClubDolePanel label gets the raw wallet string without comma formatting.
            ClubDolePanel.ClubDoleUI.Lb_MyPoint.text = usedPoints;
            SetBankPoints(bankPoints);
            SetWalletPoints(usedPoints);

            Panel_DialogBox dialogPanel = Window.GetUIPanel<Panel_DialogBox>();
            // Closing and the DrawMoneyMsg broadcast happen only from the dialog callback, in that
            // order, so listeners are notified after CloseWin has run.
            dialogPanel.SetTipsPanel(null, "取出成功！", (int)Panel_DialogBox.NumBtn.OK,
                0, obj =>
                {
                    CloseWin();
                    Singleton<EventMgr>.Instance.SendEvent("DrawMoneyMsg");
                }
            );
        }
        else if (ret == "0")
        {
            string reason = jsonData["info"]["reasonType"].ToString();

            debug.Log("++++++++++++++++++++: " + reason);
            if (reason == "1009")       //账号锁定
            {
                // Marks the account locked locally and swaps the bottom info for the lock label;
                // no dialog is shown for this reason.
                GlobalClass.Bank.bLock = true;
                SetPassError(true);
            }
            else if (reason == "1002" || reason == "1004")      //密码错误
            {
                // errorCount from the reply is embedded in the tip text.
                string errorCount = jsonData["info"]["errorCount"].ToString();
                string tips = "密码错误" + errorCount + "次，错误5次后当天将不能再取出!";
                
                Panel_DialogBox dialogPanel = Window.GetUIPanel<Panel_DialogBox>();
                dialogPanel.SetTipsPanel(null, tips, 0, 1);
            }
            else
            {
                string msg = BankMsgTips.GetDescription(reason);

                Panel_DialogBox dialogPanel = Window.GetUIPanel<Panel_DialogBox>();
                dialogPanel.SetTipsPanel(null, msg, 0, 1);
            }
        }
    }
#endregion

#region UIMethod
    private void AllMoneyBtnHandler()
    {
        debug.Log("AllMoneyBtnHandler");

        if (GlobalClass.Bank.BankPoints == 0)
        {
            Panel_DialogBox dialogPanel = Window.GetUIPanel<Panel_DialogBox>();
            dialogPanel.SetTipsPanel(null, "银行点数为0，无法取出！", (int)Panel_DialogBox.NumBtn.OK);
            return;
        }
        // Copies the comma-formatted bank balance text into the amount label; OkBtnHandler
        // converts it with ConventNumStr.
        uiInfo.InputPoints.transform.FindChild("Num").GetComponent<UILabel>().text = uiInfo.ProtectPoints.text;
    }

    private void HelpBtnHandler()
    {
        debug.Log("HelpBtnHandler");
        uiInfo.HelpTips.SetActive(true);
    }

    private void OkBtnHandler()
    {
        debug.Log("OkBtnHandler");

        Panel_DialogBox dialogPanel = null;

        // The amount is captured when OK is pressed, but the password is read and hashed inside
        // the confirm callback, so password edits made while the dialog is open are what gets
        // sent.
        string drawMoney = ComClass.ConventNumStr(uiInfo.InputPoints.transform.FindChild("Num").GetComponent<UILabel>().text);
        if (string.IsNullOrEmpty(drawMoney))
        {
            dialogPanel = Window.GetUIPanel<Panel_DialogBox>();
            dialogPanel.SetTipsPanel(null, "取出点数不能为空", (int)Panel_DialogBox.NumBtn.OK);
            return;
        }

        // Checks run in order, amount first and then password; each failure shows one tip and
        // returns.
        if (string.IsNullOrEmpty(uiInfo.InputPassWord.InputValue))
        {
            dialogPanel = Window.GetUIPanel<Panel_DialogBox>();
            dialogPanel.SetTipsPanel(null, "密码不能为空", (int)Panel_DialogBox.NumBtn.OK);
            return;
        }

        dialogPanel = Window.GetUIPanel<Panel_DialogBox>();
        dialogPanel.SetTipsPanel(null, "确定取出?", 0, 2, obj =>
        {
            string userID = GlobalClass.UserInfo.str_UserID;
            // Only the ToMD5 result of the password is sent, together with the user ID and the
            // captured amount.
            string passWord = ToMD5.Encrypt(uiInfo.InputPassWord.InputValue);
            debug.Log("userID：" + userID + " drawMoney:" + drawMoney);
            JsonEvent.getInstance()
                .SendJsonMsg("userid", "passwd", "point", userID, passWord, drawMoney,
                (int)MainID_BankSvr.DrawMoney);
        });
    }

    private void SetWalletPoints(string points)
    {
        uiInfo.UsedPoints.text = ComClass.ConventCommaStr(points);
    }

    private void SetBankPoints(string points)
    {
        uiInfo.ProtectPoints.text = ComClass.ConventCommaStr(points);
    }

    private void ShowPassWordErrorTip(bool isShow, string tips = "")
    {
        // Uses a child named Tips under the password item's Content; its label text is set only
        // when showing.
        Transform t = uiInfo.InputPassWord.Content.transform.FindChild("Tips");
        t.gameObject.SetActive(isShow);
        if (isShow)
        {
            t.GetComponentInChildren<UILabel>().text = tips;
        }
    }

    public void SetPassError(bool isError)
    {
        // After each call exactly one of BottomInfo and Label_PassError is active.
        if (isError)
        {
            uiInfo.BottomInfo.SetActive(false);
            uiInfo.Label_PassError.SetActive(true);
        }
        else
        {
            uiInfo.BottomInfo.SetActive(true);
            uiInfo.Label_PassError.SetActive(false);
        }
    }

    private void InputPassWordChange()
    {
        ShowPassWordErrorTip(false);
        string val = UIInput.current.value;
        // Caps the password at 21 characters: when an edit brings it to exactly 22, the text is
        // cut back to its first 21.
        if (val.Length == 22)
        {
            UIInput.current.value = val.Substring(0, 21);
        }
    }
#endregion
}
