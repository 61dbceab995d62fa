/*
 * Shows the dice-game room list: it fetches rooms from the server, pages them eight at a time into
 * a fixed set of rows, and lets the player search, filter, join, create rooms and go back to the
 * hall. Show starts a TimerMgr timer that calls RefreshData, which sends a SEARCH_ROOM request;
 * replies arrive in HandleEvent, which parses the JSON and dispatches on its "code" field. A
 * search reply rebuilds roomInfoList, then InitRoomListData and PacakOnePageData fill rows Item0
 * to Item7, which the constructor must have created first. Join and relink replies write room and
 * player state into GlobalClass.DiceGameClass before opening Win_Main, which reads that state. A
 * first-visit guide keeps its step counter in GlobalClass and PlayerPrefs, and it advances through
 * Show, the guide sprite and the create-room button.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using LitJson;
using SocketClass;

namespace DiceGame
{
    using Client.UIScript;
    /// <summary>
    /// 房间列表界面
    /// 对战列表
    /// </summary>
    public class Panel_RoomList : UIPanel
    {
        /// <summary>
        /// Zero-based index of the page on screen. Show resets it to 0, the page buttons move it,
        /// and InitRoomListData pulls it back when the list shrinks.
        /// </summary>
        private int CurrentPage;
        /// <summary>
        /// Number of pages, equal to the room count divided by 8 and rounded up. It is 0 when the
        /// list is empty.
        /// </summary>
        private int TotalPages;
        /// <summary>
        /// Room count modulo 8, which is the number of rooms on a partial last page. A value of 0
        /// means the last page is full or the list is empty.
        /// </summary>
        private int Remainder;
        /// <summary>
        /// Set to the rid of the room last chosen in JoinRoomHandler.
        /// </summary>
        private string selectRoomId;
        /// <summary>
        /// Rooms from the latest successful search reply. The pagination reads it, and
        /// GetRoomInfoByRoomID reads it to resolve join clicks.
        /// </summary>
        private List<RoomInfo> roomInfoList = new List<RoomInfo>();
        /// <summary>
        /// Holds the view references. The constructor fills it with
        /// GameObjectExtend.AssignAssetsInChildren before anything else touches the UI.
        /// </summary>
        private UIInfo uiInfo = new UIInfo();

        /// <summary>
        /// Wires the button dispatch, the search box and the filter popup, builds the eight list
        /// rows, restores the saved guide step and applies localized labels.
        /// </summary>
        public Panel_RoomList(UIBaseWindow window, string path = "")
            : base(window, path)
        {
            GameObjectExtend.AssignAssetsInChildren(this.View, uiInfo);
            // One click listener covers the whole view and dispatches on the clicked object's
            // name, matched against the Button constants. A name with no case does nothing, and
            // that includes Button.Checkbox_JoinRoom.
            GameObjectExtend.SetOnClickListener(this.View, (GameObject btn) =>
            {
                switch (btn.name)
                {
                    case Button.CreateRoomBtn:
                        CreateRoomBtnHandler();
                        break;
                    case Button.Refresh_btn:
                        Refresh_btnHandler();
                        break;
                    case Button.HelpBtn:
                        HelpBtnHandler();
                        break;
                    case Button.BackBtn:
                        BackToHallBtnHandler();
                        break;
                    case Button.Btn_MyBank:
                        // The bank panel opens through the Lua controller Panel_Bank_Ctrl, whose
                        // Awake receives the argument 2.
                        LuaFramework.Util.CallMethod("Panel_Bank_Ctrl", "Awake", 2);
                        break;
                    case Button.Btn_ClubDole:
                        CubeDoleBtnHandler();
                        break;
                    case Button.ClearBtn:
                        ClearBtnHandler();
                        break;
                    case Button.Btn_NewBieSkip:
                        NewBieSkipHandler();
                        break;
                    case Button.Btn_FirstPage:
                        FirstPageBtnHandler();
                        break;
                    case Button.Btn_PageUp:
                        PageUpBtnHandler();
                        break;
                    case Button.Btn_PageDown:
                        PageDownBtnHandler();
                        break;
                    case Button.Btn_EndPage:
                        EndPageBtnHandler();
                        break;
                    case Button.Btn_CloseSetting:
                        Btn_CloseSetting_OnClick();
                        break;
                    case Button.Toggle:
                        OnToggle_DiceGameClick();
                        break;
                }
            });

            // The bank and club-dole buttons show only when the matching SDK flags are set.
            uiInfo.Btn_MyBank.SetActive(GlobalClass.SDKType.bShowBank2);
            uiInfo.Btn_ClubDole.SetActive(GlobalClass.SDKType.bShowClub2);

            // Every edit of the search box runs InputSearchChange, which may send a new search.
            uiInfo.Input_Search.Input.onChange.Add(new EventDelegate(InputSearchChange));
            UIEventListener.Get(uiInfo.Go_Sp_NewBie1).onClick = OnClickNextGuid;
            // The clear button gets depth 6 and starts hidden; InputSearchChange shows it once the
            // user types something.
            uiInfo.ClearBtn.GetComponent<UISprite>().depth = 6;
            uiInfo.ClearBtn.SetActive(false);
            //setting
            uiInfo.Setting.SetActive(false);
            // The filter popup is rebuilt with three options in the configured language.
            // GetSearchMode maps these exact strings back to modes 1 to 3, so any label change
            // here must also be made there.
            uiInfo.Pop_SearchCondition.uiPopupList.Clear();

            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                uiInfo.Pop_SearchCondition.uiPopupList.AddItem("显示所有房间");
                uiInfo.Pop_SearchCondition.uiPopupList.AddItem("显示可加入房间");
                uiInfo.Pop_SearchCondition.uiPopupList.AddItem("显示公会房间");
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                uiInfo.Pop_SearchCondition.uiPopupList.AddItem("顯示所有房間");
                uiInfo.Pop_SearchCondition.uiPopupList.AddItem("顯示可加入房間");
                uiInfo.Pop_SearchCondition.uiPopupList.AddItem("顯示公會房間");
            }

            // Selects the first option by default, the all-rooms filter, which GetSearchMode turns
            // into mode 1.
            uiInfo.Pop_SearchCondition.uiPopupList.value = uiInfo.Pop_SearchCondition.uiPopupList.items[0];
            uiInfo.Pop_SearchCondition.uiPopupList.onChange.Add(new EventDelegate(SearchConditionChange));

            // Item0 comes from the prefab, so only its join button is wired here. The loop then
            // clones Item1 to Item7, giving the eight rows that the paging code finds by the names
            // Item0 to Item7; that count matches the 8 used in InitRoomListData and
            // PacakOnePageData.
            GameObject joinRoomButton1 = uiInfo.Table.transform.FindChild("Item0").FindChild("JoinRoomBtn").gameObject;
            UIEventListener.Get(joinRoomButton1).onClick = JoinRoomHandler;
            for (int i = 1; i < 8; i++)
            {
                CloneItem("Item" + i.ToString());
            }
            // Asks the UIGrid to lay out the cloned rows again, since CloneItem placed every clone
            // at the origin.
            uiInfo.Table.GetComponent<UIGrid>().repositionNow = true;
            // Restores the guide step that SaveGuidPlayerPrefs wrote as an int string. When the
            // key is absent or empty, the global counter keeps its current value.
            string tmp = PlayerPrefs.GetString("NewGuid_CreateListPanel");
            if (!string.IsNullOrEmpty(tmp))
            {
                GlobalClass.DiceGameClass.NewGuid_CreateListPanel = int.Parse(tmp);
            }

            LanguageMgr.GetInstance().SetLabelValueInPanel(this.View.transform);

            SetChildPanelDepth(uiInfo.Setting, 1);
        }
        /// <summary>
        /// Subscribes to socket message ids, using each id's number as a string event name, plus
        /// "425" and "ExitGameByFangchenmi". RemoveListen must unsubscribe the same names.
        /// </summary>
        protected override void RegisterListen()
        {
            EventMgr.Instance.AddListener(this, ((int)DiceGameEnum.SocketID.SEARCH_ROOM).ToString());
            EventMgr.Instance.AddListener(this, ((int)DiceGameEnum.SocketID.BACK_TO_HALL2).ToString());
            EventMgr.Instance.AddListener(this, ((int)DiceGameEnum.SocketID.MONEY).ToString());
            EventMgr.Instance.AddListener(this, ((int)DiceGameEnum.SocketID.RELINK).ToString());
            EventMgr.Instance.AddListener(this, ((int)DiceGameEnum.SocketID.ENTER_PRIVATE_ROOM).ToString());
            EventMgr.Instance.AddListener(this, "425");
            EventMgr.Instance.AddListener(this, ((int)DiceCommon.DiceCommonEnum.SocketID.FRIEND_INVITESTS_MSG).ToString());
            EventMgr.Instance.AddListener(this, ((int)DiceCommon.DiceCommonEnum.SocketID.ANTI_ADDICTION).ToString());
            EventMgr.Instance.AddListener(this, "ExitGameByFangchenmi");
        }

        protected override void RemoveListen()
        {
            // Unsubscribes only when an EventMgr instance exists, so teardown does not go through
            // EventMgr.Instance when there is none.
            if (EventMgr.HaveInstance())
            {
                EventMgr.Instance.RemoveListener(this, ((int)DiceGameEnum.SocketID.SEARCH_ROOM).ToString());
                EventMgr.Instance.RemoveListener(this, ((int)DiceGameEnum.SocketID.BACK_TO_HALL2).ToString());
                EventMgr.Instance.RemoveListener(this, ((int)DiceGameEnum.SocketID.MONEY).ToString());
                EventMgr.Instance.RemoveListener(this, ((int)DiceGameEnum.SocketID.RELINK).ToString());
                EventMgr.Instance.RemoveListener(this, ((int)DiceGameEnum.SocketID.ENTER_PRIVATE_ROOM).ToString());
                EventMgr.Instance.RemoveListener(this, "425");
                EventMgr.Instance.RemoveListener(this, ((int)DiceCommon.DiceCommonEnum.SocketID.FRIEND_INVITESTS_MSG).ToString());
                EventMgr.Instance.RemoveListener(this, ((int)DiceCommon.DiceCommonEnum.SocketID.ANTI_ADDICTION).ToString());
                EventMgr.Instance.RemoveListener(this, "ExitGameByFangchenmi");
            }
        }



        /// <summary>
        /// Handles "ExitGameByFangchenmi" first because that event carries no message. Every other
        /// event must carry a SocketClass.MessageStruct in eventData1, or the cast below throws.
        /// MONEY bodies are '%'-separated text; all other bodies are parsed as JSON and dispatched
        /// on their "code" field, not on eventName. This method returns true on one path only, a
        /// MONEY body with no '%', and false on every other path that returns normally.
        /// </summary>
        public override bool HandleEvent(string eventName, object eventData1 = null, object eventData2 = null, object eventData3 = null)
        {
            if (eventName == "ExitGameByFangchenmi")
            {
                // Sends the same back-to-hall request as BackToHallBtnHandler, with an empty room
                // number when none is stored. The reply goes to BackToHallMsg.
                string roomNumber = string.IsNullOrEmpty(GlobalClass.DiceGameClass.RoomNum) ? string.Empty : GlobalClass.DiceGameClass.RoomNum;
                JsonEvent.getInstance().SendJsonMsg("rid", "userid", roomNumber,
                   (GlobalClass.UserInfo.str_UserID), (int)DiceGameEnum.SocketID.BACK_TO_HALL2);

                return false;
            }
            SocketClass.MessageStruct message = (SocketClass.MessageStruct)eventData1;
            string strRev = ComClass.ByteToString(message.Data);
            UnityEngine.Debug.Log(GetType().Name + ": " + strRev);
            if (eventName == (((int)DiceGameEnum.SocketID.MONEY).ToString()))
            {
                // A body without '%' is ignored. For "a%b%12345" the split gives [a, b, 12345], so
                // the hall total score becomes "12345". RemoveEmptyEntries drops empty fields, so
                // "a%%b%c" gives [a, b, c] and index 2 is "c".
                if (!strRev.Contains("%")) return true;
                string[] infos = strRev.Split(new char[] { '%' }, StringSplitOptions.RemoveEmptyEntries);
                GlobalClass.UserInfo.str_Hall_totalScore = infos[2];
                return false;
            }

            // Dispatches on the JSON "code". JOIN_DICE_GAME shares the private-room handler, and
            // codes without a case are ignored.
            LitJson.JsonData jd = LitJson.JsonMapper.ToObject(strRev);
            int code = int.Parse(jd["code"].ToString());
            switch (code)
            {
                case ((int)DiceGameEnum.SocketID.SEARCH_ROOM):
                    SearchRoomMsg(jd);
                    break;
                case ((int)DiceGameEnum.SocketID.BACK_TO_HALL2):
                    BackToHallMsg(jd);
                    break;
                case ((int)DiceGameEnum.SocketID.RELINK):
                    // The relink handler gets the raw bytes and parses them again itself.
                    RelinkDiceGame(message.Data);
                    break;
                case ((int)DiceGameEnum.SocketID.ENTER_PRIVATE_ROOM):
                case ((int)DiceGameEnum.SocketID.JOIN_DICE_GAME):
                    JoinPrivateRoomMsg(jd);
                    break;
                case (int)DiceCommon.DiceCommonEnum.SocketID.FRIEND_INVITESTS_MSG:
                    // Invitations are dropped while bRefuseInviteMsg is set;
                    // OnToggle_DiceGameClick sets that flag from the settings toggle.
                    if (!GlobalClass.DiceGameClass.bRefuseInviteMsg)
                        InviteFriendsMsg(jd);
                    break;
                //抗沉迷接口
                case (int)DiceCommon.DiceCommonEnum.SocketID.ANTI_ADDICTION:
                    Msg_1020_Handler(jd);
                    break;
            }

            return false;
        }

        /// <summary>
        /// While the guide counter is below 4, each Show advances it by one and renders that step.
        /// For example, a stored 0 becomes 1 and shows Guid_1. At 4 or more the guide stays hidden.
        /// This increment is not written to PlayerPrefs; only OnClickNextGuid and NewBieSkipHandler
        /// persist the counter.
        /// </summary>
        public override void Show()
        {
            base.Show();

            if (GlobalClass.DiceGameClass.NewGuid_CreateListPanel < 4)
            {
                GlobalClass.DiceGameClass.NewGuid_CreateListPanel++;
                Setp(GlobalClass.DiceGameClass.NewGuid_CreateListPanel);
                uiInfo.NewGuide.SetActive(true);
            }
            else
            {
                uiInfo.NewGuide.SetActive(false);
            }
            // Each opening starts on the first page; InitRoomListData clamps the value again when
            // a reply arrives.
            CurrentPage = 0;

            // Registers RefreshData with TimerMgr, using update_interval as the interval. Destroy
            // cancels it by the name "RefreshData".
            Singleton<TimerMgr>.Instance.AddTimer(0.0f, RefreshData, 0, GlobalClass.DiceGameClass.update_interval);
        }

        public override void Destroy()
        {
            base.Destroy();
            if (Singleton<TimerMgr>.HaveInstance())
            {
                Singleton<TimerMgr>.Instance.CancelAll("RefreshData");
            }
        }

        /// <summary>
        /// Overwrites the saved guide step with the current counter, which the constructor reads
        /// back on the next creation.
        /// </summary>
        private void SaveGuidPlayerPrefs()
        {
            PlayerPrefs.DeleteKey("NewGuid_CreateListPanel");
            PlayerPrefs.SetString("NewGuid_CreateListPanel", GlobalClass.DiceGameClass.NewGuid_CreateListPanel.ToString());
        }

        /// <summary>
        /// Sends the periodic search with the current search text and filter mode and an isNew
        /// value of "0". The manual refresh button sends "1" instead.
        /// </summary>
        private void RefreshData()
        {
            UnityEngine.Debug.Log("++++++++++++++++++++++++++++++++++++RefreshData: userId " + GlobalClass.UserInfo.str_UserID);
            //向服务器发送搜索房间请求
            JsonEvent.getInstance().SendJsonMsg(new string[] { "userid", "searchName", "searchMode", "isNew" },
                                                new string[] { GlobalClass.UserInfo.str_UserID, uiInfo.Input_Search.InputValue, GetSearchMode().ToString(), "0" },
                                                (int)DiceGameEnum.SocketID.SEARCH_ROOM);
        }

        /// <summary>
        /// When "ret" is "1", the list is rebuilt from info.result, where each entry is a
        /// positional array: 0 rid, 1 name, 2 owner id, 3 owner name, 4 dice mode, 5 prize, 6
        /// in-game flag, 7 password flag. When "ret" is "0", the text for "reasonType" is shown in
        /// a dialog. Any other ret leaves the list as it was.
        /// </summary>
        private void SearchRoomMsg(LitJson.JsonData jsonData)
        {
            string retCode = jsonData["ret"].ToString();
            if (retCode == "1")
            {
                // The old list is cleared before refilling, so the rows and join lookups reflect
                // only the latest reply.
                roomInfoList.Clear();
                LitJson.JsonData infoData = jsonData["info"]["result"];
                for (int i = 0; i < infoData.Count; i++)
                {
                    RoomInfo info = new RoomInfo();
                    info.rid = infoData[i][0].ToString();
                    info.name = infoData[i][1].ToString();
                    info.ownerID = infoData[i][2].ToString();                    
                    info.ownerName = infoData[i][3].ToString();                    
                    info.diceMode = infoData[i][4].ToString();
                    info.prize = infoData[i][5].ToString();
                    info.isgaming = infoData[i][6].ToString();
                    info.isHasPasswd = infoData[i][7].ToString();

                    info.Show();
                    roomInfoList.Add(info);
                }
                // Repaginates and keeps the current page where it still exists.
                InitRoomListData();
            }
            else if (retCode == "0")
            {
                string strResult = jsonData["reasonType"].ToString();
                string msg = DiceGameController.Instance.GetDescription(strResult);
                Panel_DialogBox dialogBox = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
                dialogBox.SetTipsPanel(null, msg, 2, 0, null);
            }
        }

        /// <summary>
        /// Works out the page count and the size of the last page. With 19 rooms: a=2, b=3, c=3, so
        /// there are three pages and the last one holds 3 rooms. With 16 rooms there are 2 pages
        /// and a remainder of 0. With 0 rooms both values are 0.
        /// </summary>
        private void InitRoomListData()
        {
            int a = roomInfoList.Count / 8;
            int b = roomInfoList.Count % 8;
            int c = a + (b == 0 ? 0 : 1);

            TotalPages = c;
            Remainder = b;
            //防止筛选当前页大于总页
            if (CurrentPage + 1 > TotalPages)
            {
                CurrentPage = Math.Max(0, TotalPages - 1);
            }
            UnityEngine.Debug.Log("InitRoomListData: currentPage" + CurrentPage + " totalPages: " + TotalPages + " remainder: " + Remainder);

            // An empty list hides all eight rows. SetPage(0, 1) then shows page "1" of "1" and
            // disables the page buttons, and PacakOnePageData is skipped because it would index an
            // empty list.
            if (roomInfoList.Count == 0)
            {
                for (int i = 0; i < 8; i++)
                {
                    uiInfo.Table.transform.FindChild("Item" + i).gameObject.SetActive(false);
                }
                SetPage(0, 1);
            }
            else
            {
                PacakOnePageData(CurrentPage, TotalPages, Remainder);
            }
        }

        /// <summary>
        /// Copies child 0 of the table, which is Item0 because clones are appended after it, so the
        /// copy inherits its labels and layout. The clone is reparented and its local position and
        /// scale are reset so the UIGrid can place it. Its join button is wired to the same
        /// JoinRoomHandler.
        /// </summary>
        private void CloneItem(string name)
        {
            GameObject item0 = uiInfo.Table.transform.GetChild(0).gameObject;
            GameObject itemClone = GameObject.Instantiate(item0) as GameObject;
            itemClone.transform.parent = uiInfo.Table.transform;
            itemClone.transform.localPosition = Vector3.zero;
            itemClone.transform.localScale = Vector3.one;
            itemClone.name = name;
            GameObject joinRoomButton = itemClone.transform.FindChild("JoinRoomBtn").gameObject;
            UIEventListener.Get(joinRoomButton).onClick = JoinRoomHandler;
        }

        /// <summary>
        /// 打包当前页面数据，添加到列表控件中
        /// </summary>
        /// <param name="currentPage"></param>
        /// <param name="totalPages"></param>
        /// <param name="remainder"></param>
        private void PacakOnePageData(int currentPage, int totalPages, int remainder)
        {
            // Expects a non-empty list and a page in the range 0 to totalPages-1. A page other
            // than the last fills all eight rows from list index page*8. The last page fills the
            // remainder rows and hides the rest, or fills all eight when the remainder is 0.
            // Example with 19 rooms on page 2: indices 16 to 18 go to Item0 to Item2, and Item3 to
            // Item7 are hidden. PacakOneRoomItem reactivates every row it fills, so rows hidden by
            // a short last page come back on a full page.
            UnityEngine.Debug.Log("PacakOnePageData: currentPage" + currentPage + " totalPages: " + TotalPages + " remainder: " + remainder);
            SetPage(currentPage, totalPages);
            if (currentPage < totalPages - 1)
            {
                for (int i = currentPage * 8; i < currentPage * 8 + 8; i++)
                {
                    RoomInfo info = roomInfoList[i];
                    PacakOneRoomItem(i - CurrentPage * 8, info);
                }
            }
            else
            {
                if (remainder == 0)
                {
                    for (int i = currentPage * 8; i < currentPage * 8 + 8; i++)
                    {
                        RoomInfo info = roomInfoList[i];
                        PacakOneRoomItem(i - CurrentPage * 8, info);
                    }

                }
                else
                {
                    for (int i = currentPage * 8; i < currentPage * 8 + remainder; i++)
                    {
                        RoomInfo info = roomInfoList[i];
                        PacakOneRoomItem(i - currentPage * 8, info);
                    }
                    for (int i = remainder; i < 8; i++)
                    {
                        GameObject room = uiInfo.Table.transform.FindChild("Item" + i).gameObject;
                        room.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// Fills row "Item"+index from one room. The room number label written here is the key
        /// JoinRoomHandler later uses to find the RoomInfo.
        /// </summary>
        private void PacakOneRoomItem(int index, RoomInfo info)
        {
            UnityEngine.Debug.Log(index + " " + info.name);
            GameObject room = uiInfo.Table.transform.FindChild("Item" + index).gameObject;
            room.SetActive(true);
            room.transform.FindChild("Label_RoomNumber").GetComponent<UILabel>().text = info.rid;
            room.transform.FindChild("Label_RoomName").GetComponent<UILabel>().text = info.name;
            room.transform.FindChild("Label_OwnerName").GetComponent<UILabel>().text = info.ownerName;
            // Mode "1" shows the prize followed by "/局" (per round), and mode "2" shows a fixed
            // label.
            if (info.diceMode == "1")
            {
                room.transform.FindChild("Label_RoomScore").GetComponent<UILabel>().text = info.prize + "/局";
            }
            else if (info.diceMode == "2")
            {
                room.transform.FindChild("Label_RoomScore").GetComponent<UILabel>().text = "最大模式";
            }
            else if (info.diceMode == "3")
            {
            }
            GameObject go = room.transform.FindChild("Sprite_IsHavePassword").gameObject;
            // The lock sprite shows only when the password flag is "1".
            if (info.isHasPasswd == "1")
            {
                go.SetActive(true);
            }
            else
            {
                go.SetActive(false);
            }
            // The player count comes from the in-game flag, not from a server count. A running
            // room shows "2/2" in red, shows the running label and hides the join button. Any
            // other room shows "1/2" in green with the join button visible.
            if (info.isgaming == "1")
            {
                room.transform.FindChild("Label_Running").gameObject.SetActive(true);
                room.transform.FindChild("JoinRoomBtn").gameObject.SetActive(false);
                UILabel playerNumberLabel = room.transform.FindChild("Label_Number").GetComponent<UILabel>();
                playerNumberLabel.text = "2/2";
                playerNumberLabel.color = Color.red;
                playerNumberLabel.gameObject.SetActive(true);
            }
            else
            {
                room.transform.FindChild("Label_Running").gameObject.SetActive(false);
                room.transform.FindChild("JoinRoomBtn").gameObject.SetActive(true);
                UILabel playerNumberLabel = room.transform.FindChild("Label_Number").GetComponent<UILabel>();
                playerNumberLabel.text = "1/2";
                playerNumberLabel.color = Color.green;
                playerNumberLabel.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Handles the reply to a back-to-hall request. When ret is "1" it hides the system message
        /// and quits the game through DiceGameController. When ret is "0" it shows the server's
        /// "desc" text in the common dialog.
        /// </summary>
        private void BackToHallMsg(LitJson.JsonData jsonData)
        {
            string retCode = jsonData["ret"].ToString();
            string retMsg = null;
            if (retCode == "1")
            {
                UIMgr.GetInstance().HideSysMsg();
                DiceGameController.Instance.QuitGame();
            }
            else if (retCode == "0")
            {
                retMsg = jsonData["desc"].ToString();
                
                Panel_DialogBox dialogBox = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
                dialogBox.SetTipsPanel(null, retMsg, 2, 0, null);
            }
        }

        /// <summary>
        /// Acts only when the body's code is 410 and "ret" is "1". It restores the whole in-game
        /// state from "info" into GlobalClass.DiceGameClass and GlobalClass.UserInfo, and only then
        /// opens Win_Main, so the window starts with that state already set. When ret is "0" it
        /// only logs the description.
        /// </summary>
        private void RelinkDiceGame(byte[] Data)
        {
            string strRev = ComClass.ByteToString(Data);
            UnityEngine.Debug.Log("断线重连! " + strRev);
            LitJson.JsonData jd = LitJson.JsonMapper.ToObject(strRev);
            int code = int.Parse(jd["code"].ToString());
            if (code == 410)
            {
                string ret = jd["ret"].ToString();
                if (ret == "1")
                {
                    string roomNumber = jd["info"]["pwd"].ToString();
                    GlobalClass.DiceGameClass.RoomNum = roomNumber;
                    string roomScore = jd["info"]["betP"].ToString();
                    GlobalClass.DiceGameClass.RoomScore = long.Parse(roomScore);
                    string guaranteePoint = jd["info"]["protectPoint"].ToString();
                    GlobalClass.DiceGameClass.GuaranteePoint = int.Parse(guaranteePoint);
                    string waitTime = jd["info"]["waitTime"].ToString();
                    GlobalClass.DiceGameClass.waitTime = int.Parse(waitTime);
                    string autoTime = jd["info"]["autoTime"].ToString();
                    GlobalClass.DiceGameClass.autoTime = int.Parse(autoTime);
                    string ownerLeftTime = jd["info"]["oLeftTime"].ToString();
                    GlobalClass.DiceGameClass.ownerLeftTime = int.Parse(ownerLeftTime);
                    string opponentLeftTime = jd["info"]["cLeftTime"].ToString();
                    GlobalClass.DiceGameClass.opponentLeftTime = int.Parse(opponentLeftTime);
                    string isOwner = jd["info"]["isOwner"].ToString();
                    if (isOwner == "1")
                    {
                        GlobalClass.DiceGameClass.isRoomOwner = true;
                    }
                    else
                    {
                        GlobalClass.DiceGameClass.isRoomOwner = false;
                    }
                    string ownerNickName = jd["info"]["oName"].ToString();
                    GlobalClass.DiceGameClass.ownerPlayerName = ownerNickName;
                    string opponentNickName = jd["info"]["cName"].ToString();
                    GlobalClass.DiceGameClass.opponentPlayerName = opponentNickName;
                    string ownerUserId = jd["info"]["owner"].ToString();
                    string opponentUserId = jd["info"]["challenger"].ToString();
                    // opponentIsJoin is set to true only when the challenger id is positive; a
                    // challenger id of 0 leaves the earlier value in place.
                    if (int.Parse(opponentUserId) > 0)
                    {
                        GlobalClass.DiceGameClass.opponentIsJoin = true;
                    }
                    // The local user's id and nickname are overwritten with the owner's or the
                    // challenger's, depending on isOwner.
                    if (isOwner == "1")
                    {
                        GlobalClass.UserInfo.str_UserID = ownerUserId;
                        GlobalClass.UserInfo.str_UserNickname = ownerNickName;
                    }
                    else
                    {
                        GlobalClass.UserInfo.str_UserID = opponentUserId;
                        GlobalClass.UserInfo.str_UserNickname = opponentNickName;
                    }

                    string ownerDeposit = jd["info"]["oAuto"].ToString();   //房主自动回合
                    GlobalClass.DiceGameClass.ownerPlayerDeposit = ownerDeposit;
                    string opponentDeposit = jd["info"]["cAuto"].ToString();    //挑战者自动回合
                    GlobalClass.DiceGameClass.opponentPlayerDeposit = opponentDeposit;
                    string ownerIsReady = jd["info"]["oReady"].ToString();
                    GlobalClass.DiceGameClass.ownerIsReady = ownerIsReady;
                    string opponentIsReady = jd["info"]["cReady"].ToString();
                    GlobalClass.DiceGameClass.opponentIsReady = opponentIsReady;
                    // A bid packs two values into one integer: the tens give the count and the
                    // units give the dice number. For example, an oBid of 35 gives
                    // ownerPlayerCallDiceCount 3 and ownerPlayerCallDiceNumber 5. The challenger's
                    // cBid below uses the same encoding.
                    string ownerPoint = jd["info"]["oBid"].ToString();  //当前的起叫点数目
                    int ownerCallDicePoint = int.Parse(ownerPoint);
                    int oNumber = ownerCallDicePoint % 10;
                    int oCount = ownerCallDicePoint / 10;
                    GlobalClass.DiceGameClass.ownerPlayerCallDiceNumber = oNumber;
                    GlobalClass.DiceGameClass.ownerPlayerCallDiceCount = oCount;
                    string opponentPoiont = jd["info"]["cBid"].ToString();  //当前的起叫点数目
                    int opponentCallDicePoint = int.Parse(opponentPoiont);
                    int cNumber = opponentCallDicePoint % 10;
                    int cCount = opponentCallDicePoint / 10;
                    GlobalClass.DiceGameClass.opponentPlayerCallDiceCount = cCount;
                    GlobalClass.DiceGameClass.opponentPlayerCallDiceNumber = cNumber;
                    string oCurrentPoint = jd["info"]["oPoint"].ToString();
                    GlobalClass.DiceGameClass.ownerPoint = long.Parse(oCurrentPoint);
                    string cCurrentPoint = jd["info"]["cPoint"].ToString();
                    GlobalClass.DiceGameClass.opponentPoint = long.Parse(cCurrentPoint);
                    // The hall score shown for the local user is taken from that user's own side
                    // of the game.
                    if (isOwner == "1")
                    {
                        GlobalClass.UserInfo.str_Hall_totalScore = oCurrentPoint;
                    }
                    else
                    {
                        GlobalClass.UserInfo.str_Hall_totalScore = cCurrentPoint;
                    }
                    string isRunning = jd["info"]["isRunning"].ToString();
                    if (isRunning == "0")
                    {
                        GlobalClass.DiceGameClass.isRunning = false;
                    }
                    else
                    {
                        GlobalClass.DiceGameClass.isRunning = true;
                    }
                    // diceContent is a dash-separated list of at least ten values. The first five
                    // always go to the local player's array: the owner's array when isRoomOwner is
                    // set, otherwise the opponent's. The next five go to the other side. An empty
                    // string leaves both arrays untouched.
                    string diceInfo = jd["info"]["diceContent"].ToString();
                    if (!string.IsNullOrEmpty(diceInfo))
                    {
                        string[] strArray = diceInfo.Split('-');
                        if (GlobalClass.DiceGameClass.isRoomOwner)
                        {
                            GlobalClass.DiceGameClass.ownerPlayerDice = new int[5];
                            for (int i = 0; i < 5; i++)
                            {
                                GlobalClass.DiceGameClass.ownerPlayerDice[i] = int.Parse(strArray[i]);
                            }
                            GlobalClass.DiceGameClass.opponentPlayerDice = new int[5];
                            for (int i = 5; i < 10; i++)
                            {
                                GlobalClass.DiceGameClass.opponentPlayerDice[i - 5] = int.Parse(strArray[i]);
                            }
                        }
                        else
                        {
                            GlobalClass.DiceGameClass.opponentPlayerDice = new int[5];
                            for (int i = 0; i < 5; i++)
                            {
                                GlobalClass.DiceGameClass.opponentPlayerDice[i] = int.Parse(strArray[i]);
                            }
                            GlobalClass.DiceGameClass.ownerPlayerDice = new int[5];
                            for (int i = 5; i < 10; i++)
                            {
                                GlobalClass.DiceGameClass.ownerPlayerDice[i - 5] = int.Parse(strArray[i]);
                            }

                        }
                    }
                    // The can-bid flags are only ever set to true here; a value other than "1"
                    // keeps whatever was stored before.
                    string ownerCanBid = jd["info"]["oCanBid"].ToString();
                    if (ownerCanBid == "1")
                    {
                        GlobalClass.DiceGameClass.ownerCanBid = true;
                    }

                    string opponentCanBid = jd["info"]["cCanBid"].ToString();
                    if (opponentCanBid == "1")
                    {
                        GlobalClass.DiceGameClass.opponentCanBid = true;
                    }

                    UnityEngine.Debug.Log("RelinkSendMsg,pwd: "
                                          + roomNumber + " betP: "
                                          + roomScore + " isOwner: "
                                          + isOwner + " cName: "
                                          + opponentNickName);
                    UIMgr.GetInstance().StartWindow(new Intent(typeof(Win_Main)));

                }
                else if (ret == "0")
                {
                    UnityEngine.Debug.Log(jd["info"]["desc"].ToString());
                }
            }
        }

        /// <summary>
        /// On ret "1" it hides the "entering room" dialog, records the local user as the challenger
        /// (isRoomOwner false, opponentIsJoin true) together with the room settings, opens
        /// Win_Main, and only after that sets the chat panel depth through Lua. On ret "0" an error
        /// text is shown only for ENTER_PRIVATE_ROOM replies; a failed JOIN_DICE_GAME shows
        /// nothing.
        /// </summary>
        private void JoinPrivateRoomMsg(LitJson.JsonData jsonData)
        {
            string retCode = jsonData["ret"].ToString();
            string retMsg = null;
            if (retCode == "1")
            {
                Panel_DialogBox dialogBox = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
                dialogBox.Hide();
                GlobalClass.DiceGameClass.ownerPlayerName = jsonData["info"]["oname"].ToString();
                GlobalClass.DiceGameClass.RoomScore = long.Parse(jsonData["info"]["betP"].ToString());
                GlobalClass.UserInfo.str_Hall_totalScore = jsonData["info"]["cPoint"].ToString();
                // The local user's points come from cPoint and are stored both as the hall score
                // and as opponentPoint, because the joiner plays the challenger side.
                GlobalClass.DiceGameClass.opponentPoint = long.Parse(GlobalClass.UserInfo.str_Hall_totalScore);
                GlobalClass.DiceGameClass.ownerPoint = long.Parse(jsonData["info"]["oPoint"].ToString());
                GlobalClass.DiceGameClass.GuaranteePoint = int.Parse(jsonData["info"]["protectPoint"].ToString());
                GlobalClass.DiceGameClass.RoomNum = jsonData["info"]["pwd"].ToString();
                GlobalClass.DiceGameClass.opponentIsJoin = true;
                GlobalClass.DiceGameClass.isRoomOwner = false;
                GlobalClass.DiceGameClass.waitTime = int.Parse(jsonData["info"]["waitTime"].ToString());
                GlobalClass.DiceGameClass.autoTime = int.Parse(jsonData["info"]["autoTime"].ToString());
                GlobalClass.DiceGameClass.RoomName = jsonData["info"]["roomName"].ToString();
                GlobalClass.DiceGameClass.gameMode = jsonData["info"]["diceMode"].ToString(); ;
                string isQuickGame = jsonData["info"]["isQuickMode"].ToString();
                if (isQuickGame == "1")
                {
                    GlobalClass.DiceGameClass.isQuickGame = true;
                }
                else
                {
                    GlobalClass.DiceGameClass.isQuickGame = false;
                }
                UIMgr.GetInstance().StartWindow(new Intent(typeof(Win_Main)));

                //设置聊天窗口层级
                LuaFramework.Util.CallMethod("Panel_Chat_Ctrl", "SetChatPanelDepth", null);
            }
            else if (retCode == "0")
            {
                if (jsonData["code"].ToString() == ((int)DiceGameEnum.SocketID.ENTER_PRIVATE_ROOM).ToString())
                {
                    string strResult = jsonData["info"]["reasonType"].ToString();
                    retMsg = jsonData["info"]["desc"].ToString();
                    Panel_DialogBox dialogBox = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
                    dialogBox.SetTipsPanel(null, retMsg, 2, 0, null);
                }
            }
        }

        /// <summary>
        /// On ret "1" it passes the title, the content and the numeric "action" to the Lua function
        /// Panel_Hall_Ctrl.ShowFangChenMiPanel. Any other ret is ignored, and an "action" that is
        /// not numeric makes int.Parse throw.
        /// </summary>
        private void Msg_1020_Handler(LitJson.JsonData jsonData)
        {
            #region  防沉迷信息
            string ret = jsonData["ret"].ToString();
            if (ret == "1")
            {
                string titleName = jsonData["info"]["title"].ToString();
                string content = jsonData["info"]["content"].ToString();
                string code = jsonData["action"].ToString();

                LuaFramework.Util.CallMethod("Panel_Hall_Ctrl", "ShowFangChenMiPanel", titleName, content, int.Parse(code));
            }

            #endregion
        }

        /// <summary>
        /// Reads the invitation fields from the top level of the message, not from "info", and
        /// shows them in Panel_InviteTitle.
        /// </summary>
        private void InviteFriendsMsg(LitJson.JsonData jsonData)
        {
            string nickname = jsonData["ownerNickName"].ToString();
            string roompwd = jsonData["passwd"].ToString();
            string diceMode = jsonData["diceMode"].ToString();
            string roomNumber = jsonData["rid"].ToString();
            Panel_InviteTitle titleDialog = Window.GetUIPanel<Panel_InviteTitle>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Main/");
            titleDialog.Show(nickname, roomNumber, roompwd, diceMode);
        }

        /// <summary>
        /// While the guide counter is below 4, opening the create-room panel also advances the
        /// guide. For example, clicking during step 2 moves it to step 3 and saves that step.
        /// </summary>
        private void CreateRoomBtnHandler()
        {
            Window.GetUIPanel<Panel_CreateRoom>(string.Empty).Show();
            if (GlobalClass.DiceGameClass.NewGuid_CreateListPanel < 4)
            {
                OnClickNextGuid(null);
            }
        }

        /// <summary>
        /// Does the same search as RefreshData but sends "1" as isNew.
        /// </summary>
        private void Refresh_btnHandler()
        {
            JsonEvent.getInstance().SendJsonMsg(new string[] { "userid", "searchName", "searchMode", "isNew" },
                                                new string[] { GlobalClass.UserInfo.str_UserID, uiInfo.Input_Search.InputValue, GetSearchMode().ToString(), "1" },
                                                (int)DiceGameEnum.SocketID.SEARCH_ROOM);
        }

        private void HelpBtnHandler()
        {
            string title = "帮助说明";
            // This help text is fixed in simplified Chinese and does not follow LanguageType.
            string content = "1.新建房间可点击左上角的创建房间按钮，加入房间可选择列表中的房间加入，或直接搜索房间号加入。\n\n" +
                            "2.私密房间只有精确完整输入房间号后才会在列表中显示出来。\n\n" +
                            "3.每局最多使用500000点进行对战。";
            Window.GetUIPanel<Panel_Help>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Main/").Show(title, content);
        }

        private void CubeDoleBtnHandler()
        {
            UnityEngine.Debug.Log("CubeDoleBtnHandler");
            // A club result of 0 or less shows a join-club prompt in the configured language and
            // stops here; str_ClubMsgRet must be an integer string or int.Parse throws.
            if (int.Parse(GlobalClass.ClubClass.str_ClubMsgRet) <= 0)
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 100.0f, 2, "加入公会后才能使用此功能", EnumUtility.OPenClub, "加入公会", "暂不加入");
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 100.0f, 2, "加入公會後才能使用此功能", EnumUtility.OPenClub, "加入公會", "暫不加入");
                }
                return;
            }
            // Requests a MONEY update, then opens the Lua club-dole panel with the score as stored
            // now. When HandleEvent processes the MONEY reply, it updates str_Hall_totalScore.
            JsonEvent.SendJsonMsg((int)DiceGameEnum.SocketID.MONEY);
            string memScore = GlobalClass.UserInfo.str_Hall_totalScore;
            LuaFramework.Util.CallMethod("Panel_ClubDole_Ctrl", "Awake", memScore);
        }

        /// <summary>
        /// Sends the back-to-hall request with the stored room number, or an empty one if none is
        /// stored; BackToHallMsg acts on the reply.
        /// </summary>
        private void BackToHallBtnHandler()
        {
            Panel_DialogBox dialogePanel = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
            string roomNumber = string.IsNullOrEmpty(GlobalClass.DiceGameClass.RoomNum) ? string.Empty : GlobalClass.DiceGameClass.RoomNum;
            JsonEvent.getInstance().SendJsonMsg("rid", "userid", roomNumber,
               (GlobalClass.UserInfo.str_UserID), (int)DiceGameEnum.SocketID.BACK_TO_HALL2);
        }
        /// <summary>
        /// Empties the search text and hides the clear button. InputSearchChange ignores empty
        /// text, so the list updates on the next timer tick or refresh click rather than from this
        /// call.
        /// </summary>
        private void ClearBtnHandler()
        {
            UnityEngine.Debug.Log("ClearBtnHandler");
            uiInfo.Input_Search.InputValue = string.Empty;
            uiInfo.ClearBtn.SetActive(false);

        }

        /// <summary>
        /// Only non-empty input shows the clear button and starts a search. Text longer than 16
        /// characters is cut to its first 16, so a 17-character entry keeps characters 0 to 15.
        /// </summary>
        private void InputSearchChange()
        {
            UnityEngine.Debug.Log("InputSearchChange ");
            string input = UIInput.current.value;
            if (!string.IsNullOrEmpty(input))
            {
                uiInfo.ClearBtn.SetActive(true);
                if (input.Length > 16)
                {
                    UIInput.current.value = input.Substring(0, 16);
                }
                RefreshData();
            }
        }

        /// <summary>
        /// Changing the filter sends a new search at once, using the current search text.
        /// </summary>
        private void SearchConditionChange()
        {
            UnityEngine.Debug.Log("SearchConditionChange: " + UIPopupList.current.value + "search.inputvalue: " + uiInfo.Input_Search.InputValue);
            RefreshData();
        }

        /// <summary>
        /// Maps either language's popup label to the server's search mode: all rooms 1, joinable 2,
        /// guild 3. Any unknown value falls back to 1.
        /// </summary>
        private int GetSearchMode()
        {
            string modeStr = uiInfo.Pop_SearchCondition.uiPopupList.value;
            if (modeStr == "显示所有房间" || modeStr == "顯示所有房間")
            {
                return 1;
            }
            else if (modeStr == "显示可加入房间" || modeStr == "顯示可加入房間")
            {
                return 2;
            }
            else if (modeStr == "显示公会房间" || modeStr == "顯示公會房間")
            {
                return 3;
            }
            return 1;
        }

        /// <summary>
        /// Jumps to page 0. It relies on PacakOnePageData's precondition that the list is not
        /// empty.
        /// </summary>
        private void FirstPageBtnHandler()
        {
            UnityEngine.Debug.Log("FirstPageBtnHandler");
            CurrentPage = 0;
            PacakOnePageData(CurrentPage, TotalPages, Remainder);
        }

        /// <summary>
        /// Does nothing on the first page; otherwise it moves back one page and renders it.
        /// </summary>
        private void PageUpBtnHandler()
        {
            UnityEngine.Debug.Log("PageUpBtnHandler");
            if (CurrentPage == 0)
            {
                return;
            }
            else
            {
                CurrentPage--;
                PacakOnePageData(CurrentPage, TotalPages, Remainder);
            }
        }

        /// <summary>
        /// Does nothing on the last page, where CurrentPage equals TotalPages-1; otherwise it moves
        /// forward one page.
        /// </summary>
        private void PageDownBtnHandler()
        {
            UnityEngine.Debug.Log("PageDownBtnHandler");
            if (CurrentPage == TotalPages - 1)
            {
                return;
            }
            else
            {
                CurrentPage++;
                PacakOnePageData(CurrentPage, TotalPages, Remainder);
            }
        }

        /// <summary>
        /// Jumps to the last page, index TotalPages-1.
        /// </summary>
        private void EndPageBtnHandler()
        {
            UnityEngine.Debug.Log("EndPageBtnHandler");
            CurrentPage = TotalPages - 1;
            PacakOnePageData(CurrentPage, TotalPages, Remainder);
        }

        /// <summary>
        /// A single page disables all four paging buttons and more than one page enables them; a
        /// page count of 0 leaves them as they are. The label is one-based, so CurrentPage 0 of 3
        /// displays "1" and "3".
        /// </summary>
        private void SetPage(int currentPage, int totalPages)
        {
            if (totalPages == 1)
            {
                uiInfo.Btn_PageUp.GetComponent<UIButton>().isEnabled = false;
                uiInfo.Btn_PageDown.GetComponent<UIButton>().isEnabled = false;
                uiInfo.Btn_EndPage.GetComponent<UIButton>().isEnabled = false;
                uiInfo.Btn_FirstPage.GetComponent<UIButton>().isEnabled = false;
            }
            else if (totalPages > 1)
            {
                uiInfo.Btn_PageUp.GetComponent<UIButton>().isEnabled = true;
                uiInfo.Btn_PageDown.GetComponent<UIButton>().isEnabled = true;
                uiInfo.Btn_EndPage.GetComponent<UIButton>().isEnabled = true;
                uiInfo.Btn_FirstPage.GetComponent<UIButton>().isEnabled = true;
            }
            uiInfo.Label_CurrentPage.text = (currentPage + 1).ToString();
            uiInfo.Label_Pages.text = totalPages.ToString();
        }

        /// <summary>
        /// Reads the clicked row's labels and finds the room by the room number label. If no room
        /// matches, for example because a newer reply has replaced the list, nothing happens.
        /// </summary>
        private void JoinRoomHandler(GameObject obj)
        {
            Transform parent = obj.transform.parent;
            string roomNumber = parent.FindChild("Label_RoomNumber").GetComponent<UILabel>().text;
            string roomName = parent.FindChild("Label_RoomName").GetComponent<UILabel>().text;
            string ownerName = parent.FindChild("Label_OwnerName").GetComponent<UILabel>().text;
            UnityEngine.Debug.Log("JoinRoomHandler: " + parent.name + " roomNumber: " + roomNumber + " roomName: " + roomName + " ownerName: " + ownerName);

            RoomInfo info = GetRoomInfoByRoomID(roomNumber);
            if (info != null)
            {
                selectRoomId = info.rid;
                // An open room shows an "entering room" dialog and sends ENTER_PRIVATE_ROOM with
                // the MD5 of an empty string as the password; JoinPrivateRoomMsg hides that dialog
                // on success. A password-protected room opens Panel_JoinRoom instead.
                if (info.isHasPasswd == "0")
                {
                    Panel_DialogBox dialogBox = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
                    if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                    {
                        dialogBox.SetTipsPanel(null, "\n\n正在进入房间...", 2, 0, null);
                    }
                    else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                    {
                        dialogBox.SetTipsPanel(null, "\n\n正在進入房間...", 2, 0, null);
                    }
                    JsonEvent.getInstance().SendJsonMsg("rid", "id", "passwd", roomNumber, GlobalClass.UserInfo.str_UserID, ToMD5.Encrypt(string.Empty), (int)DiceGameEnum.SocketID.ENTER_PRIVATE_ROOM);

                }
                else
                {
                    Window.GetUIPanel<Panel_JoinRoom>(string.Empty).Show(roomName, roomNumber, ownerName);
                }
            }
        }

        /// <summary>
        /// Linear scan of the current list that returns the first room with that rid, or null if
        /// none matches.
        /// </summary>
        private RoomInfo GetRoomInfoByRoomID(string roomId)
        {
            foreach (var item in roomInfoList)
            {
                if (item.rid == roomId)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// One room from a search reply. Every field stays as the string received, and the flags
        /// are compared against "1" and "0".
        /// </summary>
        public class RoomInfo
        {
            public string rid;
            public string name;
            public string ownerID;
            public string ownerName;
            public string diceMode;
            public string prize;
            public string isgaming;
            public string isHasPasswd;

            public void Show()
            {
                UnityEngine.Debug.Log("rid: " + rid
                                    + " name: " + name
                                    + " ownerID: " + ownerID
                                    + " prize: " + prize
                                    + " isgaming: " + isgaming
                                    + " isHasPasswd: " + isHasPasswd);
            }
        }

        /// <summary>
        /// Bound to the guide sprite and also called from CreateRoomBtnHandler. It advances the
        /// counter, renders the new step and saves it. For example, 2 becomes 3 and shows Guid_3; 4
        /// runs NewBieSkipHandler.
        /// </summary>
        public void OnClickNextGuid(GameObject obj)
        {
            GlobalClass.DiceGameClass.NewGuid_CreateListPanel++;
            Setp(GlobalClass.DiceGameClass.NewGuid_CreateListPanel);
            SaveGuidPlayerPrefs();
        }

        #region 跳过新手引导方法方法 -- NewBieSkipHandler
        /// <summary>
        /// Setting the counter to 4 makes Show and CreateRoomBtnHandler skip the guide from now on;
        /// the value is saved so later panels stay skipped.
        /// </summary>
        public void NewBieSkipHandler()
        {
            GlobalClass.DiceGameClass.NewGuid_CreateListPanel = 4;
            uiInfo.NewGuide.SetActive(false);
            SaveGuidPlayerPrefs();
        }
        #endregion

        #region 设置对话框的对白和位置，箭头的位置 -- SetDialogBox
        /// <summary>
        /// 设置对话框的对白和位置，箭头的位置
        /// </summary>
        /// <param name="conent"></param>
        /// <param name="boxPos"></param>
        /// <param name="arrowPos"></param>
        private void SetDialogBox(string conent, Vector3 boxPos, Vector3 arrowPos, Vector3 arrowAng)
        {
            uiInfo.Dialog_NewGuide.Content.transform.localPosition = boxPos;
            uiInfo.Go_Arrow_NewBie.transform.localPosition = arrowPos;
            uiInfo.Go_Arrow_NewBie.transform.localEulerAngles = arrowAng;
            uiInfo.Label_NewBie.text = conent;
            UnityEngine.Debug.Log("conent: " + conent + " label_newBie text: " + uiInfo.Label_NewBie.text);
        }
        #endregion

        #region 引导步骤 -- Setp
        /// <summary>
        /// Steps 1 to 3 render a guide page, step 4 ends the guide, and any other value does
        /// nothing.
        /// </summary>
        private void Setp(int guidStep)
        {
            if (guidStep == 1)
            {
                Guid_1();
            }
            else if (guidStep == 2)
            {
                Guid_2();
            }
            else if (guidStep == 3)
            {
                Guid_3();
            }
            else if (guidStep == 4)
            {
                NewBieSkipHandler();
            }
        }
        #endregion

        #region 引导步骤 -- Guid_1
        /// <summary>
        /// 引导步骤1
        /// </summary>
        private void Guid_1()
        {
            // The welcome step has no arrow and centres the text box.
            uiInfo.Go_Arrow_NewBie.SetActive(false);
            string conent = null;
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                conent = "欢迎来到大话骰，在这里您可以和其他玩家进行[FF0000]单对单[-]对战";
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                conent = "歡迎來到大話股，在這裏您可以和其他玩家進行[FF0000]單對單[-]對戰";
            }
            SetDialogBox(conent, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.0f, 0.0f, -180.0f));
        }
        #endregion

        #region 引导步骤 -- Guid_2
        /// <summary>
        /// 引导步骤2
        /// </summary>
        private void Guid_2()
        {
            // Raises the create-room button and its label to depths 200 and 201 so they draw over
            // lower-depth widgets while the arrow points at them. Guid_3 sets them back to 5 and
            // 6.
            uiInfo.CreateRoomBtn.GetComponent<UISprite>().depth = 200;
            uiInfo.CreateRoomBtn.transform.GetChild(0).GetComponent<UILabel>().depth = 201;

            uiInfo.Go_Arrow_NewBie.SetActive(true);
            string conent = null;
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                conent = "您可以创建一个房间，然后等待别人挑战。";
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                conent = "您可以創建壹個房間，然後等待別人挑戰。";
            }
            SetDialogBox(conent, new Vector3(-120.2f, 127.3f, 0.0f), new Vector3(-280.7f, 145.0f, 0.0f), new Vector3(0.0f, 0.0f, -180.0f));
        }
        #endregion

        #region 引导步骤 -- Guid_3
        /// <summary>
        /// 引导步骤3
        /// </summary>
        private void Guid_3()
        {
            // Returns the create-room button and label to depths 5 and 6 and moves the arrow to
            // point at the room list.
            uiInfo.CreateRoomBtn.GetComponent<UISprite>().depth = 5;
            uiInfo.CreateRoomBtn.transform.GetChild(0).GetComponent<UILabel>().depth = 6;

            uiInfo.Go_Arrow_NewBie.SetActive(true);
            string conent = null;
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                conent = "也可以在列表中选择一个房间加入。";
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                conent = "也可以在列表中選擇壹個房間加入。";
            }
            SetDialogBox(conent, new Vector3(27.2f, 3.2f, 0.0f), new Vector3(-136.76f, 15.8f, 0.0f), new Vector3(0.0f, 0.0f, -180.0f));
        }
        #endregion

        private void OnToggle_DiceGameClick()
        {
            // The toggle value is kept in bRefuseInviteMsg, which HandleEvent checks before
            // showing invitations. The server gets the inverse, so a checked toggle sends "0" and
            // an unchecked one sends "1".
            bool toggleState = uiInfo.Toggle.GetComponent<UIToggle>().value;
            GlobalClass.DiceGameClass.bRefuseInviteMsg = toggleState;

            string state = toggleState ? "0" : "1";
            JsonEvent.getInstance().SendJsonMsg("userid", "inviteConfig", GlobalClass.UserInfo.str_UserID, state, (int)SocketMsgEnum.DICE_ROOM_INVITE_SET);
        }

        /// <summary>
        /// Hides the settings sub-panel, which the constructor also hides on creation.
        /// </summary>
        private void Btn_CloseSetting_OnClick()
        {
            uiInfo.Setting.SetActive(false);

        }

        /// <summary>
        /// View references filled by AssignAssetsInChildren in the constructor. UIItem fields are
        /// reached through their Input, InputValue, uiPopupList, text and Content members.
        /// </summary>
        public class UIInfo
        {
            //钻石银行
            public GameObject Btn_MyBank;
            public GameObject Btn_ClubDole;
            public UIItem Input_Search;
            public GameObject CreateRoomBtn;
            public GameObject Refresh_btn;
            public GameObject ClearBtn; //清除按钮
            public UIItem Pop_SearchCondition;

            public GameObject Table;

            //翻页
            public GameObject Btn_FirstPage;//首页
            public GameObject Btn_EndPage;//尾页
            public GameObject Btn_PageUp;//上一页
            public GameObject Btn_PageDown;//下一页
            public UIItem Label_CurrentPage;//当前页
            public UIItem Label_Pages;//总页数

            //设置面板
            public GameObject Setting; //暂时包含所有设置面板的物体
            public GameObject Btn_CloseSetting;
            public GameObject Toggle;  // 屏蔽回复邀请对战

            // 新手引导框
            public GameObject NewGuide;
            public UIItem Dialog_NewGuide;
            public UIItem Label_NewBie;
            public GameObject Go_Sp_NewBie1;
            public GameObject Go_Arrow_NewBie;
        }

        /// <summary>
        /// Object names that the constructor's click switch compares with the clicked GameObject's
        /// name, so each must match its object's name in the view exactly.
        /// </summary>
        private struct Button
        {
            public const string CreateRoomBtn = "CreateRoomBtn";
            public const string Refresh_btn = "Refresh_btn";
            public const string HelpBtn = "HelpBtn";  //帮助按钮
            public const string BackBtn = "BackBtn";
            public const string ClearBtn = "ClearBtn";
            #region 翻页按钮
            public const string Btn_FirstPage = "Btn_FirstPage";
            public const string Btn_EndPage = "Btn_EndPage";
            public const string Btn_PageUp = "Btn_PageUp";
            public const string Btn_PageDown = "Btn_PageDown";
            public const string Checkbox_JoinRoom = "Checkbox_JoinRoom";
            #endregion

            #region 钻石银行和救济金
            public const string Btn_MyBank = "Btn_MyBank";
            public const string Btn_ClubDole = "Btn_ClubDole";
            #endregion

            #region 设置 -- 跳过新手引导
            public const string Btn_NewBieSkip = "Btn_NewBieSkip";
            public const string Btn_CloseSetting = "Btn_CloseSetting";
            public const string Toggle = "Toggle";
            #endregion
        }
    }
}
