/*
 * Panel for resetting the bank password with a phone number. InputOld holds the phone number,
 * which is sent as typed, while the new password is sent as an MD5 hash in message 2005. Local
 * checks mirror the modify panel. The 2005 reply arrives through the EventMgr listener: success
 * shows a dialog and hides the panel, and failure shows the description for the reason code in the
 * tip area.
 */
using Client;
using Client.UIScript;
using LitJson;
using System.Text.RegularExpressions;
using DiceGame;
using UnityEngine;

public class Panel_BankResetCode : Client.UIScript.UIPanel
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
        }
        UIInfo uiInfo = new UIInfo();

        public Panel_BankResetCode(UIBaseWindow window, string path = "") : base(window, path)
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
            Singleton<EventMgr>.Instance.AddListener(this, 2005.ToString());
        }

        protected override void RemoveListen()
        {
            if (Singleton<EventMgr>.HaveInstance())
            {
                Singleton<EventMgr>.Instance.RemoveListener(this, 2005.ToString());
            }
        }

        public override bool HandleEvent(string eventName, object eventData1 = null, object eventData2 = null, object eventData3 = null)
        {
            // eventData1 must be a SocketClass.MessageStruct whose Data is a JSON text; only
            // MainID 2005 is handled, and false is always returned.
            SocketClass.MessageStruct msgStruct = (SocketClass.MessageStruct)eventData1;
            string msgStr = ComClass.ByteToString(msgStruct.Data);
            debug.Log(GetType().Name + ": " + msgStr);
            JsonData jsonData = JsonMapper.ToObject(msgStr);

            switch (msgStruct.MainID)
            {
                case 2005:
                    ResetPassWordReply(jsonData);
                    break;
                default:
                    break;
            }

            return false;
        }

        private void ResetPassWordReply(JsonData jsonData)
        {
            // "1" is success and "0" is failure with info.reasonType. Any other value is ignored.
            string ret = jsonData["ret"].ToString();

            if (ret == "1")
            {
                Panel_DialogBox dialogBoxPanel = Window.GetUIPanel<Panel_DialogBox>();
                dialogBoxPanel.SetTipsPanel(null, "重置成功,请牢记您的新口令!", 1, 0);
                Hide();
            }
            else if (ret == "0")
            {
                string errorcode = jsonData["info"]["reasonType"].ToString();
                debug.Log("errorCode: " + errorcode);
                // Unlike the modify panel, every error code is turned into text through
                // BankMsgTips here.
                string tips = BankMsgTips.GetDescription(errorcode);
                ShowErrorTip(true, tips);
            }
        }

        private void InputChange()
        {
            if (uiInfo.Tips.activeSelf)
            {
                ShowErrorTip(false);
            }

            string curStr = UIInput.current.value;
            // The phone field is cut back to 11 characters when it reaches 12, and the password
            // fields to 16 when they reach 17.
            if (UIInput.current.gameObject.name == "InputOld")
            {
                if (curStr.Length == 12)
                {
                    UIInput.current.value = curStr.Substring(0, 11);
                }
            }
            else
            {
                if (curStr.Length == 17)
                {
                    UIInput.current.value = curStr.Substring(0, 16);
                }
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
                // The phone number is sent unhashed; only the new password goes through ToMD5.
                string phone = uiInfo.InputOld.InputValue;//手机号码
                string newPasswd = ToMD5.Encrypt(uiInfo.InputNew.InputValue);//新密码
                debug.Log("userID: " + userID);
                JsonEvent.getInstance().SendJsonMsg("userid", "phone", "newPasswd", userID, phone, newPasswd, 2005);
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

        private bool CheckPassWorkEnabled()
        {
            if (string.IsNullOrEmpty(uiInfo.InputOld.InputValue))
            {
                ShowErrorTip(true, "需要输入手机号码");
                return false;
            }

            if (string.IsNullOrEmpty(uiInfo.InputNew.InputValue) || string.IsNullOrEmpty(uiInfo.InputNew2.InputValue))
            {
                ShowErrorTip(true, "新口令不能为空");
                return false;
            }

            if (uiInfo.InputNew.InputValue != uiInfo.InputNew2.InputValue)
            {
                ShowErrorTip(true, "两次输入的新口令不一致");
                return false;
            }

            // Requires 6–16 characters from letters, digits and !@#$%^&*.~_. InputNew2 was already
            // required to equal InputNew.
            Regex regex = new Regex(@"^[A-Za-z0-9\!\@\#\$\%\^\&\*\.\~_]{6,16}$");
            if (!regex.IsMatch(uiInfo.InputNew.InputValue))
            {
                ShowErrorTip(true, "新口令格式不正确");
                return false;
            }

            return true;
        }
    }
