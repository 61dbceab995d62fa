/*
 * Runs a scripted tutorial round of the dice game on top of the room UI, driven by a shared step
 * counter, GlobalClass.DiceGameClass.NewGuid_MainPanel. Show and clicks on the guide sprite add
 * one to the counter and pass it to Setp. The room buttons instead set the counter straight to 4,
 * 5, 6, 8 or 9 and run that step. Steps 6, 8 and 9 hand control to sprite animations and TimerMgr
 * callbacks, which play fixed dice and calls for both sides and then bring the guide dialog back.
 * Dialog text and placement depend on which of two fixed language strings is configured, and step
 * 10 or the skip path records completion in PlayerPrefs.
 */
using UnityEngine;
using System;

namespace DiceGame
{
    using Client.UIScript;
    class Panel_Guid : UIPanel
    {
        /// <summary>
        /// Names of the clickable objects. The click listener compares each clicked GameObject's
        /// name against these, so renaming an object in the prefab stops its handler from running
        /// without any error.
        /// </summary>
        struct Button
        {
            public const string Btn_NewBieSkip = "Btn_NewBieSkip";
            public const string InviteFriendBtn = "InviteFriendBtn";
            public const string InviteBtn = "InviteBtn";
            public const string ReadyBtn = "ReadyBtn";
            public const string CallDicePoint_6 = "CallDicePoint_6";
            public const string OpenBtn = "OpenBtn";
        }

        /// <summary>
        /// Holds the references that the constructor fills through View.AssignAssetsInChildren.
        /// Every later method reaches the UI only through this one instance.
        /// </summary>
        public class UIInfo
        {
            /// <summary>
            /// NewGuide is switched off while animations and scripted calls play, and switched back
            /// on when a step needs the dialog again.
            /// </summary>
            public GameObject NewGuide;

            public UIItem Dialog_NewGuide;
            public UIItem Label_NewBie;
            public GameObject Go_Sp_NewBie1;
            /// <summary>
            /// Go_Arrow_NewBie is the arrow that SetDialogBox moves and rotates. Go_Arrow_NewBie1
            /// is only ever switched off in this class.
            /// </summary>
            public GameObject Go_Arrow_NewBie;
            public GameObject Go_Arrow_NewBie1;

            public GameObject InviteFriendBtn;
            public GameObject Panel_InviteFriends;
            public GameObject ReadyBtn;

            /// <summary>
            /// Owner and Opponent are the two player areas. Helpers find Name, Dice, Result and
            /// Piont under them by child name, and Position.LeftDown selects Owner while
            /// Position.RightUp selects Opponent.
            /// </summary>
            public GameObject PanelList;
            public GameObject Owner;
            public GameObject Opponent;

            public GameObject RoomNum;
            public GameObject RoomName;
            public UIItem RoomCode;

            public GameObject Panel_CallDice;
            public GameObject InputRoomPoints;
            public GameObject CallDicePoint_6;
            public GameObject CallDiceNumber_2;

            /// <summary>
            /// OpenBtn's BoxCollider is disabled at construction and again in step 9. It is enabled
            /// only in OpponentCallDiceFinished, so the button takes clicks only after the scripted
            /// opponent call has been shown.
            /// </summary>
            public GameObject OpenBtn;
            public GameObject Win;
        }

        /// <summary>
        /// C# runs the uiInfo field initializer before the base constructor, so uiInfo is already
        /// non-null when AssignAssetsInChildren fills it.
        /// </summary>
        public Panel_Guid(UIBaseWindow window, string path = "")
            : base(window, path)
        {
            View.AssignAssetsInChildren(uiInfo);
            // One listener serves every clickable child. A clicked object whose name matches none
            // of the cases falls through and does nothing.
            View.SetOnClickListener((GameObject btn) =>
            {
                switch (btn.name)
                {
                    case Button.Btn_NewBieSkip:
                        NewBieSkipHandler();
                        break;
                    case Button.InviteFriendBtn:
                        InviteFriendBtnHandler();
                        break;
                    case Button.InviteBtn:
                        InviteBtnHandler();
                        break;
                    case Button.ReadyBtn:
                        ReadyBtnHandler();
                        break;
                    case Button.CallDicePoint_6:
                        CallDicePointBtnHandler();
                        break;
                    case Button.OpenBtn:
                        OpenBtnHandler();
                        break;
                }
            });
            // The invite list and the call panel start hidden. Step 4 opens the invite list, and
            // the shake callback opens the call panel.
            uiInfo.Panel_InviteFriends.SetActive(false);
            uiInfo.Panel_CallDice.SetActive(false);
            uiInfo.OpenBtn.GetComponent<BoxCollider>().enabled = false;
            SetChildPanelDepth(uiInfo.PanelList, 10);
            // Clicking this sprite advances the tutorial by one step. This is how steps that no
            // room button jumps to are reached, such as 2, 3, 7, 10 and 11.
            UIEventListener.Get(uiInfo.Go_Sp_NewBie1).onClick = OnClickNextGuid;
            // Shows 1 in the room points input. Nothing else in this class reads or changes that
            // label.
            uiInfo.InputRoomPoints.transform.FindChild("Label").GetComponent<UILabel>().text = "1";
            //设定当前界面语言和界面显示
            LanguageMgr.GetInstance().SetLabelValueInPanel(View.transform);
        }

        // 计算持有人可用点数
        static public long GetOwnerUsedPoint()
        {
            // Subtracts the guarantee from the owner's points and clamps the result at zero. For
            // example, 1000 and 300 give 700, while 200 and 300 give 0 rather than -100.
            long point = GlobalClass.DiceGameClass.ownerPoint - GlobalClass.DiceGameClass.GuaranteePoint;
            if (point > 0)
                return point;
            else
                return 0;
        }

        public override void Show()
        {
            base.Show();
            long point = GetOwnerUsedPoint();
            // The owner's name row shows the clamped usable points, not the raw ownerPoint.
            ShowOrHideOwnerPlayerName(GlobalClass.UserInfo.str_UserNickname, "fangzhu_1", point.ToString());
           
            // Each Show adds one to the shared counter, so showing the panel again moves the
            // tutorial on a step instead of replaying the current one.
            GlobalClass.DiceGameClass.NewGuid_MainPanel += 1;
            Setp(GlobalClass.DiceGameClass.NewGuid_MainPanel);

            // Shows the room number label and the room name. SetRoomCode reads the name from
            // GlobalClass itself.
            SetRoomCode(GlobalClass.DiceGameClass.RoomNum.ToString(), true);
            // Hiding the owner's result dice also runs ResetDicePos. That returns every die on
            // both sides to its TweenPosition.from position at scale one before the round starts.
            ShowOrHideOwnerResultDices(false);
            ShowOrHideOpponentResultDices(false);

        }

        public void OnClickNextGuid(GameObject obj)
        {
            GlobalClass.DiceGameClass.NewGuid_MainPanel += 1;
            // The counter and the step stay in step because both go through the same shared field.
            Setp(GlobalClass.DiceGameClass.NewGuid_MainPanel);
        }

        /// <summary>
        /// Maps a step number to its handler: 1 to 10 run the matching Guid_ method, and 11 ends
        /// the tutorial and leaves the panel. Any other value, such as 0 or anything above 11, does
        /// nothing.
        /// </summary>
        private void Setp(int guidStep)
        {
            switch (guidStep)
            {
                case 1:
                    {
                        Guid_1();
                        break;
                    }
                case 2:
                    {
                        Guid_2();
                        break;
                    }
                case 3:
                    {
                        Guid_3();
                        break;
                    }
                case 4:
                    {
                        Guid_4();
                        break;
                    }
                case 5:
                    {
                        Guid_5();
                        break;
                    }
                case 6:
                    {
                        Guid_6();
                        break;
                    }
                case 7:
                    {
                        Guid_7();
                        break;
                    }
                case 8:
                    {
                        Guid_8();
                        break;
                    }
                case 9:
                    {
                        Guid_9();
                        break;
                    }
                case 10:
                    {
                        Guid_10();
                        break;
                    }
                case 11:
                    {
                        NewBieSkipHandler();
                        break;
                    }
                default:
                    break;
            }
        }

        public void NewBieSkipHandler()
        {
            // Writes the completion pref before removing the panel, then asks the window to show
            // its main panel. The cast throws InvalidCastException if the owning window is not a
            // Win_Main.
            EndGuid();
            Window.RemovePanel(this);
            ((Win_Main)Window).ShowMainPanel();
        }

        public void InviteFriendBtnHandler()
        {
            // The button handlers assign the step number rather than adding one. A later
            // guide-sprite click therefore continues from this step, whatever the counter held
            // before.
            GlobalClass.DiceGameClass.NewGuid_MainPanel = 4;
            Guid_4();
        }

        public void InviteBtnHandler()
        {
            GlobalClass.DiceGameClass.NewGuid_MainPanel = 5;
            Guid_5();
        }

        private int guidCout = 10;
        void ReadyBtnHandler()
        {
            // Ready jumps to step 6, which rolls the fixed dice for both sides.
            GlobalClass.DiceGameClass.NewGuid_MainPanel = 6;
            Guid_6();
        }

        void CallDicePointBtnHandler()
        {
            // Calling 2 of 6 jumps to step 8, which shows the owner's call and starts the scripted
            // opponent reply.
            GlobalClass.DiceGameClass.NewGuid_MainPanel = 8;
            Guid_8();
        }
        void OpenBtnHandler()
        {
            // Opening jumps to step 9. The win sequence that follows leaves the counter at 9, so
            // the next guide click reaches step 10.
            GlobalClass.DiceGameClass.NewGuid_MainPanel = 9;
            Guid_9();
        }

        private void ChangeBtnTexture(GameObject target, string spriteName)
        {
            // Sets the sprite and, when a UIButton is present, its normal sprite as well.
            // Otherwise the button's state handling would switch back to the previous normal
            // sprite.
            target.GetComponent<UISprite>().spriteName = spriteName;
            UIButton btn = target.GetComponent<UIButton>();
            if (btn != null)
                {
                btn.normalSprite = spriteName;
                }
        }

        private UIInfo uiInfo = new UIInfo();

        #region //新手引导步骤

        //设置提示框内容和箭头位置
        private void SetDialogBox(string conent, Vector3 boxPos, Vector3 arrowPos, Vector3 arrowAng)
        {
            // The dialog body and the arrow are placed independently. An arrow z rotation of -180
            // is used in steps 1 to 4 and the later end-of-round dialogs, while steps 5 and 7 and
            // the shake callback use 0. NGUI colour tags such as [ff0000]…[-] in the text reach
            // the label unchanged.
            uiInfo.Dialog_NewGuide.Content.transform.localPosition = boxPos;
            uiInfo.Go_Arrow_NewBie.transform.localPosition = arrowPos;
            uiInfo.Go_Arrow_NewBie.transform.localEulerAngles = arrowAng;
            uiInfo.Label_NewBie.text = conent;
            Debug.Log("conent: " + conent + " label_newBie text: " + uiInfo.Label_NewBie.text); 
        }

        //第一步
        private void Guid_1()
        {
            // Steps 1 and 2 switch the main arrow on. Later steps leave it as it is until
            // WinAnimationFinished turns it off.
            uiInfo.Go_Arrow_NewBie.SetActive(true);
            uiInfo.Go_Arrow_NewBie1.SetActive(false);
            // Only these two language values are matched. With any other LanguageType,
            // SetDialogBox is not called, and the dialog keeps the text and placement from the
            // previous step.
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                SetDialogBox("单击房间号或者房间名可以进行复制。", new Vector3(37.12f, 86.9f, 0), new Vector3(-206.26f, 158.7f, 0), new Vector3(0, 0, -180));
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                SetDialogBox("單擊房間號或者房間名可以進行複制。", new Vector3(37.12f, 86.9f, 0), new Vector3(-206.26f, 158.7f, 0), new Vector3(0, 0, -180));
            }
        }

        //第二步
        private void Guid_2()
        {
            uiInfo.Go_Arrow_NewBie.SetActive(true);
            uiInfo.Go_Arrow_NewBie1.SetActive(false);
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                SetDialogBox("可以修改房间的初始设置，包括调整每局点数",
                    new Vector3(109.6f, 94.8f, 0), new Vector3(265.9f, 158.7f, 0), new Vector3(0, 0, -180));
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                SetDialogBox("可以修改房間的初始設置，包括調整每局點數",
                   new Vector3(109.6f, 94.8f, 0), new Vector3(265.9f, 158.7f, 0), new Vector3(0, 0, -180));
            }
        }

        //第三步
        private void Guid_3()
        {
            uiInfo.Go_Arrow_NewBie1.SetActive(false);
            // Depths 700 and 701 draw the invite button and its label above the other widgets
            // while the dialog points at it. Guid_4 puts them back to 1 and 101.
            uiInfo.InviteFriendBtn.GetComponent<UIWidget>().depth = 700;
            uiInfo.InviteFriendBtn.GetComponentInChildren<UILabel>().depth = 701;
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                SetDialogBox("可以邀请同公会的其他成员来对战", new Vector3(-51, 51.65f, 0), new Vector3(156.5f, 60.9f, 0), new Vector3(0, 0, -180));
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                SetDialogBox("可以邀請同公會的其他成員來對戰", new Vector3(-51, 51.65f, 0), new Vector3(156.5f, 60.9f, 0), new Vector3(0, 0, -180));
            }
        }

        //第四步
        private void Guid_4()
        {
            uiInfo.InviteFriendBtn.GetComponent<UIWidget>().depth = 1;
            uiInfo.InviteFriendBtn.GetComponentInChildren<UILabel>().depth = 101;
            // Opening the invite list is what step 5 undoes, whether step 5 is reached through
            // InviteBtn or a guide click.
            uiInfo.Panel_InviteFriends.SetActive(true);
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                SetDialogBox("邀请一位[ff0000]机器人[-]来试一试吧",new Vector3(-51, -64.28f, 0), new Vector3(-45.1f, 15, 0), new Vector3(0, 0, -180));
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                SetDialogBox("邀請一位[ff0000]機器人[-]來試一試吧", new Vector3(-51, -64.28f, 0), new Vector3(-45.1f, 15, 0), new Vector3(0, 0, -180));
            }
        }

        //第五步
        private void Guid_5()
        {
            // Closes the invite list that step 4 opened before pointing the dialog at the ready
            // button.
            uiInfo.Panel_InviteFriends.SetActive(false);
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                SetDialogBox("马上准备与机器人对战吧，[ff0000]对战不会有任何奖励和损失",new Vector3(0, -80, 0), new Vector3(3.2f, -161.6f, 0), new Vector3(0, 0, 0));
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                SetDialogBox("馬上准備與機器人對戰吧，[ff0000]對戰不會有任何獎勵和損失", new Vector3(0, -80, 0), new Vector3(3.2f, -161.6f, 0), new Vector3(0, 0, 0));
            }
            // Raises the ready button above the surrounding widgets in the same way step 3 raised
            // the invite button.
            uiInfo.ReadyBtn.GetComponent<UIWidget>().depth = 700;
            uiInfo.ReadyBtn.GetComponentInChildren<UILabel>().depth = 701;
            // The invite button stays hidden for the rest of the tutorial.
            uiInfo.InviteFriendBtn.SetActive(false);
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                // The opponent row gets a fixed name, icon and 150000 points. None of these come
                // from game state.
                ShowOrHideOpponentPlayerName("机器人", "fangzhu_2", "150000");
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                ShowOrHideOpponentPlayerName("機器人", "fangzhu_2", "150000");
            }
        }

        //第六步
        private void Guid_6()
        {
            // The guide is hidden during the roll. ShakeDiceAnimationCallBack turns it back on when
            // the opponent animation ends.
            uiInfo.ReadyBtn.SetActive(false);
            uiInfo.NewGuide.SetActive(false);
            int[] shakeDicePoint;
            //持有人
            shakeDicePoint = new int[] { 1, 2, 6, 6, 6 };
            // The owner gets one 1, one 2 and three 6s, which is the hand the dialog in
            // ShakeDiceAnimationCallBack describes. SetShakeDicePoint also renames each die to its
            // value, and the open animation later matches on those names.
            SetShakeDicePoint(shakeDicePoint, Position.LeftDown);
            //挑战者
            shakeDicePoint = new int[] { 1, 2, 4, 4, 4 };
            // The opponent gets three 4s. These are the dice OpponentOpenDiceAnimationCallBack
            // later moves to the centre.
            SetShakeDicePoint(shakeDicePoint, Position.RightUp);
            // Both shake animations start together, but only the opponent's has a callback. The
            // rest of the step therefore waits for that animation to finish.
            ShakeDiceAnimation();
        }

        //第七步
        private void Guid_7()
        {
            // Reverses the depths set by the shake callback. The call controls go up to 600 and
            // the owner's dice drop to 201, so the call panel now draws above the dice.
            uiInfo.CallDiceNumber_2.GetComponent<UIWidget>().depth = 600;
            uiInfo.CallDiceNumber_2.GetComponentInChildren<UILabel>().depth = 601;
            uiInfo.CallDicePoint_6.GetComponent<UIWidget>().depth = 600;
            SetDiceDepth(201, Position.LeftDown);
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                SetDialogBox("您可以叫2个6试一下对方的反应",new Vector3(177f, 9, 0), new Vector3(167.5f, -72.5f, 0), new Vector3(0, 0, 0));
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                SetDialogBox("您可以叫2個6試一下對方的反應", new Vector3(177f, 9, 0), new Vector3(167.5f, -72.5f, 0), new Vector3(0, 0, 0));
            }
        }

        //第八步
        private void Guid_8()
        {
            // Hides the call panel and the guide, then shows the owner's call as 2 of 6. It also
            // starts the opponent's countdown at waitTime, and after 1.5 seconds OpponentCallDice
            // stops it.
            uiInfo.Panel_CallDice.SetActive(false);
            uiInfo.NewGuide.SetActive(false);
            ShowPlayerPoint("2", "6", Position.LeftDown);
            ShowOrHideTimer(Position.RightUp, true, GlobalClass.DiceGameClass.waitTime);
            TimerMgr.Instance.AddTimer(1.5f, OpponentCallDice);
        }

        //第九步
        private void Guid_9()
        {
            uiInfo.NewGuide.SetActive(false);
            // Disabling the collider again means further clicks on the open button no longer reach
            // OpenBtnHandler while the open animation plays.
            uiInfo.OpenBtn.GetComponent<BoxCollider>().enabled = false;
            OpponentOpenDiceAnimation();
        }

        #endregion

        //设置持有人名字显示
        public void ShowOrHideOwnerPlayerName(string name, string iconName, string usablePoint, bool bEnabled = true)
        {
            // bEnabled toggles only the Name node; the three labels are written whether it is
            // shown or hidden. If Name is missing, Find returns null and the next line throws
            // NullReferenceException.
            Transform trans = uiInfo.Owner.transform.Find("Name");
            trans.gameObject.SetActive(bEnabled);
            trans.FindChild("Label").GetComponent<UILabel>().text = name;
            trans.FindChild("icon").GetComponent<UISprite>().spriteName = iconName;
            trans.FindChild("Point").GetComponent<UILabel>().text = usablePoint;
           
        }

        //设置挑战者名字显示
        public void ShowOrHideOpponentPlayerName(string name, string iconName, string usablePoint, bool bEnabled = true)
        {
            Transform trans = uiInfo.Opponent.transform.Find("Name");
            trans.gameObject.SetActive(bEnabled);
            // The opponent's name label is taken as the first child of Name rather than looked up
            // by name, so the child order in the prefab matters here.
            trans.GetChild(0).GetComponent<UILabel>().text = name;
            trans.FindChild("icon").GetComponent<UISprite>().spriteName = iconName;
            trans.FindChild("Point").GetComponent<UILabel>().text = usablePoint;
        }

        //设置房间号
        private void SetRoomCode(string code, bool showOrHide)
        {
            // Hiding clears only visibility. The code label and room name are written only when
            // showOrHide is true.
            uiInfo.RoomCode.Content.SetActive(showOrHide);
            uiInfo.RoomName.SetActive(showOrHide);
            if (showOrHide)
            {
                Transform RoomCode = uiInfo.RoomNum.transform.FindChild("RoomCode");
                RoomCode.GetComponent<UILabel>().text = code;
                SetRoomName(GlobalClass.DiceGameClass.RoomName);
            }
        }

        public void SetRoomName(string roomName)
        {
            // Writes to the first UILabel found under RoomName.
            uiInfo.RoomName.GetComponentInChildren<UILabel>().text = roomName;
        }

        private void ShowOrHideOwnerResultDices(bool bShow)
        {
            Transform result = uiInfo.Owner.transform.FindChild("Result");
            // The reset runs only when hiding, so dice moved by an earlier open animation are back
            // in place before the result is shown again.
            if (!bShow)
            {
                //关闭的时候重置骰子的位置
                ResetDicePos();
            }
            if (result != null)
            {
                result.gameObject.SetActive(bShow);
            }
        }

        private void ResetDicePos()
        {
            // Treats each die's TweenPosition.from as its home position. MoveDiceToCenter sets
            // from to the die's position at the start of the move, so a reset undoes the last move
            // and also clears its 2x scale.
            Transform result = uiInfo.Owner.transform.FindChild("Result");
            for (int i = 0, count = result.childCount; i < count; i++)
            {
                TweenPosition dice = result.GetChild(i).GetComponent<TweenPosition>();
                dice.transform.localPosition = dice.from;
                dice.transform.localScale = Vector3.one;
            }

            result = uiInfo.Opponent.transform.FindChild("Result");
            for (int i = 0, count = result.childCount; i < count; i++)
            {
                TweenPosition dice = result.GetChild(i).GetComponent<TweenPosition>();
                dice.transform.localPosition = dice.from;
                dice.transform.localScale = Vector3.one;
            }
        }

        private void ShowOrHideOpponentResultDices(bool bShow)
        {
            Transform result = uiInfo.Opponent.transform.FindChild("Result");
            if (result != null)
            {
                result.gameObject.SetActive(bShow);
            }
        }

        //摇骰骰动画
        public void ShakeDiceAnimation()
        {
            // The owner's animation plays a sound but has no callback. The opponent's animation
            // carries ShakeDiceAnimationCallBack, which continues step 6.
            Transform dice = uiInfo.Owner.transform.FindChild("Dice");
            if (dice != null)
            {
                RunSpriteAnimation(dice.gameObject, 20, false, "dice_self");
                dice.GetComponent<UIPlaySound>().Play();
            }

            dice = uiInfo.Opponent.transform.FindChild("Dice");
            if (dice != null)
            {
                RunSpriteAnimation(dice.gameObject, 20, false, "dice_opponent", ShakeDiceAnimationCallBack);
            }
        }

        // 播放骰子动画。
        private void RunSpriteAnimation(GameObject go, int fps, bool loop, string namePrefix, ArgCallback argCallback = null)
        {
            // UICustomSpriteAnimation.Get is called on every run, and the settings are applied
            // before Play. A null argCallback means nothing runs when the animation ends.
            UICustomSpriteAnimation anim = UICustomSpriteAnimation.Get(go);
            anim.framesPerSecond = fps;
            anim.loop = loop;
            anim.namePrefix = namePrefix;
            anim.Play(argCallback);
        }

        private void ShakeDiceAnimationCallBack(System.Object go)
        {
            // Ends step 6 by showing the owner's dice and the guide again. The owner's dice get
            // depth 601, above the call controls at 200 to 210, while the dialog describes them.
            ShowOrHideOwnerResultDices(true);
            uiInfo.NewGuide.SetActive(true);
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                SetDialogBox("这是您的骰子，有1个1，1个2和3个6",new Vector3(-145.1f, -25, 0), new Vector3(-318.6f, -32.39f, 0), new Vector3(0, 0, 0));
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                SetDialogBox("這是您的骰子，有1個1，1個2和3個6", new Vector3(-145.1f, -25, 0), new Vector3(-318.6f, -32.39f, 0), new Vector3(0, 0, 0));
            }
            // The call panel opens here, so the call controls only become clickable after the roll
            // has finished.
            uiInfo.Panel_CallDice.SetActive(true);
            uiInfo.CallDiceNumber_2.GetComponent<UIWidget>().depth = 200;
            uiInfo.CallDiceNumber_2.GetComponentInChildren<UILabel>().depth = 201;
            uiInfo.CallDicePoint_6.GetComponent<UIWidget>().depth = 210;
            SetDiceDepth(601, Position.LeftDown);
        }

        /// <summary>
        /// type must be LeftDown or RightUp, and that Result must have at least five children.
        /// Exactly the first five dice get the new depth.
        /// </summary>
        private void SetDiceDepth(int depth, Position type)
        {
            Transform result = null;
            if (type == Position.LeftDown)
            {
                result = uiInfo.Owner.transform.FindChild("Result");
            }
            else if (type == Position.RightUp)
            {
                result = uiInfo.Opponent.transform.FindChild("Result");
            }
            for (int i = 0; i < 5; i++)
            {
                result.GetChild(i).GetComponent<UIWidget>().depth = depth;
            }
        }

        /// <summary>
        /// points must hold at least five values. A die with a value from 1 to 6 gets sprite
        /// DiceNum_n and is renamed to its value, so 6 gives sprite DiceNum_6 and name "6". An
        /// out-of-range value such as 0 leaves that die's sprite and name unchanged.
        /// </summary>
        private void SetShakeDicePoint(int[] points, Position type)
        {
            Transform result = null;
            if (type == Position.LeftDown)
            {
                result = uiInfo.Owner.transform.FindChild("Result");
            }
            else if (type == Position.RightUp)
            {
                result = uiInfo.Opponent.transform.FindChild("Result");
            }

            for (int i = 0; i < 5; i++)
            {

                int point = points[i];
                string spriteName = GetDiceSpriteName(point);
                if (!string.IsNullOrEmpty(spriteName))
                {
                    result.GetChild(i).GetComponent<UISprite>().spriteName = spriteName;
                    result.GetChild(i).name = point.ToString();
                }
            }


        }
        private string GetDiceSpriteName(int num)
        {
            // Returns null for values outside 1 to 6, and SetShakeDicePoint skips any die that
            // gets null.
            if (num < 1 || num > 6)
            {
                return null;
            }

            string spriteName = "DiceNum_" + num;

            return spriteName;
        }

        private void ShowOrHideTimer(Position type, bool enable, int time = 30)
        {
            // The timer panel is fetched from the window on every call. The side only chooses the
            // screen offsets passed to WaitForTime, and disabling hides the panel for either side.
            Panel_TimeTips timeTip = Window.GetUIPanel<Panel_TimeTips>(string.Empty);
            if (type == Position.LeftDown)
            {
                if (enable)
                {
                    timeTip.WaitForTime(time, null, -320, 60);
                }
                else
                {
                    timeTip.Hide();
                }
            }
            else
            {
                if (enable)
                {
                    timeTip.WaitForTime(time, null, 335, 140);
                }
                else
                {
                    timeTip.Hide();
                }
            }
        }

        /// <summary>
        /// Second half of step 8: stops the countdown and shows the opponent's call of 4 of 4. It
        /// keeps the guide hidden, and one second later OpponentCallDiceFinished shows it again.
        /// </summary>
        private void OpponentCallDice()
        {
            ShowOrHideTimer(Position.RightUp, false);
            ShowPlayerPoint("4", "4", Position.RightUp);
            TimerMgr.Instance.AddTimer(1.0f, OpponentCallDiceFinished);
            uiInfo.NewGuide.SetActive(false);
        }

        private void OpponentCallDiceFinished()
        {
            uiInfo.NewGuide.SetActive(true);
            uiInfo.OpenBtn.GetComponent<UIWidget>().depth = 600;
            uiInfo.OpenBtn.GetComponentInChildren<UILabel>().depth = 601;
            // The open button becomes clickable only from this point, drawn at 600/601 above the
            // rest while the dialog points at it.
            uiInfo.OpenBtn.GetComponent<BoxCollider>().enabled = true;
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                SetDialogBox("您没有4，1不可以代替其它骰子的情况下不太可能，不妨开他", new Vector3(246.08f, -128.3f, 0), new Vector3(240.8f, -50.3f, 0), new Vector3(0, 0, -180));
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                SetDialogBox("您沒有4，1不可以代替其它骰子的情況下不太可能，不妨開他", new Vector3(246.08f, -128.3f, 0), new Vector3(240.8f, -50.3f, 0), new Vector3(0, 0, -180));
            }
        }

        // 在本方或者对方中心的黑色提示框中显示当前骰子的个数和点数
        public void ShowPlayerPoint(string diceNum, string dicePoint, Position type)
        {
            if (diceNum == "1" && dicePoint == "1")
            {
                // 这种情况下要求开骰，所以不需要显示骰子的个数和点数
                return;
            }

            // Any Position other than these two leaves trans null, so the method only logs a
            // message.
            Transform trans = null;
            switch (type)
            {
                case Position.LeftDown:
                    trans = uiInfo.Owner.transform.FindChild("Piont");
                    break;
                case Position.RightUp:
                    trans = uiInfo.Opponent.transform.FindChild("Piont");
                    break;
            }

            if (trans != null)
            {
                trans.gameObject.SetActive(true);
                // For the call 2 of 6, the label reads "2 个" and the sprite becomes dices_tex_6.
                trans.GetComponentInChildren<UILabel>().text = diceNum + " 个";
                trans.FindChild("Sprite").GetComponent<UISprite>().spriteName = "dices_tex_" + dicePoint;
            }
            else
            {
                Debug.Log("can not find Piont");
            }
        }

        // 挑战者开骰动画。
        private void OpponentOpenDiceAnimation()
        {
            // The sound starts before the sprite animation. The callback reveals the opponent's
            // dice once the animation ends.
            Transform dice = uiInfo.Opponent.transform.FindChild("Dice");
            if (dice != null)
            {
                dice.GetComponent<UIPlaySound>().Play();
                RunSpriteAnimation(dice.gameObject, 20, false, "dices_open", OpponentOpenDiceAnimationCallBack);
            }
        }

        private void OpponentOpenDiceAnimationCallBack(System.Object go)
        {
            ShowOrHideOpponentResultDices(true);
            string diceNum_1 = "";
            string diceNum_2 = "";
            int countNum_1 = 0;
            int countNum_2 = 0;

            string diceNum = null;

            // Both candidates are the fixed value 4, so openDiceIsOwner makes no difference to
            // which dice are picked here. The scripted opponent call was 4 of 4.
            diceNum_1 = "4";
            diceNum_2 = "4";

            if (GlobalClass.DiceGameClass.openDiceIsOwner)
            {
                diceNum = diceNum_2;
            }
            else
            {
                diceNum = diceNum_1;
            }

            #region 移动开头

            // Worked example: the owner's dice are named 1, 2, 6, 6, 6, so none matches "4" and
            // none moves. The opponent's dice 1, 2, 4, 4, 4 send three dice to x = -295, -253 and
            // -211 at y = -49, each scaled to 2.
            Transform result = uiInfo.Owner.transform.FindChild("Result");
            for (int i = 0; i < result.childCount; i++)
            {

                Transform t = result.GetChild(i);
                if (t.name == diceNum)
                {
                    // countNum_1 grows by one for each match, so matched dice line up 42 units
                    // apart instead of landing on top of each other.
                    MoveDiceToCenter(t, new Vector3(285 + countNum_1 * 42, 110, 0), new Vector3(2, 2, 2));
                    countNum_1 += 1;
                }
            }

            result = uiInfo.Opponent.transform.FindChild("Result");
            for (int i = 0; i < result.childCount; i++)
            {

                Transform t = result.GetChild(i);
                if (t.name == diceNum)
                {
                    MoveDiceToCenter(t, new Vector3(-295 + countNum_2 * 42, -49, 0), new Vector3(2, 2, 2));
                    countNum_2 += 1;
                }
            }

            // The win display appears 1.5 seconds after the dice start moving.
            TimerMgr.Instance.AddTimer(1.5f, ShowWinOrLoseScore);
            #endregion
        }

        private void ShowWinOrLoseScore(System.Object arg)
        {
            // The score text is a plus sign followed by RoomScore, so a RoomScore of 500 shows
            // "+500". The win panel stays up for two seconds.
            ShowWinInfo("+" + GlobalClass.DiceGameClass.RoomScore);
            TimerMgr.Instance.AddTimer(2.0f, WinAnimationFinished);
        }

        private void WinAnimationFinished()
        {
            // Hides the win panel and the open button, then shows the guide with both arrows off.
            // The tutorial then waits for the guide click that takes the counter from 9 to 10.
            uiInfo.Win.SetActive(false);
            uiInfo.OpenBtn.SetActive(false);
            uiInfo.NewGuide.SetActive(true);
            uiInfo.Go_Arrow_NewBie.SetActive(false);
            uiInfo.Go_Arrow_NewBie1.SetActive(false);
            
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                SetDialogBox("如果首次叫骰的时候叫10个6，挑战者会自动开骰。", new Vector3(0, 0, 0), new Vector3(240.8f, -50.3f, 0), new Vector3(0, 0, -180));
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                SetDialogBox("如果首次叫骰的時候叫10個6，挑戰者會自動開骰。", new Vector3(0, 0, 0), new Vector3(240.8f, -50.3f, 0), new Vector3(0, 0, -180));
            }
        }
       
        private void Guid_10()
        {
            // Shows the closing text and records completion at once. The panel stays until the
            // next guide click reaches step 11, which runs NewBieSkipHandler and writes the same
            // pref again.
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                SetDialogBox("好了，您可以和其他玩家玩玩试试", new Vector3(0, 0, 0), new Vector3(240.8f, -50.3f, 0), new Vector3(0, 0, -180));
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                SetDialogBox("好了，您可以和其他玩家玩玩試試", new Vector3(0, 0, 0), new Vector3(240.8f, -50.3f, 0), new Vector3(0, 0, -180));
            }
            EndGuid();
        }

        private void EndGuid()
        {
            // Stores "8" under the key Panel_Guid. This class writes the key but never reads it
            // back.
            PlayerPrefs.SetString("Panel_Guid", "8");
        }
        // 显示获胜还是失败的结果
        public void ShowWinInfo(string info)
        {
            // Shows the win panel, writes the given text into its first label, and plays its
            // sound.
            uiInfo.Win.SetActive(true);
            uiInfo.Win.GetComponentInChildren<UILabel>().text = info;
            uiInfo.Win.GetComponent<UIPlaySound>().Play();
        }

        private void MoveDiceToCenter(Transform go, Vector3 position, Vector3 scale)
        {
            // The move starts from the die's current position, not from its earlier from value.
            // The position tween keeps whatever duration the component already holds.
            TweenPosition tweenPos = go.gameObject.GetComponent<TweenPosition>();
            tweenPos.from = tweenPos.transform.localPosition;
            tweenPos.to = position;

            // Resetting before PlayForward makes both tweens restart from their new from values,
            // even if they have played before.
            tweenPos.ResetToBeginning();
            tweenPos.PlayForward();

            TweenScale tweenSca = go.gameObject.GetComponent<TweenScale>();
            // The scale always starts from one and reaches the given size over 0.2 seconds, which
            // ResetDicePos later undoes by setting the scale back to one.
            tweenSca.from = Vector3.one;
            tweenSca.to = scale;
            tweenSca.duration = 0.2f;
            tweenSca.ResetToBeginning();
            tweenSca.PlayForward();
        }
    }
}
