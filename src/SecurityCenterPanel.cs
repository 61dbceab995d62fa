/*
 * Drives a security-centre screen where the player binds a phone, verifies identity, sets up or
 * toggles a game protection code, and changes the login password. Clicks are routed by child
 * object name in Awake to handlers that check the input fields, hash the values with ToMD5.Encrypt
 * and send requests through LoginEvent or JsonEvent. Server replies arrive as events named after
 * message IDs; HandleEvent decodes them and MSGSCB applies them, updating the shared
 * GlobalClass.HallClass flags and redrawing. Show rebuilds the visible rows from those flags and
 * turns the number of completed items into lit star icons.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;
using System.Text.RegularExpressions;
using Client.UIScript;
/// <summary>
/// 安全中心面板
/// </summary>
class SecurityCenterPanel
    : MonoBehaviour
    , IEventListener
{
    /// <summary>
    /// Gets one entry for each completed security item while the rows are drawn. Only its Count is
    /// ever read, to choose how many stars to light. Show clears it before refilling it.
    /// </summary>
    List<int> _startList = new List<int>();
    /// <summary>
    /// Seconds left on the voice-code resend countdown. Resend lowers it once per tick and
    /// ResendOver puts it back to 60.
    /// </summary>
    int int_SendTime = 60;
    /// <summary>
    /// Names of clickable child objects. The click listener matches btn.name against these strings,
    /// so a renamed scene object stops reaching its handler unless the constant here changes with
    /// it.
    /// </summary>
    struct Button
    {
        public const string Btn_Mobile_Binding = "Btn_Mobile_Binding";          // 手机绑定
        public const string Btn_IDSecurity_Binding = "Btn_IDSecurity_Binding";  // 身份认证
        public const string Btn_GameSecurity_Binding = "Btn_GameSecurity_Binding";  // 游戏口令 1023set 1024open
        public const string Btn_Code_Binding = "Btn_Code_Binding";              // 密码保护 1030md

        public const string Btn_Close = "Btn_Close";

        public const string Btn_Close_CodeSetting = "Btn_Close_CodeSetting";
        public const string Btn_Sure_CodeSetting = "Btn_Sure_CodeSetting";
        public const string Btn_Close_CodeChange = "Btn_Close_CodeChange";
        public const string Btn_Sure_CodeChange = "Btn_Sure_CodeChange";
        public const string Btn_Close_CodeFind = "Btn_Close_CodeFind";
        public const string Btn_Sure_CodeFind = "Btn_Sure_CodeFind";
        public const string Btn_GetCode_CodeFind = "Btn_GetCode_CodeFind";

        public const string Btn_Close_PSWChange = "Btn_Close_PSWChange";
        public const string Btn_Sure_PSWChange = "Btn_Sure_PSWChange";

        public const string Btn_Close_CodeOpen = "Btn_Close_CodeOpen";
        public const string Btn_Sure_CodeOpen = "Btn_Sure_CodeOpen";
        public const string Btn_CodeFind_CodeOpen = "Btn_CodeFind_CodeOpen";
        public const string Btn_COdeChange_CodeOpen = "Btn_COdeChange_CodeOpen";

        public const string Btn_Close_PSWProtect = "Btn_Close_PSWProtect";
        public const string Btn_Sure_PSWProtect = "Btn_Sure_PSWProtect";
    }

    /// <summary>
    /// References to child objects and input widgets. gameObject.AssignAssetsInChildren fills them
    /// in Awake, before any other member reads them.
    /// </summary>
    public class UIInfo
    {
        public GameObject Btn_Mobile_Binding;               // 手机绑定
        public GameObject Btn_IDSecurity_Binding;           // 身份认证
        public GameObject Btn_GameSecurity_Binding;         // 游戏口令设置
        public GameObject Btn_Code_Binding;                 // 密码保护设置

        public GameObject Btn_Sure_CodeOpen;
        public GameObject Label_Notice;
        public GameObject Btn_GetCode_CodeFind;

        public GameObject Label_Tips_CodeOpen;
        public GameObject Star_1;
        public GameObject Star_2;
        public GameObject Star_3;
        public GameObject tishi;

        public GameObject Panel_Code_Find;          // 验证码口令找回
        public GameObject Panel_Code_Setting;       // 安全口令设置
        public GameObject Panel_Code_Open;          // 安全口令开关
        public GameObject Panel_Code_Change;        // 安全口令修改
        public GameObject Panel_PSW_Change;         // 密码修改
        public GameObject Panel_PSW_ProtectSetting; // 密保问题

        public UIItem Input_CodeFirst_CodeSetting;              // 口令设置输入框
        public UIItem Input_CodeSecond_CodeSetting;             // 口令设置输入框
        public UIItem Input_CodeOld_CodeChange;
        public UIItem Input_CodeNewFirst_CodeChange;
        public UIItem Input_CodeNewSecond_CodeChange;
        public UIItem Input_PhoneNum_CodeFind;
        public UIItem Input_CheckCode_CodeFind;
        public UIItem Input_CodeNewFirst_CodeFind;
        public UIItem Input_CodeNewSecond_CodeFind;
        public UIItem Input_PSWOld_PSWChange;
        public UIItem Input_PSWNewFirst_PSWChange;
        public UIItem Input_PSWNewSecond_PSWChange;
        public UIItem Input_Code_CodeOpen;
        public UIItem Input_Queastion1_PSWProtect;
        public UIItem Input_Queastion2_PSWProtect;
        public UIItem Input_Answer1_PSWProtect;
        public UIItem Input_Answer2_PSWProtect;

        /// <summary>
        /// These four rows are moved between ItemsGrid and ItemsUnGrid by moveToUngrid and the
        /// Set*Binding methods. Their parent decides whether the grid lays them out.
        /// </summary>
        public GameObject MobileSecurity;               // 手机绑定
        public GameObject IDSecurity;           // 身份认证
        public GameObject GameSecurity;         // 游戏口令设置
        public GameObject PSWSecurity;                 // 密码保护设置

        public GameObject ItemsGrid;             // 可点击grid
        public GameObject ItemsUnGrid;           // 隐藏grid
    }

    UIInfo uiInfo = new UIInfo();

    /// <summary>
    /// AssignAssetsInChildren must run first, because every later line dereferences uiInfo fields.
    /// After that the method wires one shared click listener, hides the stars and subpanels, and
    /// registers for server events.
    /// </summary>
    void Awake()
    {
        gameObject.AssignAssetsInChildren(uiInfo);
        // One listener serves every child button. A name with no matching case is ignored.
        gameObject.SetOnClickListener(btn =>
        {
            switch (btn.name)
            {
                case Button.Btn_Mobile_Binding:
                    Btn_Mobile_Binding_Handler();
                    break;
                case Button.Btn_IDSecurity_Binding:
                    Btn_IDSecurity_Binding_Handler();
                    break;
                case Button.Btn_GameSecurity_Binding:
                    Btn_GameSecurity_Binding_Handler();
                    break;
                case Button.Btn_Code_Binding:
                    Btn_Code_Binding_Handler();
                    break;
                case Button.Btn_Close:
                    Btn_Close();
                    break;

                // next are panels' close click funs
                case Button.Btn_Close_CodeSetting:
                case Button.Btn_Close_CodeChange:
                case Button.Btn_Close_CodeFind:
                case Button.Btn_Close_PSWChange:
                case Button.Btn_Close_CodeOpen:
                case Button.Btn_Close_PSWProtect:
                    // Show hides every subpanel, recomputes the rows and clears all input fields,
                    // so closing any subpanel throws away whatever was typed in it.
                    Show();
                    break;

                case Button.Btn_Sure_CodeSetting:
                    Btn_Sure_CodeSetting_Handler();
                    break;
                case Button.Btn_Sure_CodeChange:
                    Btn_Sure_CodeChange_Handler();
                    break;
                case Button.Btn_Sure_CodeFind:
                    Btn_Sure_CodeFind_Handler();
                    break;
                case Button.Btn_Sure_PSWChange:
                    Btn_Sure_PSWChange_Handler();
                    break;
                case Button.Btn_Sure_CodeOpen:
                    Btn_Sure_CodeOpen_Handler();
                    break;

                case Button.Btn_CodeFind_CodeOpen:
                    Btn_CodeFind_CodeOpen_Handler();
                    break;
                case Button.Btn_COdeChange_CodeOpen:
                    Btn_COdeChange_CodeOpen_Handler();
                    break;
                case Button.Btn_GetCode_CodeFind:
                    Btn_GetCode_CodeFind_Handler();
                    break;
            }
        });

        uiInfo.Star_1.SetActive(false);
        uiInfo.Star_2.SetActive(false);
        uiInfo.Star_3.SetActive(false);

        uiInfo.Panel_Code_Find.SetActive(false);
        uiInfo.Panel_Code_Setting.SetActive(false);
        uiInfo.Panel_Code_Open.SetActive(false);
        uiInfo.Panel_Code_Change.SetActive(false);
        uiInfo.Panel_PSW_Change.SetActive(false);
        uiInfo.Panel_PSW_ProtectSetting.SetActive(false);

        // Registration happens once here and is undone only in OnDestroy, so replies keep reaching
        // this panel while it is inactive.
        RegisterListen();
    }

    /// <summary>
    /// 显示时
    /// </summary>
    void OnEnable()
    {
        // Runs on every activation. When Show activates an inactive object it re-enters through
        // here, so its body runs twice. It clears and rebuilds its state each time, so the second
        // pass gives the same result.
        Show();
    }

    /// <summary>
    /// 注册事件
    /// </summary>
    public void RegisterListen()
    {
        // The numeric IDs are registered as strings, the same form HandleEvent compares against.
        // MSGSCB later routes on the numeric MainID inside the message.
        EventMgr.Instance.AddListener(this, "BindingPhoneMsg");
        EventMgr.Instance.AddListener(this, "BindingIDMsg");
        EventMgr.Instance.AddListener(this, 1023.ToString());
        EventMgr.Instance.AddListener(this, 1024.ToString());
        EventMgr.Instance.AddListener(this, 1025.ToString());
        EventMgr.Instance.AddListener(this, 1026.ToString());
        EventMgr.Instance.AddListener(this, 1027.ToString());
        EventMgr.Instance.AddListener(this, 1030.ToString());
    }

    /// <summary>
    /// 移除事件
    /// </summary>
    public void RemoveListen()
    {
        // When no EventMgr instance exists, removal is skipped, so OnDestroy does not touch
        // Instance in that case.
        if (EventMgr.HaveInstance())
        {
            EventMgr.Instance.RemoveListener(this, "BindingPhoneMsg");
            EventMgr.Instance.RemoveListener(this, "BindingIDMsg");
            EventMgr.Instance.RemoveListener(this, 1023.ToString());
            EventMgr.Instance.RemoveListener(this, 1024.ToString());
            EventMgr.Instance.RemoveListener(this, 1025.ToString());
            EventMgr.Instance.RemoveListener(this, 1026.ToString());
            EventMgr.Instance.RemoveListener(this, 1027.ToString());
            EventMgr.Instance.RemoveListener(this, 1030.ToString());
        }
    }

    /// <summary>
    /// 事件响应处理
    /// </summary>
    /// <param name="eventName"></param>
    /// <param name="eventData1"></param>
    /// <param name="eventData2"></param>
    /// <param name="eventData3"></param>
    /// <returns></returns>
    public bool HandleEvent(string eventName, object eventData1 = null, object eventData2 = null, object eventData3 = null)
    {
        // Every path returns false. The two binding notices redraw only their own row. The stars
        // and grid layout are recomputed only by Show.
        if (eventName == "BindingPhoneMsg")
        {
            SetPhoneBinding();
            return false;
        }
        if (eventName == "BindingIDMsg")
        {
            SetIDBinding();
        }

        if (eventName == 1023.ToString()
            || eventName == 1024.ToString()
            || eventName == 1025.ToString()
            || eventName == 1026.ToString()
            || eventName == 1027.ToString()
            || eventName == 1030.ToString())
        {
            // eventData1 must be a SocketClass.MessageStruct for these IDs. Its Data bytes become
            // a JSON string, and MSGSCB routes on messageStruct.MainID rather than on eventName.
            SocketClass.MessageStruct messageStruct = (SocketClass.MessageStruct)eventData1;
            string strJson = ComClass.ByteToString(messageStruct.Data);
            MSGSCB(messageStruct.MainID, strJson);
        }
        return false;
    }

    /// <summary>
    /// 销毁时
    /// </summary>
    void OnDestroy()
    {
        RemoveListen();
    }

    /// <summary>
    /// 手机绑定点击
    /// </summary>
    void Btn_Mobile_Binding_Handler()
    {
        // Opens the separate binding panel and refreshes it. The callback runs Show so the phone
        // row matches the new binding state once that panel finishes.
        BindingPanel.bindingPanel.BindingUI.Go_BindingPanel.SetActive(true);
        BindingPanel.bindingPanel.UpdateInfo();
        BindingPanel.bindingPanel.setCB(()=>
        {
            Show();
        });
    }
    /// <summary>
    /// 身份认证 点击
    /// </summary>
    void Btn_IDSecurity_Binding_Handler()
    {
        // Reuses an open Win_Common window or starts a new one, then shows the identity panel in
        // it. Its callback destroys every UIMgr window and redraws this panel.
        UIBaseWindow win = UIMgr.GetInstance().GetWindow<Win_Common>();
        if (win == null)
        {
            win = UIMgr.GetInstance().StartWindow(new Intent(typeof(Win_Common)));
        }
        win.GetUIPanel<Panel_IDAuthenticat>(string.Empty).Show(delegate(object obj)
        {
            UIMgr.GetInstance().DestroyAllWindow();
            Show();
        });
    }
    /// <summary>
    /// 密码保护 点击
    /// </summary>
    void Btn_Code_Binding_Handler()
    {
        // Opens the password change panel. The row's button is enabled only when SetPSWBinding
        // found CanModifyPSW true.
        uiInfo.Panel_PSW_Change.SetActive(true);
    }
    /// <summary>
    /// 游戏口令 点击
    /// </summary>
    void Btn_GameSecurity_Binding_Handler()
    {
        // When a code is already bound, the on/off panel opens and resetCodeOpenLabel sets its
        // notice from bCodeProtect_Open. Otherwise the first-time setup panel opens.
        if (GlobalClass.HallClass.bCodeProtect_Binding)    // 已绑定安全口令
        {
            if (!GlobalClass.HallClass.bCodeProtect_Open)  // 未开启安全口令保护
            {
                uiInfo.Panel_Code_Open.SetActive(true);
            }
            else    // 开启安全口令保护
            {
                uiInfo.Panel_Code_Open.SetActive(true);
            }
            resetCodeOpenLabel();
        }
        else   // 未绑定安全口令
        {
            uiInfo.Panel_Code_Setting.SetActive(true);
        }
    }
    /// <summary>
    /// 口令设置 确认
    /// </summary>
    void Btn_Sure_CodeSetting_Handler()
    {
        // The checks run in this order: empty, mismatch, format. Only the first failing one shows
        // a tip. After the Equals check both entries are identical, so only the first is hashed
        // and sent. The reply comes back as 1023.
        if (uiInfo.Input_CodeFirst_CodeSetting.Input.value == string.Empty || uiInfo.Input_CodeSecond_CodeSetting.Input.value == string.Empty)
        {
            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID1008, 2f, 0, "安全口令不能为空");
            return;
        }
        if (!uiInfo.Input_CodeFirst_CodeSetting.Input.value.Equals(uiInfo.Input_CodeSecond_CodeSetting.Input.value))
        {
            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID1008, 2f, 0, "两次输入口令不一致");
            return;
        }
        if (!checkPSWForm(uiInfo.Input_CodeFirst_CodeSetting.Input.value, false))
        {
            return;
        }
        LoginEvent.ProtectCodeSetting(ToMD5.Encrypt(uiInfo.Input_CodeFirst_CodeSetting.Input.value));
    }
    /// <summary>
    /// 口令修改 确认
    /// </summary>
    void Btn_Sure_CodeChange_Handler()
    {
        // The old code is checked only for being non-empty, not for format. The new code is hashed
        // from the second field, which equals the first after the mismatch check. The reply comes
        // back as 1025.
        if (uiInfo.Input_CodeOld_CodeChange.Input.value == string.Empty || uiInfo.Input_CodeNewFirst_CodeChange.Input.value == string.Empty
            || uiInfo.Input_CodeNewSecond_CodeChange.Input.value == string.Empty)
        {
            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID1008, 2f, 0, "安全口令不能为空");
            return;
        }
        if (!uiInfo.Input_CodeNewFirst_CodeChange.Input.value.Equals(uiInfo.Input_CodeNewSecond_CodeChange.Input.value))
        {
            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID1008, 2f, 0, "两次输入口令不一致");
            return;
        }
        if (!checkPSWForm(uiInfo.Input_CodeNewFirst_CodeChange.Input.value, false))
        {
            return;
        }
        LoginEvent.ProtectCodeModify(ToMD5.Encrypt(uiInfo.Input_CodeOld_CodeChange.Input.value), ToMD5.Encrypt(uiInfo.Input_CodeNewSecond_CodeChange.Input.value));
    }
    /// <summary>
    /// 通过验证码找回口令 确认
    /// </summary>
    void Btn_Sure_CodeFind_Handler()
    {
        // Phone and check code are sent as typed. Only the two new code entries are hashed, and
        // both are passed even though they must match. The reply comes back as 1026.
        if (uiInfo.Input_PhoneNum_CodeFind.Input.value == string.Empty)
        {
            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID1008, 2f, 0, "手机号码不能为空");
            return;
        }
        if (uiInfo.Input_CheckCode_CodeFind.Input.value == string.Empty)
        {
            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID1008, 2f, 0, "验证码不能为空");
            return;
        }
        if (uiInfo.Input_CodeNewFirst_CodeFind.Input.value == string.Empty || uiInfo.Input_CodeNewSecond_CodeFind.Input.value == string.Empty)
        {
            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID1008, 2f, 0, "安全口令不能为空");
            return;
        }
        if (!uiInfo.Input_CodeNewFirst_CodeFind.Input.value.Equals(uiInfo.Input_CodeNewSecond_CodeFind.Input.value))
        {
            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID1008, 2f, 0, "两次输入口令不一致");
            return;
        }
        if (!checkPSWForm(uiInfo.Input_CodeNewFirst_CodeFind.Input.value, false))
        {
            return;
        }
        LoginEvent.ProtectCodeFind(ToMD5.Encrypt(uiInfo.Input_CodeNewFirst_CodeFind.Input.value),
            ToMD5.Encrypt(uiInfo.Input_CodeNewSecond_CodeFind.Input.value),
            uiInfo.Input_PhoneNum_CodeFind.Input.value,
            uiInfo.Input_CheckCode_CodeFind.Input.value);
    }
    /// <summary>
    /// 密码修改 确认
    /// </summary>
    void Btn_Sure_PSWChange_Handler()
    {
        // Passing true to checkPSWForm makes its tips use the password wording instead of the code
        // wording. Both new entries must match, and only the first is sent.
        if (uiInfo.Input_PSWOld_PSWChange.Input.value == string.Empty || uiInfo.Input_PSWNewFirst_PSWChange.Input.value == string.Empty
            || uiInfo.Input_PSWNewSecond_PSWChange.Input.value == string.Empty)
        {
            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID1008, 2f, 0, "旧密码或新密码不能为空");
            return;
        }
        if (!uiInfo.Input_PSWNewFirst_PSWChange.Input.value.Equals(uiInfo.Input_PSWNewSecond_PSWChange.Input.value))
        {
            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID1008, 2f, 0, "两次输入的新密码不一致");
            return;
        }
        if (!checkPSWForm(uiInfo.Input_PSWNewFirst_PSWChange.Input.value, true))
        {
            return;
        }
        // Keys and values pair by index: passwd goes with the hashed old password and newpass with
        // the hashed new one. They are sent under ID 1030, which MSGSCB handles when the reply
        // arrives.
        string[] _key = new string[2];
        _key[0] = "passwd";
        _key[1] = "newpass";
        string[] _value = new string[2];
        _value[0] = ToMD5.Encrypt(uiInfo.Input_PSWOld_PSWChange.Input.value);
        _value[1] = ToMD5.Encrypt(uiInfo.Input_PSWNewFirst_PSWChange.Input.value);

        JsonEvent.getInstance().SendJsonMsg(_key, _value, 1030);
    }

    /// <summary>
    /// 口令开关 确认
    /// </summary>
    void Btn_Sure_CodeOpen_Handler()
    {
        // The direction of the request comes from the current bCodeProtect_Open. When it is off,
        // true asks to turn protection on; when it is on, false asks to turn it off. MSGSCB flips
        // the flag only after a successful 1024 reply.
        if (uiInfo.Input_Code_CodeOpen.Input.value == string.Empty)
        {
            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID1008, 2f, 0, "口令不能为空");
            return;
        }
        // 口令打开操作
        if (!GlobalClass.HallClass.bCodeProtect_Open)
        {
            LoginEvent.ProtectCodeOpen(ToMD5.Encrypt(uiInfo.Input_Code_CodeOpen.Input.value ), true);
        }
        // 口令关闭操作
        else
        {
            LoginEvent.ProtectCodeOpen(ToMD5.Encrypt(uiInfo.Input_Code_CodeOpen.Input.value), false);
        }
    }
    /// <summary>
    /// 口令开关面板的口令找回 确认
    /// </summary>
    void Btn_CodeFind_CodeOpen_Handler()
    {
        // "0" in str_BindingPhone means no phone is bound, the same test SetPhoneBinding uses for
        // its label. With a phone bound, the on/off panel is swapped for the recovery panel and
        // the phone field is emptied.
        if (GlobalClass.HallClass.str_BindingPhone == "0")
        {
            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID1008, 2f, 0, "请绑定手机后再找回口令!");
        }
        else
        {
            uiInfo.Panel_Code_Open.SetActive(false);
            uiInfo.Panel_Code_Find.SetActive(true);
            uiInfo.Input_PhoneNum_CodeFind.Input.value = string.Empty;
        }
    }
    /// <summary>
    /// 清空所有输入框
    /// </summary>
    void resetInput()
    {
        // Empties every code, password, phone and answer field. Show calls this last, so any
        // subpanel opened afterwards starts blank.
        uiInfo.Input_PhoneNum_CodeFind.Input.value = string.Empty;
        uiInfo.Input_CheckCode_CodeFind.Input.value = string.Empty;
        uiInfo.Input_CodeNewFirst_CodeFind.Input.value = string.Empty;
        uiInfo.Input_CodeNewSecond_CodeFind.Input.value = string.Empty;
        uiInfo.Input_Answer1_PSWProtect.Input.value = string.Empty;
        uiInfo.Input_Answer2_PSWProtect.Input.value = string.Empty;
        uiInfo.Input_CheckCode_CodeFind.Input.value = string.Empty;
        uiInfo.Input_CodeFirst_CodeSetting.Input.value = string.Empty;
        uiInfo.Input_CodeNewFirst_CodeChange.Input.value = string.Empty;
        uiInfo.Input_CodeNewFirst_CodeFind.Input.value = string.Empty;
        uiInfo.Input_CodeNewSecond_CodeChange.Input.value = string.Empty;
        uiInfo.Input_CodeNewSecond_CodeFind.Input.value = string.Empty;
        uiInfo.Input_CodeOld_CodeChange.Input.value = string.Empty;
        uiInfo.Input_CodeSecond_CodeSetting.Input.value = string.Empty;
        uiInfo.Input_Code_CodeOpen.Input.value = string.Empty;
        uiInfo.Input_PhoneNum_CodeFind.Input.value = string.Empty;
        uiInfo.Input_PSWNewFirst_PSWChange.Input.value = string.Empty;
        uiInfo.Input_PSWNewSecond_PSWChange.Input.value = string.Empty;
        uiInfo.Input_PSWOld_PSWChange.Input.value = string.Empty;
    }

    /// <summary>
    /// 口令开关面板的口令修改 确认
    /// </summary>
    void Btn_COdeChange_CodeOpen_Handler()
    {
        // Swaps the on/off panel for the change panel. The fields are not cleared here; they are
        // still empty from the last Show.
        uiInfo.Panel_Code_Open.SetActive(false);
        uiInfo.Panel_Code_Change.SetActive(true);
    }

    /// <summary>
    /// InvokeRepeating calls this immediately and then every second. Starting at 60, the first call
    /// shows 重发(59). The sixtieth call, about 59 seconds later, reaches 0 and runs ResendOver.
    /// </summary>
    public void Resend()
    {
        if (int_SendTime > 0)
        {
            int_SendTime--;
        }
        uiInfo.Btn_GetCode_CodeFind.transform.FindChild("Label").GetComponent<UILabel>().text = "重发(" + int_SendTime + ")";
        if (int_SendTime == 0)
        {
            ResendOver();
        }
    }
    /// <summary>
    /// Re-enables the get-code button, restores its label, stops the repeating Resend by name and
    /// resets the counter to 60. MSGSCB also calls it when a 1027 request fails, ending the
    /// countdown early.
    /// </summary>
    public void ResendOver()
    {
        uiInfo.Btn_GetCode_CodeFind.transform.GetComponent<UIButton>().isEnabled = true;
        uiInfo.Btn_GetCode_CodeFind.transform.FindChild("Label").GetComponent<UILabel>().text = "获取语音验证码";
        CancelInvoke("Resend");
        int_SendTime = 60;
    }
    /// <summary>
    /// 获取语音验证码 确认
    /// </summary>
    void Btn_GetCode_CodeFind_Handler()
    {
        // The countdown starts and the button is disabled before the request goes out. Only a ret
        // of "0" on the 1027 reply, or the countdown reaching zero, enables it again.
        if (uiInfo.Input_PhoneNum_CodeFind.Input.value == string.Empty)
        {
            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID1008, 2f, 0, "手机号码不能为空");
            return;
        }
        InvokeRepeating("Resend", 0f, 1f);
        uiInfo.Btn_GetCode_CodeFind.transform.GetComponent<UIButton>().isEnabled = false;
        LoginEvent.ProtectGetcheckCode(uiInfo.Input_PhoneNum_CodeFind.Input.value);
    }

    /// <summary>
    /// 关闭按钮
    /// </summary>
    void Btn_Close()
    {
        // Hide also destroys every UIMgr window, including any Win_Common opened for identity
        // verification.
        Hide();
    }

    /// <summary>
    /// 界面显示
    /// </summary>
    public void Show()
    {
        // Order matters. _startList is cleared and all four rows are parked hidden in ItemsUnGrid
        // before the Set*Binding calls. Each of those moves its row back into ItemsGrid when it
        // should show and adds an entry when its item is complete. Example: phone bound and
        // protection on, identity unverified, gives two entries, so Star_1 and Star_2 light.
        gameObject.SetActive(true);
        uiInfo.Star_1.SetActive(false);
        uiInfo.Star_2.SetActive(false);
        uiInfo.Star_3.SetActive(false);

        uiInfo.Panel_Code_Find.SetActive(false);
        uiInfo.Panel_Code_Setting.SetActive(false);
        uiInfo.Panel_Code_Open.SetActive(false);
        uiInfo.Panel_Code_Change.SetActive(false);
        uiInfo.Panel_PSW_Change.SetActive(false);
        uiInfo.Panel_PSW_ProtectSetting.SetActive(false);

        _startList.Clear();
        moveToUngrid();

        SetPhoneBinding();
        SetIDBinding();
        SetCodeBinding();
        SetPSWBinding();

        // Asks the grid to lay out again, because rows were just reparented into it.
        uiInfo.ItemsGrid.GetComponent<UIGrid>().repositionNow = true;
        int _count = _startList.Count;
        if (_count == 1)
        {
            uiInfo.Star_1.SetActive(true);
        }
        else if (_count == 2)
        {
            uiInfo.Star_1.SetActive(true);
            uiInfo.Star_2.SetActive(true);
        }
        else if (_count == 3)
        {
            uiInfo.Star_1.SetActive(true);
            uiInfo.Star_2.SetActive(true);
            uiInfo.Star_3.SetActive(true);
        }
        else if (_count == 4)
        {
            uiInfo.Star_1.SetActive(true);
            uiInfo.Star_2.SetActive(true);
            uiInfo.Star_3.SetActive(true);
        }
        resetInput();
    }
    /// <summary>
    /// Deactivates all four rows and moves them under ItemsUnGrid. This is the starting state the
    /// Set*Binding methods build on.
    /// </summary>
    void moveToUngrid()
    {
        uiInfo.GameSecurity.SetActive(false);
        uiInfo.IDSecurity.SetActive(false);
        uiInfo.MobileSecurity.SetActive(false);
        uiInfo.PSWSecurity.SetActive(false);

        uiInfo.GameSecurity.transform.parent = uiInfo.ItemsUnGrid.transform;
        uiInfo.IDSecurity.transform.parent = uiInfo.ItemsUnGrid.transform;
        uiInfo.MobileSecurity.transform.parent = uiInfo.ItemsUnGrid.transform;
        uiInfo.PSWSecurity.transform.parent = uiInfo.ItemsUnGrid.transform;
    }
    /// <summary>
    /// 身份认证绑定状态判断
    /// </summary>
    void SetIDBinding()
    {
        // A verified identity gets the 已认证 label and a disabled collider, so the button can no
        // longer be clicked, and it counts toward the stars. The row is shown in the grid in both
        // cases.
        if (GlobalClass.HallClass.bIDSecurity_Binding)
        {
            uiInfo.Btn_IDSecurity_Binding.transform.FindChild("Label").GetComponent<UILabel>().text = "已认证";

            uiInfo.Btn_IDSecurity_Binding.GetComponent<BoxCollider>().enabled = false;
            _startList.Add(1);
        }
        else
        {
            uiInfo.Btn_IDSecurity_Binding.transform.FindChild("Label").GetComponent<UILabel>().text = "立即认证";
            uiInfo.Btn_IDSecurity_Binding.GetComponent<BoxCollider>().enabled = true;
        }
        uiInfo.IDSecurity.SetActive(true);
        uiInfo.IDSecurity.transform.parent = uiInfo.ItemsGrid.transform;
    }
    /// <summary>
    /// 手机绑定状态判断 
    /// </summary>
    void SetPhoneBinding()
    {
        // The phone row is enabled and moved into the grid only when str_OpenBindingPhone is not
        // "0" and int_OpenBinding equals 1. Otherwise the button is disabled and the row stays
        // where moveToUngrid left it.
        if (GlobalClass.HallClass.str_OpenBindingPhone == "0" || GlobalClass.HallClass.int_OpenBinding != 1)
        {
            uiInfo.Btn_Mobile_Binding.GetComponent<UIButton>().isEnabled = false;
        }
        else
        {
            uiInfo.Btn_Mobile_Binding.GetComponent<UIButton>().isEnabled = true;
            uiInfo.MobileSecurity.SetActive(true);
            uiInfo.MobileSecurity.transform.parent = uiInfo.ItemsGrid.transform;
        }

        // 绑定手机后改为解绑电话
        if (GlobalClass.HallClass.str_BindingPhone == "0")
        {
            uiInfo.Btn_Mobile_Binding.transform.FindChild("Label").GetComponent<UILabel>().text = "立即绑定";
            uiInfo.tishi.SetActive(true);
        }
        else
        {
            _startList.Add(1);
            uiInfo.Btn_Mobile_Binding.transform.FindChild("Label").GetComponent<UILabel>().text = "解除绑定";
            uiInfo.tishi.SetActive(false);
        }
    }
    /// <summary>
    /// 口令绑定状态判断 
    /// </summary>
    void SetCodeBinding()
    {
        // The row button's label and the on/off panel's confirm label are kept in step. The tip
        // label shows only while protection is off. Only a bound code with protection on counts
        // toward the stars.
        uiInfo.Btn_GameSecurity_Binding.GetComponent<UIButton>().isEnabled = true;
        //2、绑定“游戏保护”打开状态判断 - 已关闭->已开启
        if (GlobalClass.HallClass.bCodeProtect_Binding)
        {
            if (!GlobalClass.HallClass.bCodeProtect_Open)// 未开启
            {
                uiInfo.Btn_GameSecurity_Binding.transform.FindChild("Label").GetComponent<UILabel>().text = "开启保护";
                uiInfo.Btn_Sure_CodeOpen.transform.FindChild("Label").GetComponent<UILabel>().text = "开启保护";
                uiInfo.Label_Tips_CodeOpen.SetActive(true);
            }
            else// 开启
            {
                uiInfo.Btn_GameSecurity_Binding.transform.FindChild("Label").GetComponent<UILabel>().text = "关闭保护";
                uiInfo.Btn_Sure_CodeOpen.transform.FindChild("Label").GetComponent<UILabel>().text = "关闭保护";
                uiInfo.Label_Tips_CodeOpen.SetActive(false);
                _startList.Add(1);
            }
        }
        else
        {
            uiInfo.Btn_GameSecurity_Binding.transform.FindChild("Label").GetComponent<UILabel>().text = "设置口令";
        }
        uiInfo.GameSecurity.SetActive(true);
        uiInfo.GameSecurity.transform.parent = uiInfo.ItemsGrid.transform;
    }
    /// <summary>
    /// 密码保护设置状态判断 
    /// </summary>
    void SetPSWBinding()
    {
        // The password row joins the grid only when CanModifyPSW is true. This method never adds
        // to _startList, so it has no effect on the stars.
        if (GlobalClass.HallClass.CanModifyPSW)
        {
            uiInfo.Btn_Code_Binding.GetComponent<UIButton>().isEnabled = true;
            uiInfo.PSWSecurity.SetActive(true);
            uiInfo.PSWSecurity.transform.parent = uiInfo.ItemsGrid.transform;
        }
        else
        {
            uiInfo.Btn_Code_Binding.GetComponent<UIButton>().isEnabled = false;
        }

        uiInfo.Btn_Code_Binding.transform.FindChild("Label").GetComponent<UILabel>().text = "前往管理";
    }

    /// <summary>
    /// Deactivates the same six subpanels that Awake and Show hide inline.
    /// </summary>
    void HideChildPanels()
    {
        uiInfo.Panel_Code_Find.SetActive(false);
        uiInfo.Panel_Code_Setting.SetActive(false);
        uiInfo.Panel_Code_Open.SetActive(false);
        uiInfo.Panel_Code_Change.SetActive(false);
        uiInfo.Panel_PSW_Change.SetActive(false);
        uiInfo.Panel_PSW_ProtectSetting.SetActive(false);
    }

    /// <summary>
    /// 界面隐藏
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
        UIMgr.GetInstance().DestroyAllWindow();
    }

    /// <summary>
    /// 口令开关显示
    /// </summary>
    void resetCodeOpenLabel()
    {
        // The notice describes what the confirm button will do next: closing when protection is
        // currently on, opening when it is off.
        if (GlobalClass.HallClass.bCodeProtect_Open)
        {
            uiInfo.Label_Notice.transform.GetComponent<UILabel>().text = "正在关闭游戏保护";
        }
        else
        {
            uiInfo.Label_Notice.transform.GetComponent<UILabel>().text = "正在开启游戏保护";
        }
    }

    /// <summary>
    /// 密码格式判断 6-16位,0-9,区分大小写,特殊字符
    /// </summary>
    bool checkPSWForm(string PSW,bool isPsw)
    {
        // isPsw only picks the word used in the tips. The length check runs first so that a wrong
        // length gets its own message. The regex then allows only letters, digits and !@#$%^&*.~_.
        // For example, abc123 passes, abc12 fails on length, and "abc 12345" fails the format
        // check because of the space.
        string tips = (isPsw) ? "密码" : "口令";
        if (PSW.Length < 6 || PSW.Length > 16)
        {
            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID1008, 2f, 0, tips + "长度为6-16位");
            return false;
        }

        Regex regex = new Regex(@"^[A-Za-z0-9\!\@\#\$\%\^\&\*\.\~_]{6,16}$");
        if (!regex.IsMatch(PSW))
        {
            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID1008, 2f, 0, tips + "格式不正确");
            return false;
        }
        return true;
    }

    //------socket report

    /// <summary>
    /// socket数据响应
    /// </summary>
    /// <param name="mainID">主类型</param>
    /// <param name="data">json数据</param>
    public void MSGSCB(int mainID, string data)
    {
        // A ret of "0" is treated as failure: the server's info.desc text is shown and nothing
        // else changes, except that a failed 1027 also ends the resend countdown. Any other ret
        // value falls through to the success branches chosen by mainID.
        JsonData _jsonData = JsonMapper.ToObject(data);
        if (_jsonData["ret"].ToString() == "0")
        {
            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 3f, 0, _jsonData["info"]["desc"].ToString());
            if (mainID == 1027)
            {
                ResendOver();
            }
            return;
        }
        // After a successful setup the code is marked bound but off. The setup panel is replaced
        // by the on/off panel, and SetCodeBinding updates the labels that panel shows.
        if (mainID == 1023)// 绑定安全口令 成功
        {
            GlobalClass.HallClass.bCodeProtect_Binding = true;
            GlobalClass.HallClass.bCodeProtect_Open = false;
            uiInfo.Panel_Code_Setting.SetActive(false);
            uiInfo.Panel_Code_Open.SetActive(true);
            SetCodeBinding();
            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 1f, 0, "口令设置成功");
        }
        else if (mainID == 1024)// 开启安全口令保护 成功
        {
            // The flag is flipped rather than set, so this relies on bCodeProtect_Open not
            // changing between the request and its reply. Btn_Sure_CodeOpen_Handler used that same
            // flag to choose the direction.
            if (!GlobalClass.HallClass.bCodeProtect_Open)   // 由关到开
            {
                GlobalClass.HallClass.bCodeProtect_Open = true;
                TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 1f, 0, "游戏保护已打开");
            }
            else    // 由开到关
            {
                GlobalClass.HallClass.bCodeProtect_Open = false;
                TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 1f, 0, "游戏保护已关闭");
            }   
            uiInfo.Panel_Code_Open.SetActive(false);
            // Show recounts the stars with the new flag and clears the fields. SetCodeBinding and
            // resetCodeOpenLabel then bring the labels in line with the new state.
            Show();
            SetCodeBinding();
            resetCodeOpenLabel();
        }
        else if (mainID == 1025)// 口令修改 成功
        {
            // A changed code alters no stored flag, so only the panel is closed.
            uiInfo.Panel_Code_Change.SetActive(false);
            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 1f, 0, "口令修改成功");
        }
        else if (mainID == 1026)// 通过验证码找回口令 成功
        {
            uiInfo.Panel_Code_Find.SetActive(false);
            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 1f, 0, "口令修改成功");
        }
        else if (mainID == 1027)// 获取语音验证码 成功 
        {
            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 1f, 0, "语音验证码发送成功，请留意手机来电");
        }
        else if (mainID == 1030)// 密码修改 成功
        {
            // Closes the password panel and redraws the whole screen with cleared fields.
            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 1f, 0, "密码修改成功");
            uiInfo.Panel_PSW_Change.SetActive(false);
            Show();
        }
    }

    /// <summary>
    /// Builds a reply in the layout MSGSCB reads: code, ret (1 for success, 0 otherwise) and an
    /// info object. It logs the reply and passes it to Response.OnExtensionResponse as a
    /// MessageStruct with MainID set to code. With succ false, info.desc holds the text MSGSCB
    /// would show as the failure tip.
    /// </summary>
    private void SendMessage(bool succ,int code)
    {
        JsonData json1 = new JsonData();
        json1["code"] = code;
        json1["ret"] = (succ) ? 1 : 0;
        JsonData json2 = new JsonData();
        if (succ)
        {
            json2["userid"] = 256353;
        }
        else
        {
            json2["reasonType"] = "10001";
            json2["desc"] = "服务器将于10分钟后进行维护，为避免您的游戏数据发送异常，请及时下线。";
        }
        json1["info"] = json2;

        string jsonText = json1.ToJson();
        debug.Log(jsonText);
        Response.OnExtensionResponse(new SocketClass.MessageStruct()
        {
            MainID = code,
            Data = ComClass.StringToByte(jsonText)
        });
    }


}
