/*
 * Panel for changing the bank password. It checks the three inputs locally, sends MD5 hashes of
 * the old and new passwords as message 2002, and handles the server's 2002 reply through the event
 * listener that RegisterListen adds. Show hides any error tip and clears all inputs. A failed
 * reply shows a tip. A lockout code sets the bank lock flag and hides the panel after a dialog.
 * The reset button sends the user either to phone binding or to Panel_BankResetCode, depending on
 * the binding state.
 */
using Client;
using Client.UIScript;
using LitJson;
using System.Text.RegularExpressions;
using DiceGame;
using UnityEngine;

public class Panel_BankModifyCode : Client.UIScript.UIPanel
    {
        public class UIInfo
        {
            public UIItem InputOld;
            public UIItem InputNew;
            public UIItem InputNew2;
            public GameObject Tips;
            public GameObject BG;
        }
        struct Button
        {
            public const string CloseBtn = "CloseBtn";
            public const string OKBtn = "OKBtn";
            public const string ResetBtn = "ResetBtn";
        }
        UIInfo uiInfo = new UIInfo();

        public Panel_BankModifyCode(UIBaseWindow window, string path = "") : base(window, path)
        {
            View.AssignAssetsInChildren(uiInfo);

            View.SetOnClickListener(btn =>
            {
                switch (btn.name)
                {
                    case Button.CloseBtn:
                        Hide();
                        break;
                    case Button.OKBtn:
                        OKBtnHandler();
                        break;
                    case Button.ResetBtn:
                        ResetBtnHandler();
                        break;
                    default:
                        break;
                }
            });

            // A click on the background dismisses a visible error tip.
            UIEventListener.Get(uiInfo.BG).onClick = delegate(GameObject go)
            {
                if (uiInfo.Tips.activeSelf)
                {
                    ShowErrorTip(false);
                }
            };

            EventDelegate onInputChange = new EventDelegate(InputChange);
            uiInfo.InputNew.Input.onChange.Add(onInputChange);
            uiInfo.InputNew2.Input.onChange.Add(onInputChange);
            uiInfo.InputOld.Input.onChange.Add(onInputChange);
        }

        public override void Show()
        {
            base.Show();
            ShowErrorTip(false);
            ClearAllInput(); 
        }

        protected override void RegisterListen()
        {
            Singleton<EventMgr>.Instance.AddListener(this, 2002.ToString());
        }

        protected override void RemoveListen()
        {
            if (Singleton<EventMgr>.HaveInstance())
            {
                Singleton<EventMgr>.Instance.RemoveListener(this, 2002.ToString());
            }
        }

        public override bool HandleEvent(string eventName, object eventData1 = null, object eventData2 = null, object eventData3 = null)
        {
            // eventData1 must be a SocketClass.MessageStruct. Its Data bytes are decoded to text,
            // parsed as JSON and dispatched on MainID; the method always returns false.
            SocketClass.MessageStruct msgStruct = (SocketClass.MessageStruct)eventData1;
            string msgStr = ComClass.ByteToString(msgStruct.Data);
            debug.Log(GetType().Name + ": " + msgStr);
            JsonData jsonData = JsonMapper.ToObject(msgStr);

            switch (msgStruct.MainID)
            {
                case 2002:
                    ModifyPassWordReply(jsonData);
                    break;
                default:
                    break;
            }

            return false;
        }

        private void ModifyPassWordReply(JsonData jsonData)
        {
            string ret = jsonData["ret"].ToString();

            // The "ret" field is compared as a string: "1" means success and "0" means failure
            // with info.reasonType. Any other value is ignored.
            if (ret == "1")
            {
                Panel_DialogBox dialogBoxPanel = Window.GetUIPanel<Panel_DialogBox>();
                dialogBoxPanel.SetTipsPanel(null, "修改密码成功!", 1, 0);
                Hide();
                // After a successful change the panel requests EnterBank again with the user ID.
                JsonEvent.getInstance().SendJsonMsg("userid", GlobalClass.UserInfo.str_UserID, (int)MainID_BankSvr.EnterBank);
            }
            else if (ret == "0")
            {
                string errorcode = jsonData["info"]["reasonType"].ToString();
                if (errorcode == "1002")
                {
                    ShowErrorTip(true, "原始密码错误");
                }
                else if (errorcode == "1009")
                {
                    GlobalClass.Bank.bLock = true;
                    Window.GetUIPanel<Panel_BankDrawMoney>().SetPassError(true);
                    Panel_DialogBox dialogBoxPanel = Window.GetUIPanel<Panel_DialogBox>();
                    dialogBoxPanel.SetTipsPanel(null, "密码错误超过5次，请明日再试", 0, 1, delegate(object obj)
                    {
                        Hide();
                    });
                }
                else
                {
                    string tips = BankMsgTips.GetDescription(errorcode);
                    ShowErrorTip(true, tips);
                }
            }
        }

        private void InputChange()
        {
            if (uiInfo.Tips.activeSelf)
            {
                ShowErrorTip(false);
            }

            // UIInput.current is the field that raised the change. When its text reaches 17
            // characters it is cut back to 16, the largest length the password regex accepts.
            string curStr = UIInput.current.value;
            if (curStr.Length == 17)
            {
                UIInput.current.value = curStr.Substring(0, 16);
            }
        }

        private void ClearAllInput()
        {
            uiInfo.InputOld.InputValue = string.Empty;
            uiInfo.InputNew.InputValue = string.Empty;
            uiInfo.InputNew2.InputValue = string.Empty;
        }

        private void OKBtnHandler()
        {
            debug.Log("OKBtnHandler");

            if (CheckPassWorkEnabled())
            {
                string userID = GlobalClass.UserInfo.str_UserID;//玩家ID
                // Both passwords are sent only as MD5 hashes.
                string oldPasswd = ToMD5.Encrypt(uiInfo.InputOld.InputValue);//原始密码
                string newPasswd = ToMD5.Encrypt(uiInfo.InputNew.InputValue);//新密码
                debug.Log("userID: " + userID);
                JsonEvent.getInstance().SendJsonMsg("userid", "passwd", "newPasswd", userID, oldPasswd, newPasswd, 2002);
            }
        }

        private void ResetBtnHandler()
        {
            Panel_DialogBox dialogBoxPanel = Window.GetUIPanel<Panel_DialogBox>();
            // The dialog has two buttons, "关闭" and "马上绑定"; BindPhone is the callback passed with
            // them.
            dialogBoxPanel.SetTipsPanel(null, "绑定手机48小时之后才能重置密码。", 0, 2, BindPhone, null, "关闭", "马上绑定");
        }

        private void BindPhone(object obj)
        {
            Hide();

            //判断是否已经绑定
            string bindingStaus = GlobalClass.HallClass.str_BindingPhone;//绑定状态 0 未绑定  1已绑定
            // "0" means not yet bound: the binding panel is opened at depth 200, and the tips
            // panel is raised to 500 so tips stay above it.
            if (bindingStaus == "0")
            {               
                BindingPanel.bindingPanel.BindingUI.Go_BindingPanel.SetActive(true);
                BindingPanel.bindingPanel.BindingUI.Go_BindingPanel.GetComponent<UIPanel>().depth = 200;
                HallPanelController_Phone.TipsUI.TipsPanel.GetComponent<UIPanel>().depth = 500;

                BindingPanel.bindingPanel.UpdateInfo();
            }
            else
            {
                Panel_DialogBox dialog = Window.GetUIPanel<Panel_DialogBox>();

                // An account that is already bound goes straight to Panel_BankResetCode once the
                // dialog is dismissed.
                dialog.SetTipsPanel(null, "此账号已经绑定过手机", 0, 1, (object arg)=> 
                {
                    Window.GetUIPanel<Panel_BankResetCode>().Show();
                });
               
            }
        }

        private void ShowErrorTip(bool isShow, string tips = "")
        {
            uiInfo.Tips.SetActive(isShow);
            if (isShow)
            {
                uiInfo.Tips.GetComponentInChildren<UILabel>().text = tips;
            }
        }

        /// <summary>
        /// The checks run in a fixed order, and each failure shows its own tip and stops the check.
        /// </summary>
        private bool CheckPassWorkEnabled()
        {
            if (string.IsNullOrEmpty(uiInfo.InputOld.InputValue))
            {
                ShowErrorTip(true, "原始密码不能为空");
                return false;
            }

            if (string.IsNullOrEmpty(uiInfo.InputNew.InputValue) || string.IsNullOrEmpty(uiInfo.InputNew2.InputValue))
            {
                ShowErrorTip(true, "新密码不能为空");
                return false;
            }

            if (uiInfo.InputNew.InputValue != uiInfo.InputNew2.InputValue)
            {
                ShowErrorTip(true, "两次输入的新密码不一致");
                return false;
            }

            // Requires 6–16 characters from letters, digits and !@#$%^&*.~_, so "abc12" fails and
            // "abc123!" passes. Only InputNew is tested, because the previous check already
            // required InputNew2 to be identical.
            Regex regex = new Regex(@"^[A-Za-z0-9\!\@\#\$\%\^\&\*\.\~_]{6,16}$");
            if (!regex.IsMatch(uiInfo.InputNew.InputValue))
            {
                ShowErrorTip(true, "新密码格式不正确");
                return false;
            }

            return true;
        }
    }
