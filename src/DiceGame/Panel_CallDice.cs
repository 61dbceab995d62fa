/*
 * Lets a player make the next call in the dice game by picking a count, then a face, and sending
 * the pair as a bid. SetInitData first loads the other side's last call from
 * GlobalClass.DiceGameClass into startFromNum and startFromPoint. SetDiceNumActive turns that
 * floor into count buttons spread over up to two pages. A count click in DiceNumBtnHandler then
 * reveals only the faces still allowed for that count. A face click joins count and face into one
 * string and either sends it as a bid or hands it to Panel_Main's first-call tip, while Add sends
 * the previous call raised by one without any picking.
 */
using UnityEngine;


namespace DiceGame
{
    using Client.UIScript;
    public class Panel_CallDice : UIPanel
    {
        /// <summary>
        /// Scene objects filled by View.AssignAssetsInChildren in the constructor; every later
        /// method reads them.
        /// </summary>
        private Panel_CallDice.UIInfo uiInfo = new Panel_CallDice.UIInfo();

        /// <summary>
        /// Which page of counts shows when more than five are open: 0 shows the first four plus 10,
        /// 1 shows the rest. SetInitData resets it to 0.
        /// </summary>
        private int page;
        /// <summary>
        /// Lowest count the next call may use, taken from the previous call; SetInitData never sets
        /// it below 2.
        /// </summary>
        int startFromNum = 2;
        /// <summary>
        /// Face of the previous call; with a count equal to startFromNum only faces above it may be
        /// picked.
        /// </summary>
        int startFromPoint = 1;

        /// <summary>
        /// Set by Show; only the first page of the two-page layout reads it to decide whether Add
        /// shows.
        /// </summary>
        bool bShowAddBtn;

        //玩家叫的骰子，用户客户端显示和声音播放
        struct PlayerPoint
        {
            public string diceCount;
            public string dicePoint;
        }
        /// <summary>
        /// The call being built: diceCount comes from a count click or auto call, dicePoint from a
        /// face click, and the two are joined into the bid string.
        /// </summary>
        PlayerPoint playerPoint;

        /// <summary>
        /// The click listener compares btn.name against these, so they must match the scene object
        /// names.
        /// </summary>
        private struct Button
        {
            public const string Up = "Up";
            public const string Down = "Down";
            public const string Add = "Add";
            public const string CloseBtn = "CloseBtn";
        }

        public Panel_CallDice(UIBaseWindow window, string path = "")
            : base(window, path)
        {

            View.AssignAssetsInChildren(this.uiInfo);

            View.SetOnClickListener((btn) =>
            {
                switch (btn.name)
                {
                    case Button.Up:
                        UpBtnHandler();
                        break;
                    case Button.Down:
                        DownBtnHandler();
                        break;
                    case Button.CloseBtn:
                        CloseBtnHandler();
                        break;
                    case Button.Add:
                        AutoCallDiceBtnHandler();
                        break;
                }
            });

            // Count and face buttons get their own onClick handlers, because count buttons are
            // renamed to numbers and so never match the names above.
            SetDiceNumCallBack();
            SetDicePointCallback();

            LanguageMgr.GetInstance().SetLabelValueInPanel(View.transform);
        }

        /// <summary>
        /// Opens the panel for a reply with num preselected and its faces already listed. A num of
        /// 1 is raised to 2, the lowest count on offer. Close button and title stay hidden, unlike
        /// in FirstCallDiceShow.
        /// </summary>
        public void Show(int num, bool showAddBtn = true)
        {
            base.Show();
            SetInitData();

            //  显示加号，发牌后试第一个玩家，始终可以点击加号
            bShowAddBtn = showAddBtn;

            // 10 of face 6 is the highest call and cannot be raised, so the panel hides; the setup
            // below still runs.
            if (startFromNum == 10 && startFromPoint == 6)
            {
                Hide();
            }

            // Must run before the lookup below, since FindChild finds a count button by the name
            // SetDiceNumActive gives it.
            SetDiceNumActive();
            HideAllDicePoint();
            uiInfo.CloseBtn.SetActive(false);
            uiInfo.LabelTitle.SetActive(false);
            if (num == 1)
            {
                num = 2;
            }
            // Looks up a button by its name. After a face of 6 the count must go up, so num is not
            // shown and the lowest shown count, the first button, is picked.
            Transform diceItem = startFromPoint == 6 ? uiInfo.NumBtn.transform.GetChild(0) : uiInfo.NumBtn.transform.FindChild(num.ToString());
            // Marks the count and opens its faces just as a player click would.
            DiceNumBtnHandler(diceItem.gameObject);
        }

        /// <summary>
        /// Opens the panel for the first call of a round with no count preselected and with close
        /// button and title showing. Showing CloseBtn is what later lets CloseBtnHandler clear
        /// firstHandTag.
        /// </summary>
        public void FirstCallDiceShow()
        {
            base.Show();
            SetInitData();

            if (startFromNum == 10 && startFromPoint == 6)
            {
                Hide();
            }

            SetDiceNumActive();
            HideAllDicePoint();
            uiInfo.CloseBtn.SetActive(true);
            uiInfo.LabelTitle.SetActive(true);
        }

        /// <summary>
        /// Loads the call to beat. The room owner reads the opponent's last count and face, and the
        /// other player reads the owner's. A count of 1 or less keeps the floor at 2, while the
        /// face is taken as is.
        /// </summary>
        void SetInitData()
        {
            page = 0;
            startFromNum = 2;
            if (GlobalClass.DiceGameClass.isRoomOwner)
            {
                if (GlobalClass.DiceGameClass.opponentPlayerCallDiceCount > 1)
                {
                    startFromNum = GlobalClass.DiceGameClass.opponentPlayerCallDiceCount;
                }
                startFromPoint = GlobalClass.DiceGameClass.opponentPlayerCallDiceNumber;
            }
            else
            {
                if (GlobalClass.DiceGameClass.ownerPlayerCallDiceCount > 1)
                {
                    startFromNum = GlobalClass.DiceGameClass.ownerPlayerCallDiceCount;
                }
                startFromPoint = GlobalClass.DiceGameClass.ownerPlayerCallDiceNumber;
            }
        }

        /// <summary>
        /// Hides Add when the previous count is already 10, since auto call raises the count by
        /// one. It only ever hides the button; the branches in SetDiceNumActive are what show it.
        /// </summary>
        void SetAutoCallBtnState()
        {
            //自动叫骰子功能的按钮显示
            if (GlobalClass.DiceGameClass.isRoomOwner)
            {
                if (GlobalClass.DiceGameClass.opponentPlayerCallDiceCount == 10)
                {
                    uiInfo.Add.SetActive(false);
                }
            }
            else
            {
                if (GlobalClass.DiceGameClass.ownerPlayerCallDiceCount == 10)
                {
                    uiInfo.Add.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Rebuilds the count buttons from startFromNum, startFromPoint and page. Slots are reused,
        /// and each shown one is renamed and relabelled to its count, so its name is the value
        /// DiceNumBtnHandler parses. NumBtn needs at least five children, each with a label as
        /// child 0 and a "shade" child.
        /// </summary>
        void SetDiceNumActive()
        {
            // Every slot is hidden and unselected first, so no count or highlight from an earlier
            // layout survives.
            for (int i = 0, count = uiInfo.NumBtn.transform.childCount; i < count; i++)
            {
                Transform obj = uiInfo.NumBtn.transform.GetChild(i);
                obj.gameObject.SetActive(false);

                //  只要重置显示骰子时，全部将按钮设置为可点击状态
                //  去除高亮状态。及创建对象时，在里面加入"shade"对象
                obj.GetComponent<UIButton>().isEnabled = true;
                obj.FindChild("shade").gameObject.SetActive(false);
            }

            int minNum;
            // After a face of 6 there is no higher face, so the same count cannot be repeated and
            // the lowest count goes up by one.
            if (startFromPoint == 6)
            {
                minNum = startFromNum + 1;
            }
            else
            {
                minNum = startFromNum;
            }

            // Counts open from minNum to 10. For example, minNum 7 gives 4 (7, 8, 9, 10), and
            // minNum 2 gives 9.
            int leftNum = 10 - minNum + 1;

            // Up to five open counts fit on one page, so the paging buttons stay hidden.
            if (leftNum > 0 && leftNum <= 5)
            {
                for (int i = 0; i < leftNum; i++)
                {
                    Transform obj = uiInfo.NumBtn.transform.GetChild(i);

                    string strCount = (i + minNum).ToString();
                    obj.name = strCount;
                    obj.GetChild(0).GetComponent<UILabel>().text = strCount;

                    obj.gameObject.SetActive(true);
                }
                uiInfo.Add.SetActive(true);
                uiInfo.Up.SetActive(false);
                uiInfo.Down.SetActive(false);
            }
            else if (leftNum > 5)
            {
                // For more than five counts, page 0 shows minNum to minNum+3 with 10 in the fifth
                // slot, keeping the top count one click away. For minNum 2 this is 2, 3, 4, 5, 10.
                if (page == 0)
                {
                    for (int i = 0; i < 5; i++)
                    {
                        Transform obj = uiInfo.NumBtn.transform.GetChild(i);
                        string strCount = string.Empty;
                        if (i == 4)
                        {
                            strCount = "10";
                        }
                        else
                        {
                            strCount = (i + minNum).ToString();
                        }

                        obj.name = strCount;
                        obj.GetChild(0).GetComponent<UILabel>().text = strCount;
                        obj.gameObject.SetActive(true);
                    }

                    if (bShowAddBtn)
                    {
                        uiInfo.Add.SetActive(true);
                    }
                    else
                    {
                        uiInfo.Add.SetActive(false);
                    }
                    uiInfo.Up.SetActive(false);
                    uiInfo.Down.SetActive(true);
                }
                else if (page == 1)
                {
                    // Page 1 shows the leftNum-4 counts after the first four, up to 10. For minNum
                    // 2 this is 6 to 10, so 10 appears on both pages.
                    for (int i = 0; i < leftNum - 4; i++)
                    {
                        Transform obj = uiInfo.NumBtn.transform.GetChild(i);
                        string strCount = (i + 4 + minNum).ToString();
                        obj.name = strCount;
                        obj.GetChild(0).GetComponent<UILabel>().text = strCount;
                        obj.gameObject.SetActive(true);
                    }
                    uiInfo.Add.SetActive(false);
                    uiInfo.Up.SetActive(true);
                    uiInfo.Down.SetActive(false);
                }
            }//显示一个按钮，难点数，player的显示方式
            else if (leftNum == 0)
            {
                // leftNum is 0 only when minNum is 11, which follows from a previous 10 of face 6;
                // a single button labelled 11 shows.
                Transform obj = uiInfo.NumBtn.transform.GetChild(0);
                string strCount = minNum.ToString();
                obj.name = strCount;
                obj.GetChild(0).GetComponent<UILabel>().text = strCount;
                obj.gameObject.SetActive(true);

                uiInfo.Up.SetActive(false);
                uiInfo.Down.SetActive(false);
            }

            // Runs last so it can hide an Add button that a branch above has just shown.
            SetAutoCallBtnState();
        }

        /// <summary>
        /// Wired once per slot; later renaming and relabelling leave the handler in place.
        /// </summary>
        void SetDiceNumCallBack()
        {
            for (int i = 0; i < uiInfo.NumBtn.transform.childCount; i++)
            {
                Transform obj = uiInfo.NumBtn.transform.GetChild(i);
                UIEventListener.Get(obj.gameObject).onClick = DiceNumBtnHandler;
            }
        }

        void SetDicePointCallback()
        {
            for (int i = 0; i < uiInfo.DicePoint.transform.childCount; i++)
            {
                Transform obj = uiInfo.DicePoint.transform.GetChild(i);
                UIEventListener.Get(obj.gameObject).onClick = DicePointBtnHandler;
            }
        }

        /// <summary>
        /// Selects a count: every slot is re-enabled and unshaded, then the clicked one is disabled
        /// and shaded to mark it. A count equal to startFromNum allows only faces above
        /// startFromPoint, and a higher count allows all six. After a call of 3 of 4, picking 3
        /// offers 5 and 6, while picking 4 offers 1 to 6.
        /// </summary>
        void DiceNumBtnHandler(GameObject obj)
        {
            Debug.Log("DiceNumBtnHandler: " + obj.name);
            for (int i = 0, count = uiInfo.NumBtn.transform.childCount; i < count; i++)
            {
                Transform t = uiInfo.NumBtn.transform.GetChild(i);
                t.GetComponent<UIButton>().isEnabled = true;
                t.transform.FindChild("shade").gameObject.SetActive(false);
            }
            obj.GetComponent<UIButton>().isEnabled = false;
            obj.transform.FindChild("shade").gameObject.SetActive(true);

            playerPoint.diceCount = obj.name;
            // The name is a count written by SetDiceNumActive, so it parses as an int.
            int diceCount = int.Parse(obj.name);

            //  显示点数
            if (diceCount == startFromNum)
            {
                if (GlobalClass.DiceGameClass.isRoomOwner)
                {
                    ShowDicePoint(startFromPoint + 1);
                }
                else
                {
                    ShowDicePoint(startFromPoint + 1);
                }
            }
            else if (diceCount > startFromNum)
            {
                ShowDicePoint(1);
            }

        }

        /// <summary>
        /// Finishes a call. The bid value is the count string followed by the face string, so 3 and
        /// 5 give "35" and 10 and 2 give "102". While firstHandTag is set and the game is not
        /// running, the value goes to Panel_Main's first-call tip instead of the server.
        /// </summary>
        void DicePointBtnHandler(GameObject obj)
        {
            playerPoint.dicePoint = obj.name;
            string value = playerPoint.diceCount + playerPoint.dicePoint;

            if (GlobalClass.DiceGameClass.firstHandTag && !GlobalClass.DiceGameClass.isRunning)
            {
                Window.GetUIPanel<Panel_Main>().ShowFirstDiceTips(value);
            }
            else
            {
                JsonEvent.getInstance().SendJsonMsg("rid", "id", "bid"
                    , GlobalClass.DiceGameClass.RoomNum, GlobalClass.UserInfo.str_UserID, value, (int)MessageID.MSG_GAME_BID);
            }
            Hide();
        }

        /// <summary>
        /// Picks the voice folder by the room-owner flag and builds the file name as count, 个,
        /// face, so 3 and 5 give "3个5".
        /// </summary>
        public static void PlaySound(string diceNum, string dicePoint)
        {
            string dir = null;
            string file = null;
            if (GlobalClass.DiceGameClass.isRoomOwner)
            {
                dir = "Sound/putong/man/";
            }
            else
            {
                dir = "Sound/putong/wom/";
            }
            file = diceNum + "个" + dicePoint;
            SoundMgr.Instance.PlayOneShot(Vector3.zero, dir, file);
        }

        /// <summary>
        /// Shows faces fromPoint to 6 and hides the rest. Face n is child n-1, so DicePoint needs
        /// six children in face order. Out-of-range input, such as 7 after a previous face of 6,
        /// returns before anything shows.
        /// </summary>
        void ShowDicePoint(int fromPoint)
        {
            if (fromPoint < 1 || fromPoint > 6)
            {
                return;
            }

            uiInfo.DicePoint.SetActive(true);

            //先关闭所有点数，再根据起始点数开启点数，测试1-6
            for (int i = 0; i < uiInfo.DicePoint.transform.childCount; i++)
            {
                Transform obj = uiInfo.DicePoint.transform.GetChild(i);
                obj.gameObject.SetActive(false);
            }
            for (int i = fromPoint; i < 7; i++)
            {
                Transform obj = uiInfo.DicePoint.transform.GetChild(i - 1);
                obj.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Sends the previous call with its count raised by one and the same face, skipping both
        /// pickers, so 4 of 3 becomes "53". At count 10 the count is kept and the same call is
        /// sent. Unlike a face click, it never checks firstHandTag.
        /// </summary>
        void AutoCallDiceBtnHandler()
        {
            if (GlobalClass.DiceGameClass.isRoomOwner)
            {
                if (GlobalClass.DiceGameClass.opponentPlayerCallDiceCount < 10)
                {
                    playerPoint.diceCount = (GlobalClass.DiceGameClass.opponentPlayerCallDiceCount + 1).ToString();
                }
                else
                {
                    playerPoint.diceCount = GlobalClass.DiceGameClass.opponentPlayerCallDiceCount.ToString();
                }
                playerPoint.dicePoint = GlobalClass.DiceGameClass.opponentPlayerCallDiceNumber.ToString();
            }
            else
            {
                if (GlobalClass.DiceGameClass.ownerPlayerCallDiceCount < 10)
                {
                    playerPoint.diceCount = (GlobalClass.DiceGameClass.ownerPlayerCallDiceCount + 1).ToString();
                }
                else
                {
                    playerPoint.diceCount = GlobalClass.DiceGameClass.ownerPlayerCallDiceCount.ToString();
                }

                playerPoint.dicePoint = GlobalClass.DiceGameClass.ownerPlayerCallDiceNumber.ToString();
            }
            string value = playerPoint.diceCount + playerPoint.dicePoint;
            JsonEvent.getInstance().SendJsonMsg("rid", "id", "bid"
                , GlobalClass.DiceGameClass.RoomNum, GlobalClass.UserInfo.str_UserID, value, (int)MessageID.MSG_GAME_BID);
            Hide();
        }

        void HideAllDicePoint()
        {
            uiInfo.DicePoint.SetActive(false);
        }

        /// <summary>
        /// Switching page rebuilds the counts, which clears the count highlight while the face list
        /// stays as it was.
        /// </summary>
        void UpBtnHandler()
        {
            page = 0;
            SetDiceNumActive();
        }

        void DownBtnHandler()
        {
            page = 1;
            SetDiceNumActive();
        }

        /// <summary>
        /// CloseBtn is only active after FirstCallDiceShow, so only closing a first call clears
        /// firstHandTag.
        /// </summary>
        void CloseBtnHandler()
        {
            if (uiInfo.CloseBtn.gameObject.activeSelf)
            {
                GlobalClass.DiceGameClass.firstHandTag = false;
            }
            Hide();
        }

        /// <summary>
        /// NumBtn holds the count buttons, DicePoint the face buttons, Up and Down switch the count
        /// page, and Add triggers the auto call.
        /// </summary>
        public class UIInfo
        {
            public GameObject NumBtn;
            public GameObject DicePoint;
            public GameObject Up;
            public GameObject Down;

            public GameObject LabelTitle;
            public GameObject CloseBtn;
            public GameObject Add;

        }
    }
}
