/*
 * Popup for an incoming club-member invitation to a dice room. Show(inviteName, roomNum, roomPW,
 * gameModel) stores the room number and password, fills the labels, requests the player's invite
 * setting and then shows the panel. HandleEvent routes query and set replies by the JSON "code".
 * Accepting sends a room-enter request with the stored number and password, and the check box
 * turns invite refusal on or off through GlobalClass.DiceGameClass.bRefuseInviteMsg, the same flag
 * Panel_InviteFriends uses. The copy button copies the displayed room number through PluginsSDK.
 * OK depends on Show having run first, because only Show sets the stored room data.
 */
using UnityEngine;
using LitJson;
using Client;
namespace DiceGame
{
    using Client.UIScript;
    class Panel_InviteTitle : UIPanel
    {
        /// <summary>
        /// Set only in Show and read only by OKBtnHandler; null until Show has been called.
        /// </summary>
        private string mRoomNum;
        private string mRoomPW;

        /// <summary>
        /// 对外属性对象
        /// </summary>
        public class UIInfo
        {
            public UIItem Label_Content; //玩家请求
            public UIItem Label_RoomNum;
            public UIItem Label_RoomModel;
            /// <summary>
            /// Read in two ways: through Content's UIToggle when a query reply arrives, and through
            /// uiToggle on click.
            /// </summary>
            public UIItem CheckBox; //不再接受邀请
        }
        private UIInfo uiInfo = new UIInfo();

        public Panel_InviteTitle(UIBaseWindow window, string path = "") : base(window, path)
        {
            this.View.AssignAssetsInChildren(uiInfo);
            // Dispatches by the clicked GameObject's name against the Button constants; other
            // names are ignored.
            this.View.SetOnClickListener(
                (btn) =>
                {
                    switch (btn.name)
                    {
                        case Button.CloseBtn: CloseBtnHandler(); break;
                        case Button.Btn_OK: OKBtnHandler(); break;
                        case Button.Btn_Cancle: CancleBtnHandler(); break;
                        case Button.CheckBox: CheckBoxHandler(); break;
                        case Button.CopyBtn: CopyBtnHandler(); break;
                        default: break;
                    }
                }
                );

            LanguageMgr languageMgr = LanguageMgr.GetInstance();
            languageMgr.SetLabelValueInPanel(this.View.transform);
        }

        /// <summary>
        /// 注册socket消息处理函数
        /// </summary>
        protected override void RegisterListen()
        {
            // Keys are message codes as decimal strings; RemoveListen must use the same two keys.
            Singleton<EventMgr>.Instance.AddListener(this, ((int)SocketMsgEnum.DICE_ROOM_INVITE_QUERY).ToString());
            Singleton<EventMgr>.Instance.AddListener(this, ((int)SocketMsgEnum.DICE_ROOM_INVITE_SET).ToString());
        }

        /// <summary>
        /// 删除socket消息处理函数
        /// </summary>
        protected override void RemoveListen()
        {
            Singleton<EventMgr>.Instance.RemoveListener(this, ((int)SocketMsgEnum.DICE_ROOM_INVITE_QUERY).ToString());
            Singleton<EventMgr>.Instance.RemoveListener(this, ((int)SocketMsgEnum.DICE_ROOM_INVITE_SET).ToString());
        }

        /// <summary>
        /// 处理socket返回消息回调
        /// </summary>
        public override bool HandleEvent(string eventName, object eventData1 = null, object eventData2 = null, object eventData3 = null)
        {
            // eventData1 must be a SocketClass.MessageStruct or the cast throws; routing uses the
            // JSON "code", and a non-numeric code makes int.Parse throw.
            SocketClass.MessageStruct msg = (SocketClass.MessageStruct)eventData1;
            string jsonString = ComClass.ByteToString(msg.Data);
            Debug.Log(GetType().Name + ": " + jsonString);
            JsonData jsonData = JsonMapper.ToObject(jsonString);
            int state = int.Parse(jsonData["code"].ToString());

            switch (state)
            {
                case (int)SocketMsgEnum.DICE_ROOM_INVITE_QUERY: QueryDiceGameInvite(jsonData); break;//查询邀请配置状态
                case (int)SocketMsgEnum.DICE_ROOM_INVITE_SET: SetDiceGameInvite(jsonData); break;//设置邀请配置状态
                default: break;
            }

            // Returns false whether or not the code was handled.
            return false;
        }


        //查询邀请配置状态
        private void QueryDiceGameInvite(JsonData jsonData)
        {
            string ret = jsonData["ret"].ToString();
            if (ret == "1")
            {
                // Same decoding as Panel_InviteFriends: "1" clears the refuse flag and any other
                // value sets it, matching CheckBoxHandler sending "0" when checked.
                string config = jsonData["info"]["config"].ToString();
                //是否允许被邀请  0允许  1禁止
                if (config == "1")
                    GlobalClass.DiceGameClass.bRefuseInviteMsg = false;
                else
                    GlobalClass.DiceGameClass.bRefuseInviteMsg = true;

                uiInfo.CheckBox.Content.GetComponent<UIToggle>().value = GlobalClass.DiceGameClass.bRefuseInviteMsg;
            }
        }

        private void SetDiceGameInvite(JsonData jsonData)
        {
            // Success does nothing. On failure only the server's desc is shown; the flag and check
            // box keep the value CheckBoxHandler already set.
            string ret = jsonData["ret"].ToString();
            if (ret == "1")
            {
            }
            else
            {
                string reasonType = jsonData["info"]["reasonType"].ToString();
                string desc = jsonData["info"]["desc"].ToString();
                Panel_DialogBox panel_DialogBox = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
                panel_DialogBox.SetTipsPanel(null, desc, 2, 0, null, null, null, null, null, null, null);
            }
        }

        /// <summary>
        /// 显示收到的房间邀请
        /// </summary>
        public void Show(string inviteName, string roomNum, string roomPW, string gameModel)
        {
            // The query goes out before the labels are filled, so the check box is updated
            // asynchronously once the reply arrives.
            JsonEvent.getInstance().SendJsonMsg("userid", GlobalClass.UserInfo.str_UserID, (int)SocketMsgEnum.DICE_ROOM_INVITE_QUERY);
            
            mRoomNum = roomNum;
            mRoomPW = roomPW;
            Init(inviteName, roomNum, gameModel);
            base.Show();
        }

        /// <summary>
        /// 关闭按钮
        /// </summary>
        void CloseBtnHandler()
        {
            Hide();
        }

        /// <summary>
        /// 同意邀请
        /// </summary>
        void OKBtnHandler()
        {
            Debug.Log("OKBtnHandler...");
            // Enters using the room number and password stored by Show; the panel is not hidden
            // here.
            JsonEvent.getInstance().SendJsonMsg("rid", "id", "passwd", mRoomNum, GlobalClass.UserInfo.str_UserID, mRoomPW, (int)SocketMsgEnum.DICE_ROOM_ENTER);
        }

        /// <summary>
        /// 拒绝邀请
        /// </summary>
        void CancleBtnHandler()
        {
            Debug.Log("CancleBtnHandler");
            // Declining only hides the panel; nothing is sent to the server.
            Hide();
        }

        /// <summary>
        /// 屏蔽邀请组件
        /// </summary>
        void CheckBoxHandler()
        {
            bool isChecked = uiInfo.CheckBox.uiToggle.value;
            Debug.Log("CheckBoxHandler: " + isChecked);
            GlobalClass.DiceGameClass.bRefuseInviteMsg = isChecked;
            // Checked sends "0", which QueryDiceGameInvite decodes back to a set flag.
            string inviteConfig = isChecked ? "0" : "1";
            JsonEvent.getInstance().SendJsonMsg("userid", "inviteConfig", GlobalClass.UserInfo.str_UserID, inviteConfig, (int)SocketMsgEnum.DICE_ROOM_INVITE_SET);
        }

        /// <summary>
        /// 复制房间号
        /// </summary>
        void CopyBtnHandler()
        {
            // Copies the label text set by Init, not mRoomNum; the copy follows the tip dialog.
            string roomNum = uiInfo.Label_RoomNum.label.text;
            Debug.Log("CopyBtnHandler: " + roomNum);
            Panel_DialogBox panel_DialogBox = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                panel_DialogBox.SetTipsPanel(null, "房间号复制成功", 2, 0, null, null, null, null, null, null, null);//简体
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                panel_DialogBox.SetTipsPanel(null, "房間號復制成功", 2, 0, null, null, null, null, null, null, null);//繁体
            }
            PluginsSDK.ExecutePluginsEvent(PluginsSDK.PluginsEvent.COPYTEXT, roomNum);
        }

        /// <summary>
        /// 界面赋值
        /// </summary>
        /// <param name="inviteName"></param>
        /// <param name="roomNum"></param>
        /// <param name="gameModel"></param>
        private void Init(string inviteName, string roomNum, string gameModel)
        {
            // Labels are set only for the two checked LanguageType values. Game model "1", "2" or
            // "3" picks a mode name, and any other value leaves Label_RoomModel unchanged.
            // Example: "2" shows 最大模式 in either language.
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                uiInfo.Label_Content.text = "公会成员" + inviteName + "邀请您加入大话骰房间进行对战，是否前往？";//简体
                uiInfo.Label_RoomNum.text = roomNum;
                if (gameModel == "1")
                {
                    uiInfo.Label_RoomModel.text = "传统模式";//简体
                }
                else if (gameModel == "2")
                {
                    uiInfo.Label_RoomModel.text = "最大模式";
                }
                else if (gameModel == "3")
                {
                    uiInfo.Label_RoomModel.text = "经典大话骰";
                }
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                uiInfo.Label_Content.text = "公會成員" + inviteName + "邀請您加入大話股房間進行對戰，是否前往？";//繁体
                uiInfo.Label_RoomNum.text = roomNum;
                if (gameModel == "1")
                {
                    uiInfo.Label_RoomModel.text = "傳統模式";
                }
                else if (gameModel == "2")
                {
                    uiInfo.Label_RoomModel.text = "最大模式";
                }
                else if (gameModel == "3")
                {
                    uiInfo.Label_RoomModel.text = "經典大話股";
                }
            }

        }

        /// <summary>
        /// Values must equal the button GameObject names for the click switch to match.
        /// </summary>
        struct Button
        {
            public const string CloseBtn = "CloseBtn";
            public const string Btn_Cancle = "Btn_Cancle";
            public const string Btn_OK = "Btn_OK";
            public const string CopyBtn = "CopyBtn";
            public const string CheckBox = "CheckBox";
            public const string RoomNumBG = "RoomNumBG";
        }
    }
}
