/*
 * Drives the dice game's create-room panel: it gathers a room name, an optional password, a mode,
 * a visibility choice (public, club-only or private) and a quick-mode flag, then sends them as a
 * Create_Room JSON message. The server's reply comes back through HandleEvent into CreateRoomMsg,
 * which copies room data into GlobalClass.DiceGameClass and opens Win_Main on success or shows the
 * server text in a dialog on failure. The last entered values are kept in PlayerPrefs as one
 * escaped, '%'-separated string tied to the user ID, and are restored on Show. A step counter,
 * NewGuid_CreateRoom, also persisted in PlayerPrefs, runs a five-step newcomer guide that raises
 * the draw depth of the highlighted widgets; the value 6 means the guide is finished.
 */
using UnityEngine;
using Client.UIScript;
using System;
using System.Collections.Generic;
using LitJson;


namespace DiceGame
{
    /// <summary>
    /// Panel_CreateRoom
    /// </summary>
    internal class Panel_CreateRoom : Client.UIScript.UIPanel
    {
        /// <summary>
        /// Names of the clickable child objects; the click listener in the constructor matches
        /// btn.name against these, so a renamed object stops reaching its handler.
        /// </summary>
        struct Button
        {
            public const string OK = "OK";
            public const string CloseBtn = "CloseBtn";
            public const string Btn_Help = "Btn_Help";
            public const string Btn_Eye = "Btn_Eye";
            public const string ShowRoom = "ShowRoom";
            public const string PrivateRoom = "PrivateRoom";
            public const string ClubDole = "ClubDole";
            public const string Quick = "Quick";

            public const string Btn_NewBieSkip = "Btn_NewBieSkip";
        }

        /// <summary>
        /// Filled by GameObjectExtend.AssignAssetsInChildren from the panel's children; the
        /// constructor and every handler assume each field has been assigned.
        /// </summary>
        public class UIInfo
        {
            public Client.UIScript.UIItem RoomName = null;
            public Client.UIScript.UIItem PassWord = null;
            public Client.UIScript.UIItem ShowRoom = null;
            public Client.UIScript.UIItem ClubDole = null;
            public Client.UIScript.UIItem PrivateRoom = null;
            public Client.UIScript.UIItem Quick = null;
            public Client.UIScript.UIItem Pop_Mode = null;

            public GameObject Btn_Eye = null;
            public GameObject OK = null;
            public GameObject Label_007 = null;
            public GameObject NewGuide = null;
            public Client.UIScript.UIItem Dialog_NewGuide = null;
            public Client.UIScript.UIItem Label_NewBie = null;
            public GameObject Go_Sp_NewBie1 = null;
            public GameObject Go_Arrow_NewBie = null;
        }
        UIInfo uiInfo = new UIInfo();
        /// <summary>
        /// Password-visibility state flipped by EyeBtnHandler; Show sets it to true right before
        /// calling EyeBtnHandler, so the panel always opens with the password masked.
        /// </summary>
        private bool bShowPW = false;
        private static Dictionary<string, int> fp;

	    private static Dictionary<string, int> fq;

        public Panel_CreateRoom(Client.UIScript.UIBaseWindow window, string path = "")
            : base(window, path)
        {
            // Must run before any uiInfo field is used below.
            GameObjectExtend.AssignAssetsInChildren(this.View, this.uiInfo);

            GameObjectExtend.SetOnClickListener(this.View, delegate(GameObject btn) {
                switch (btn.name) {
                    case Button.OK: OkBtnHandler(); break;
                    case Button.CloseBtn: CloseBtnHandler(); break;
                    case Button.Btn_Help: HelpBtnHandler(); break;
                    // ShowRoom and PrivateRoom share one handler, which refreshes the hint label
                    // and clears the club-only toggle.
                    case Button.ShowRoom:
                    case Button.PrivateRoom: ShowRoomHandler(); break;
                    case Button.ClubDole: ShowClubDoleHandle(); break;
                    case Button.Quick: QuickBtnHandler(); break;
                    case Button.Btn_Eye: EyeBtnHandler(); break;
                    case Button.Btn_NewBieSkip: NewBieSkipHandler(); break;
                }
            });

            // The mode popup gets one entry that matches the language setting, then is switched
            // off and its collider disabled, so the player cannot change the mode here.
            uiInfo.Pop_Mode.uiPopupList.Clear();

            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                uiInfo.Pop_Mode.uiPopupList.AddItem("传统模式");
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                uiInfo.Pop_Mode.uiPopupList.AddItem("傳統模式");
            }


            uiInfo.Pop_Mode.uiPopupList.enabled = false;
            uiInfo.Pop_Mode.Content.GetComponent<BoxCollider>().enabled = false;

            // Needs the language setting to be one of the two values checked above, because only
            // those add an entry and items[0] is read here.
            uiInfo.Pop_Mode.uiPopupList.value = uiInfo.Pop_Mode.uiPopupList.items[0];

            UIEventListener.Get(uiInfo.Go_Sp_NewBie1).onClick = OnClickNextGuid;

            uiInfo.RoomName.Input.onChange.Add(new EventDelegate(InputRoomNameChange));
            uiInfo.PassWord.Input.onChange.Add(new EventDelegate(InputPassWordChange));

            // Loads the saved guide step so the guide carries on across sessions; an empty value
            // leaves the in-memory counter unchanged.
            string _strPlayerPrefs = PlayerPrefs.GetString("NewGuid_CreateRoom");
            if (!string.IsNullOrEmpty(_strPlayerPrefs))
            {
                GlobalClass.DiceGameClass.NewGuid_CreateRoom = int.Parse(_strPlayerPrefs);
            }
            LanguageMgr.GetInstance().SetLabelValueInPanel(this.View.transform); 

            // Sets the visibility hint text from the toggles' starting state.
            ShowRoomHandler();
        }



        public override void Show()
        {
            base.Show();

            // EyeBtnHandler flips this value, so setting it to true first leaves it false with the
            // masked input type.
            bShowPW = true;
            EyeBtnHandler();

            string _str = PlayerPrefs.GetString("Panel_CreateRoom");
            _str = WWW.UnEscapeURL(_str);
             Debug.Log("show -----Panel_CreateRoom: " + _str);
            if (CheckExistPlayerPrefs())
            {
                // The fields are userID, room name, password, mode, show mode and quick flag. For
                // example "42%Lobby%%1%2%0" gives name "Lobby", an empty password, mode 1,
                // club-only and quick off; because no RemoveEmptyEntries is used here, an empty
                // field keeps later fields at their indexes.
                string[] _strs = _str.Split('%');
                if (_strs.Length > 1)
                {
                    uiInfo.RoomName.InputValue = _strs[1];

                }
                if (_strs.Length > 2)
                {
                    uiInfo.PassWord.InputValue = _strs[2];
                }
                if (_strs.Length > 3)
                {
                    SetMode(int.Parse(_strs[3]));
                }
                if (_strs.Length > 4)
                {
                    // ShowRoomHandler refreshes the hint label but also clears ClubDole, so
                    // SetShowMode runs again afterwards to restore a saved club-only choice (mode
                    // 2).
                    SetShowMode(int.Parse(_strs[4]));
                    ShowRoomHandler();
                    SetShowMode(int.Parse(_strs[4]));
                }
                if (_strs.Length > 5)
                {
                    SetQuickMode(_strs[5]);
                }
 
            }
            else
            {
                // Without a saved entry for this user, the room name defaults to the nickname plus
                // the word for "room" in the current language.
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    uiInfo.RoomName.InputValue = GlobalClass.UserInfo.str_UserNickname + "的房间"; ;
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    uiInfo.RoomName.InputValue = GlobalClass.UserInfo.str_UserNickname + "的房間"; ;
                }
            }

            // Each Show moves the guide one step while it is below 5. For example, a saved value
            // of 2 becomes 3 and shows the visibility step; once the counter reaches 5 or more the
            // guide object is hidden.
            if (GlobalClass.DiceGameClass.NewGuid_CreateRoom < 5)
            {
                GlobalClass.DiceGameClass.NewGuid_CreateRoom++;
                Setp(GlobalClass.DiceGameClass.NewGuid_CreateRoom);
                uiInfo.NewGuide.SetActive(true);
            }
            else
            {
                uiInfo.NewGuide.SetActive(false);
            }
        }

        /// <summary>
        /// Returns true only when a saved string exists and its first '%'-separated field equals
        /// the current user ID, so another account's saved values are never restored into the form.
        /// </summary>
        private bool CheckExistPlayerPrefs()
        {
            string _str = PlayerPrefs.GetString("Panel_CreateRoom");
            if (!string.IsNullOrEmpty(_str))
            {
                // RemoveEmptyEntries only affects which piece is first; the raw stored string is
                // split here without unescaping, unlike in Show.
                string[] _strs = _str.Split(new[] { '%' }, StringSplitOptions.RemoveEmptyEntries);
                if (_strs[0] == GlobalClass.UserInfo.str_UserID)
                {
                    return true;
                }
                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Saves only when the room name or the password is non-empty; if both are empty, the
        /// previous saved entry stays unchanged.
        /// </summary>
        private void SavePlayerPrefs()
        {
            if (!string.IsNullOrEmpty(uiInfo.RoomName.InputValue) || !string.IsNullOrEmpty(uiInfo.PassWord.InputValue))
            {
                // The field order must match the indexes read back in Show: user ID, name,
                // password, mode, show mode, quick flag.
                string _str = GlobalClass.UserInfo.str_UserID + '%'
                    + uiInfo.RoomName.InputValue + '%'
                    + uiInfo.PassWord.InputValue + '%'
                    + GetMode().ToString() + '%'
                    + GetShowMode().ToString() + '%'
                    + GetQuickMode();

                Debug.Log("SavePlayerPrefs: " + GlobalClass.UserInfo.str_UserID + " roomName: " + uiInfo.RoomName.InputValue);
                // Escaping turns any '%' inside the typed values into an escape sequence, so the
                // separators written above stay distinct.
                _str = WWW.EscapeURL(_str);
                PlayerPrefs.SetString("Panel_CreateRoom", _str);
            }
        }


        /// <summary>
        /// Encodes the visibility toggles as 1 for public, 2 for club-only and 0 otherwise
        /// (private); ShowRoom is checked first, so it wins if both are on.
        /// </summary>
        private int GetShowMode()
        {
            if (uiInfo.ShowRoom.uiToggle.value)
            {
                return 1;
            }

            if (uiInfo.ClubDole.uiToggle.value)
            {
                return 2;
            }

            return 0;
        }
        /// <summary>
        /// Inverse of GetShowMode; a value outside 0 to 2 leaves all three toggles as they are.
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
        }

        private string GetQuickMode()
        {
            string _str = uiInfo.Quick.uiToggle.value ? "1" : "0";
            return _str;
        }
        /// <summary>
        /// Accepts only "0" or "1", matching GetQuickMode; anything else leaves the toggle
        /// unchanged.
        /// </summary>
        private void SetQuickMode(string quick)
        {
            if (quick == "0")
            {
                uiInfo.Quick.uiToggle.value = false;
            }
            else if (quick == "1")
            {
                uiInfo.Quick.uiToggle.value = true;
            }
        }



        /// <summary>
        /// Writes the guide step as a string, which the constructor reads back with int.Parse.
        /// </summary>
        private void SaveGuidPlayerPrefs()
        {
            PlayerPrefs.DeleteKey("NewGuid_CreateRoom");
            PlayerPrefs.SetString("NewGuid_CreateRoom", GlobalClass.DiceGameClass.NewGuid_CreateRoom.ToString());
        }

        /// <summary>
        /// Subscribes under the numeric Create_Room command code as a string, the same key
        /// RemoveListen removes.
        /// </summary>
        protected override void RegisterListen()
        {
            Singleton<EventMgr>.Instance.AddListener(this, ((int)User_Command.Create_Room).ToString());
        }

        protected override void RemoveListen()
        {
            // The listener is removed only when an EventMgr instance exists.
            if (Singleton<EventMgr>.HaveInstance() == true)
            {
                Singleton<EventMgr>.Instance.RemoveListener(this, ((int)User_Command.Create_Room).ToString());
            }
        }



        /// <summary>
        /// Decodes the socket payload to text, parses it as JSON and dispatches on its "code"
        /// field. A create-room reply is handled only while the panel is shown, and the method
        /// always returns false.
        /// </summary>
        public override bool HandleEvent(string eventName, object eventData1=null, object eventData2=null, object eventData3=null)
        {

            SocketClass.MessageStruct _s = ((SocketClass.MessageStruct)eventData1);
            string recMsg = ComClass.ByteToString(_s.Data);
            Debug.Log(this.GetType().Name + ": " + recMsg);
            //解析JSON
            JsonData msg = JsonMapper.ToObject(recMsg);


            int code = int.Parse(msg["code"].ToString());

            switch (code)
            {
                case (int)User_Command.Create_Room:  //创建房间
                    if (IsShow == true)
                    {
                        CreateRoomMsg(msg);
                    }
                    break;
                default:
                    break;
            }

            
            return false;
        }

        /// <summary>
        /// 创建房间消息
        /// </summary>
        /// <param name="jsonData"></param>
        private void CreateRoomMsg(JsonData jsonData)
        {
            string _ret = jsonData["ret"].ToString();
            string _desc = null;

            //操作成功
            if (_ret == "1")
            {
                // The room code comes from the "pwd" field of "info" and is stored as the room
                // number.
                string _roomCode = jsonData["info"]["pwd"].ToString();

                GlobalClass.DiceGameClass.RoomNum = _roomCode;

                string _score = jsonData["info"]["betP"].ToString();
                GlobalClass.DiceGameClass.RoomScore = int.Parse(_score);
                string _guaranteePoint = jsonData["info"]["protectPoint"].ToString();
                GlobalClass.DiceGameClass.GuaranteePoint = int.Parse(_guaranteePoint);

                GlobalClass.DiceGameClass.isRoomOwner = true;
                // The owner's points are parsed as a 64-bit value from the hall total score
                // string, not from the reply.
                GlobalClass.DiceGameClass.ownerPoint = Int64.Parse(GlobalClass.UserInfo.str_Hall_totalScore);
                Debug.Log("Owner point: ++++++++++++++++++++++++=: " + GlobalClass.DiceGameClass.ownerPoint);
                GlobalClass.DiceGameClass.waitTime = int.Parse(jsonData["info"]["waitTime"].ToString());
                GlobalClass.DiceGameClass.autoTime = int.Parse(jsonData["info"]["autoTime"].ToString());
                // The mode comes from the local popup, not from the server reply.
                GlobalClass.DiceGameClass.gameMode = GetMode().ToString();

                Debug.Log("roomCode: " + _roomCode + " userID: " + GlobalClass.UserInfo.str_UserID + "waitTime: " + GlobalClass.DiceGameClass.waitTime + " autotime: " + GlobalClass.DiceGameClass.autoTime + " gameMode: " + GlobalClass.DiceGameClass.gameMode + " roomcode: " + GlobalClass.DiceGameClass.RoomNum);

                // While the room-list panel's own guide has not passed step 4, creating a room
                // ends that guide as well.
                if (GlobalClass.DiceGameClass.NewGuid_CreateListPanel < 4)
                {
                    Window.GetUIPanel<Panel_RoomList>(string.Empty).NewBieSkipHandler();
                }

                string _quick = jsonData["info"]["isQuickMode"].ToString();

                if (_quick == "1")
                {
                    GlobalClass.DiceGameClass.isQuickGame = true;
                }
                else
                {
                    GlobalClass.DiceGameClass.isQuickGame = false;
                }
                // Opening the main game window comes after every global field above has been set.
                UIMgr.GetInstance().StartWindow(new Intent(typeof(Win_Main)));

                LuaFramework.Util.CallMethod("Panel_Chat_Ctrl", "SetChatPanelDepth", null);


            }
            //操作失败
            else if (_ret == "0")
            {
                string _reasonType = jsonData["info"]["reasonType"].ToString();
                string _backStr = jsonData["info"]["desc"].ToString();
                // On failure the server's "desc" text is shown in a dialog with only an OK button;
                // the dialog is loaded from the skin's "Common/" path.
                Panel_DialogBox Dia = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
                Dia.SetTipsPanel(null, _backStr, (int)MsgAlerBoxType.OkBtnAlert);
            }
        }

        /// <summary>
        /// The room name must be 1 to 11 characters, each an ASCII letter, a digit or a CJK
        /// character in the range 一 to 龥. On mismatch a message in the current language is shown
        /// and false is returned.
        /// </summary>
        private bool CheckRoomNameEnabled()
        {
            System.Text.RegularExpressions.Regex _reg1 = new System.Text.RegularExpressions.Regex(@"^[A-Za-z0-9一-龥]{1,11}$");
            if (!_reg1.IsMatch(uiInfo.RoomName.InputValue))
            {
                Panel_DialogBox Dia = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");

                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    Dia.SetTipsPanel(null, "房间名字只能是中文、字母和数字", (int)MsgAlerBoxType.OkBtnAlert);
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    Dia.SetTipsPanel(null, "房間名字只能是中文、字母和數字", (int)MsgAlerBoxType.OkBtnAlert);
                }

                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// An empty password passes, so a room can be created without one; a non-empty one must be
        /// 1 to 7 ASCII letters or digits.
        /// </summary>
        private bool CheckPWEnabled()
        {
            if (string.IsNullOrEmpty(uiInfo.PassWord.InputValue))
            {
                return true;
            }
            System.Text.RegularExpressions.Regex _reg1 = new System.Text.RegularExpressions.Regex(@"^[A-Za-z0-9]{1,7}$");
            if (!_reg1.IsMatch(uiInfo.PassWord.InputValue))
            {
                Panel_DialogBox Dia = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
                 if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                 {
                     Dia.SetTipsPanel(null, "房间密码只能是字母和数字", (int)MsgAlerBoxType.OkBtnAlert);
                 }
                 else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                 {
                     Dia.SetTipsPanel(null, "房間密碼只能是字母和數字", (int)MsgAlerBoxType.OkBtnAlert);
                 }


                return false;
            }
            else
            {
                return true;
            }
        }


       /// <summary>
       /// Pressing OK ends the guide if it is still running, validates both fields and then sends
       /// the request. The two checks use &amp;&amp;, so when the name fails only the name dialog
       /// appears.
       /// </summary>
       public void OkBtnHandler()
        {
            if (GlobalClass.DiceGameClass.NewGuid_CreateRoom < 6)
            {
                NewBieSkipHandler();
            }

            if (CheckRoomNameEnabled() && CheckPWEnabled())
            {
                string _userID = GlobalClass.UserInfo.str_UserID;
                 string _roomName = uiInfo.RoomName.InputValue;
                string _roomPW = uiInfo.PassWord.InputValue;
                if (string.IsNullOrEmpty(_roomPW))
                {
                    // Makes a null password an empty string before it is stored and hashed.
                    _roomPW = string.Empty;
                }
                string _mode = GetMode().ToString();
                // Each toggle is sent as "1" or "0" under the keys listed below, which must stay
                // in the same order as the values array.
                string _isShow = uiInfo.ShowRoom.uiToggle.value == true ? "1" : "0";
                string _isClubDole = uiInfo.ClubDole.uiToggle.value == true ? "1" : "0";
                string _isQuickMode = uiInfo.Quick.uiToggle.value == true ? "1" : "0";

                Debug.Log("id: " + _userID + " roomName: " + _roomName + " mode: " + _mode + " ispublish: " + _isShow + " isjustforculbdole: " + _isClubDole + " isQuickMode: " + _isQuickMode);

                GlobalClass.DiceGameClass.RoomName = _roomName;
                GlobalClass.DiceGameClass.RoomPW = _roomPW;
                GlobalClass.DiceGameClass.gameMode = GetMode().ToString();
                GlobalClass.DiceGameClass.showMode = GetShowMode().ToString();

                // The password is sent through ToMD5.Encrypt, while GlobalClass keeps the plain
                // value in RoomPW.
                JsonEvent.getInstance().SendJsonMsg(new[] { "userid", "roomName", "passwd", "mode", "isPublic", "isJustForGuild", "isQuickMode" },
                    new[] { _userID, _roomName, ToMD5.Encrypt(_roomPW), _mode, _isShow, _isClubDole, _isQuickMode }, ((int)User_Command.Create_Room));
                
                // Saving happens after sending, so only values that passed validation are stored
                // for the next Show.
                SavePlayerPrefs();
            }
        }
        /// <summary>
        /// Maps the popup's displayed text to a mode number: traditional is 1, "最大模式" is 2, the
        /// classic variants are 3, and unknown text falls back to 1.
        /// </summary>
        private int GetMode()
        {
            string _str = uiInfo.Pop_Mode.uiPopupList.value;
            if (_str == "传统模式" || _str == "傳統模式")
            {
                return 1;
            }
            if (_str == "最大模式")
            {
                return 2;
            }
            if (_str == "经典大话骰" || _str == "經典大話股")
            {
                return 3;
            }
            return 1; ;
        }
        /// <summary>
        /// Treats mode as a 1-based index into the popup items, so mode 1 selects items[0].
        /// </summary>
        private void SetMode(int mode)
        {
            uiInfo.Pop_Mode.uiPopupList.value = uiInfo.Pop_Mode.uiPopupList.items[mode - 1];
        }

       void CloseBtnHandler()
        {
            SavePlayerPrefs();

            Hide();
        }

        public override void Destroy()
        {
            base.Destroy();
        }
        void HelpBtnHandler()
        {
            Panel_ModelHelp _panel = Window.GetUIPanel<Panel_ModelHelp>(string.Empty);
            _panel.Show();
        }
        /// <summary>
        /// Flips password visibility, and sets both the sprite and the UIButton's normalSprite so
        /// hover and press states return to the matching icon.
        /// </summary>
        void EyeBtnHandler()
        {
            bShowPW = !bShowPW;
            if (bShowPW)
            {
                var _sprite = uiInfo.Btn_Eye.GetComponent<UISprite>();
                _sprite.spriteName = "UI_Eye_on";

                var _button = uiInfo.Btn_Eye.GetComponent<UIButton>();
                if (_button != null)
                {
                    _button.normalSprite = "UI_Eye_on";
                }

                uiInfo.PassWord.Input.inputType = UIInput.InputType.Standard;
            }
            else
            {
                uiInfo.Btn_Eye.GetComponent<UISprite>().spriteName = "UI_Eye_btn_off";

                var _button = uiInfo.Btn_Eye.GetComponent<UIButton>();
                if (_button != null)
                {
                    _button.normalSprite = "UI_Eye_btn_off";
                }

                uiInfo.PassWord.Input.inputType = UIInput.InputType.Password;
            }

            // Sends a deselect to the password input so it leaves edit state and redraws its text
            // under the new input type.
            uiInfo.PassWord.Content.SendMessage("OnSelect", false);
        }



         /// <summary>
         /// Clears the club-only toggle and shows the hint for public or private rooms; if neither
         /// toggle is on, the label text stays as it was.
         /// </summary>
         void ShowRoomHandler()
        {
            uiInfo.ClubDole.uiToggle.value = false;
            uiInfo.Label_007.GetComponent<UILabel>().pivot = UIWidget.Pivot.Center;
            if (uiInfo.ShowRoom.uiToggle.value)
            {
                uiInfo.Label_007.GetComponent<UILabel>().text = "公开房所有玩家可加入";
            }
            else if (uiInfo.PrivateRoom.uiToggle.value)
            {
                uiInfo.Label_007.GetComponent<UILabel>().text = "私密房间需要搜索房间号才可加入";
            }
        }

        /// <summary>
        /// Choosing club-only clears the public toggle, so GetShowMode then returns 2.
        /// </summary>
        void ShowClubDoleHandle()
        {
            if (uiInfo.ClubDole.uiToggle.value)
            {
                uiInfo.ShowRoom.uiToggle.value = false;
            }
        }

     void QuickBtnHandler()
        {
            Debug.Log("QuickBtnHandler...");
        }

        /// <summary>
        /// Cuts the room name to 10 characters as it is typed.
        /// </summary>
        void InputRoomNameChange()
        {
            string _str = UIInput.current.value;
            if (_str.Length > 10)
            {
                UIInput.current.value = _str.Substring(0, 10);
            }
        }

        /// <summary>
        /// Cuts the password to 6 characters as it is typed.
        /// </summary>
        void InputPassWordChange()
        {
            string _str = UIInput.current.value;
            if (_str.Length > 6)
            {
                UIInput.current.value = _str.Substring(0, 6);
            }
        }



        /// <summary>
        /// Clicking the guide sprite moves to the next step and saves it; from step 5 a click
        /// reaches 6, which ends the guide through Setp.
        /// </summary>
        public void OnClickNextGuid(GameObject obj)
        {
            GlobalClass.DiceGameClass.NewGuid_CreateRoom++;
              Setp(GlobalClass.DiceGameClass.NewGuid_CreateRoom);

              SaveGuidPlayerPrefs();
        }

        /// <summary>
        /// Steps 1 to 5 show a guide page and step 6 finishes the guide; any other value does
        /// nothing.
        /// </summary>
        void Setp(int guidStep)
        { 
            switch (guidStep)
            {
                case 1:
                    Guid_1();
                    break;
                case 2:
                    Guid_2();
                    break; 
                case 3:
                    Guid_3();
                    break;
                case 4:
                    Guid_4();
                    break;
                case 5:
                    Guid_5();
                    break;
                case 6:
                    NewBieSkipHandler();
                    break;
            }
        }

        /// <summary>
        /// Marks the guide as done with 6, the value every "&lt; 5" and "&lt; 6" check treats as
        /// finished, then hides it and saves.
        /// </summary>
        private void NewBieSkipHandler()
        {
            GlobalClass.DiceGameClass.NewGuid_CreateRoom = 6;
            uiInfo.NewGuide.SetActive(false);             
            SaveGuidPlayerPrefs();
        }

        /// <summary>
        /// Moves the guide's speech box and arrow and sets its text; the positions are local to
        /// their parents.
        /// </summary>
        void SetDialogBox(string conent, Vector3 boxPos, Vector3 arrowPos, Vector3 arrowAng)
        {
            uiInfo.Dialog_NewGuide.Content.transform.localPosition = boxPos;
            uiInfo.Go_Arrow_NewBie.transform.localPosition = arrowPos;
            uiInfo.Go_Arrow_NewBie.transform.localEulerAngles = arrowAng; 
            uiInfo.Label_NewBie.text = conent;
        }
 
 

        /// <summary>
        /// Puts every widget the guide can raise back to its normal depth (2 to 11), so the widget
        /// highlighted by the last step drops back before the next one is raised.
        /// </summary>
        void ReCoveyWidgetDepth()
        {

            uiInfo.RoomName.sprite.depth = 10;
          
             uiInfo.RoomName.Content.transform.FindChild("Label_001").GetComponent<UILabel>().depth = 11;
            uiInfo.RoomName.Content.transform.FindChild("Label_RoomName").GetComponent<UILabel>().depth = 11;

            uiInfo.PassWord.sprite.depth = 10; 
            uiInfo.PassWord.Content.transform.FindChild("Label_002").GetComponent<UILabel>().depth = 11;
            uiInfo.PassWord.Content.transform.FindChild("Label_PassWord").GetComponent<UILabel>().depth = 11;

            uiInfo.ClubDole.Content.GetComponent<UIWidget>().depth = 6;
            uiInfo.ClubDole.Content.transform.FindChild("Background").GetComponent<UISprite>().depth = 7;
            uiInfo.ClubDole.Content.transform.FindChild("Background").GetChild(0).GetComponent<UISprite>().depth = 8;

            uiInfo.ClubDole.Content.transform.FindChild("Label_005").GetComponent<UILabel>().depth = 9;

            uiInfo.ShowRoom.Content.GetComponent<UIWidget>().depth = 6;
            uiInfo.ShowRoom.Content.transform.FindChild("Background").GetComponent<UISprite>().depth = 7;
            uiInfo.ShowRoom.Content.transform.FindChild("Background").GetChild(0).GetComponent<UISprite>().depth = 8;

            uiInfo.ShowRoom.Content.transform.FindChild("Label_004").GetComponent<UILabel>().depth = 9;

            uiInfo.OK.GetComponent<UISprite>().depth = 2;
            uiInfo.OK.GetComponentInChildren<UILabel>().depth = 3;
        }


        /// <summary>
        /// Each Guid_ step first resets depths and then lifts its target widgets to about 200,
        /// above the reset values, so they draw on top within the panel while the guide box points
        /// at them.
        /// </summary>
        void Guid_1()
        {
            ReCoveyWidgetDepth();

            // Every label under the room-name field is raised to 201 so it stays above its own
            // background sprite at 200.
            uiInfo.RoomName.sprite.depth = 200;
            UILabel[] _labels = uiInfo.RoomName.Content.GetComponentsInChildren<UILabel>();
            foreach (UILabel item in _labels)
            {
                item.depth = 201;
            }
            string _str = null;

            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                _str = "房间名称可以使用默认，也可以另行输入。";            
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                _str = "房間名稱可以使用默認，也可以另行輸入。";    
            }
  

            SetDialogBox(_str, new Vector3(194.58f, 35.8f, 0), new Vector3(37f, 52.7f, 0), new Vector3(0, 0, -180));

        }

        void Guid_2()
        {
            ReCoveyWidgetDepth();

            uiInfo.PassWord.sprite.depth = 200;
            UILabel[] _labels = uiInfo.PassWord.Content.GetComponentsInChildren<UILabel>();
            foreach (UILabel item in _labels)
            {
                item.depth = 201;
            }

            string _str = null;
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                _str = "密码可以选择设置，也可以不设置，设置后需要密码才能加入房间。";
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                _str = "密碼可以選擇設置，也可以不設置，設置後需要密碼才能加入房間。";
            }

            SetDialogBox(_str, new Vector3(194.58f, -7.35f, 0), new Vector3(37f, 5.8f, 0), new Vector3(0, 0, -180));
        }

        void Guid_3()
        {
            ReCoveyWidgetDepth();


            // The step on public and club-only visibility raises all three visibility toggles,
            // keeping the order widget 199, background 200, checkmark 201, label 202.
            uiInfo.ClubDole.Content.GetComponent<UIWidget>().depth = 199;
            uiInfo.ClubDole.Content.transform.FindChild("Background").GetComponent<UISprite>().depth = 200;
            uiInfo.ClubDole.Content.transform.FindChild("Background").GetChild(0).GetComponent<UISprite>().depth = 201;

            uiInfo.ClubDole.Content.transform.FindChild("Label_005").GetComponent<UILabel>().depth = 202;

            uiInfo.ShowRoom.Content.GetComponent<UIWidget>().depth = 199;
            uiInfo.ShowRoom.Content.transform.FindChild("Background").GetComponent<UISprite>().depth = 200;
            uiInfo.ShowRoom.Content.transform.FindChild("Background").GetChild(0).GetComponent<UISprite>().depth = 201;

            uiInfo.ShowRoom.Content.transform.FindChild("Label_004").GetComponent<UILabel>().depth = 202;

            uiInfo.PrivateRoom.Content.GetComponent<UIWidget>().depth = 199;
            uiInfo.PrivateRoom.Content.transform.FindChild("Background").GetComponent<UISprite>().depth = 200;
            uiInfo.PrivateRoom.Content.transform.FindChild("Background").GetChild(0).GetComponent<UISprite>().depth = 201;

            uiInfo.PrivateRoom.Content.transform.FindChild("Label_006").GetComponent<UILabel>().depth = 202;

            string _str = null;
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                _str = "公开显示为显示在所有人房间列表中，仅对公会成员显示为显示在公会成员房间列表中；";                
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                _str = "公開顯示為顯示在所有人房間列表中，僅對公會成員顯示為顯示在公會成員房間列表中；";
            }

            SetDialogBox(_str, new Vector3(103.6f, -113f, 0), new Vector3(-53.2f, -88.3f, 0), new Vector3(0, 0, -180));
        }

        void Guid_4()
        {
            ReCoveyWidgetDepth();


            // The private-room step raises only ClubDole and ShowRoom, and PrivateRoom is not
            // lifted here; the box and arrow use the same positions as step 3.
            uiInfo.ClubDole.Content.GetComponent<UIWidget>().depth = 199;
            uiInfo.ClubDole.Content.transform.FindChild("Background").GetComponent<UISprite>().depth = 200;
            uiInfo.ClubDole.Content.transform.FindChild("Background").GetChild(0).GetComponent<UISprite>().depth = 201;

            uiInfo.ClubDole.Content.transform.FindChild("Label_005").GetComponent<UILabel>().depth = 202;

            uiInfo.ShowRoom.Content.GetComponent<UIWidget>().depth = 199;
            uiInfo.ShowRoom.Content.transform.FindChild("Background").GetComponent<UISprite>().depth = 200;
            uiInfo.ShowRoom.Content.transform.FindChild("Background").GetChild(0).GetComponent<UISprite>().depth = 201;

            uiInfo.ShowRoom.Content.transform.FindChild("Label_004").GetComponent<UILabel>().depth = 202;

            string _str = null;

            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                _str = "私密房间为只能精确搜索房间号才显示的房间";                
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                _str = "私密房間為只能精確搜索房間號才顯示的房間";
            }

            SetDialogBox(_str, new Vector3(103.6f, -113f, 0), new Vector3(-53.2f, -88.3f, 0), new Vector3(0, 0, -180));
        }

        void Guid_5()
        {
            ReCoveyWidgetDepth();

            // The last step highlights the OK button, with its label one depth above its sprite.
            uiInfo.OK.GetComponent<UISprite>().depth = 200;
            uiInfo.OK.GetComponentInChildren<UILabel>().depth = 201;

 
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                // The arrow keeps a zero rotation here, unlike the -180 used in the earlier steps.
                SetDialogBox("现在开始创建房间吧。", new Vector3(163.83f, -65.31f, 0), new Vector3(0, -90, 0), new Vector3(0, 0, 0));
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                SetDialogBox("現在開始創建房間吧。", new Vector3(163.83f, -65.31f, 0), new Vector3(0, -90, 0), new Vector3(0, 0, 0));
            }
          
        }
    }
}
