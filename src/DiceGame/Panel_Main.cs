/*
 * Runs the dice match screen for both the room owner and the challenger, keeping all match state
 * in the GlobalClass.DiceGameClass statics instead of in the panel. Button clicks either send a
 * message id with the room and user id or open a sibling panel. Each server reply for a MessageID
 * reaches HandleEvent as JSON. HandleEvent writes the reply into the statics, and Refresh then
 * redraws both seats and the buttons from them. Open does its own redraw with both hands shown. An
 * opening bid picked before the round is kept in firstBid and sent when MSG_GAME_START arrives.
 */
using System;
using UnityEngine;
using LitJson;

namespace DiceGame
{
    using Client.UIScript;
    /// <summary>
    /// The match screen: both seats with names, usable points, dice and last bids, the stake and
    /// room code, ready, bid (Panel_CallDice) and open, and the result of each round. Everything
    /// shown is read from GlobalClass.DiceGameClass, so a reconnect shows the restored match.
    /// </summary>
    public class Panel_Main : UIPanel
    {
        private UIInfo uiInfo = new UIInfo();
        /// <summary>
        /// Holds the opening bid between ShowFirstDiceTips and the next MSG_GAME_START, as count
        /// digits followed by one face digit ("35" is three fives). It is cleared on every start,
        /// so a bid picked for one round is never sent in a later one.
        /// </summary>
        private string firstBid;

        public Panel_Main(UIBaseWindow window, string path = "")
            : base(window, path)
        {
            // The uiInfo fields are filled from the view's children here, before any click or
            // event handler reads them.
            View.AssignAssetsInChildren(uiInfo);
            // Clicks are told apart by the clicked object's name, so a renamed child in the prefab
            // no longer reaches its case.
            View.SetOnClickListener(btn =>
            {
                switch (btn.name)
                {
                    case "ReadyBtn": ReadyBtnHandler(); break;
                    case "CallBtn": CallBtnHandler(); break;
                    case "OpenBtn": Send(MessageID.MSG_GAME_OPEN); break;
                    case "BackBtn": Send(MessageID.MSG_GAME_OUT); break;
                    // The invite panel loads from the dice skin's Main folder, while the setting
                    // and log panels use an empty path.
                    case "InviteFriendBtn": Window.GetUIPanel<Panel_InviteFriends>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Main/").Show(); break;
                    case "SettingBtn": Window.GetUIPanel<Panel_RoomSetting>(string.Empty).Show(); break;
                    case "LogBtn": Window.GetUIPanel<Panel_RoomLog>(string.Empty).Show(); break;
                    case "Go_Sp_NewBie1": uiInfo.NewGuide.SetActive(false); break;
                    case "RoomCode": PluginsSDK.ExecutePluginsEvent(PluginsSDK.PluginsEvent.COPYTEXT, uiInfo.RoomCode.text); break;
                    case "RoomName": PluginsSDK.ExecutePluginsEvent(PluginsSDK.PluginsEvent.COPYTEXT, uiInfo.RoomName.text); break;
                }
            });
            LanguageMgr.GetInstance().SetLabelValueInPanel(View.transform);
        }

        protected override void RegisterListen()
        {
            // Every MessageID member is subscribed under its number as a string, for example
            // "407". A new member is picked up automatically, and without a case in HandleEvent it
            // only triggers Refresh.
            foreach (MessageID id in Enum.GetValues(typeof(MessageID)))
                Singleton<EventMgr>.Instance.AddListener(this, ((int)id).ToString());
        }

        protected override void RemoveListen()
        {
            // The HaveInstance check keeps removal from touching an EventMgr that no longer exists
            // when the panel is torn down.
            if (Singleton<EventMgr>.HaveInstance())
                foreach (MessageID id in Enum.GetValues(typeof(MessageID)))
                    Singleton<EventMgr>.Instance.RemoveListener(this, ((int)id).ToString());
        }

        // 计算持有人可用点数: points above the guarantee, floored at 0.
        static public long GetOwnerUsedPoint()
        {
            // Example: ownerPoint 500 with GuaranteePoint 200 gives 300, and ownerPoint 150 gives
            // 0, never a negative number.
            return Math.Max(0, GlobalClass.DiceGameClass.ownerPoint - GlobalClass.DiceGameClass.GuaranteePoint);
        }

        static public long GetOpponentUsedPoint()
        {
            return Math.Max(0, GlobalClass.DiceGameClass.opponentPoint - GlobalClass.DiceGameClass.GuaranteePoint);
        }

        public override void Show()
        {
            base.Show();
            uiInfo.NewGuide.SetActive(false);
            uiInfo.Win.SetActive(false);
            uiInfo.FirstDiceTips.Content.SetActive(false);
            // The owner seat is this player, so its name comes from the local nickname rather than
            // waiting for MSG_GAME_SYN.
            if (GlobalClass.DiceGameClass.isRoomOwner)
                GlobalClass.DiceGameClass.ownerPlayerName = GlobalClass.UserInfo.str_UserNickname;
            uiInfo.RoomCode.text = GlobalClass.DiceGameClass.RoomNum;
            SetRoomName(GlobalClass.DiceGameClass.RoomName);
            SetRoomPoints(GlobalClass.DiceGameClass.RoomScore.ToString());
            uiInfo.SettingBtn.SetActive(GlobalClass.DiceGameClass.isRoomOwner);
            // In a fresh room the owner holds the first call. Show overwrites the value Open left
            // for the loser.
            GlobalClass.DiceGameClass.firstHandTag = GlobalClass.DiceGameClass.isRoomOwner && !GlobalClass.DiceGameClass.isRunning;
            // A room entered between rounds starts with no bids (the last room's stay in the statics).
            if (!GlobalClass.DiceGameClass.isRunning) SetBid(0, 0, 0);
            // Passing false keeps the other seat's dice hidden.
            Refresh(false);
        }

        /// <summary>
        /// A challenger's first visit: the match with a short guide over it, shown once.
        /// </summary>
        public void ShowGuid()
        {
            Show();
            uiInfo.NewGuide.SetActive(true);
            uiInfo.Label_NewBie.text = "双方各摇5个骰子，轮流叫骰，后叫的必须比前一个大；不信就开，1不能代替其它点数。";
            // Records under the key "Panel_Main" that the guide has been shown.
            PlayerPrefs.SetString("Panel_Main", "1");
        }

        /// <summary>
        /// The opening bid picked before the round runs; it is sent when the dice are dealt.
        /// </summary>
        public void ShowFirstDiceTips(string bid)
        {
            firstBid = bid;
            uiInfo.FirstDiceTips.Content.SetActive(true);
            // Example: "35" shows "首叫: 3 个 5". The bid needs at least one character.
            uiInfo.FirstDiceTips.text = "首叫: " + bid.Substring(0, bid.Length - 1) + " 个 " + bid.Substring(bid.Length - 1);
        }

        public void SetRoomName(string roomName)
        {
            uiInfo.RoomName.text = roomName;
        }

        public void SetRoomPoints(string points)
        {
            uiInfo.InputRoomPoints.text = points;
        }

        public override bool HandleEvent(string eventName, object eventData1 = null, object eventData2 = null, object eventData3 = null)
        {
            // eventData1 must be a MessageStruct whose Data holds UTF-8 JSON with "ret" and
            // "info".
            SocketClass.MessageStruct msg = (SocketClass.MessageStruct)eventData1;
            JsonData jd = JsonMapper.ToObject(ComClass.ByteToString(msg.Data));
            // Any ret other than "1" shows info.desc in the dialog and returns before any static
            // or seat changes.
            if (jd["ret"].ToString() != "1")
            {
                Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/").SetTipsPanel(null, jd["info"]["desc"].ToString(), 2, 0);
                return false;
            }
            JsonData info = jd["info"];
            switch ((MessageID)msg.MainID)
            {
                case MessageID.MSG_GAME_SYN:
                    // A challenger of "0" means the second seat is empty.
                    GlobalClass.DiceGameClass.opponentIsJoin = info["challenger"].ToString() != "0";
                    GlobalClass.DiceGameClass.ownerPlayerName = info["oName"].ToString();
                    GlobalClass.DiceGameClass.opponentPlayerName = info["cName"].ToString();
                    GlobalClass.DiceGameClass.ownerPoint = long.Parse(info["oPoint"].ToString());
                    GlobalClass.DiceGameClass.opponentPoint = long.Parse(info["cPoint"].ToString());
                    SetReady(info["oReady"].ToString(), info["cReady"].ToString());
                    break;
                case MessageID.MSG_GAME_START:
                    // The server sends only this player's five dice, for example "1-4-4-6-2". They
                    // are stored in this player's own seat.
                    string[] dice = info["dice"].ToString().Split('-');
                    int[] own = Array.ConvertAll(dice, int.Parse);
                    if (GlobalClass.DiceGameClass.isRoomOwner) GlobalClass.DiceGameClass.ownerPlayerDice = own;
                    else GlobalClass.DiceGameClass.opponentPlayerDice = own;
                    GlobalClass.DiceGameClass.RoomScore = long.Parse(info["betP"].ToString());
                    SetRoomPoints(info["betP"].ToString());
                    // A new round starts with no bids on either seat.
                    SetBid(0, 0, 0);
                    SetTurn(info);
                    GlobalClass.DiceGameClass.isRunning = true;
                    SetReady("1", "1");
                    uiInfo.Win.SetActive(false);
                    Window.GetUIPanel<Panel_TimeTips>(string.Empty).Hide();
                    // The saved opening bid goes out only if the server gives this player the
                    // first turn, and it is dropped either way.
                    if (firstBid != null && MyTurn())
                    {
                        JsonEvent.getInstance().SendJsonMsg("rid", "id", "bid", GlobalClass.DiceGameClass.RoomNum, GlobalClass.UserInfo.str_UserID, firstBid, (int)MessageID.MSG_GAME_BID);
                    }
                    firstBid = null;
                    uiInfo.FirstDiceTips.Content.SetActive(false);
                    break;
                case MessageID.MSG_GAME_BID:
                    // The bid is decoded as count times ten plus face: 35 becomes 3 of face 5. The
                    // bidder's seat is found by comparing its id with the owner's id.
                    int bid = int.Parse(info["bid"].ToString());
                    bool byOwner = info["id"].ToString() == info["owner"].ToString();
                    SetBid(byOwner ? 1 : 2, bid / 10, bid % 10);
                    SetTurn(info);
                    Panel_CallDice.PlaySound((bid / 10).ToString(), (bid % 10).ToString());
                    break;
                case MessageID.MSG_GAME_OPEN:
                    Open(info);
                    // Returns early because Open already redrew with both hands shown, and
                    // Refresh(false) would hide the other hand again.
                    return false;
                case MessageID.MSG_GAME_OUT:
                    // If this user left, the window closes. Otherwise the opponent left, so the
                    // seat empties and the round stops.
                    if (info["userid"].ToString() == GlobalClass.UserInfo.str_UserID)
                    {
                        GlobalClass.DiceGameClass.isRunning = false;
                        Window.RemoveWindow();
                        return false;
                    }
                    GlobalClass.DiceGameClass.opponentIsJoin = false;
                    GlobalClass.DiceGameClass.isRunning = false;
                    SetReady("0", "0");
                    break;
            }
            Refresh(false);
            return false;
        }

        private void Open(JsonData info)
        {
            // diceContent needs ten values. The first five are this player's dice and the last
            // five the other player's, and they are mapped to seats by isRoomOwner.
            string[] dice = info["diceContent"].ToString().Split('-');
            int[] own = new int[5], other = new int[5];
            for (int i = 0; i < 5; i++)
            {
                own[i] = int.Parse(dice[i]);
                other[i] = int.Parse(dice[i + 5]);
            }
            GlobalClass.DiceGameClass.ownerPlayerDice = GlobalClass.DiceGameClass.isRoomOwner ? own : other;
            GlobalClass.DiceGameClass.opponentPlayerDice = GlobalClass.DiceGameClass.isRoomOwner ? other : own;
            GlobalClass.DiceGameClass.openDiceIsOwner = info["opener"].ToString() == info["owner"].ToString();
            GlobalClass.DiceGameClass.ownerPoint = long.Parse(info["oPoint"].ToString());
            GlobalClass.DiceGameClass.opponentPoint = long.Parse(info["cPoint"].ToString());
            // The hall score follows this player's new point total.
            GlobalClass.UserInfo.str_Hall_totalScore = (GlobalClass.DiceGameClass.isRoomOwner ? GlobalClass.DiceGameClass.ownerPoint : GlobalClass.DiceGameClass.opponentPoint).ToString();
            GlobalClass.DiceGameClass.isWinner = info["winner"].ToString() == GlobalClass.UserInfo.str_UserID;
            GlobalClass.DiceGameClass.isRunning = false;
            GlobalClass.DiceGameClass.ownerCanBid = GlobalClass.DiceGameClass.opponentCanBid = false;
            SetReady("0", "0");
            Refresh(true);
            uiInfo.Win.SetActive(true);
            // Shows the total count of the opened face, then win or loss with the amount.
            uiInfo.Win.GetComponentInChildren<UILabel>().text = "共" + info["total"] + "个" + info["face"] + "，"
                + (GlobalClass.DiceGameClass.isWinner ? "您赢了 +" : "您输了 -") + info["win"];
            // The loser gets the first call of the next round.
            GlobalClass.DiceGameClass.firstHandTag = !GlobalClass.DiceGameClass.isWinner;
        }

        // The seats' ready flags ("1"/"0"); the stake may be changed while both are "0" (Panel_RoomSetting).
        private void SetReady(string owner, string opponent)
        {
            GlobalClass.DiceGameClass.ownerIsReady = owner;
            GlobalClass.DiceGameClass.opponentIsReady = opponent;
            // Stake editing is enabled only while a challenger is seated and neither seat is
            // ready.
            EventMgr.Instance.SendEvent("EnabledPointSetting", GlobalClass.DiceGameClass.opponentIsJoin && owner == "0" && opponent == "0");
        }

        // who: 1 the owner bid, 2 the challenger, 0 a new round clears both.
        private void SetBid(int who, int count, int face)
        {
            // who 0 writes both seats. SetBid(1, 3, 5) writes only the owner's count 3 and face 5.
            if (who != 2)
            {
                GlobalClass.DiceGameClass.ownerPlayerCallDiceCount = count;
                GlobalClass.DiceGameClass.ownerPlayerCallDiceNumber = face;
            }
            if (who != 1)
            {
                GlobalClass.DiceGameClass.opponentPlayerCallDiceCount = count;
                GlobalClass.DiceGameClass.opponentPlayerCallDiceNumber = face;
            }
        }

        private void SetTurn(JsonData info)
        {
            GlobalClass.DiceGameClass.ownerCanBid = info["oCanBid"].ToString() == "1";
            GlobalClass.DiceGameClass.opponentCanBid = info["cCanBid"].ToString() == "1";
        }

        private bool MyTurn()
        {
            return GlobalClass.DiceGameClass.isRoomOwner ? GlobalClass.DiceGameClass.ownerCanBid : GlobalClass.DiceGameClass.opponentCanBid;
        }

        private int LastBidCount()
        {
            // Returns the other seat's last count, which is the bid this player must beat. A value
            // of 0 means nobody has bid, so the first-call panel opens and Open stays hidden.
            return GlobalClass.DiceGameClass.isRoomOwner ? GlobalClass.DiceGameClass.opponentPlayerCallDiceCount : GlobalClass.DiceGameClass.ownerPlayerCallDiceCount;
        }

        private void Refresh(bool opened)
        {
            bool owner = GlobalClass.DiceGameClass.isRoomOwner;
            bool running = GlobalClass.DiceGameClass.isRunning;
            // This player's own dice are always passed, and the other seat's only after opening. A
            // null array renders as "? ? ? ? ?", and dice stay hidden until dealt.
            ShowSeat(uiInfo.Owner, GlobalClass.DiceGameClass.ownerPlayerName, GetOwnerUsedPoint(), true,
                owner || opened ? GlobalClass.DiceGameClass.ownerPlayerDice : null, running || opened,
                GlobalClass.DiceGameClass.ownerPlayerCallDiceCount, GlobalClass.DiceGameClass.ownerPlayerCallDiceNumber);
            ShowSeat(uiInfo.Opponent, GlobalClass.DiceGameClass.opponentPlayerName, GetOpponentUsedPoint(), GlobalClass.DiceGameClass.opponentIsJoin,
                !owner || opened ? GlobalClass.DiceGameClass.opponentPlayerDice : null, running || opened,
                GlobalClass.DiceGameClass.opponentPlayerCallDiceCount, GlobalClass.DiceGameClass.opponentPlayerCallDiceNumber);
            uiInfo.ReadyBtn.SetActive(!running && GlobalClass.DiceGameClass.opponentIsJoin);
            uiInfo.InviteFriendBtn.SetActive(!GlobalClass.DiceGameClass.opponentIsJoin);
            // During a round Call follows the turn. Between rounds it follows firstHandTag, so the
            // first caller can pick an opening bid in advance.
            uiInfo.CallBtn.SetActive(running ? MyTurn() : GlobalClass.DiceGameClass.firstHandTag);
            uiInfo.OpenBtn.SetActive(running && MyTurn() && LastBidCount() > 0);
            Panel_TimeTips timeTips = Window.GetUIPanel<Panel_TimeTips>(string.Empty);
            if (running)
                timeTips.WaitForTime(GlobalClass.DiceGameClass.autoTime, null, MyTurn() ? -320 : 335, MyTurn() ? 60 : 140);
            else
                timeTips.Hide();
        }

        private static void ShowSeat(GameObject seat, string name, long point, bool joined, int[] dice, bool dealt, int count, int face)
        {
            Transform nameTrans = seat.transform.FindChild("Name");
            nameTrans.gameObject.SetActive(joined);
            nameTrans.FindChild("Label").GetComponent<UILabel>().text = name;
            nameTrans.FindChild("Point").GetComponent<UILabel>().text = point.ToString();
            Transform result = seat.transform.FindChild("Result");
            result.gameObject.SetActive(joined && dealt);
            result.GetComponent<UILabel>().text = dice == null ? "? ? ? ? ?" : string.Join(" ", dice);
            Transform piont = seat.transform.FindChild("Piont");
            // The bid badge appears only for a count above zero. Its sprite is "dices_tex_" plus
            // the face, for example dices_tex_5.
            piont.gameObject.SetActive(count > 0);
            piont.GetComponentInChildren<UILabel>().text = count + " 个 " + face;
            piont.FindChild("Sprite").GetComponent<UISprite>().spriteName = "dices_tex_" + face;
        }

        private void ReadyBtnHandler()
        {
            uiInfo.ReadyBtn.SetActive(false);
            bool owner = GlobalClass.DiceGameClass.isRoomOwner;
            // Only this player's own flag is set to "1", and the other seat's flag is kept. The
            // server's MSG_GAME_START reply then sets both.
            SetReady(owner ? "1" : GlobalClass.DiceGameClass.ownerIsReady, owner ? GlobalClass.DiceGameClass.opponentIsReady : "1");
            Send(MessageID.MSG_GAME_START);
        }

        private void CallBtnHandler()
        {
            Panel_CallDice callDice = Window.GetUIPanel<Panel_CallDice>(string.Empty);
            if (LastBidCount() == 0)
                callDice.FirstCallDiceShow();
            else
                callDice.Show(LastBidCount());
        }

        private void Send(MessageID id)
        {
            // Sends the room code and user id with the id. OpenBtn, BackBtn and ReadyBtn all use
            // this payload.
            JsonEvent.getInstance().SendJsonMsg("rid", "userid", GlobalClass.DiceGameClass.RoomNum, GlobalClass.UserInfo.str_UserID, (int)id);
        }

        public class UIInfo
        {
            public GameObject Owner;
            public GameObject Opponent;
            public UIItem RoomCode;
            public UIItem RoomName;
            public UIItem InputRoomPoints;
            public UIItem FirstDiceTips;
            public GameObject ReadyBtn;
            public GameObject CallBtn;
            public GameObject OpenBtn;
            public GameObject InviteFriendBtn;
            public GameObject SettingBtn;
            public GameObject LogBtn;
            public GameObject BackBtn;
            public GameObject Win;
            public GameObject NewGuide;
            public UIItem Label_NewBie;
            public GameObject Go_Sp_NewBie1;
        }
    }
}
