/*
 * Lets the player invite others into the current dice room, either picking from a list of players
 * or sending a club-wide invite. Show sends two socket requests: one for the player's "refuse
 * invites" setting and one for the list of players who can be invited. Replies come back through
 * HandleEvent, which reads the JSON "code" field and passes the message to a handler that rebuilds
 * the list, sets the toggle or shows a tip dialog. Each list row is a clone of the "Item" template
 * under Table, and its invite button sends an invite for that row's user id.
 * GlobalClass.DiceGameClass.bRefuseInviteMsg is shared state: query replies write it, and so do
 * toggle clicks.
 */
using UnityEngine;
using System;
using LitJson;
using Client;

namespace DiceGame
{
    using Client.UIScript;
    class Panel_InviteFriends : UIPanel
    {
        /// <summary>
        /// 对外属性对象
        /// </summary>
        public class UIInfo
        {
            /// <summary>
            /// Gets a child panel depth of 1 in the constructor.
            /// </summary>
            public GameObject PanelList; //邀请玩家列表
            /// <summary>
            /// Parent of the list rows, with a UIGrid; ClearData keeps its child 0, and CreateItem
            /// clones its child named "Item".
            /// </summary>
            public GameObject Table;
            /// <summary>
            /// Shown only when a successful list reply contains no players.
            /// </summary>
            public GameObject Label_TitleInfo;
            public UIItem Label_Help;
            public GameObject ToggleInvite;
        }
        /// <summary>
        /// The constructor fills it with AssignAssetsInChildren before anything reads it.
        /// </summary>
        private UIInfo uiInfo = new UIInfo();

        public Panel_InviteFriends(UIBaseWindow window, string path = "") : base(window, path)
        {
            this.View.AssignAssetsInChildren(uiInfo);
            // Clicks are dispatched by the clicked GameObject's name compared against the Button
            // constants; unmatched names do nothing.
            this.View.SetOnClickListener(
                (btn) =>
                {
                    switch (btn.name)
                    {
                        case Button.CloseBtn: CloseBtnHandler(); break;
                        case Button.RefreshBtn: RefreshBtnHandler(); break;
                        case Button.InviteClubBtn: InviteClubBtnHandler(); break;
                        case Button.ToggleInvite: OnToggle_DiceGameClick(); break;
                        default: break;
                    }
                }
                );

            this.SetChildPanelDepth(uiInfo.PanelList, 1);
            LanguageMgr languageMgr = LanguageMgr.GetInstance();
            languageMgr.SetLabelValueInPanel(this.View.transform);
        }

        /// <summary>
        /// 注册socket消息处理函数
        /// </summary>
        protected override void RegisterListen()
        {
            // Keys are message codes written as decimal strings; "5107" is registered as a raw
            // string the same way. RemoveListen must use exactly the same four keys.
            Singleton<EventMgr>.Instance.AddListener(this, ((int)SocketMsgEnum.DICE_ROOM_FIND_FRIEND).ToString());
            Singleton<EventMgr>.Instance.AddListener(this, ((int)SocketMsgEnum.DICE_ROOM_INVITE_FIND_FRIEND_REQ).ToString());
            Singleton<EventMgr>.Instance.AddListener(this, "5107");
            Singleton<EventMgr>.Instance.AddListener(this, ((int)SocketMsgEnum.DICE_ROOM_INVITE_QUERY).ToString());
        }

        /// <summary>
        /// 删除socket消息处理函数
        /// </summary>
        protected override void RemoveListen()
        {
            //防止删除后com、eventmgr已经释放出问题
            if (Singleton<EventMgr>.HaveInstance())
            {
                // Keys mirror RegisterListen one for one.
                Singleton<EventMgr>.Instance.RemoveListener(this, ((int)SocketMsgEnum.DICE_ROOM_FIND_FRIEND).ToString());
                Singleton<EventMgr>.Instance.RemoveListener(this, ((int)SocketMsgEnum.DICE_ROOM_INVITE_FIND_FRIEND_REQ).ToString());
                Singleton<EventMgr>.Instance.RemoveListener(this, "5107");
                Singleton<EventMgr>.Instance.RemoveListener(this, ((int)SocketMsgEnum.DICE_ROOM_INVITE_QUERY).ToString());
            }
        }

        /// <summary>
        /// Sockect消息回调
        /// </summary>
        /// <param name="eventName">消息key</param>
        /// <param name="eventData1">消息内容</param>
        /// <param name="eventData2">消息内容</param>
        /// <param name="eventData3">消息内容</param>
        /// <returns></returns> 
        public override bool HandleEvent(string eventName, object eventData1 = null, object eventData2 = null, object eventData3 = null)
        {
            // eventData1 must be a SocketClass.MessageStruct, otherwise the cast throws.
            SocketClass.MessageStruct msg = (SocketClass.MessageStruct)eventData1;
            string jsonString = ComClass.ByteToString(msg.Data);
            Debug.Log(GetType().Name + ": " + jsonString);
            JsonData jsonData = JsonMapper.ToObject(jsonString);
            // Routing uses the "code" inside the JSON body, not eventName; a non-numeric code
            // makes int.Parse throw.
            int state = int.Parse(jsonData["code"].ToString());

            switch (state)
            {
                case (int)SocketMsgEnum.DICE_ROOM_FIND_FRIEND: InviteList_Send(jsonData); break; //通知1：查找好友通知#查找进入房间但是未开局的玩家列表
                case (int)SocketMsgEnum.DICE_ROOM_INVITE_FIND_FRIEND_REQ: InviteFriend_Send(jsonData); break;//请求1：服务器将邀请玩家的信息发给被邀请玩家
                case (int)SocketMsgEnum.DICE_ROOM_INVITE_QUERY: QueryDiceGameInvite(jsonData); break;//查询邀请配置状态
                case (int)SocketMsgEnum.DICE_ROOM_INVITE_FIND_FRIEND_TO: InviteChat(jsonData); break;
                default: break;
            }

            // Returns false on every path, including codes that were handled.
            return false;
        }


        //查询邀请配置状态
        private void QueryDiceGameInvite(JsonData jsonData)
        {
            // Only ret "1" has any effect; any other reply leaves the flag and toggle unchanged.
            string ret = jsonData["ret"].ToString();
            if (ret == "1")
            {
                // A config of "1" clears bRefuseInviteMsg, and any other value sets it. This
                // matches OnToggle_DiceGameClick, which sends "0" when checked, so checked, then
                // "0", then a later query of "0" gives true again.
                string config = jsonData["info"]["config"].ToString();
                //是否允许被邀请  0允许  1禁止
                if (config == "1")               
                    GlobalClass.DiceGameClass.bRefuseInviteMsg = false;                
                else                
                    GlobalClass.DiceGameClass.bRefuseInviteMsg = true;
                
                uiInfo.ToggleInvite.GetComponent<UIToggle>().value = GlobalClass.DiceGameClass.bRefuseInviteMsg;
            }
        }


        /// <summary>
        /// 可邀请列表
        /// </summary>
        /// <param name="jsonData"></param>
        private void InviteList_Send(JsonData jsonData)
        {
            // Rows are cleared before ret is checked, so a failure reply also leaves the list
            // empty.
            ClearData();
            string ret = jsonData["ret"].ToString();
            if (ret == "1")
            {
                // Each entry is an array read by position: [0] user id, [1] nickname, [2] status.
                JsonData userlist = jsonData["info"]["result"];                
                if (userlist.Count == 0)
                {
                    uiInfo.Label_TitleInfo.SetActive(true);
                    return;
                }
                uiInfo.Label_TitleInfo.SetActive(false);
                for (int i = 0; i < userlist.Count; i++)
                {
                    string userid = userlist[i][0].ToString();
                    string nickname = userlist[i][1].ToString();
                    string isonline = userlist[i][2].ToString();
                    Debug.Log("userid: " + userid + " nickName: " + nickname + " status: " + isonline);
                    // Status "0" marks the player as in a game, which hides the invite button; any
                    // other value is invitable.
                    bool isGame = (isonline == "0") ? true : false;
                    // The loop index becomes the row name, so rows are named "0", "1", ... and
                    // never collide with the template name.
                    CreateItem(i.ToString(), userid, nickname, isGame);
                }
            }
            else
            {
                // On failure, the server's info.desc is shown in the common dialog.
                string reasonType = jsonData["reasonType"].ToString();
                string desc = jsonData["info"]["desc"].ToString();
                Panel_DialogBox panel_DialogBox = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
                panel_DialogBox.SetTipsPanel(null, desc, 2, 0, null, null, null, null, null, null, null);
            }
        }

        /// <summary>
        /// 邀请好友
        /// </summary>
        /// <param name="jsonData"></param>
        private void InviteFriend_Send(JsonData jsonData)
        {
            #region 多语言设置
            // Both tips stay null when LanguageType is neither of the two checked values, and a
            // null tip is then passed to the dialog.
            string tip1 = null;//简体
            string tip2 = null;
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                tip1 = "邀请信息已发送，请耐心等候。";
                tip2 = "邀请玩家已离开大话骰大厅，无法邀请";
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                tip1 = "邀請信息已發送，請耐心等候。";//繁体
                tip2 = "邀請玩家已離開大話股大廳，無法邀請";//繁体
            }
            #endregion
            // A ret of "1" shows tip1, the "invite sent" message.
            string ret = jsonData["ret"].ToString();
            if (ret == "1")
            {
                Panel_DialogBox panel_DialogBox = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
                panel_DialogBox.SetTipsPanel(null, tip1, 2, 0, null, null, null, null, null, null, null);
            }
            else
            {
                // Unlike InviteList_Send, this reads reasonType from info. Code "1002" shows the
                // fixed tip2 ("player left the lobby"); any other reason shows the server's desc.
                string reasonType = jsonData["info"]["reasonType"].ToString();
                if (reasonType == "1002")
                {
                    Panel_DialogBox panel_DialogBox = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
                    panel_DialogBox.SetTipsPanel(null, tip2, 2, 0, null, null, null, null, null, null, null);
                }
                else
                {
                    string desc = jsonData["info"]["desc"].ToString();
                    Panel_DialogBox panel_DialogBox1 = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
                    panel_DialogBox1.SetTipsPanel(null, desc, 2, 0, null, null, null, null, null, null, null);
                }
            }
        }

        /// <summary>
        /// 邀请公会成员
        /// </summary>
        /// <param name="jsonData"></param>
        private void InviteChat(JsonData jsonData)
        {
            // Handles replies routed under DICE_ROOM_INVITE_FIND_FRIEND_TO; str1 and str2 stay
            // null for other languages.
            string str1 = null;
            string str2 = null;
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                str1 = "发送邀请失败";//简体
                str2 = "发送邀请成功";
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                str1 = "發送邀請失敗";//繁体
                str2 = "發送邀請成功";
            }

            string ret = jsonData["ret"].ToString();
            // One dialog instance is fetched up front and used by both branches.
            Panel_DialogBox panel_DialogBox = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
            // Here ret "0" means failure, which is the reverse of the other handlers' "1" check.
            // On failure it shows the server's desc, falling back to str1 when desc is empty; any
            // other ret shows str2.
            if (ret == "0")
            {
                string desc = jsonData["info"]["desc"].ToString();
                if (string.IsNullOrEmpty(desc))
                {
                    desc = str1;
                }
                panel_DialogBox.SetTipsPanel(null, desc, 2, 0, null, null, null, null, null, null, null);
            }
            else
            {
                panel_DialogBox.SetTipsPanel(null, str2, 2, 0, null, null, null, null, null, null, null);
            }
        }

        /// <summary>
        /// 申请刷新头像时先Hid再Show，list会重复创建，所以Show先清空数据
        /// </summary>
        private void ClearData()
        {
            // Walks from the last child down to index 1, so child 0 is never destroyed. Example: 4
            // children destroys indices 3, 2, 1; with 1 child the loop does not run.
            // Object.Destroy is deferred to the end of the frame, so destroyed rows are still
            // children until then.
            var childCount = uiInfo.Table.transform.childCount - 1;
            for (var i = childCount; i > 0; i--)
            {
                Transform childTransform = uiInfo.Table.transform.GetChild(i);
                UnityEngine.Object.Destroy(childTransform.gameObject);
            }
        }

        /// <summary>
        /// 重写 UIPanel 的 Show
        /// </summary>
        public override void Show()
        {
            base.Show();
            // The setting query goes out before the list request; both replies arrive
            // asynchronously through HandleEvent.
            JsonEvent.getInstance().SendJsonMsg("userid", GlobalClass.UserInfo.str_UserID, (int)SocketMsgEnum.DICE_ROOM_INVITE_QUERY);
            JsonEvent.getInstance().SendJsonMsg("rid", "userid", GlobalClass.DiceGameClass.RoomNum, GlobalClass.UserInfo.str_UserID, (int)SocketMsgEnum.DICE_ROOM_FIND_FRIEND);
        }

        /// <summary>
        /// 关闭邀请
        /// </summary>
        void CloseBtnHandler()
        {
            Hide();
        }

        /// <summary>
        /// 刷新按钮
        /// </summary>
        void RefreshBtnHandler()
        {
            // Sends the same list request as Show; the reply goes through InviteList_Send, which
            // clears old rows before adding new ones.
            JsonEvent.getInstance().SendJsonMsg("rid", "userid", GlobalClass.DiceGameClass.RoomNum, GlobalClass.UserInfo.str_UserID, (int)SocketMsgEnum.DICE_ROOM_FIND_FRIEND);
        }

        /// <summary>
        /// 邀请公会成员
        /// </summary>
        void InviteClubBtnHandler()
        {
            // Opens a confirmation whose confirm callback is InviteClub. For a language other than
            // the two checked, no dialog is shown and nothing is sent.
            Panel_DialogBox panel_DialogBox = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                panel_DialogBox.SetTipsPanel(null, "邀请后，任意公会成员将会无需密码直接加入，是否确认邀请？ ", 0, 2, InviteClub, null, null, null, null, null, null);//简体
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                panel_DialogBox.SetTipsPanel(null, "邀請後，任意公會成員將會無需密碼直接加入，是否確認邀請？ ", 0, 2, InviteClub, null, null, null, null, null, null);//繁体
            }
        }

        private void InviteClub(object obj)
        {
            int temp = 0;
            // TryParse leaves temp at 0 when parsing fails, so an empty or non-numeric ClubID is
            // treated like "0". Example: "" gives 0 and shows the join-a-club tip; "123" sends the
            // invite.
            int.TryParse(GlobalClass.ClubClass.ClubID, out temp);
            if(temp == 0)
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 100f, 2, "加入公会后才能使用此功能", EnumUtility.OPenClub, "加入公会", "暂不加入");//简体
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 100f, 2, "加入公會後才能使用此功能", EnumUtility.OPenClub, "加入公會", "暫不加入");//繁体
                }
            }
            else
            {
                // Sends user id, club id and room number under WX_DICE_ROOM_INVITE_GUILDROOM, then
                // records the statistics point.
                JsonEvent.getInstance().SendJsonMsg("userid", "guildid", "rid", GlobalClass.UserInfo.str_UserID, GlobalClass.ClubClass.ClubID, GlobalClass.DiceGameClass.RoomNum, (int)SocketMsgEnum.WX_DICE_ROOM_INVITE_GUILDROOM);
                StatisticalAnalysis.instance.UploadData(statisticalPoint.dicegame_club_invitefriend);
            }
        }

        /// <summary>
        /// 动态创建邀请列表
        /// </summary>
        private void CreateItem(string number, string userId, string nickName, bool isRunning)
        {
            // Looks up the template by the name "Item"; if it is missing, tempObject is null and
            // the next line throws.
            Transform tempObject = uiInfo.Table.transform.FindChild("Item");
            GameObject tempItem = GameObject.Instantiate(tempObject.gameObject);
            tempItem.name = number; //多个同名子物体时查找会得到最后实例化的那个，所以用序号命名
            // Assigning transform.parent keeps world scale, so localScale is reset afterwards to
            // match the grid.
            tempItem.transform.parent = uiInfo.Table.transform;
            tempItem.transform.localScale = Vector3.one;
            tempItem.SetActive(true);

            tempItem.transform.FindChild("Label_UserID").GetComponent<UILabel>().text = userId;
            #region 多语言设置
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                tempItem.transform.FindChild("Label_NickName").GetComponent<UILabel>().text = "昵称: " + nickName;
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                tempItem.transform.FindChild("Label_NickName").GetComponent<UILabel>().text = "昵稱: " + nickName;
            }
            #endregion

            // In-game rows show Label_IsGame and hide the button; other rows hide both labels and
            // show the button. Label_IsNotGame is hidden in both cases.
            if (isRunning)
            {
                tempItem.transform.FindChild("Label_IsGame").gameObject.SetActive(true);
                tempItem.transform.FindChild("Label_IsNotGame").gameObject.SetActive(false);
                tempItem.transform.FindChild("InviteBtn").gameObject.SetActive(false);
            }
            else
            {
                tempItem.transform.FindChild("Label_IsGame").gameObject.SetActive(false);
                tempItem.transform.FindChild("Label_IsNotGame").gameObject.SetActive(false);
                tempItem.transform.FindChild("InviteBtn").gameObject.SetActive(true);
            }

            // The listener is attached even when the button is hidden.
            tempItem.transform.FindChild("InviteBtn").gameObject.SetOnClickListener(SendInviteMsg);
            // Asks the NGUI grid to lay out its children again, including the new row.
            uiInfo.Table.GetComponent<UIGrid>().repositionNow = true;
        }

        /// <summary>
        /// 邀请点击响应
        /// </summary>
        /// <param name="obj"></param>
        void SendInviteMsg(GameObject obj)
        {
            // obj is the invite button; its parent is the row, whose Label_UserID holds the target
            // id set in CreateItem.
            Debug.Log("SendInviteMsg: " + obj.name);
            // The panel is hidden before the request is sent.
            Hide();
            string userid = obj.transform.parent.FindChild("Label_UserID").GetComponent<UILabel>().text;
            Debug.Log("SendInviteMsg: " + userid);
            // Sends room number, target user id and game mode; replies with this code are routed
            // to InviteFriend_Send.
            JsonEvent.getInstance().SendJsonMsg("rid", "userid", "diceMode", GlobalClass.DiceGameClass.RoomNum, userid, GlobalClass.DiceGameClass.gameMode, (int)SocketMsgEnum.DICE_ROOM_INVITE_FIND_FRIEND_REQ);
            StatisticalAnalysis.instance.UploadData(statisticalPoint.dicegame_invitefriend);
        }

        /// <summary>
        /// 屏蔽邀请
        /// </summary>
        void OnToggle_DiceGameClick()
        {
            // Reads the toggle value after the click, so "checked" means invites are refused.
            bool isChecked = uiInfo.ToggleInvite.GetComponent<UIToggle>().value;
            GlobalClass.DiceGameClass.bRefuseInviteMsg = isChecked;
            // Checked sends "0" and unchecked sends "1", the reverse of QueryDiceGameInvite's
            // decoding so that a later query gives back the same flag.
            string inviteConfig = isChecked ? "0" : "1";
            JsonEvent.getInstance().SendJsonMsg("userid", "inviteConfig", GlobalClass.UserInfo.str_UserID, inviteConfig, (int)SocketMsgEnum.DICE_ROOM_INVITE_SET);
        }

        /// <summary>
        /// Values must match the button GameObject names exactly, because the click listener
        /// dispatches on btn.name.
        /// </summary>
        struct Button
        {
            public const string ToggleInvite = "ToggleInvite";
            public const string CloseBtn = "CloseBtn";
            public const string RefreshBtn = "RefreshBtn";
            public const string InviteClubBtn = "InviteClubBtn";
        }
    }
}
