/*
 * Shows the current user's game log in the dice game. Show clears old rows and sends request 422,
 * and the matching response is routed through HandleEvent to QueryLogMsg. QueryLogMsg either
 * reveals the empty-state label or clones one row per log entry. Each row shows win or loss, the
 * other player's name, the points and the end time, with wording chosen by
 * GlobalClass.GameInfoForConfig.LanguageType.
 */
using System;
using UnityEngine;
using SocketClass;
using LitJson;

namespace DiceGame
{
    using Client.UIScript;
    class Panel_RoomLog: UIPanel
    {
        #region UI Parameter
        /// <summary>
        /// CloseBtn must equal the close button's GameObject name, because the click switch matches
        /// on btn.name.
        /// </summary>
        private struct Button
        {
            public const string CloseBtn = "CloseBtn";
        }

        public class UIInfo
        {
            public UIItem Label_TitleInfo;
            public GameObject Table;
        }
        #endregion

        #region members
        private UIInfo uiInfo = new UIInfo();
        #endregion

        #region systems
        public Panel_RoomLog(UIBaseWindow window, string path = "")
            : base(window, path)
        {
            View.AssignAssetsInChildren(uiInfo);
            //注册界面按钮事件
            View.SetOnClickListener(delegate(GameObject btn)
            {
                switch (btn.name)
                {
                    case Button.CloseBtn: CloseBtnHandler(); break;
                }
            });
            SetChildPanelDepth(uiInfo.Table.transform.parent.gameObject, 5);
            LanguageMgr.GetInstance().SetLabelValueInPanel(View.transform);
        }

        protected override void RegisterListen()
        {
            // The same code string is registered here, removed in RemoveListen, sent in Show and
            // matched in HandleEvent.
            Singleton<EventMgr>.Instance.AddListener(this, 422.ToString());
        }

        protected override void RemoveListen()
        {
            Singleton<EventMgr>.Instance.RemoveListener(this, 422.ToString());                
        }

        /// <summary>
        /// The message body is decoded to a JSON string, and its "code" field decides the handler.
        /// Any code other than 422 is ignored.
        /// </summary>
        public override bool HandleEvent(string eventName, object eventData1 = null, object eventData2 = null, object eventData3 = null)
        {
            SocketClass.MessageStruct obj = (SocketClass.MessageStruct)eventData1;
            string msgContent = ComClass.ByteToString(obj.Data);
            Debug.Log(GetType().Name + ": " + msgContent);
            JsonData jsonData = JsonMapper.ToObject(msgContent);
            int respondCode = int.Parse(jsonData["code"].ToString());
            switch (respondCode)
            {
                case 422: //老卡骰子对局记录[档主]
                    QueryLogMsg(jsonData);
                    break;
                default:
                    break;
            }
            // False is returned for every event, including the handled one.
            return false;

        }
        #endregion

        #region Logic

        private void CloseBtnHandler()
        {
            Hide();
        }

        public override void Show()
        {
            base.Show();
            // The empty-state label is hidden and stale rows are destroyed before the request goes
            // out, so only the new response fills the table.
            uiInfo.Label_TitleInfo.Content.SetActive(false);
            ClearData();
            JsonEvent.SendJsonMsg(422);
        }

        //根据服务器返回字段，解析对局记录：对局时间、以什么点数胜或败（显示在第一行）、对手信息
        //如果对局记录无记录，跳转“暂无对局记录” 
        private void QueryLogMsg(JsonData jsonData)
        {
            JsonData childJson = jsonData["info"];
            // An empty "info" array shows only the title label and creates no rows.
            if (childJson.Count == 0)
            {
                uiInfo.Label_TitleInfo.Content.SetActive(true);
            }
            else
            {
                uiInfo.Label_TitleInfo.Content.SetActive(false);
                for (int i = 0; i < childJson.Count; i++)
                {
                    //O：档主的ID，C：挑战者的ID，Winner：胜利者的ID
                    JsonData logEX = childJson[i];
                    string point = logEX["prize"].ToString();
                    string ownerId = logEX["ownerId"].ToString();
                    string oName = logEX["oName"].ToString();
                    string challengerId = logEX["challengerId"].ToString();
                    string cName = logEX["cName"].ToString();
                    string winner = logEX["winner"].ToString();
                    string endTime = logEX["endTime"].ToString();

                    // "endTime" is parsed as a number, converted by TimeUtility.ConvertIntDateTime
                    // and formatted as month, day and time.
                    string date = TimeUtility.ConvertIntDateTime(double.Parse(endTime)).ToString("MM月dd日 HH:mm:ss");
                    // A win is decided by comparing the user's ID with the "winner" ID.
                    bool bWinner = GlobalClass.UserInfo.str_UserID == winner ? true : false;
                    string opponentName; //获取对方玩家昵称
                    // The other player is chosen by nickname, not ID. If the user's nickname
                    // equals oName the challenger's name is shown, otherwise the owner's.
                    if (GlobalClass.UserInfo.str_UserNickname == oName)
                    {
                        opponentName = cName;
                    }
                    else
                    {
                        opponentName = oName;
                    }
                    // Rows are named "1", "2" and so on in response order.
                    CreateItem((i + 1).ToString(), bWinner, opponentName, point, date);
                }
            }
        }

        private void ClearData()
        {
            int count = uiInfo.Table.transform.childCount;
            // The loop runs down to index 1, so the child at index 0 is never destroyed.
            for (int i = count - 1; i > 0; i--)
            {
                Transform child = uiInfo.Table.transform.GetChild(i);
                UnityEngine.Object.Destroy(child.gameObject);
            }
        }

        //勝負結果、訊息欄、時間欄
        private void CreateItem(string number, bool bWinner, string opponentName,
                                string point, string time)
        {
            // Every row is a clone of the child named "Item" under the table, activated after
            // cloning.
            Transform root = uiInfo.Table.transform.FindChild("Item");
            GameObject go = GameObject.Instantiate(root.gameObject) as GameObject; //創建一個新的子元件            
            go.name = number;
            go.transform.parent = uiInfo.Table.transform;
            go.transform.localScale = Vector3.one;
            go.SetActive(true);

            go.transform.FindChild("Label_Time").GetComponent<UILabel>().text = time;
            // Only one of the "Win" and "Lose" subobjects stays active, and the result text goes
            // into that one's Label_Result. For other languages the text is null.
            if (bWinner)
            {
                string text = null;
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    text = "您击败了" + opponentName + ",获得" + point + "点";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    text = "您擊敗了" + opponentName + ",獲得" + point + "點";
                }
                go.transform.FindChild("Win").gameObject.SetActive(true);
                go.transform.FindChild("Lose").gameObject.SetActive(false);
                go.transform.FindChild("Win").transform.FindChild("Label_Result").GetComponent<UILabel>().text = text;
            }
            else
            {
                string text = null;
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    text = opponentName + "击败了您" + ",损失" + point + "点";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    text = opponentName + "擊敗了您" + ",損失" + point + "點";
                }
                go.transform.FindChild("Win").gameObject.SetActive(false);
                go.transform.FindChild("Lose").gameObject.SetActive(true);
                go.transform.FindChild("Lose").transform.FindChild("Label_Result").GetComponent<UILabel>().text = text;
            }
            // The UIGrid is repositioned after each row is added, so rows stack in creation order.
            uiInfo.Table.GetComponent<UIGrid>().repositionNow = true;
        }
        #endregion

    }
}
