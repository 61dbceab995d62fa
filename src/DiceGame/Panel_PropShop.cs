/*
 * Builds a dice-game shop panel with four pages: score packs, VIP levels, props priced in points,
 * and the player's own prop counts. The constructor binds the UI fields, routes clicks by
 * GameObject name and calls Init, which requests VIP data, shop data and owned props from the
 * server. Replies arrive through HandleEvent, which splits each '%'-separated payload and passes
 * it to one parser per message; the parsers store arrays in GlobalClass. The shop-data parser then
 * creates one row per item and records each row's buy button in a dictionary keyed by the button's
 * hash code, so the click handlers can find that row's data. Prop purchases go to the server as
 * BuyFakeGif, whose reply re-requests props and score, while score and VIP purchases are handed to
 * PayController.
 */
using UnityEngine;
using System.Collections.Generic;
using DiceGame;

namespace DiceGame
{
    using Client.UIScript;
    public class Panel_PropShop : UIPanel
    {
        /// <summary>
        /// Each constant is a GameObject name that the constructor's click switch compares against
        /// btn.name, so a name changed in the scene here or there silently stops that click from
        /// being handled.
        /// </summary>
        private struct Button
        {
            public const string Toggle_GameScore = "Toggle_GameScore";
            public const string Toggle_GameVIP = "Toggle_GameVIP";
            public const string Toggle_GameProps = "Toggle_GameProps";
            public const string Toggle_MyProps = "Toggle_MyProps";

            public const string Btn_CloseProps = "Btn_CloseProps";
        }

        /// <summary>
        /// Dialog texts that BuyPropsMsg chooses by the purchase status code in the server reply:
        /// success, failure, not enough points, and props not open.
        /// </summary>
        public struct TipInfo
        {
            public const string ID1000 = "购买成功！";
            public const string ID1001 = "购买失败！";
            public const string ID1002 = "点数不足！";
            public const string ID1003 = "手气道具暂时停止开放...";
        }

        /// <summary>
        /// Holds the panel's widgets, filled by View.AssignAssetsInChildren in the constructor.
        /// Props0 to Props3 are the four pages (score, VIP, props, my props), and the Buy*Info
        /// objects are templates that CreatePropsInfo clones once per item.
        /// </summary>
        public class UIInfo
        {
            #region  Button
            public UIItem Toggle_GameScore;
            public UIItem Toggle_GameVIP;
            public UIItem Toggle_GameProps;
            public UIItem Toggle_MyProps;
            #endregion

            #region Label
            public UIItem Label_Props_NickName;
            public UIItem Label_Props_TotalScore;
            #endregion

            public GameObject BuyPropsInfo;
            public GameObject BuyScoreInfo;
            public GameObject BuyVIPInfo;

            public GameObject Props0;
            public GameObject Props1;
            public GameObject Props2;
            public GameObject Props3;
        }

        /// <summary>
        /// Per-row data for a prop row, looked up by the hash code of its Btn_BuyProps_Score
        /// button. int_index is the row's position in GlobalClass.GameClass.str_listData.
        /// </summary>
        private class BuyPropsData
        {
            public GameObject target;
            /// <summary>
            /// Index into the parsed prop arrays. It is only set for rows whose id is below 100, so
            /// indices can skip values.
            /// </summary>
            public int int_index;
            /// <summary>
            /// Purchase quantity, first read from the row's Label_PropsAccount and then changed by
            /// the add and minus buttons.
            /// </summary>
            public int int_Account;
            public double double_PropsPrie;
            public string str_PropsId;
        }

        /// <summary>
        /// Per-row data for a score pack. str_prices holds the pack's third field (the amount shown
        /// with "点数"), and str_Money holds its second field (the price).
        /// </summary>
        private class BuyPropsScoreData
        {
            public GameObject target;
            public int int_index;
            public string str_prices;
            public string str_Money;
            public string str_PropsId;
        }

        /// <summary>
        /// Per-row data for a VIP level, keyed by the hash code of its Btn_BuyVIP button.
        /// </summary>
        private class BuyPropsVIPData
        {
            public GameObject target;
            public string str_VIPId;
            public string str_VIPPrice;
        }

        private UIInfo uiInfo = new UIInfo();

        /// <summary>
        /// All three dictionaries map a buy button's GetHashCode() to its row data. Dictionary.Add
        /// throws if a key is already present, so each button can be registered only once.
        /// </summary>
        Dictionary<int, BuyPropsData> buyPropsDatasDic = new Dictionary<int, BuyPropsData>();
        Dictionary<int, BuyPropsScoreData> buyPropsScoreDatasDic = new Dictionary<int, BuyPropsScoreData>();
        Dictionary<int, BuyPropsVIPData> buyPropsVipDatasDic = new Dictionary<int, BuyPropsVIPData>();

        private static Dictionary<string, int> dictIndexForMsgRiquest;
        private static Dictionary<string, int> dictIndexForMsgResponse;

        /// <summary>
        /// Order matters here: the widgets are bound first, then clicks are routed and page depths
        /// set, and only then does Init send the requests whose replies fill those widgets.
        /// </summary>
        public Panel_PropShop(UIBaseWindow window, string path = "")
            : base(window, path)
        {
            this.View.AssignAssetsInChildren(uiInfo);

            // A single listener handles every click in the view, and names that match no constant
            // fall through to the empty default.
            this.View.SetOnClickListener(delegate(GameObject btn)
            {
                switch (btn.name)
                {
                    case Button.Btn_CloseProps:
                        Btn_CloseProps_Handler();
                        break;
                    case Button.Toggle_GameProps:
                        Toggle_GameProps_Handler();
                        break;

                    case Button.Toggle_GameScore:
                        Toggle_GameScore_Handler();
                        break;

                    case Button.Toggle_GameVIP:
                        Toggle_GameVIP_Handler();
                        break;

                    case Button.Toggle_MyProps:
                        Toggle_MyProps_Handler();
                        break;

                    default:
                        break;
                }
            });

            // Gives the score, VIP and props pages depths 1, 2 and 3; Props3 keeps its own depth.
            this.SetChildPanelDepth(uiInfo.Props0, 1);
            this.SetChildPanelDepth(uiInfo.Props1, 2);
            this.SetChildPanelDepth(uiInfo.Props2, 3);

            Init();
        }

        /// <summary>
        /// Fills the nickname label and sends three requests: DiamondExchange (VIP list, handled by
        /// GetVipInfo), DiamondName (shop data, handled by GetPropShopDataMsg) and LuckFakeGif
        /// (owned props, handled by UpdatePropsMsg).
        /// </summary>
        private void Init()
        {
            uiInfo.Label_Props_NickName.text = GlobalClass.UserInfo.str_UserNickname;//道具商店nickname
            // CreatePropsInfo reads the VIP arrays that GetVipInfo fills, so the DiamondExchange
            // reply has to be handled before the DiamondName reply. The two requests are sent in
            // that order.
            JsonEvent.getInstance().SendJsonMsg("key", GlobalClass.GameInfoForConfig.UniqueSerial, (int)e_MessageName.DiamondExchange);
            JsonEvent.getInstance().SendJsonMsg("key", GlobalClass.GameInfoForConfig.UniqueSerial, (int)e_MessageName.DiamondName);
            JsonEvent.SendJsonMsg((int)e_MessageName.LuckFakeGif);
        }
        #region override
        /// <summary>
        /// Refreshes the total-score label from GlobalClass and opens the score page.
        /// </summary>
        public override void Show()
        {
            base.Show();
            SetUserScore();
            Toggle_GameScore_Handler();
        }
        /// <summary>
        /// Same as Show, except that it opens the props page instead of the score page.
        /// </summary>
        public void ShopPropsPanel()
        {
            base.Show();
            SetUserScore();
            Toggle_GameProps_Handler();
        }

        /// <summary>
        /// Clears and nulls the three row dictionaries after the base teardown. After this, the
        /// buy-button handlers that look buttons up in them cannot be used.
        /// </summary>
        public override void Destroy()
        {
            base.Destroy();
            this.buyPropsDatasDic.Clear();
            this.buyPropsDatasDic = null;

            this.buyPropsScoreDatasDic.Clear();
            this.buyPropsScoreDatasDic = null;

            this.buyPropsVipDatasDic.Clear();
            this.buyPropsVipDatasDic = null;
        }
        #endregion

        #region RegisterListen
        /// <summary>
        /// Subscribes to the five message ids as strings; HandleEvent parses the name back to an
        /// int. RemoveListen has to remove the same five.
        /// </summary>
        protected override void RegisterListen()
        {
            Singleton<EventMgr>.Instance.AddListener(this, ((int)e_MessageName.DiamondExchange).ToString());
            Singleton<EventMgr>.Instance.AddListener(this, ((int)e_MessageName.DiamondName).ToString());
            Singleton<EventMgr>.Instance.AddListener(this, ((int)e_MessageName.DiceOdds).ToString());
            Singleton<EventMgr>.Instance.AddListener(this, ((int)e_MessageName.LuckFakeGif).ToString());
            Singleton<EventMgr>.Instance.AddListener(this, ((int)e_MessageName.BuyFakeGif).ToString());
        }

        /// <summary>
        /// 移除监听
        /// </summary>
        protected override void RemoveListen()
        {
            // Guards against the EventMgr singleton having already been torn down, for example
            // during shutdown.
            if (Singleton<EventMgr>.HaveInstance())
            {
                Singleton<EventMgr>.Instance.RemoveListener(this, ((int)e_MessageName.DiamondExchange).ToString());
                Singleton<EventMgr>.Instance.RemoveListener(this, ((int)e_MessageName.DiamondName).ToString());
                Singleton<EventMgr>.Instance.RemoveListener(this, ((int)e_MessageName.DiceOdds).ToString());
                Singleton<EventMgr>.Instance.RemoveListener(this, ((int)e_MessageName.LuckFakeGif).ToString());
                Singleton<EventMgr>.Instance.RemoveListener(this, ((int)e_MessageName.BuyFakeGif).ToString());
            }
        }
        #endregion

        /// <summary>
        /// 服务端返回消息接收
        /// </summary>
        /// <param name="eventName"></param>
        /// <param name="eventData1"></param>
        /// <param name="eventData2"></param>
        /// <param name="eventData3"></param>
        /// <returns></returns>
        public override bool HandleEvent(string eventName, object eventData1 = null, object eventData2 = null, object eventData3 = null)
        {
            // eventData1 is always cast to a MessageStruct, so every subscribed event has to carry
            // one; any other type throws InvalidCastException.
            SocketClass.MessageStruct msgStru = (SocketClass.MessageStruct)eventData1;
            string message = ComClass.ByteToString(msgStru.Data);

            //检测数据
            if (!message.Contains("%"))
            {
                // A payload with no '%' is ignored and returns true, while every parsed payload
                // returns false.
                return true;
            }

            // RemoveEmptyEntries drops empty fields, so an empty field shifts the later indices.
            // For example, "a%%b%c" gives ["a","b","c"], and serverData[2] becomes "c".
            string[] serverData = message.Split(new char[] { '%' }, System.StringSplitOptions.RemoveEmptyEntries);
            // int.Parse throws if the event name is not numeric. The names come from
            // RegisterListen as the enum values turned into strings.
            int varName = int.Parse(eventName);
            switch (varName)
            {
                case (int)e_MessageName.DiceOdds:
                    UpdataScoreMsg(serverData);
                    break;

                case (int)e_MessageName.LuckFakeGif:
                    UpdatePropsMsg(serverData);
                    break;

                case (int)e_MessageName.BuyFakeGif:
                    BuyPropsMsg(serverData);
                    break;

                case (int)e_MessageName.DiamondName:
                    GetPropShopDataMsg(serverData);
                    break;

                case (int)e_MessageName.DiamondExchange:
                    GetVipInfo(serverData);
                    break;
            }

            return false;
        }


        private void Btn_CloseProps_Handler()
        {
            Hide();
        }

        /// <summary>
        /// Each page handler checks its toggle and activates exactly one of Props0 to Props3,
        /// deactivating the other three.
        /// </summary>
        public void Toggle_GameScore_Handler()
        {
            uiInfo.Toggle_GameScore.uiToggle.value = true;
            uiInfo.Props0.SetActive(true);
            uiInfo.Props1.SetActive(false);
            uiInfo.Props2.SetActive(false);
            uiInfo.Props3.SetActive(false);
        }

        public void Toggle_GameVIP_Handler()
        {
            uiInfo.Toggle_GameVIP.uiToggle.value = true;
            uiInfo.Props0.SetActive(false);
            uiInfo.Props1.SetActive(true);
            uiInfo.Props2.SetActive(false);
            uiInfo.Props3.SetActive(false);
        }

        /// <summary>
        /// Every time the props page opens, it shows ForbidPropsTip and hides the Grid that holds
        /// the prop rows, so the rows built by CreatePropsInfo stay hidden.
        /// </summary>
        public void Toggle_GameProps_Handler()
        {
            uiInfo.Toggle_GameProps.uiToggle.value = true;
            uiInfo.Props0.SetActive(false);
            uiInfo.Props1.SetActive(false);
            uiInfo.Props2.SetActive(true);
            uiInfo.Props3.SetActive(false);

            View.transform.FindChild("Props2/ForbidPropsTip").gameObject.SetActive(true);
            View.transform.FindChild("Props2/Grid").gameObject.SetActive(false);
        }

        public void Toggle_MyProps_Handler()
        {
            uiInfo.Toggle_MyProps.uiToggle.value = true;
            uiInfo.Props0.SetActive(false);
            uiInfo.Props1.SetActive(false);
            uiInfo.Props2.SetActive(false);
            uiInfo.Props3.SetActive(true);
        }

        /// <summary>
        /// 更新分数
        /// </summary>
        /// <param name="serverData"></param>
        private void UpdataScoreMsg(string[] serverData)
        {
            // Field 2 of the DiceOdds reply becomes the global total score, which SetUserScore
            // shows here and which the prop purchase popup later parses as an int.
            GlobalClass.UserInfo.str_Hall_totalScore = serverData[2];//总积分
            SetUserScore();
        }

        /// <summary>
        /// 商店界面总分
        /// </summary>
        private void SetUserScore()
        {
            uiInfo.Label_Props_TotalScore.text = GlobalClass.UserInfo.str_Hall_totalScore;//道具商店总积分
        }

        /// <summary>
        /// 获取用户vip信息
        /// </summary>
        /// <param name="serverData"></param>
        private void GetVipInfo(string[] serverData)
        {
            // Field 2 has the form "id,name,price,?,type;...". For "7,Gold,30,x,2", the id is "7",
            // the name "Gold", the price "30" and the type "2"; the fourth entry is skipped.
            GlobalClass.TaskClass.str_VIPInfo_Group = serverData[2].Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
            // The four parallel arrays are sized by the number of ';' entries, so they stay
            // index-aligned with str_VIPInfo_Group.
            GlobalClass.TaskClass.str_VIPID_Group = new string[GlobalClass.TaskClass.str_VIPInfo_Group.Length];
            GlobalClass.TaskClass.str_VIPName_Group = new string[GlobalClass.TaskClass.str_VIPInfo_Group.Length];
            GlobalClass.TaskClass.str_VIPPrice = new string[GlobalClass.TaskClass.str_VIPInfo_Group.Length];
            GlobalClass.TaskClass.str_VIPType = new string[GlobalClass.TaskClass.str_VIPInfo_Group.Length];
            int length = GlobalClass.TaskClass.str_VIPInfo_Group.Length;
            for (int i = 0; i < length; i++)
            {
                // Each entry needs at least five comma fields after empties are removed, or
                // arrData[4] throws IndexOutOfRangeException.
                string[] arrData = GlobalClass.TaskClass.str_VIPInfo_Group[i].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);

                GlobalClass.TaskClass.str_VIPID_Group[i] = arrData[0];
                GlobalClass.TaskClass.str_VIPName_Group[i] = arrData[1];
                GlobalClass.TaskClass.str_VIPPrice[i] = arrData[2];
                GlobalClass.TaskClass.str_VIPType[i] = arrData[4];
            }
        }

        /// <summary>
        /// 获取道具商店游戏币种类，并创建
        /// </summary>
        /// <param name="serverData"></param>
        private void GetPropShopDataMsg(string[] serverData)
        {
            // Field 2 lists the props and field 3 the score packs, each as ';'-separated records
            // of ','-separated fields.
            GlobalClass.GameClass.Str_PropsGroup = serverData[2].Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);//道具
            GlobalClass.GameClass.Str_ScoreGroup = serverData[3].Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);//游戏币

            GlobalClass.GameClass.str_PropsPrices = new string[GlobalClass.GameClass.Str_PropsGroup.Length];
            GlobalClass.GameClass.str_PropsVIPPrices = new string[GlobalClass.GameClass.Str_PropsGroup.Length];
            GlobalClass.GameClass.str_PropsType = new string[GlobalClass.GameClass.Str_PropsGroup.Length];
            GlobalClass.GameClass.str_PropsName = new string[GlobalClass.GameClass.Str_PropsGroup.Length];

            // The jagged arrays str_listData and str_listData2 are filled by CreatePropsInfo. The
            // buy handlers later read each row's id from them by row index.
            GlobalClass.GameClass.str_listData = new string[GlobalClass.GameClass.Str_PropsGroup.Length][];
            GlobalClass.GameClass.str_PropsId = new string[2];

            GlobalClass.GameClass.str_ScoreId = new string[GlobalClass.GameClass.Str_ScoreGroup.Length];
            GlobalClass.GameClass.str_ScorePrices = new string[GlobalClass.GameClass.Str_ScoreGroup.Length];
            GlobalClass.GameClass.str_ScoreName = new string[GlobalClass.GameClass.Str_ScoreGroup.Length];
            GlobalClass.GameClass.str_ScoreType = new string[GlobalClass.GameClass.Str_ScoreGroup.Length];
            GlobalClass.GameClass.str_listData2 = new string[GlobalClass.GameClass.Str_ScoreGroup.Length][];

            // These loops store only prices and ids. CreatePropsInfo re-parses the same records
            // and fills every field again.
            for (int m = 0; m < GlobalClass.GameClass.Str_PropsGroup.Length; m++)
            {
                string[] _propsData = GlobalClass.GameClass.Str_PropsGroup[m].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                GlobalClass.GameClass.str_PropsPrices[m] = _propsData[1];
                GlobalClass.GameClass.str_PropsVIPPrices[m] = _propsData[4];
            }
            for (int n = 0; n < GlobalClass.GameClass.Str_ScoreGroup.Length; n++)
            {
                string[] _scoreData = GlobalClass.GameClass.Str_ScoreGroup[n].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                GlobalClass.GameClass.str_ScoreId[n] = _scoreData[0];
                GlobalClass.GameClass.str_ScorePrices[n] = _scoreData[1];
            }

            CreatePropsInfo();
        }

        /// <summary>
        /// Reads the quantity label of a prop row. An empty label counts as 0, and any other
        /// non-numeric text makes int.Parse throw.
        /// </summary>
        private int GetPropAccount(GameObject buyPropsInfoObj)
        {
            string text = buyPropsInfoObj.transform.FindChild("Label_PropsAccount").GetComponent<UILabel>().text;
            if (!string.IsNullOrEmpty(text))
            {
                return int.Parse(text);
            }

            return 0;
        }

        private void SetPropAccount(GameObject buyPropsInfoObj, int count)
        {
            buyPropsInfoObj.transform.FindChild("Label_PropsAccount").GetComponent<UILabel>().text = count.ToString();
        }

        /// <summary>
        /// Creates the rows for the props, score and VIP pages from the arrays in
        /// GlobalClass.GameClass and GlobalClass.TaskClass. Each call creates new rows and adds new
        /// dictionary entries without removing earlier ones.
        /// </summary>
        public void CreatePropsInfo()
        {
            #region
            for (int i = 0; i < GlobalClass.GameClass.Str_PropsGroup.Length; i++)
            {

                // A prop record is "id,price,type,name,vipPrice". For "1,50,0,Horn,40", the row
                // shows "价格：50点   VIP价格:40点" with the name Horn.
                GlobalClass.GameClass.str_listData[i] = GlobalClass.GameClass.Str_PropsGroup[i].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                // str_PropsId is shared with UpdatePropsMsg, which replaces it with the owned-prop
                // ids. The purchase popup below reads whichever contents were written last.
                GlobalClass.GameClass.str_PropsId[i] = GlobalClass.GameClass.str_listData[i][0];
                GlobalClass.GameClass.str_PropsPrices[i] = GlobalClass.GameClass.str_listData[i][1];
                GlobalClass.GameClass.str_PropsType[i] = GlobalClass.GameClass.str_listData[i][2];
                GlobalClass.GameClass.str_PropsName[i] = GlobalClass.GameClass.str_listData[i][3];
                GlobalClass.GameClass.str_PropsVIPPrices[i] = GlobalClass.GameClass.str_listData[i][4];
                // Only ids below 100 get a row on the props page; a record with id "150" is parsed
                // but gets no row.
                if (int.Parse(GlobalClass.GameClass.str_PropsId[i]) < 100)
                {
                    GameObject _item = UnityEngine.Object.Instantiate(uiInfo.BuyPropsInfo, uiInfo.BuyPropsInfo.transform.localPosition, Quaternion.identity) as GameObject;
                    _item.transform.parent = uiInfo.Props2.transform.FindChild("Grid");
                    _item.transform.localPosition = Vector3.zero;
                    _item.transform.localScale = Vector3.one;

                    (_item.transform.Find("Label_Prices") as Transform).GetComponent<UILabel>().text = "价格：" + GlobalClass.GameClass.str_PropsPrices[i] + "点" + "   VIP价格:" + GlobalClass.GameClass.str_PropsVIPPrices[i] + "点";
                    (_item.transform.Find("Label_Name") as Transform).GetComponent<UILabel>().text = GlobalClass.GameClass.str_PropsName[i];

                    BuyPropsData newData = new BuyPropsData();
                    newData.int_index = i;
                    newData.double_PropsPrie = System.Convert.ToDouble(GlobalClass.GameClass.str_PropsPrices[i]);
                    newData.int_Account = GetPropAccount(_item);
                    newData.target = (_item.transform.Find("Btn_BuyProps_Score") as Transform).gameObject;
                    // This handler is replaced further down: onClick is assigned with '=' again on
                    // the same Btn_BuyProps_Score object, so clicks open the purchase popup
                    // instead.
                    UIEventListener.Get(newData.target).onClick = Btn_BuyProp_Handler;
                    // The key is the button's hash code, which is the same object the click
                    // handlers receive, so a lookup by go.GetHashCode() finds this row.
                    buyPropsDatasDic.Add(newData.target.GetHashCode(), newData);

                    GameObject btn_AddPropAccount = (_item.transform.FindChild("Btn_AddPropsAccount") as Transform).gameObject;
                    // Increases the quantity only while it is already above 0, so an empty or "0"
                    // label stays unchanged. The closure updates this row's own newData.
                    UIEventListener.Get(btn_AddPropAccount).onClick = delegate(GameObject obj)
                    {
                        int tempClick = GetPropAccount(_item);
                        if (tempClick > 0)
                        {
                            tempClick++;
                            SetPropAccount(_item, tempClick);
                            newData.int_Account = tempClick;
                        }
                    };

                    GameObject btn_MinusPropAccount = (_item.transform.FindChild("Btn_MinusPropsAccount") as Transform).gameObject;
                    // Decreases the quantity but never below 1. For example, 3 becomes 2, and 1
                    // stays 1.
                    UIEventListener.Get(btn_MinusPropAccount).onClick = delegate(GameObject obj)
                    {
                        Debug.Log("minus: " + obj.name);
                        int tempClick = GetPropAccount(_item);
                        if (tempClick > 1)
                        {
                            tempClick--;
                            SetPropAccount(_item, tempClick);
                            newData.int_Account = tempClick;
                        }
                    };

                    // Id "1" uses the LoudSpeaker sprite, and every other id uses LuckCard.
                    if (GlobalClass.GameClass.str_PropsId[i] == "1")
                    {
                        (_item.transform.Find("Sprite") as Transform).GetComponent<UISprite>().spriteName = "LoudSpeaker";
                    }
                    else if (GlobalClass.GameClass.str_PropsId[i] == "2")
                    {
                        (_item.transform.Find("Sprite") as Transform).GetComponent<UISprite>().spriteName = "LuckCard";
                    }
                    else
                    {
                        (_item.transform.Find("Sprite") as Transform).GetComponent<UISprite>().spriteName = "LuckCard";
                    }

                    (_item.transform.Find("Btn_AddPropsAccount") as Transform).gameObject.SetActive(false);
                    (_item.transform.Find("Btn_MinusPropsAccount") as Transform).gameObject.SetActive(false);
                    (_item.transform.Find("Label_PropsAccount") as Transform).gameObject.SetActive(false);

                    // Finds the same button as newData.target, so this delegate is what runs on
                    // click. It looks the row up by hash code and then sets up the purchase popup.
                    GameObject btn_BuyProps = (_item.transform.Find("Btn_BuyProps_Score") as Transform).gameObject;
                    UIEventListener.Get(btn_BuyProps).onClick = delegate(GameObject go)
                    {
                        if (buyPropsDatasDic.ContainsKey(go.GetHashCode()))
                        {
                            BuyPropsData gmData = buyPropsDatasDic[go.GetHashCode()];

                            // The selected id comes from the parsed record at the row's index, not
                            // from str_PropsId, and the price is the VIP price only when
                            // str_VIPStatus is "1".
                            GlobalClass.GameClass.str_PropsIDindex = GlobalClass.GameClass.str_listData[gmData.int_index][0];
                            if (GlobalClass.TaskClass.str_VIPStatus == "1")
                            {
                                GlobalClass.GameClass.double_PropsPrices = System.Convert.ToDouble(GlobalClass.GameClass.str_PropsVIPPrices[gmData.int_index]);
                            }
                            else
                            {
                                GlobalClass.GameClass.double_PropsPrices = System.Convert.ToDouble(GlobalClass.GameClass.str_PropsPrices[gmData.int_index]);
                            }
                            Panel_PurchaseHorn panel_Horn = Window.GetUIPanel<Panel_PurchaseHorn>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
                            // The popup receives the total score by parsing the label text, so a
                            // non-numeric score there throws at click time.
                            panel_Horn.setTotalAmount(int.Parse(uiInfo.Label_Props_TotalScore.text));
                            if (GlobalClass.GameClass.str_PropsId[gmData.int_index] == "1")
                            {
                                panel_Horn.setImg(Panel_PurchaseHorn.goodsType.LoudSpeaker);
                            }
                            else if (GlobalClass.GameClass.str_PropsId[gmData.int_index] == "2")
                            {
                                panel_Horn.setImg(Panel_PurchaseHorn.goodsType.LuckCard);
                            }
                            else
                            {
                                panel_Horn.setImg(Panel_PurchaseHorn.goodsType.LuckCard);
                            }
                            panel_Horn.Show();//显示

                        }
                    };
                }
            }
            #endregion
            // A score record is "id,price,name,type". _moneyType stays "1" unless some record's
            // type equals the platform id.
            string _moneyType = "1";
            for (int v = 0; v < GlobalClass.GameClass.Str_ScoreGroup.Length; v++)
            {
                GlobalClass.GameClass.str_listData2[v] = GlobalClass.GameClass.Str_ScoreGroup[v].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                GlobalClass.GameClass.str_ScoreId[v] = GlobalClass.GameClass.str_listData2[v][0];
                GlobalClass.GameClass.str_ScorePrices[v] = GlobalClass.GameClass.str_listData2[v][1];
                GlobalClass.GameClass.str_ScoreName[v] = GlobalClass.GameClass.str_listData2[v][2];
                GlobalClass.GameClass.str_ScoreType[v] = GlobalClass.GameClass.str_listData2[v][3];
                if (GlobalClass.GameClass.str_ScoreType[v] == GlobalClass.ServerInfo.str_platformID)
                {
                    _moneyType = GlobalClass.ServerInfo.str_platformID;
                }
            }

            #region  createGameScore
            // Collects the created score rows only so that their positions and scales can be
            // logged at the end.
            List<GameObject> _targetList = new List<GameObject>();
            for (int k = 0; k < GlobalClass.GameClass.Str_ScoreGroup.Length; k++)
            {
                // Score rows start at Vector3.zero and, like the other rows, are parented to the
                // page's Grid and then reset to local zero position and unit scale.
                GameObject _item = UnityEngine.Object.Instantiate(uiInfo.BuyScoreInfo.gameObject, Vector3.zero, Quaternion.identity) as GameObject;
                _targetList.Add(_item);
                _item.transform.parent = uiInfo.Props0.transform.FindChild("Grid");
                _item.transform.localPosition = Vector3.zero;
                _item.transform.localScale = Vector3.one;
                (_item.transform.Find("Label_Name") as Transform).GetComponent<UILabel>().text = GlobalClass.GameClass.str_ScoreName[k] + "点数";
                (_item.transform.Find("Label_Prices") as Transform).GetComponent<UILabel>().text = "价格：" + GlobalClass.GameClass.str_ScorePrices[k] + GlobalClass.SDKType.strShowDiamond;

                BuyPropsScoreData newData = new BuyPropsScoreData();
                newData.int_index = k;
                newData.str_prices = GlobalClass.GameClass.str_ScoreName[k];//币数量
                newData.str_Money = GlobalClass.GameClass.str_ScorePrices[k];//购买价格
                newData.target = (_item.transform.FindChild("Btn_BuyProps_Score") as Transform).gameObject;
                UIEventListener.Get(newData.target).onClick = Btn_BuyPropScore_Handler;
                buyPropsScoreDatasDic.Add(newData.target.GetHashCode(), newData);

                // Score ids "1" to "4" map to Coin01 to Coin04, and any other id uses Coin05.
                if (GlobalClass.GameClass.str_ScoreId[k] == "1")
                {
                    (_item.transform.Find("Sprite") as Transform).GetComponent<UISprite>().spriteName = "Coin01";
                }
                else if (GlobalClass.GameClass.str_ScoreId[k] == "2")
                {
                    (_item.transform.Find("Sprite") as Transform).GetComponent<UISprite>().spriteName = "Coin02";
                }
                else if (GlobalClass.GameClass.str_ScoreId[k] == "3")
                {
                    (_item.transform.Find("Sprite") as Transform).GetComponent<UISprite>().spriteName = "Coin03";
                }
                else if (GlobalClass.GameClass.str_ScoreId[k] == "4")
                {
                    (_item.transform.Find("Sprite") as Transform).GetComponent<UISprite>().spriteName = "Coin04";
                }
                else
                {
                    (_item.transform.Find("Sprite") as Transform).GetComponent<UISprite>().spriteName = "Coin05";
                }
            }
            #endregion
            #region  createBuyVIP
            // Reads the arrays filled by GetVipInfo. If that reply has not been handled yet,
            // str_VIPInfo_Group may be null and this loop throws.
            for (int m = 0; m < GlobalClass.TaskClass.str_VIPInfo_Group.Length; m++)
            {
                GameObject _item = UnityEngine.Object.Instantiate(uiInfo.BuyVIPInfo.gameObject, uiInfo.BuyVIPInfo.transform.localPosition, Quaternion.identity) as GameObject;
                _item.transform.parent = uiInfo.Props1.transform.FindChild("Grid");
                _item.transform.localScale = Vector3.one;
                _item.transform.localPosition = Vector3.zero;

                (_item.transform.Find("Label_Name") as Transform).GetComponent<UILabel>().text = GlobalClass.TaskClass.str_VIPName_Group[m];
                (_item.transform.Find("Label_Prices") as Transform).GetComponent<UILabel>().text = "价格：" + GlobalClass.TaskClass.str_VIPPrice[m] + GlobalClass.SDKType.strShowDiamond;

                BuyPropsVIPData newData = new BuyPropsVIPData();
    
                newData.str_VIPId = GlobalClass.TaskClass.str_VIPID_Group[m];
                newData.str_VIPPrice = GlobalClass.TaskClass.str_VIPPrice[m];
                newData.target = (_item.transform.FindChild("Btn_BuyVIP") as Transform).gameObject;
                UIEventListener.Get(newData.target).onClick = Btn_BuyPropVip_Handler;
                buyPropsVipDatasDic.Add(newData.target.GetHashCode(), newData);

                // The sprite is chosen by list position, not by VIP id: the first three rows get
                // Props_VIP01 to Props_VIP03, and later rows keep the template's sprite.
                if (m == 0)
                {
                    (_item.transform.Find("Sprite") as Transform).GetComponent<UISprite>().spriteName = "Props_VIP01";
                }
                else if (m == 1)
                {
                    (_item.transform.Find("Sprite") as Transform).GetComponent<UISprite>().spriteName = "Props_VIP02";
                }
                else if (m == 2)
                {
                    (_item.transform.Find("Sprite") as Transform).GetComponent<UISprite>().spriteName = "Props_VIP03";
                }
            }
            #endregion

            (uiInfo.Props0.transform.Find("Grid") as Transform).GetComponent<UIGrid>().enabled = true;
            (uiInfo.Props1.transform.Find("Grid") as Transform).GetComponent<UIGrid>().enabled = true;
            (uiInfo.Props2.transform.Find("Grid") as Transform).GetComponent<UIGrid>().enabled = true;

            foreach (GameObject testGO in _targetList)
            {
                Debug.Log("prop msg = " + testGO.transform.localPosition + "__" + testGO.transform.localScale);
            }
        }

        /// <summary>
        /// 更新道具数量
        /// </summary>
        /// <param name="serverData"></param>
        private void UpdatePropsMsg(string[] serverData)
        {
            // Two fields means the reply carries no prop list. Both counts then become "0", and
            // str_PropsId becomes a two-slot array of nulls.
            if (serverData.Length == 2)
            {
                GlobalClass.GameClass.str_PropsAmount = new string[2];
                GlobalClass.GameClass.str_PropsId = new string[2];
                GlobalClass.GameClass.str_PropsAmount[0] = "0";
                GlobalClass.GameClass.str_PropsAmount[1] = "0";
            }
            else
            {
                // Field 2 is "id,amount;...". For example, "1,5;2,3" gives ids ["1","2"] and
                // amounts ["5","3"].
                string[] _temp = serverData[2].Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
                GlobalClass.GameClass.str_PropsId = new string[_temp.Length];
                GlobalClass.GameClass.str_PropsAmount = new string[_temp.Length];
                for (int i = 0; i < _temp.Length; i++)
                {
                    string[] __temp = _temp[i].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                    GlobalClass.GameClass.str_PropsId[i] = __temp[0];
                    GlobalClass.GameClass.str_PropsAmount[i] = __temp[1];
                }
            }

            // Position 0 is shown as the loudspeaker count and position 1 as the lucky-card count,
            // but only when there are at least two entries. With one entry, the labels keep their
            // old text.
            if (GlobalClass.GameClass.str_PropsAmount.Length > 1)
            {
                (uiInfo.Props3.transform.FindChild("Label_LoudSpeakerAmount") as Transform).GetComponent<UILabel>().text = GlobalClass.GameClass.str_PropsAmount[0];
                (uiInfo.Props3.transform.FindChild("Label_LuckyAmount") as Transform).GetComponent<UILabel>().text = GlobalClass.GameClass.str_PropsAmount[1];
            }
        }

        /// <summary>
        /// Sends a BuyFakeGif request with the row's id and quantity, after copying them and the
        /// row's base price into GlobalClass. Unknown buttons are only logged.
        /// </summary>
        public void Btn_BuyProp_Handler(GameObject obj)
        {
            Debug.Log("Btn_BuyProp_Handler");
            if (obj == null)
            {
                return;
            }

            if (buyPropsDatasDic.ContainsKey(obj.GetHashCode()))
            {
                BuyPropsData gmData = buyPropsDatasDic[obj.GetHashCode()];
                GlobalClass.GameClass.int_Accountindex = gmData.int_Account;
                GlobalClass.GameClass.double_PropsPrices = gmData.double_PropsPrie;
                GlobalClass.GameClass.str_PropsIDindex = GlobalClass.GameClass.str_listData[gmData.int_index][0];
                JsonEvent.getInstance().SendJsonMsg("PropsID", "Account", GlobalClass.GameClass.str_PropsIDindex, GlobalClass.GameClass.int_Accountindex.ToString(), (int)e_MessageName.BuyFakeGif);
            }
            else
            {
                Debug.Log("can not find gameobj data: " + obj.name);
            }

        }
        #region

        /// <summary>
        /// The status code is in field 4, and each known code shows its TipInfo text in a single
        /// tip dialog. An unknown code shows nothing.
        /// </summary>
        private void BuyPropsMsg(string[] serverData)
        {

            Panel_DialogBox panel_dialog = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");

            if (serverData[4] == ((int)e_DicePropsStatus.Success).ToString())
            {
                panel_dialog.SetTipsPanel(null, TipInfo.ID1000, (int)UIPanel.TipPanelMode.OnlyOne, (int)UIPanel.TipPanelType.Tips);
                // On success, the current game scores are copied into the last-score fields, or
                // those fields are set to "0" when no current total has been set.
                if (GlobalClass.UserInfo.str_Game_currentTotalScore != string.Empty)
                {
                    GlobalClass.UserInfo.str_Game_lastTodayScore = GlobalClass.UserInfo.str_Game_currentTodayScore;
                    GlobalClass.UserInfo.str_Game_lastTotalScore = GlobalClass.UserInfo.str_Game_currentTotalScore;
                }
                else
                {
                    GlobalClass.UserInfo.str_Game_lastTodayScore = "0";
                    GlobalClass.UserInfo.str_Game_lastTotalScore = "0";
                }
            }
            else if (serverData[4] == ((int)e_DicePropsStatus.NotSuccess).ToString())
            {
                panel_dialog.SetTipsPanel(null, TipInfo.ID1001, (int)UIPanel.TipPanelMode.OnlyOne, (int)UIPanel.TipPanelType.Tips);
            }
            else if (serverData[4] == ((int)e_DicePropsStatus.NotPoints).ToString())
            {
                panel_dialog.SetTipsPanel(null, TipInfo.ID1002, (int)UIPanel.TipPanelMode.OnlyOne, (int)UIPanel.TipPanelType.Tips);
            }
            else if (serverData[4] == ((int)e_DicePropsStatus.NotOpen).ToString())
            {
                panel_dialog.SetTipsPanel(null, TipInfo.ID1003, (int)UIPanel.TipPanelMode.OnlyOne, (int)UIPanel.TipPanelType.Tips);
            }
            // Whatever the status, the owned props and the total score are requested again. Their
            // replies go to UpdatePropsMsg and UpdataScoreMsg.
            JsonEvent.SendJsonMsg((int)e_MessageName.LuckFakeGif);
            JsonEvent.SendJsonMsg((int)e_MessageName.DiceOdds);
        }
        #endregion
        #region
        /// <summary>
        /// Copies the pack's id, amount and price into GlobalClass.GameClass and then calls
        /// PayController.PayScore. The id is taken from str_listData2 at the row's index.
        /// </summary>
        private void Btn_BuyPropScore_Handler(GameObject obj)
        {
            if (obj == null)
            {
                return;
            }

            if (buyPropsScoreDatasDic.ContainsKey(obj.GetHashCode()))
            {
                BuyPropsScoreData gmData = buyPropsScoreDatasDic[obj.GetHashCode()];

                GlobalClass.GameClass.str_ScoreIDindex = GlobalClass.GameClass.str_listData2[gmData.int_index][0];
                GlobalClass.GameClass.str_ScoreIDprices = gmData.str_prices;
                GlobalClass.GameClass.str_RealMoney = gmData.str_Money;
                PayController.PayScore();
            }
            else
            {
                Debug.Log("can not find gameobj data : " + obj.name);
            }

        }

        #endregion
        #region
        /// <summary>
        /// Copies the chosen VIP id and price into GlobalClass.TaskClass and then calls
        /// PayController.PayVIP. Buttons that are not registered are only logged.
        /// </summary>
        private void Btn_BuyPropVip_Handler(GameObject obj)
        {
            if (obj == null)
            {
                return;
            }

            if (buyPropsVipDatasDic.ContainsKey(obj.GetHashCode()))
            {
                BuyPropsVIPData gmData = buyPropsVipDatasDic[obj.GetHashCode()];
                GlobalClass.TaskClass.str_VIPID = gmData.str_VIPId;
                GlobalClass.TaskClass.str_VIP_Price = gmData.str_VIPPrice;

                PayController.PayVIP();
            }
            else
            {
                Debug.Log("can not find gameobj data: " + obj.name);
            }
        }

        private void BuyVIPCallBack(object arg)
        {

        }

        private void BuyScoreCallBack(object arg)
        {
            if (GlobalClass.GameClass.isBuyScore)
            {

            }
        }
        #endregion
    }
}
