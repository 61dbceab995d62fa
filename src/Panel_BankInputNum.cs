/*
 * Numeric keypad panel for entering a bank deposit or withdrawal amount. Show sets the starting
 * text, the result callback and the mode. Key presses append digits, keep the value within the
 * limit for that mode and show it with comma formatting. The confirm key passes the value to the
 * callback as a digit string, or an empty string if nothing was entered, and then closes the
 * panel. The delete button removes one digit when tapped and clears the whole field when held
 * down.
 */
using Client;
using Client.UIScript;
using UnityEngine;

 public class Panel_BankInputNum : Client.UIScript.UIPanel
    {
        public class UIInfo
        {
            public UIItem Input;
            public GameObject DeleteBtn;
            public GameObject KeyBoard;
        }
       /// <summary>
       /// Button names matched against the clicked object's name in the constructor's click
       /// listener.
       /// </summary>
       struct Button
        {
            public const string DeleteBtn = "DeleteBtn";
            public const string CloseBtn = "CloseBtn";
        }

        public enum InputType
        {
            Deposit,
            DrawMoney
        }

        /// <summary>
        /// Chooses which balance limits the amount: the wallet when depositing, the bank when
        /// withdrawing.
        /// </summary>
        private InputType _inputType;
        UIInfo uiInfo = new UIInfo();

        /// <summary>
        /// Receives the confirmed amount as a string, or string.Empty when confirmed with an empty
        /// field; Close sets it to null.
        /// </summary>
        private ArgCallback _argCallback;

        public Panel_BankInputNum(UIBaseWindow window, string path = "") : base(window, path)
        {
            View.AssignAssetsInChildren(uiInfo);

            View.SetOnClickListener(btn =>
            {
                switch (btn.name)
                {
                    case Button.CloseBtn:
                        Close();
                        break;
                    case Button.DeleteBtn:
                        ClearBtnHandler();
                        break;
                    default:
                        break;
                }
            });

          // Holding delete for 0.8 seconds runs WaitForTimer, which empties the field; releasing
          // it earlier cancels that timer, so a short tap only runs the one-digit delete from the
          // click listener.
          UIEventListener.Get(uiInfo.DeleteBtn).onPress = (delegate(GameObject btn, bool isPressed)
            {
                if (isPressed)
                {
                    Singleton<TimerMgr>.Instance.AddTimer(0.8f, WaitForTimer);
                }
                else 
                {
                   Singleton<TimerMgr>.Instance.CancelAll("WaitForTimer");
                }
            });

          // Refreshes the limit hint whenever the field text changes.
          uiInfo.Input.Input.onChange.Add(new EventDelegate(InputValueChange));
            CreateNumBtn();
        }

        public void Show(object arg , ArgCallback argCallback,InputType type )
        {
           
            base.Show();

            string strArg = (string)arg;
            uiInfo.Input.InputValue = strArg;
            
            this._argCallback = argCallback;
            // The mode must be set before InputValueChange runs, because the hint text reads the
            // limit for the current mode.
            this._inputType = type;

            InputValueChange();
            
        }

        private void Close()
        {
          _argCallback = null;
          Window.RemovePanel(this);
        }

        private void CreateNumBtn()
        {
            // The hidden "Sprite" child is the template that is cloned for every key.
            GameObject tmpGridObj = uiInfo.KeyBoard.transform.FindChild("Sprite").gameObject;
            // Builds 12 keys named "1".."12"; KeyBoardBtnHandler parses the name, so 1–9 are
            // digits, 10 is 万, 11 is 0 and 12 is confirm.
            for (int i = 1; i <= 12; i++)
            {
                string tmpBtnName = i.ToString();
                
                GameObject tmpBg = GameObject.Instantiate(tmpGridObj) as GameObject;
                tmpBg.SetActive(true);
                tmpBg.transform.parent = uiInfo.KeyBoard.transform;
                tmpBg.transform.localScale = Vector3.one;

                if (i == 11)
                {//0
                    tmpBg.transform.GetChild(0).GetComponent<UILabel>().text = "0";
                }
                else if (i == 10)
                {//万
                    tmpBg.GetComponent<UISprite>().spriteName = "SetPointBtn_1_1";
                    tmpBg.GetComponent<UIButton>().normalSprite = "SetPointBtn_1_1";
                    tmpBg.transform.GetChild(0).GetComponent<UILabel>().fontSize = 30;
                    tmpBg.transform.GetChild(0).GetComponent<UILabel>().text = "万";
                }
                else if (i == 12)
                { //确定
                    tmpBg.GetComponent<UISprite>().spriteName = "SetPointBtn_1_1";
                    tmpBg.GetComponent<UIButton>().normalSprite = "SetPointBtn_1_1";
                    tmpBg.transform.GetChild(0).GetComponent<UILabel>().fontSize = 30;
                    tmpBg.transform.GetChild(0).GetComponent<UILabel>().text = "确定";
                }
                else
                {
                    tmpBg.transform.GetChild(0).GetComponent<UILabel>().text = tmpBtnName;
                }
                tmpBg.name = tmpBtnName;
                UIEventListener.Get(tmpBg).onClick = KeyBoardBtnHandler;
            }
            // Tells the grid to re-lay out the newly parented clones.
            uiInfo.KeyBoard.GetComponent<UIGrid>().repositionNow = true;
        }

        private void KeyBoardBtnHandler(GameObject obj)
        {
            // Each displayed value is turned back into digits with ConventNumStr, extended, parsed
            // as a long, checked, and then shown again with ConventCommaStr. Example: "12"
            // followed by 3 gives "123", which is parsed as 123 and displayed if it is within the
            // limit.
            int index = int.Parse(obj.name);
            if (index < 10)
            {
                 string tmpNum = ComClass.ConventNumStr(uiInfo.Input.InputValue);
                 string tmpStr = (tmpNum + index);
                long testNum = long.Parse(tmpStr);

                 if (CheckInputValidate(testNum))
                 {
                    uiInfo.Input.InputValue = ComClass.ConventCommaStr(testNum.ToString());
                 }
            }
            else if( index == 11)
            {
                string tmpNum = ComClass.ConventNumStr(uiInfo.Input.InputValue);
                string tmpStr = (tmpNum + "0");
                long testNum = long.Parse(tmpStr);

                if (CheckInputValidate(testNum))
                {
                    uiInfo.Input.InputValue = ComClass.ConventCommaStr(testNum.ToString());
                }
            }
            else if (index == 10)
            {
                // 万 appends four zeros, so "5" becomes 50000. It does nothing on an empty field.
                if (!string.IsNullOrEmpty(uiInfo.Input.InputValue))
                {
                      string tmpNum = ComClass.ConventNumStr(uiInfo.Input.InputValue);
                      string tmpStr = (tmpNum + "0000");
                      long testNum = long.Parse(tmpStr);

                      if (CheckInputValidate(testNum))
                      {
                          uiInfo.Input.InputValue = ComClass.ConventCommaStr(testNum.ToString());
                      }
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(uiInfo.Input.InputValue))
                {
                    string tmpNum = ComClass.ConventNumStr(uiInfo.Input.InputValue); 
                    long passNum = long.Parse(tmpNum);
                    // The callback runs before Close, because Close clears _argCallback.
                    SetDepositPoint(passNum);
                    Close();
                }
                else
                {
                    if (_argCallback != null)
                    {
                        _argCallback(string.Empty);
                    }
                    Close();
                }
            }
        }

        private void WaitForTimer()
        {
          Singleton<TimerMgr>.Instance.CancelAll("WaitForTimer");
          uiInfo.Input.InputValue = string.Empty;
        }

        /// <summary>
        /// Returns false when the value exceeds the mode's balance and shows that balance in its
        /// place. Example: with 3000 in the wallet, appending 5 to 300 gives 3005, so the field
        /// shows the 3000 limit and the caller leaves it unchanged.
        /// </summary>
        private bool CheckInputValidate(long origiValue)
        {
            long value = origiValue;
            long maxInput = 0;

            if (_inputType == InputType.Deposit)
            {
                maxInput = GlobalClass.Bank.WalletPoints;
            }
            else if( _inputType == InputType.DrawMoney)
            {
                maxInput = GlobalClass.Bank.BankPoints;
            }

            if (value > maxInput)
            {
                uiInfo.Input.InputValue = ComClass.ConventCommaStr(maxInput.ToString());
                return false;
            }
            else
            {
                return true;
            }
        }

        private void ClearBtnHandler()
        {
            string tmpInputStr = uiInfo.Input.InputValue;

            // A field of 0 or 1 characters is emptied. A longer field loses its last digit and is
            // reformatted, so 12 becomes 1.
            if ((tmpInputStr.Length - 1) > 0)
            {
                string tmpStr = ComClass.ConventNumStr(tmpInputStr);
                string newStr = tmpStr.Substring(0, tmpStr.Length - 1);
                uiInfo.Input.InputValue = ComClass.ConventCommaStr(newStr);
            }
            else
            {
                uiInfo.Input.InputValue = string.Empty;
            }
        }

        private void SetDepositPoint(long points)
        {
            if (_argCallback != null)
            {
                _argCallback(points.ToString());
            }
        }

        private void InputValueChange()
        {
            // The "本次最多" maximum hint is shown only while the field is empty.
            if (string.IsNullOrEmpty(uiInfo.Input.InputValue))
            {
                if (_inputType == InputType.Deposit)
                {
                    uiInfo.Input.Input.label.text = "本次最多" + ComClass.ConventCommaStr(GlobalClass.Bank.WalletPoints.ToString());
                }
                else if (_inputType == InputType.DrawMoney)
                {
                    uiInfo.Input.Input.label.text = "本次最多" + ComClass.ConventCommaStr(GlobalClass.Bank.BankPoints.ToString());
                }
            }
        }

    }
