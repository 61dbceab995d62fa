/*
 * Drives a numeric keypad panel for entering a room's point stake in the dice game, checks the
 * value and passes it to Panel_RoomSetting. Show pre-fills the entry with the current room score
 * and arms a first-input flag, so the first digit pressed replaces that value instead of extending
 * it. Each keypad button is cloned at construction time and named "1" to "12". KeyBoardBtnHandler
 * parses that name to choose between appending digits, appending four zeros, or confirming. The
 * all-in toggle and the input cap both read the shared GlobalClass.DiceGameClass point and
 * guarantee values.
 */
using UnityEngine;
using System.Linq;
using SocketClass;
using LitJson;

namespace DiceGame
{
    using Client.UIScript;
    public class Panel_PointSetting : UIPanel
    {
        #region UI Parameter
        /// <summary>
        /// These constants must match the GameObject names of the buttons, because the click
        /// listener switches on btn.name.
        /// </summary>
        private struct Button
        {
            public const string CloseBtn = "CloseBtn";
            public const string AllInBtn = "AllInBtn";
            public const string ClearBtn = "ClearBtn";
        }

        /// <summary>
        /// The constructor fills these fields through View.AssignAssetsInChildren. That has to
        /// happen before CreateNumBtn and the ClearBtn press listener touch them.
        /// </summary>
        public class UIInfo
        {
            public UIItem PassWord;             // 密码
            public GameObject KeyBoard;         // 号码按钮组
            public UIItem AllIn_Label;          // 最大点击激活标志
            public GameObject ClearBtn;         // 清除按钮
            public GameObject AllInBtn;         // 最大按钮
        }
        #endregion

        #region members

        private UIInfo uiInfo = new UIInfo();
        /// <summary>
        /// Set to true by Show and reset by the first digit or "0" key. While it is set, the
        /// pre-filled room score is discarded on the next digit entry.
        /// </summary>
        private bool isFirstInput = false;
        #endregion

        #region systems
        public Panel_PointSetting(UIBaseWindow window, string path = "")
            : base(window, path)
        {
            View.AssignAssetsInChildren(uiInfo);
            //注册界面按钮事件
            View.SetOnClickListener(delegate(GameObject btn)
            {
                switch (btn.name)
                {
                    case Button.CloseBtn: CloseBtnHandler(); break;
                    case Button.AllInBtn: AllInBtnHandler(); break;
                    case Button.ClearBtn: ClearBtnHandler(); break;
                }
            });

            // Holding the clear button starts a 0.8 second timer that wipes the whole entry
            // through WaitForTimer, and releasing it calls CancelAll with the "WaitForTimer" name.
            // A plain click still goes through ClearBtnHandler and removes one character.
            UIEventListener.Get(uiInfo.ClearBtn).onPress = delegate(GameObject btn, bool isPressed) {
                if (isPressed)
                {
                    Singleton<TimerMgr>.Instance.AddTimer(0.8f, WaitForTimer, null);
                }
                else
                {
                    Singleton<TimerMgr>.Instance.CancelAll("WaitForTimer");
                }
            };
            // The keypad is built once here, so the twelve cloned buttons persist across every
            // Show and Hide.
            CreateNumBtn();
            uiInfo.AllInBtn.GetComponentInChildren<UILabel>().text = "最大";
            uiInfo.AllIn_Label.label.text = string.Empty;
        }

        /// <summary>
        /// Runs when the clear button has been held long enough, and empties the entry rather than
        /// trimming it.
        /// </summary>
        private void WaitForTimer()
        {
            Singleton<TimerMgr>.Instance.CancelAll("WaitForTimer");
            uiInfo.PassWord.text = string.Empty;
        }

        public override void Show()
        {
            base.Show();
            // The flag is armed before GetNumPointInRoom writes the room score, so that score
            // counts as replaceable content.
            isFirstInput = true;
            GetNumPointInRoom();
            uiInfo.AllIn_Label.Content.SetActive(GlobalClass.DiceGameClass.allIn);
        }
                    
        private void ClearFirstInputContent()
        {
            if (isFirstInput)
            {
                uiInfo.PassWord.text = string.Empty;
            }
            // The flag is cleared unconditionally, so only the first digit entry after Show
            // empties the text.
            isFirstInput = false;
        }

        /// <summary>
        /// Button names map as follows: 1 to 9 are digits, 11 is the "0" key, 10 appends four
        /// zeros, and 12 confirms. Every digit path first drops the all-in state, which also
        /// empties the entry.
        /// </summary>
        private void KeyBoardBtnHandler(GameObject obj)
        {
            int btnValue = int.Parse(obj.name);
            if (btnValue < 10) {
                if (GlobalClass.DiceGameClass.allIn)
                {
                    ClearAllInStatus();
                }
                ClearFirstInputContent();
                // The candidate value is built before it is accepted. For example, text "12" plus
                // key 5 gives 125, which is appended only if CheckInputValidate allows it;
                // otherwise the entry is overwritten with the cap.
                long curValue = long.Parse(uiInfo.PassWord.text + btnValue.ToString());
                if (CheckInputValidate(curValue))
                {
                    uiInfo.PassWord.text += btnValue.ToString();
                }
            } else if (btnValue == 11) {
                if (GlobalClass.DiceGameClass.allIn)
                {
                    ClearAllInStatus();
                }
                ClearFirstInputContent();
                long curValue = long.Parse(uiInfo.PassWord.text + "0");
                if (CheckInputValidate(curValue))
                {
                    uiInfo.PassWord.text += "0";
                }
            } else if (btnValue == 10) {
                if (GlobalClass.DiceGameClass.allIn)
                {
                    ClearAllInStatus();
                }                
                // The four-zeros key does nothing on an empty entry and never calls
                // ClearFirstInputContent. Right after Show it therefore scales the pre-filled
                // score, and the next digit still replaces the result. For example, "3" becomes
                // "30000" if that is within the cap.
                if (!string.IsNullOrEmpty(uiInfo.PassWord.text))
                {
                    long curValue = long.Parse(uiInfo.PassWord.text + "0000");
                    if (CheckInputValidate(curValue))
                    {
                        uiInfo.PassWord.text += "0000";
                    }
                }
            } else {
                // Confirm branch, reached by key 12 (any name above 11 lands here).
                Debug.Log("++++++++++++++++ Length: " + uiInfo.PassWord.text.Length);

                string setPoint0 = null; //设置点数要求大于0
                string setPoint1 = null; //设置点数不能够大于房主或挑战者可用点数，请检查
                string ownerPoint = null; //房主的可用点数不足，请检查
                string opponentPoint = null; //挑战者的可用点数不足，请检查

                // For any LanguageType other than these two, every message stays null.
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    setPoint0 = "设置点数要求大于0";
                    setPoint1 = "设置点数不能大于房主或挑战者可用点数，请检查！";
                    ownerPoint = "房主可用点数不足，请检查！";
                    opponentPoint = "挑战者可用点数不足，请检查！";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    setPoint0 = "设置点数要求大于0";
                    setPoint1 = "設置點數不能大於房主或挑戰者可用點數，請檢查！";
                    ownerPoint = "房主可用點數不足，請檢查！";
                    opponentPoint = "挑戰者可用點數不足，請檢查！";
                }
                //确定
                if (!string.IsNullOrEmpty(uiInfo.PassWord.text))
                {
                    long pointNum = long.Parse(uiInfo.PassWord.text);
                    long ownerPointVal = Panel_Main.GetOwnerUsedPoint();
                    long opponentPointVal = Panel_Main.GetOpponentUsedPoint();
                    // The checks run in order and stop at the first failure: zero resets the entry
                    // to "1", then the value is checked against both players' available points,
                    // then the owner's points, then the challenger's points only if one has
                    // joined.
                    if (pointNum < 1)
                    {
                        Panel_DialogBox dialog = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
                        dialog.SetTipsPanel(null, setPoint0, 2, 0, null, null, null, null, null,null,null);
                        uiInfo.PassWord.text = "1";
                        return;
                    }

                    // The entry must not exceed the smaller of the two players' available points.
                    // For example, owner 5000 and challenger 3000 reject 4000.
                    if (pointNum > Mathf.Min(ownerPointVal, opponentPointVal))
                    {
                        Panel_DialogBox dialog = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
                        dialog.SetTipsPanel(null, setPoint1, 2, 0, null, null, null, null, null, null, null);
                        return;
                    }

                    if (ownerPointVal < 1)
                    {
                        Panel_DialogBox dialog = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
                        dialog.SetTipsPanel(null, ownerPoint, 2, 0, null, null, null, null, null, null, null);
                        return;
                    }

                    // When no challenger has joined, the challenger's available points are not
                    // checked on their own, although they still bound the value above.
                    if (GlobalClass.DiceGameClass.opponentIsJoin)
                    {
                        if (opponentPointVal < 1)
                        {
                            Panel_DialogBox dialog = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
                            dialog.SetTipsPanel(null, opponentPoint, 2, 0, null, null, null, null, null, null, null);
                            return;
                        }
                    }
                    
                    // The room is updated only after every check passes, and only then does the
                    // panel close.
                    SetNumPointInRoom(pointNum);
                    Hide();
                }
            }       
        }

        private void CloseBtnHandler()
        {          
            Hide();
        }

        private void AllInBtnHandler()
        {
            // Each click flips the flag but always rewrites the entry with the all-in amount, even
            // when turning it off.
            GlobalClass.DiceGameClass.allIn = !GlobalClass.DiceGameClass.allIn;
            uiInfo.AllIn_Label.Content.SetActive(GlobalClass.DiceGameClass.allIn);

            // All-in is the smaller stake both players can afford above GuaranteePoint. For
            // example, owner 1000, challenger 600 and guarantee 100 give min(900, 500) = 500.
            long AllinValue = System.Math.Min(GlobalClass.DiceGameClass.ownerPoint - GlobalClass.DiceGameClass.GuaranteePoint,
                GlobalClass.DiceGameClass.opponentPoint - GlobalClass.DiceGameClass.GuaranteePoint);
            // If either player is below the guarantee, the difference is negative and the fixed
            // amount 50000 is shown instead.
            if (AllinValue < 0)
            {
                AllinValue = 50000;
            }            
            uiInfo.PassWord.text = AllinValue.ToString();
        }

        /// <summary>
        /// Unlike ClearBtnHandler, this also empties the entry, because a typed digit must not be
        /// appended to the all-in amount.
        /// </summary>
        private void ClearAllInStatus()
        {
            GlobalClass.DiceGameClass.allIn = false;
            uiInfo.AllIn_Label.Content.SetActive(false);
            uiInfo.PassWord.text = string.Empty;
        }

        private void ClearBtnHandler()
        {
            // Leaving all-in here keeps the all-in amount in the entry, so the clear button trims
            // it one character at a time.
            if (GlobalClass.DiceGameClass.allIn)
            {
                GlobalClass.DiceGameClass.allIn = false;
                uiInfo.AllIn_Label.Content.SetActive(false);
            }
            string rest = uiInfo.PassWord.text;
            // Removes the last character. "125" becomes "12", while a single character or an empty
            // entry becomes empty.
            if (rest.Length - 1 > 0)
            {
                uiInfo.PassWord.text = rest.Substring(0, rest.Length - 1);
            }
            else
            {
                uiInfo.PassWord.text = string.Empty;
            }            
        }

        private void CreateNumBtn()
        {
            string title0 = null; //万
            string title1 = null; //确定

            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                title0 = "万";
                title1 = "确定";
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                title0 = "萬";
                title1 = "確定";
            }
            // The child named "Sprite" is the template that is cloned twelve times. Each clone is
            // activated, because the handler relies on the clones, not the template.
            GameObject go = uiInfo.KeyBoard.transform.FindChild("Sprite").gameObject;
            for (int i = 1; i <= 12; i++)
            {
                string name = i.ToString();
                GameObject go1 = GameObject.Instantiate(go) as GameObject;
                go1.SetActive(true);
                go1.transform.parent = uiInfo.KeyBoard.transform;
                go1.transform.localScale = Vector3.one;
                // Button 11 shows "0", and buttons 10 and 12 get the alternate sprite plus the
                // localized ten-thousand and confirm titles. All other buttons show their own
                // number.
                if (i == 11)
                {
                    go1.transform.GetChild(0).GetComponent<UILabel>().text = "0";
                }
                else if (i == 10)
                {
                    go1.GetComponent<UISprite>().spriteName = "num_btn_1";
                    go1.GetComponent<UIButton>().normalSprite = "num_btn_1";
                    go1.transform.GetChild(0).GetComponent<UILabel>().text = title0;
                }
                else if (i == 12)
                {
                    go1.GetComponent<UISprite>().spriteName = "num_btn_1";
                    go1.GetComponent<UIButton>().normalSprite = "num_btn_1";
                    go1.transform.GetChild(0).GetComponent<UILabel>().text = title1;
                }
                else
                {
                    go1.transform.GetChild(0).GetComponent<UILabel>().text = name;
                }
                
                // The numeric name is what KeyBoardBtnHandler parses with int.Parse to decide the
                // key's action.
                go1.name = name;
                UIEventListener.Get(go1).onClick = KeyBoardBtnHandler;
            }
            uiInfo.KeyBoard.GetComponent<UIGrid>().repositionNow = true;
        }

        private void GetNumPointInRoom()
        {
            // The entry starts with the room's current score as text.
            uiInfo.PassWord.text = GlobalClass.DiceGameClass.RoomScore.ToString();
        }

        private void SetNumPointInRoom(long points)
        {
            Debug.Log("result: " + points + "roomNum: " + GlobalClass.DiceGameClass.RoomNum
                + " userID: " + GlobalClass.UserInfo.str_UserID);

            // The validated value is handed over as a string to Panel_RoomSetting.SetRoomPoints.
            // This panel sends nothing itself.
            Panel_RoomSetting Panel = Window.GetUIPanel<Panel_RoomSetting>(string.Empty);
            
            Panel.SetRoomPoints(points.ToString());
        }

        private bool CheckInputValidate(long origiValue)
        {
            long AllinValue = 0;         
            // The cap uses only the local player's side: the owner's points if this user owns the
            // room, otherwise the challenger's points, each minus GuaranteePoint and floored at 0.
            if (GlobalClass.DiceGameClass.isRoomOwner)
            {
                AllinValue = GlobalClass.DiceGameClass.ownerPoint - GlobalClass.DiceGameClass.GuaranteePoint;
            }
            else
            {
                AllinValue = GlobalClass.DiceGameClass.opponentPoint - GlobalClass.DiceGameClass.GuaranteePoint;
            }
            if (AllinValue < 0)
            {
                AllinValue = 0;
            }   
            // On overflow the entry is replaced with the cap and false is returned, so callers
            // skip their append. For example, a cap of 800 turns a typed 900 into "800".
            if (origiValue > AllinValue)
            {
                uiInfo.PassWord.text = AllinValue.ToString();
                return false;
            }

            return true;
        }

        #endregion
    }
}
