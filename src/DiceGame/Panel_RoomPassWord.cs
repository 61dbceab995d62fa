/*
 * Shows the room's join code, which is the room number itself, and lets the player copy it or
 * leave the room. While shown, it also handles the game sync message by storing the opponent's
 * name, points and joined flag in GlobalClass.DiceGameClass. OK copies the code through the plugin
 * bridge and opens Win_Main, and close sends the leave-room message before hiding.
 */
using UnityEngine;


using LitJson;

namespace DiceGame
{
    using Client.UIScript;
    public class Panel_RoomPassWord : UIPanel
    {
        private Panel_RoomPassWord.UIInfo uiInfo = new Panel_RoomPassWord.UIInfo();

        string passWord;

        private struct Button
        {
            public const string OK = "OK";
            public const string CloseBtn = "CloseBtn";
        }

        public Panel_RoomPassWord(UIBaseWindow window, string path = "")
            : base(window, path)
        {

            View.AssignAssetsInChildren(this.uiInfo);

            View.SetOnClickListener((btn) =>
            {
                switch (btn.name)
                {
                    case Button.OK:
                        OKBtnHandler();
                        break;
                    case Button.CloseBtn:
                        CloseBtnHandler();
                        break;
                }
            });
        }

        protected override void RegisterListen()
        {
            // The listener key is the numeric message ID as a string; RemoveListen drops the same
            // key.
            EventMgr.Instance.AddListener(this, ((int)MessageID.MSG_GAME_SYN).ToString());
        }

        protected override void RemoveListen()
        {
            EventMgr.Instance.RemoveListener(this, ((int)MessageID.MSG_GAME_SYN).ToString());
        }

        /// <summary>
        /// Decodes the message bytes to a JSON string and reads its code. Only a sync message
        /// arriving while the panel is shown is acted on, storing cname, cPoint parsed as a long,
        /// and the joined flag. Every other case returns true.
        /// </summary>
        public override bool HandleEvent(string eventName, object eventData1 = null, object eventData2 = null, object eventData3 = null)
        {
            SocketClass.MessageStruct tData = (SocketClass.MessageStruct)eventData1;
            string parameter = ComClass.ByteToString(tData.Data);
            Debug.Log(GetType().Name + ": " + parameter);

            JsonData jd = JsonMapper.ToObject(parameter);
            int code = int.Parse(jd["code"].ToString());

            if (code == (int)MessageID.MSG_GAME_SYN && this.IsShow)
            {
                string str_Cname = jd["cname"].ToString();
                GlobalClass.DiceGameClass.opponentPlayerName = str_Cname;
                string str_CPoint = jd["cPoint"].ToString();
                GlobalClass.DiceGameClass.opponentPoint = long.Parse(str_CPoint);
                GlobalClass.DiceGameClass.opponentIsJoin = true;
                return false;    //  需要返回true，但是由于此界面和主界面的事件订阅重复，暂时返回false
            }

            return true;
        }

        public override void Show()
        {
            base.Show();
            ShowRoomPassWorld();
        }

        public class UIInfo
        {
            public Client.UIScript.UIItem PassWord;
        }

        void OKBtnHandler()
        {
            Debug.Log("复制密码进入房间");
            // Copies the value that ShowRoomPassWorld stored, so Show must run before OK is
            // pressed.
            PluginsSDK.ExecutePluginsEvent(PluginsSDK.PluginsEvent.COPYTEXT, passWord);
            UIMgr.GetInstance().StartWindow(new Intent(typeof(Win_Main)));
        }

        void CloseBtnHandler()
        {
            Debug.Log("CloseBtnHandler, " + GlobalClass.DiceGameClass.RoomNum + " userID: " + GlobalClass.UserInfo.str_UserID);
            // Sends the leave-room message with keys rid and userid, carrying the room number and
            // user ID.
            JsonEvent.getInstance().SendJsonMsg("rid", "userid", GlobalClass.DiceGameClass.RoomNum, GlobalClass.UserInfo.str_UserID, (int)MessageID.MSG_GAME_OUT);
            Hide();
        }

        public void ShowRoomPassWorld()
        {
            passWord = GetRoomPassWord();
            uiInfo.PassWord.text = passWord;
        }

        string GetRoomPassWord()
        {
            string str_PassWord = GlobalClass.DiceGameClass.RoomNum;

            return str_PassWord;
        }



    }
}
