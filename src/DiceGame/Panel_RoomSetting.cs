/*
 * Edits the settings of the current dice room. On Show it requests the room's data with message
 * 415, and the reply, routed through HandleEvent, writes the shared GlobalClass.DiceGameClass
 * fields and fills the inputs and toggles. The OK button checks the name, writes the new values to
 * those same globals and sends them as message 416. The 416 reply saves the inputs to PlayerPrefs,
 * hides the panel and updates Panel_Main. The kick button sends 417 after a confirm dialog. The
 * enabled state of the modify-points button follows the game mode and both players' ready flags.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using LitJson;

namespace DiceGame
{
    using Client.UIScript;
    class Panel_RoomSetting : UIPanel
    {
        /// <summary>
        /// Names of the clicked GameObjects that the click listener in the constructor switches on;
        /// a click on any other object is ignored.
        /// </summary>
        private struct Button
        {
            public const string OK = "OK";
            public const string CloseBtn = "CloseBtn";
            public const string Btn_Help = "Btn_Help";
            public const string Btn_Eye = "Btn_Eye";
            public const string ModifyRoomBtn = "ModifyRoomBtn";
            public const string KickOpponent = "KickOpponent";
            public const string ShowRoom = "ShowRoom";
            public const string PrivateRoom = "PrivateRoom";
        }

        /// <summary>
        /// Holds the name of the event that HandleEvent expects with a bool in eventData1 when the
        /// game mode is "1".
        /// </summary>
        public class Events
        {
            public const string EnabledPointSetting = "EnabledPointSetting";
        }

        /// <summary>
        /// Holds the panel's widgets, which View.AssignAssetsInChildren fills in the constructor;
        /// every other method reads and writes the UI through it.
        /// </summary>
        public class UIInfo
        {
            public UIItem RoomName;
            public UIItem PassWord;
            public UIItem Pop_Mode;
            public UIItem ShowRoom;
            public UIItem ClubDole;
            public UIItem PrivateRoom;
            public GameObject Label_7;
            public UIItem Label_Point;
            public GameObject Btn_Eye;
            public GameObject OK;
            public GameObject ModifyRoomBtn;
            public UIItem Quick;
        }

        /// <summary>
        /// Password visibility flag flipped by EyeBtnHandler; it starts false.
        /// </summary>
        private bool bShowPW = false;
        private UIInfo uiInfo = new UIInfo();

        public Panel_RoomSetting(UIBaseWindow window, string path = "")
            : base(window, path)
        {
            View.AssignAssetsInChildren(uiInfo);
            // ShowRoom and PrivateRoom share one handler, which only refreshes the hint label and
            // clears ClubDole.
            View.SetOnClickListener((GameObject btn) =>
            {
                switch (btn.name)
                {
                    case Button.OK:
                        OkBtnHandler();
                        break;
                    case Button.CloseBtn:
                        CloseBtnHandler();
                        break;
                    case Button.Btn_Help:
                        HelpBtnHandler();
                        break;
                    case Button.Btn_Eye:
                        EyeBtnHandler();
                        break;
                    case Button.ModifyRoomBtn:
                        ModifyRoomBtnHandler();
                        break;
                    case Button.KickOpponent:
                        KickOpponentHandler();
                        break;
                    case Button.ShowRoom:
                    case Button.PrivateRoom:
                        ShowRoomHandler();
                        break;
                }
            });

            //初始化游戏模式Popup List
            uiInfo.Pop_Mode.uiPopupList.Clear();
            // Only the two Chinese language settings add entries, and each adds two modes. Index 0
            // is mode 1 and index 1 is mode 2, and SetGameMode and GetGameMode both rely on that
            // mapping.
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                uiInfo.Pop_Mode.uiPopupList.AddItem("传统模式");
                uiInfo.Pop_Mode.uiPopupList.AddItem("最大模式");
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                uiInfo.Pop_Mode.uiPopupList.AddItem("傳統模式");
                uiInfo.Pop_Mode.uiPopupList.AddItem("最大模式");
            }
            uiInfo.Pop_Mode.uiPopupList.value = uiInfo.Pop_Mode.uiPopupList.items[0];

            // The length caps run on every edit: names are cut to 10 characters and passwords to
            // 6.
            uiInfo.RoomName.Input.onChange.Add(new EventDelegate(InputRoomNameChange));
            uiInfo.PassWord.Input.onChange.Add(new EventDelegate(InputPassWordChange));
            LanguageMgr.GetInstance().SetLabelValueInPanel(View.transform);
        }

        /// <summary>
        /// Sets the centered hint under the visibility toggles and always clears ClubDole. If
        /// neither ShowRoom nor PrivateRoom is on, the hint text stays as it was.
        /// </summary>
        private void ShowRoomHandler()
        {
            uiInfo.ClubDole.uiToggle.value = false;

            uiInfo.Label_7.GetComponent<UILabel>().pivot = UIWidget.Pivot.Center;

            if (uiInfo.ShowRoom.uiToggle.value)
            {
                uiInfo.Label_7.GetComponent<UILabel>().text = "公开房所有玩家可加入";
            }
            else if (uiInfo.PrivateRoom.uiToggle.value)
            {
                uiInfo.Label_7.GetComponent<UILabel>().text = "私密房间需要搜索房间号才可加入";
            }
        }

        protected override void RegisterListen()
        {
            // Server replies arrive as events named by their numeric code, which matches the code
            // switch in HandleEvent.
            Singleton<EventMgr>.Instance.AddListener(this, 415.ToString());
            Singleton<EventMgr>.Instance.AddListener(this, 416.ToString());
            Singleton<EventMgr>.Instance.AddListener(this, 417.ToString());
            Singleton<EventMgr>.Instance.AddListener(this, Events.EnabledPointSetting);
        }
        protected override void RemoveListen()
        {
            // Skips removal when no EventMgr instance exists, so teardown does not depend on one.
            if (Singleton<EventMgr>.HaveInstance())
            {
                Singleton<EventMgr>.Instance.RemoveListener(this, 415.ToString());
                Singleton<EventMgr>.Instance.RemoveListener(this, 416.ToString());
                Singleton<EventMgr>.Instance.RemoveListener(this, 417.ToString());
                Singleton<EventMgr>.Instance.RemoveListener(this, Events.EnabledPointSetting);
            }
        }

        public override bool HandleEvent(string eventName, object eventData1 = null, object eventData2 = null, object eventData3 = null)
        {
            // Every event, including server replies, is ignored while the panel is hidden; all
            // paths return false.
            if (!IsShow)
            {
                return false;
            }

            if (eventName == Events.EnabledPointSetting)
            {
                // In mode "1" the bool carried by the event sets the button; mode "2" always
                // disables it; any other mode leaves it unchanged.
                if (GlobalClass.DiceGameClass.gameMode == "1")
                {
                    bool enable = (bool)eventData1;
                    SetModiftBtnEnable(enable);
                }
                else if (GlobalClass.DiceGameClass.gameMode == "2")
                {
                    SetModiftBtnEnable(false);
                }
                return false;
            }

            // For the numeric events, eventData1 must be a SocketClass.MessageStruct whose Data
            // decodes to a JSON object with a numeric "code" field.
            SocketClass.MessageStruct message = (SocketClass.MessageStruct)eventData1;
            string msgStr = ComClass.ByteToString(message.Data);

            Debug.Log(GetType().Name + ": " + msgStr);

            JsonData jsonData = JsonMapper.ToObject(msgStr);
            int code = int.Parse(jsonData["code"].ToString());

            switch (code)
            {
                case 415:
                    if (IsShow)
                    {
                        QUEARYROOMINFO_SEND(jsonData);
                    }
                    break;
                case 416:
                    SetRoomInfo_Send(jsonData);
                    break;
                case 417:
                    KickPlayer_Send(jsonData);
                    break;
            }

            return false;
        }

        /// <summary>
        /// Handles the 415 reply. On ret "1" the info.result array is read by position, indices 0
        /// to 9, so this code depends on the server keeping that field order.
        /// </summary>
        private void QUEARYROOMINFO_SEND(JsonData jsonData)
        {
            string ret = jsonData["ret"].ToString();
            if (ret == "1")
            {
                JsonData result = jsonData["info"]["result"];
                string roomNumber = result[0].ToString();
                string roomName = result[1].ToString();
                string hasPasswd = result[2].ToString();
                string diceMode = result[3].ToString();
                string prize = result[4].ToString();
                string hasChallenger = result[5].ToString();
                string isPublic = result[6].ToString();
                string isJustForGuild = result[7].ToString();
                string isQuickMode = result[8].ToString();
                string roomPoints = result[9].ToString();

                Debug.Log("roomNumber: " + roomNumber + " roomName: " + roomName + " is_has_passwd: " + hasPasswd + " diceMode: " + diceMode + " prize: " + prize + " is_has_challenger: " + hasChallenger + "isPublic: " + isPublic + " isJustForGuild: " + isJustForGuild + " isQuickMode: " + isQuickMode);

                GlobalClass.DiceGameClass.RoomName = roomName;
                GlobalClass.DiceGameClass.RoomNum = roomNumber;
                GlobalClass.DiceGameClass.gameMode = diceMode;
                // A public flag wins over the guild-only flag. For example, isPublic "1" with
                // isJustForGuild "1" gives showMode "1", "0" with "1" gives "2", and "0" with "0"
                // gives "0".
                if (isPublic == "1")
                {
                    GlobalClass.DiceGameClass.showMode = "1";
                }
                else if (isJustForGuild == "1")
                {
                    GlobalClass.DiceGameClass.showMode = "2";
                }
                else
                {
                    GlobalClass.DiceGameClass.showMode = "0";
                }

                // The password field is cleared, and the points label first shows the stored
                // RoomScore; SetRoomPoints then writes the points from the reply. gameMode and
                // showMode must parse as integers here.
                InitPanel(GlobalClass.DiceGameClass.RoomName, string.Empty, int.Parse(GlobalClass.DiceGameClass.gameMode), int.Parse(GlobalClass.DiceGameClass.showMode), GlobalClass.DiceGameClass.RoomScore);
                SetRoomPoints(roomPoints);
            }
            else if (ret == "0")
            {
                string reasonType = jsonData["info"]["reasonType"].ToString();
                string desc = jsonData["info"]["desc"].ToString();
                Panel_DialogBox dialog = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
                dialog.SetTipsPanel(null, desc, 2, 0);
            }
        }

        /// <summary>
        /// Handles the 416 reply to OkBtnHandler. On success the inputs are saved before Hide, and
        /// then Panel_Main gets the new name and points. RoomScore is parsed from the points label,
        /// so that label must hold an integer that fits in a long.
        /// </summary>
        private void SetRoomInfo_Send(JsonData jsonData)
        {
            string ret = jsonData["ret"].ToString();
            if (ret == "1")
            {
                Panel_DialogBox dialog = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    dialog.SetTipsPanel(null, "修改成功!", 2, 0);
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    dialog.SetTipsPanel(null, "修改成功!", 2, 0);
                }
                SavePlayerPrefs();
                Hide();
                Debug.Log("修改房间信息: " + GlobalClass.DiceGameClass.RoomName);
                Window.GetUIPanel<Panel_Main>(string.Empty).SetRoomName(GlobalClass.DiceGameClass.RoomName);
                GlobalClass.DiceGameClass.RoomScore = long.Parse(uiInfo.Label_Point.text);
                Window.GetUIPanel<Panel_Main>(string.Empty).SetRoomPoints(uiInfo.Label_Point.text);
            }
            else
            {
                string reasonType = jsonData["info"]["reasonType"].ToString();
                string desc = jsonData["info"]["desc"].ToString();
                Panel_DialogBox dialog = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
                dialog.SetTipsPanel(null, desc, 2, 0);
            }
        }

        /// <summary>
        /// Handles the 417 reply to the kick confirmation; on success this panel hides before the
        /// tip is shown.
        /// </summary>
        private void KickPlayer_Send(JsonData jsonData)
        {
            string ret = jsonData["ret"].ToString();
            if (ret == "1")
            {
                Hide();
                Panel_DialogBox dialog = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    dialog.SetTipsPanel(null, "踢出成功!", 2, 0);
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    dialog.SetTipsPanel(null, "踢出成功!", 2, 0);
                }
            }
            else
            {
                string reasonType = jsonData["info"]["reasonType"].ToString();
                string desc = jsonData["info"]["desc"].ToString();
                Panel_DialogBox dialog = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
                dialog.SetTipsPanel(null, desc, 2, 0);
            }
        }

        /// <summary>
        /// Each Show sends a new 415 request with the room number, so the fields are filled again
        /// from the server reply on every opening.
        /// </summary>
        public override void Show()
        {
            base.Show();
            Debug.Log("rid: " + GlobalClass.DiceGameClass.RoomNum);
            JsonEvent.getInstance().SendJsonMsg("rid", GlobalClass.DiceGameClass.RoomNum.ToString(), 415);
            // Makes the password field visible each time the panel opens.
            ShowOrHidePW(true);
            SetModifyBtnStatus();
            // With its collider off, the mode popup cannot receive clicks, so this panel only
            // displays the mode.
            uiInfo.Pop_Mode.Content.GetComponent<BoxCollider>().enabled = false;
        }

        /// <summary>
        /// Mode "1" enables the modify button only when the opponent has joined and both ready
        /// flags are "0". For example, owner "0" and opponent "1" disables it. Mode "2" always
        /// disables it, and other modes leave it as it is.
        /// </summary>
        public void SetModifyBtnStatus()
        {
            if (GlobalClass.DiceGameClass.gameMode == "1")
            {
                Debug.Log("owner is ready: " + GlobalClass.DiceGameClass.ownerIsReady + " opponent is ready: " + GlobalClass.DiceGameClass.opponentIsReady);
                if (GlobalClass.DiceGameClass.opponentIsJoin && GlobalClass.DiceGameClass.ownerIsReady == "0" && GlobalClass.DiceGameClass.opponentIsReady == "0")
                {
                    SetModiftBtnEnable(true);
                }
                else
                {
                    SetModiftBtnEnable(false);
                }
            }
            else if (GlobalClass.DiceGameClass.gameMode == "2")
            {
                SetModiftBtnEnable(false);
            }
        }

        #region event handle function

        /// <summary>
        /// Called from the 415 reply. The password input is always emptied, and GameModel must be 1
        /// or 2 because the popup holds two items.
        /// </summary>
        private void InitPanel(string RoomName, string RoomPW, int GameModel, int ShowModel, long roomPoints)
        {
            uiInfo.RoomName.InputValue = RoomName;
            uiInfo.PassWord.InputValue = string.Empty;
            uiInfo.Label_Point.label.text = roomPoints.ToString();

            SetGameMode(GameModel);
            SetShowMode(ShowModel);
        }

        /// <summary>
        /// Cuts the edited name to 10 characters, so an 11-character entry loses its last
        /// character. UIInput.current is the input that raised onChange.
        /// </summary>
        private void InputRoomNameChange()
        {
            string str = UIInput.current.value;
            if (str.Length > 10)
            {
                UIInput.current.value = str.Substring(0, 10);
            }
        }

        /// <summary>
        /// Same cut for the password, at 6 characters.
        /// </summary>
        private void InputPassWordChange()
        {
            string str = UIInput.current.value;
            if (str.Length > 6)
            {
                UIInput.current.value = str.Substring(0, 6);
            }
        }

        /// <summary>
        /// 密码的显示与隐藏
        /// </summary>
        private void EyeBtnHandler()
        {
            bShowPW = !bShowPW;
            ShowOrHidePW(bShowPW);
        }

        /// <summary>
        /// true shows the open-eye sprite and plain input; false shows the closed-eye sprite and
        /// masks the input. The UIButton's normalSprite is set too, so the button keeps the
        /// matching sprite when it returns to its normal state.
        /// </summary>
        private void ShowOrHidePW(bool isShow)
        {
            if (isShow)
            {
                UISprite sprite = uiInfo.Btn_Eye.GetComponent<UISprite>();
                sprite.spriteName = "UI_Eye_on";
                UIButton btn = uiInfo.Btn_Eye.GetComponent<UIButton>();
                if (btn != null)
                {
                    btn.normalSprite = "UI_Eye_on";
                }
                uiInfo.PassWord.Input.inputType = UIInput.InputType.Standard;
            }
            else
            {                
                uiInfo.Btn_Eye.GetComponent<UISprite>().spriteName = "UI_Eye_btn_off";
                UIButton btn = uiInfo.Btn_Eye.GetComponent<UIButton>();
                if (btn != null)
                {
                    btn.normalSprite = "UI_Eye_btn_off";
                }
                uiInfo.PassWord.Input.inputType = UIInput.InputType.Password;
            }
            uiInfo.PassWord.Content.SendMessage("OnSelect",false);//取消选中状态
        }

        /// <summary>
        /// 点击确定按钮
        /// </summary>
        public void OkBtnHandler()
        {
            Debug.Log("OkBtnHandler...");
            // Nothing is sent when the name fails the pattern; CheckRoomNameEnabled shows the tip
            // itself.
            if (CheckRoomNameEnabled())
            {
                string gameRID = GlobalClass.DiceGameClass.RoomNum;
                string userId = GlobalClass.UserInfo.str_UserID;
                string roomName = uiInfo.RoomName.InputValue;
                string passwd = uiInfo.PassWord.InputValue;
                // Turns a null input value into an empty string before it reaches ToMD5.Encrypt.
                if (string.IsNullOrEmpty(passwd))
                {
                    passwd = string.Empty;
                }
                string mode = GetGameMode().ToString();
                string isPublic = uiInfo.ShowRoom.uiToggle.value ? "1" : "0";
                string isJustForGuild = uiInfo.ClubDole.uiToggle.value ? "1" : "0";
                string isQuickMode = uiInfo.Quick.uiToggle.value ? "1" : "0";

                Debug.Log("id: " + userId + " roomName: " + roomName + " mode: " + mode + " ispublish: " + isPublic + " isjustforculbdole: " + isJustForGuild +" isQuickMode: "+isQuickMode);

                if (isQuickMode == "1")
                {
                    GlobalClass.DiceGameClass.isQuickGame = true;
                }
                else
                {
                    GlobalClass.DiceGameClass.isQuickGame = false;
                }
                // The shared globals are set here, before the 416 reply arrives; the reply handler
                // only saves prefs and refreshes Panel_Main.
                GlobalClass.DiceGameClass.RoomNum = gameRID;
                GlobalClass.DiceGameClass.RoomName = roomName;
                GlobalClass.DiceGameClass.RoomPW = passwd;
                GlobalClass.DiceGameClass.gameMode = mode;

                // Same order of checks as in the 415 reply: public first, then guild-only,
                // otherwise private "0".
                if (isPublic == "1")
                {
                    GlobalClass.DiceGameClass.showMode = "1";
                }
                else if (isJustForGuild == "1")
                {
                    GlobalClass.DiceGameClass.showMode = "2";
                }
                else
                {
                    GlobalClass.DiceGameClass.showMode = "0";
                }

                // Values are listed in the same order as the keys. The password goes out only
                // through ToMD5.Encrypt, and newP is the points label text.
                JsonEvent.getInstance().SendJsonMsg(
                    new string[] { "rid", "userid", "roomName", "passwd", "mode", "isPublic", "isJustForGuild", "isQuickMode", "newP" },
                    new string[] { gameRID, userId, roomName, ToMD5.Encrypt(passwd), mode, isPublic, isJustForGuild, isQuickMode, uiInfo.Label_Point.text },
                    416);
            }
        }

        /// <summary>
        /// Accepts 1 to 11 characters drawn from ASCII letters, digits and the CJK range U+4E00 to
        /// U+9FA5. An empty name fails, and so does any name with spaces or punctuation; for
        /// example, "Room 1" fails on its space.
        /// </summary>
        private bool CheckRoomNameEnabled()
        {
            Regex regex = new Regex("^[A-Za-z0-9\\u4E00-\\u9FA5]{1,11}$");
            if (!regex.IsMatch(uiInfo.RoomName.InputValue))
            {
                Panel_DialogBox dialog = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    dialog.SetTipsPanel(null, "房间名字只能是中文、字母和数字", 2, 0);
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    dialog.SetTipsPanel(null, "房間名字只能是中文、字母和數字", 2, 0);
                }
                return false;
            }
            return true;
        }

        private void CloseBtnHandler()
        {
            Hide();
        }

        private void HelpBtnHandler()
        {
            Window.GetUIPanel<Panel_ModelHelp>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Login/").Show();
        }

        /// <summary>
        /// Opens Panel_PointSetting. SetModifyBtnStatus and the EnabledPointSetting event decide
        /// whether this button can be clicked.
        /// </summary>
        private void ModifyRoomBtnHandler()
        {
            Debug.Log("ModifyRoomBtnHandler...");
            Window.GetUIPanel<Panel_PointSetting>(string.Empty).Show();
        }

        private void KickOpponentHandler()
        {
            Debug.Log("KickOpponentHandler...");
            Panel_DialogBox dialog = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
            // The simplified text is the default, so language settings other than the two checked
            // also get it.
            string msg = "确定踢出对手?";
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                msg = "确定踢出对手?";
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                msg = "確定踢出對手?";
            }
            // The 417 request is sent only from the confirm callback, with the room number and
            // this user's ID.
            dialog.SetTipsPanel(null, msg, 0, 2, new ArgCallback(obj =>
            {
                JsonEvent.getInstance().SendJsonMsg("rid", "userid", GlobalClass.DiceGameClass.RoomNum, GlobalClass.UserInfo.str_UserID, 417);
            }));
        }
        #endregion

        /// <summary>
        /// Reads the toggles back into the 0/1/2 code used by SetShowMode and showMode. ShowRoom
        /// wins over ClubDole, and PrivateRoom itself is not read.
        /// </summary>
        private int GetShowMode()
        {
            if (uiInfo.ShowRoom.uiToggle.value)
            {
                return 1;
            }
            else if (uiInfo.ClubDole.uiToggle.value)
            {
                return 2;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Maps 0 to private, 1 to public and 2 to guild-only by setting the three toggles. For any
        /// other value the toggles keep their state, except ClubDole, which ends up off.
        /// </summary>
        private void SetShowMode(int mode)
        {
            if (mode == 0)
            {
                uiInfo.ShowRoom.uiToggle.value = false;
                uiInfo.ClubDole.uiToggle.value = false;
                uiInfo.PrivateRoom.uiToggle.value = true;
            }
            else if (mode == 1)
            {
                uiInfo.ShowRoom.uiToggle.value = true;
                uiInfo.ClubDole.uiToggle.value = false;
                uiInfo.PrivateRoom.uiToggle.value = false;
            }
            else if (mode == 2)
            {
                uiInfo.ShowRoom.uiToggle.value = false;
                uiInfo.ClubDole.uiToggle.value = true;
                uiInfo.PrivateRoom.uiToggle.value = false;
            }
            // This also clears ClubDole, so the guild-only state of mode 2 is set again afterwards.
            ShowRoomHandler();
            uiInfo.ClubDole.uiToggle.value = mode == 2;
        }

        /// <summary>
        /// Maps the popup's displayed text back to a mode number for the current language. Text
        /// that matches nothing, or any other language setting, falls back to 1.
        /// </summary>
        private int GetGameMode()
        {
            string uiPopupListValue = uiInfo.Pop_Mode.uiPopupList.value;
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                if (uiPopupListValue == "传统模式")
                {
                    return 1;
                }
                else if (uiPopupListValue == "最大模式")
                {
                    return 2;
                }
                else if (uiPopupListValue == "经典大话骰")
                {
                    return 3;
                }
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                if (uiPopupListValue == "傳統模式")
                {
                    return 1;
                }
                else if (uiPopupListValue == "最大模式")
                {
                    return 2;
                }
                else if (uiPopupListValue == "經典大話股")
                {
                    return 3;
                }
            }
            return 1;
        }
        
        /// <summary>
        /// mode is a 1-based index into the popup items, so mode 2 selects items[1].
        /// </summary>
        private void SetGameMode(int mode)
        {
            uiInfo.Pop_Mode.uiPopupList.value = uiInfo.Pop_Mode.uiPopupList.items[mode-1];
        }

        private void SetModiftBtnEnable(bool enable)
        {
            uiInfo.ModifyRoomBtn.GetComponent<UIButton>().isEnabled = enable;
        }

        /// <summary>
        /// Stores the last room inputs under the Panel_CreateRoom key, but only when the name or
        /// the password is non-empty. Fields are joined with '%' and then URL-escaped. For example,
        /// user "u1", name "abc", an empty password, mode 1 and show 0 give "u1%abc%%1%0", whose
        /// '%' signs escape to "%25".
        /// </summary>
        private void SavePlayerPrefs()
        {
            if (!string.IsNullOrEmpty(uiInfo.RoomName.InputValue) || !string.IsNullOrEmpty(uiInfo.PassWord.InputValue))
            {
                PlayerPrefs.DeleteKey("Panel_CreateRoom");
                string info = GlobalClass.UserInfo.str_UserID + "%" + uiInfo.RoomName.InputValue + "%" + uiInfo.PassWord.InputValue + "%" + GetGameMode().ToString() + "%" + GetShowMode().ToString();
                Debug.Log("SavePlayerPrefs...");
                info = WWW.EscapeURL(info);
                PlayerPrefs.SetString("Panel_CreateRoom", info);
            }
        }

        /// <summary>
        /// Sets the points label. SetRoomInfo_Send later parses this text as a long, and
        /// OkBtnHandler sends it as newP.
        /// </summary>
        public void SetRoomPoints(string points)
        {
            Debug.Log("SetRoomPoints: " + points);
            uiInfo.Label_Point.text = points;
        }
    }
}
