/*
 * Lists a club's point log. Show clears earlier rows and requests message 1029 for the current
 * club and user. The reply arrives through HandleEvent, which parses the JSON and, for code 1029,
 * builds one row per entry by cloning the table's "Item" child. Each row shows a time and either a
 * donation or a claim of points. An empty "datas" array shows the title label in place of rows,
 * and the close button hides the panel.
 */
using System;
using Client.UIScript;
using DiceGame;
using LitJson;
using SocketClass;
using UnityEngine;

internal class Panel_DoleLog : Client.UIScript.UIPanel
{
    #region UI info

    public class UIInfo
    {
        public UIItem Label_TitleInfo;
        public GameObject Table;
    }

    /// <summary>
    /// Names of clickable children; the click handler switches on the clicked GameObject's name, so
    /// these must match the objects in the view.
    /// </summary>
    private struct Button
    {
        public const string CloseBtn = "CloseBtn";
    }

    #endregion

    private Panel_DoleLog.UIInfo uiInfo = new Panel_DoleLog.UIInfo();

    public Panel_DoleLog(UIBaseWindow window, string path = "")
        : base(window, path)
    {
        // Fills uiInfo's fields from the view's children before any handler can use them.
        GameObjectExtend.AssignAssetsInChildren<Panel_DoleLog.UIInfo>(this.View, uiInfo);
        GameObjectExtend.SetOnClickListener(this.View, delegate(GameObject btn)
        {
            switch (btn.name)
            {
                case Panel_DoleLog.Button.CloseBtn:
                    this.CloseBtnHandler();
                    break;
            }
        });
        // Passes depth 9000 for the table's parent object.
        SetChildPanelDepth(uiInfo.Table.transform.parent.gameObject, 9000);
    }

    #region register listener

    protected override void RegisterListen()
    {
        // The event key is the numeric message id as a string; RemoveListen must use the same key
        // to unregister.
        Singleton<EventMgr>.Instance.AddListener(this, ((int)DiceMessage.MESSAGE_1029).ToString());
    }

    protected override void RemoveListen()
    {
        Singleton<EventMgr>.Instance.RemoveListener(this, ((int)DiceMessage.MESSAGE_1029).ToString());
    }

    #endregion

    #region handle event

    public override bool HandleEvent(string eventName, object eventData1 = null, object eventData2 = null, object eventData3 = null)
    {
        // eventData1 is cast to MessageStruct without a check, and its Data bytes carry the JSON
        // reply.
        MessageStruct t_ms = (MessageStruct)eventData1;
        string mjson = ComClass.ByteToString(t_ms.Data);
        debug.Log(GetType().Name + ": " + mjson);

        JsonData jd = JsonMapper.ToObject(mjson);

        int code = int.Parse(jd["code"].ToString());
        switch (code)
        {
            case ((int)DiceMessage.MESSAGE_1029):
                this.QueryLogMsg(jd);
                break;
        }

        // Returns false whatever the code was.
        return false;
    }

    #endregion

    #region button event handler

    private void CloseBtnHandler()
    {
        Hide();
    }

    #endregion

    public override void Show()
    {
        base.Show();

        // The empty-state label stays hidden until a reply reports no entries.
        uiInfo.Label_TitleInfo.Content.SetActive(false);

        ClearData();
        // Sends the club id as "gid" and the user id as "userid"; the answer comes back as message
        // 1029 through HandleEvent.
        JsonEvent.getInstance().SendJsonMsg("gid", "userid", GlobalClass.ClubClass.ClubID, GlobalClass.UserInfo.str_UserID, (int)DiceMessage.MESSAGE_1029);
    }

    private void QueryLogMsg(JsonData jsonData)
    {
        JsonData JsonDatas = jsonData["datas"];
        if (JsonDatas.Count == 0)
        {
            // 无日志数据
            uiInfo.Label_TitleInfo.Content.SetActive(true);
        }
        else
        {
            uiInfo.Label_TitleInfo.Content.SetActive(false);
            for (int i = 0; i < JsonDatas.Count; i++)
            {
                JsonData data = JsonDatas[i];
                string userid = data["userid"].ToString();
                string gid = data["gid"].ToString();
                string nickname = data["nickname"].ToString();
                string point = data["point"].ToString();
                string action = data["action"].ToString();
                string date = data["date"].ToString();

                // date holds a number that is parsed as a double and converted by TimeUtility,
                // then formatted as month, day and time, for example "03月07日 14:05:09".
                DateTime loseDate = TimeUtility.ConvertIntDateTime(Double.Parse(date));
                string time = loseDate.ToString("MM月dd日 HH:mm:ss");
                // Any action other than exactly "Donate" is shown as a claim using the "Lose"
                // style.
                bool isDonate = action == "Donate"? true : false;
                                
                // Rows are named by their 1-based position, so the third entry becomes "3".
                CreateItem((i+1).ToString(), isDonate, nickname, point, time);
            }
            

        }
    }

    private void ClearData()
    {

        // The loop stops before index 0, so the first child is never destroyed; with 4 children,
        // indices 3, 2 and 1 are removed.
        int childNum = uiInfo.Table.transform.childCount - 1;
        for (int i = childNum; i > 0; i--)
        {
            Transform child = uiInfo.Table.transform.GetChild(i);
            UnityEngine.GameObject.Destroy(child.gameObject);
        }        
    }

    private void CreateItem(string number, bool isDonate, string nickname, string point, string time)
    {
        // The template is found by name on every call and then cloned; the clone is activated, so
        // the template itself can stay inactive.
        Transform itemTransform = uiInfo.Table.transform.FindChild("Item");
        UnityEngine.GameObject clone = (UnityEngine.GameObject)GameObject.Instantiate(itemTransform.gameObject);

        clone.name = number;
        clone.transform.parent = uiInfo.Table.transform;
        // Scale is reset to one after reparenting, so the row keeps the template's normal size
        // under the table.
        clone.transform.localScale = Vector3.one;
        clone.SetActive(true);
       
        clone.transform.FindChild("Label_Time").GetComponent<UILabel>().text = time;
        if (isDonate)
        {
            clone.transform.FindChild("Win").gameObject.SetActive(true);
            clone.transform.FindChild("Lose").gameObject.SetActive(false);
            clone.transform.FindChild("Win").transform.FindChild("Label_Result").GetComponent<UILabel>().text = nickname + "捐赠了" + point + "点";
        }
        else
        {
            clone.transform.FindChild("Win").gameObject.SetActive(false);
            clone.transform.FindChild("Lose").gameObject.SetActive(true);
            clone.transform.FindChild("Lose").transform.FindChild("Label_Result").GetComponent<UILabel>().text = nickname + "领取了" + point + "点";
        }
        // Asks the UIGrid to lay out its children again once for each added row.
        uiInfo.Table.GetComponent<UIGrid>().repositionNow = true;
    }
}
