/*
 * Drives the club dole window and its sub-panels, all through the static ClubDoleUI references and
 * the shared GlobalClass.ClubClass state. Awake stores the instance, binds widgets by child name
 * and wires the click handlers. Start then hides the panels and registers for three server reply
 * ids. ShowClubDolePanel fills the labels from the position tables, and the buttons open the
 * contribution, receive, log, info and jurisdiction views; the setting button sends the edited
 * str_Receive_Times object to the server. HandleEvent decodes the replies and routes them to three
 * handlers, which show a tip, update the shared state and request a fresh member list.
 */
using UnityEngine;
using LitJson;

public class ClubDolePanel : MonoBehaviour, IEventListener
{
    /// <summary>
    /// Static handle set in Awake so other panels can call ShowClubDolePanel; if several instances
    /// wake, the last one is kept.
    /// </summary>
    public static ClubDolePanel clubDolePanel;
    #region UI Element
    /// <summary>
    /// Static holder of the widget references, shared by every instance and filled by
    /// UIFindDeepChild; nothing here works before Awake has run.
    /// </summary>
    public static UIElement_Phone.ClubElement ClubDoleUI;
    #endregion

    #region Public Method
    /// <summary>
    /// Lookup must come before wiring, because AddUIEventListener reads the button fields that
    /// UIFindDeepChild fills.
    /// </summary>
    void Awake()
    {
        clubDolePanel = this;
        UIFindDeepChild();
        AddUIEventListener();
    }

    /// <summary>
    /// Searches by child name under this GameObject; sub-panel widgets are searched under their own
    /// panel, so names only need to be unique within it.
    /// </summary>
    public void UIFindDeepChild()
    {
        ClubDoleUI.ClubDolePanel = gameObject;
        ClubDoleUI.Btn_CloseClubDole = GameUtility.UItool.FindDeepChild(ClubDoleUI.ClubDolePanel, "Btn_CloseClubDole").gameObject;
        ClubDoleUI.Btn_Contribution = GameUtility.UItool.FindDeepChild(ClubDoleUI.ClubDolePanel, "Btn_Contribution").gameObject;
        ClubDoleUI.Btn_Receive = GameUtility.UItool.FindDeepChild(ClubDoleUI.ClubDolePanel, "Btn_Receive").gameObject;
        // The ReceiveAll slot holds the child named Btn_Log; its handler opens the dole log panel,
        // not a bulk receive.
        ClubDoleUI.Btn_ReceiveAll = GameUtility.UItool.FindDeepChild(ClubDoleUI.ClubDolePanel, "Btn_Log").gameObject;
        ClubDoleUI.Btn_Help = GameUtility.UItool.FindDeepChild(ClubDoleUI.ClubDolePanel, "Btn_Help").gameObject;
        ClubDoleUI.Btn_Jurisdiction = GameUtility.UItool.FindDeepChild(ClubDoleUI.ClubDolePanel, "Btn_Jurisdiction").gameObject;
        ClubDoleUI.Lb_ClubDole = GameUtility.UItool.FindDeepChild<UILabel>(ClubDoleUI.ClubDolePanel, "Lb_ClubDole");
        ClubDoleUI.Lb_ClubDoleInfo = GameUtility.UItool.FindDeepChild<UILabel>(ClubDoleUI.ClubDolePanel, "Lb_ClubDoleInfo");
        ClubDoleUI.Lb_Contribution = GameUtility.UItool.FindDeepChild<UILabel>(ClubDoleUI.ClubDolePanel, "Lb_Contribution");
        ClubDoleUI.Lb_ReceiveDole = GameUtility.UItool.FindDeepChild<UILabel>(ClubDoleUI.ClubDolePanel, "Lb_ReceiveDole");
        ClubDoleUI.Lb_ReceiveDoleTimes = GameUtility.UItool.FindDeepChild<UILabel>(ClubDoleUI.ClubDolePanel, "Lb_ReceiveDoleTimes");
        ClubDoleUI.Lb_MyPoint = GameUtility.UItool.FindDeepChild<UILabel>(ClubDoleUI.ClubDolePanel, "Lb_MyPoint");

        ClubDoleUI.ClubDoleInfoPanel = GameUtility.UItool.FindDeepChild(ClubDoleUI.ClubDolePanel, "ClubDoleInfoPanel").gameObject;
        ClubDoleUI.Btn_CloseClubDoleInfo = GameUtility.UItool.FindDeepChild(ClubDoleUI.ClubDoleInfoPanel, "Btn_CloseClubDoleInfo").gameObject;
        // The "/Grid" path points at the grid child, where the generated rows are parented and
        // laid out.
        ClubDoleUI.Go_ClubDoleInfoList = GameUtility.UItool.FindDeepChild(ClubDoleUI.ClubDoleInfoPanel, "Go_ClubDoleInfoList/Grid").gameObject;
        ClubDoleUI.Go_ClubDoleInfo = GameUtility.UItool.FindDeepChild(ClubDoleUI.ClubDoleInfoPanel, "Go_ClubDoleInfo").gameObject;


        ClubDoleUI.JurisdictionPanel = GameUtility.UItool.FindDeepChild(ClubDoleUI.ClubDolePanel, "JurisdictionPanel").gameObject;
        ClubDoleUI.Btn_CloseJurisdictionPanel = GameUtility.UItool.FindDeepChild(ClubDoleUI.JurisdictionPanel, "Btn_CloseJurisdictionPanel").gameObject;
        ClubDoleUI.Btn_Setting = GameUtility.UItool.FindDeepChild(ClubDoleUI.JurisdictionPanel, "Btn_Setting").gameObject;
        ClubDoleUI.JurisdictionInfo = GameUtility.UItool.FindDeepChild(ClubDoleUI.JurisdictionPanel, "JurisdictionInfo").gameObject;
        ClubDoleUI.JurisdictionInfoPanel = GameUtility.UItool.FindDeepChild(ClubDoleUI.JurisdictionPanel, "JurisdictionInfoPanel/Grid").gameObject;
    }

    public void AddUIEventListener()
    {
        // Assigning onClick replaces any handler already set on that listener instead of adding
        // another.
        UIEventListener.Get(ClubDoleUI.Btn_CloseClubDole).onClick = OnBtn_CloseClubDoleClick;
        UIEventListener.Get(ClubDoleUI.Btn_Contribution).onClick = OnBtn_ContributionClick;
        UIEventListener.Get(ClubDoleUI.Btn_Receive).onClick = OnBtn_ReceiveClick;
        UIEventListener.Get(ClubDoleUI.Btn_ReceiveAll).onClick = OnBtn_ReceiveAllClick;
        UIEventListener.Get(ClubDoleUI.Btn_Help).onClick = OnBtn_HelpClick;
        UIEventListener.Get(ClubDoleUI.Btn_Jurisdiction).onClick = OnBtn_JurisdictionClick;

        UIEventListener.Get(ClubDoleUI.Btn_CloseClubDoleInfo).onClick = OBtn_CloseClubDoleInfoClick;

        UIEventListener.Get(ClubDoleUI.Btn_CloseJurisdictionPanel).onClick = OnBtn_CloseJurisdictionPanelClick;
        UIEventListener.Get(ClubDoleUI.Btn_Setting).onClick = OnBtn_SettingClick;
    }

    /// <summary>
    /// Shows the panel and refreshes its labels; the contribution and receive amounts come from
    /// columns 4 and 3 of the Json_PositionInfo row selected by MyPosition.
    /// </summary>
    public void ShowClubDolePanel(string MyPointStr = "")
    {
        ClubDoleUI.ClubDolePanel.SetActive(true);
        // Shown as current over limit, for example "500/2000"; the reply handlers later overwrite
        // this label with the total alone.
        ClubDoleUI.Lb_ClubDole.text = GlobalClass.ClubClass.ClubDole + "/" + GlobalClass.ClubClass.DolelLimit;
        ClubDoleUI.Lb_Contribution.text = GlobalClass.ClubClass.Json_PositionInfo[GlobalClass.ClubClass.MyPosition][4].ToString();
        ClubDoleUI.Lb_ReceiveDole.text = GlobalClass.ClubClass.Json_PositionInfo[GlobalClass.ClubClass.MyPosition][3].ToString();
        // A remaining count of "-1" is shown as 0, the same mapping used in ReceiveDoleMsg.
        ClubDoleUI.Lb_ReceiveDoleTimes.text = GlobalClass.ClubClass.str_ReceiveTimes == "-1" ? "0" : GlobalClass.ClubClass.str_ReceiveTimes;
        // With the empty default, Lb_MyPoint keeps whatever text it last showed.
        if (MyPointStr != string.Empty)
        {
            ClubDoleUI.Lb_MyPoint.text = MyPointStr;
        }
        else
        { }


        // Contributing is only possible while the scene "2_Hall" is loaded; in every other scene
        // the button is disabled.
        if (Application.loadedLevelName != "2_Hall")
        {
            ClubDoleUI.Btn_Contribution.GetComponent<UIButton>().isEnabled = false;
        }

        else
        {
            ClubDoleUI.Btn_Contribution.GetComponent<UIButton>().isEnabled = true;
        }

        // Column 2 of the caller's position definition picks the button caption, "0" for viewing
        // and "1" for setting the counts; any other value or language leaves the caption
        // unchanged.
        if (GlobalClass.ClubClass.Json_PositionDefine[GlobalClass.ClubClass.MyPosition][2].ToString() == "0")
        {
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                ClubDoleUI.Btn_Jurisdiction.GetComponentInChildren<UILabel>().text = "领取次数查看";
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                ClubDoleUI.Btn_Jurisdiction.GetComponentInChildren<UILabel>().text = "領取次數查看";
            }
            else
            { }
        }
        else if (GlobalClass.ClubClass.Json_PositionDefine[GlobalClass.ClubClass.MyPosition][2].ToString() == "1")
        {
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                ClubDoleUI.Btn_Jurisdiction.GetComponentInChildren<UILabel>().text = "领取次数设置";
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                ClubDoleUI.Btn_Jurisdiction.GetComponentInChildren<UILabel>().text = "領取次數設置";
            }
            else
            { }
        }

        else
        { }
    }

    /// <summary>
    /// All three panels start hidden, so the window appears only through ShowClubDolePanel; the
    /// help button is hidden as well.
    /// </summary>
    void Start()
    {
        ClubDoleUI.ClubDolePanel.SetActive(false);
        ClubDoleUI.ClubDoleInfoPanel.SetActive(false);
        ClubDoleUI.JurisdictionPanel.SetActive(false);
        RegisterListen();
        ClubDoleUI.Btn_Help.SetActive(false);
    }

    void OnBtn_CloseClubDoleClick(GameObject _go)
    {
        ClubDoleUI.ClubDolePanel.SetActive(false);
    }

    /// <summary>
    /// When code protection is off or has already been passed, the confirmation opens at once.
    /// Otherwise the same steps are stored as GameProtectPanel._mCB and the protect panel is shown
    /// first, so the confirmation opens only after that check.
    /// </summary>
    void OnBtn_ContributionClick(GameObject _go)
    {
        if (!GlobalClass.HallClass.bCodeProtect_Open || GlobalClass.HallClass.bCodeProtect_HaveChecked)
        {
            ReceiveClubPanel.ReceiveClubUI.Receive_ContributionClubPanel.SetActive(true);
            // The prompt embeds the amount from Lb_Contribution and str_Hall_IntLevel[3] as the
            // minimum balance to keep.
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                ReceiveClubPanel.ReceiveClubUI.Lb_Receive_Contribution.text = "确认捐入" + ClubDoleUI.Lb_Contribution.text + "点数?\n\r（身上必须保留" + GlobalClass.HallClass.str_Hall_IntLevel[3] + "点数）\n\r此为公会公用救济金，捐入后不可随意领取";
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                ReceiveClubPanel.ReceiveClubUI.Lb_Receive_Contribution.text = "確認捐入" + ClubDoleUI.Lb_Contribution.text + "點數?\n\r（身上必須保留" + GlobalClass.HallClass.str_Hall_IntLevel[3] + "點數）\n\r此為公會公用救濟金，捐入後不可隨意領取";
            }
            else
            { }
            // Sets the shared int_ReceiveType to 0 before the confirmation dialog acts.
            GlobalClass.ClubClass.int_ReceiveType = 0;
        }

        else
        {
            // This callback repeats the direct branch step for step and replaces any callback
            // stored earlier.
            GameProtectPanel._mCB = delegate ()
            {
                ReceiveClubPanel.ReceiveClubUI.Receive_ContributionClubPanel.SetActive(true);
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    ReceiveClubPanel.ReceiveClubUI.Lb_Receive_Contribution.text = "确认捐入" + ClubDoleUI.Lb_Contribution.text + "点数?\n\r（身上必须保留" + GlobalClass.HallClass.str_Hall_IntLevel[3] + "点数）\n\r此为公会公用救济金，捐入后不可随意领取";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    ReceiveClubPanel.ReceiveClubUI.Lb_Receive_Contribution.text = "確認捐入" + ClubDoleUI.Lb_Contribution.text + "點數?\n\r（身上必須保留" + GlobalClass.HallClass.str_Hall_IntLevel[3] + "點數）\n\r此為公會公用救濟金，捐入後不可隨意領取";
                }
                else
                { }
                GlobalClass.ClubClass.int_ReceiveType = 0;
            };

            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                GameProtectPanel.BindingUI.Btn_Sure.transform.FindChild("Label").GetComponent<UILabel>().text = "确认";
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                GameProtectPanel.BindingUI.Btn_Sure.transform.FindChild("Label").GetComponent<UILabel>().text = "確認";
            }
            else
            { }

            // Scale is reset to one and depth is raised to 9999, so the protect panel draws above
            // this window.
            GameProtectPanel.BindingUI.Go_GameProtectPanel.transform.localScale = Vector3.one;
            GameProtectPanel.BindingUI.Go_GameProtectPanel.SetActive(true);

            GameProtectPanel.BindingUI.Go_GameProtectPanel.transform.GetComponent<UIPanel>().depth = 9999;
        }
    }

    /// <summary>
    /// Checks the label text, so it relies on ShowClubDolePanel having filled it. A receive amount
    /// of "0" blocks with a low-position tip; a remaining count of "-1" or "0" blocks with a
    /// none-left-this-month tip. Only when both checks pass does the receive panel open.
    /// </summary>
    void OnBtn_ReceiveClick(GameObject _go)
    {
        if (ClubDoleUI.Lb_ReceiveDole.text == "0")
        {
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                ClubTipsPanel.clubTipsPanel.ShowClubTipsPanel("亲，你的职位太低！无法领取救济金哦，快去让会长级的大大们提拔你吧！");
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                ClubTipsPanel.clubTipsPanel.ShowClubTipsPanel("親，你的職位太低！無法領取救濟金哦，快去讓會長級的大大們提拔你吧！");
            }
            else
            { }
            return;
        }

        if (GlobalClass.ClubClass.str_ReceiveTimes == "-1" || GlobalClass.ClubClass.str_ReceiveTimes == "0")
        {
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                ClubTipsPanel.clubTipsPanel.ShowClubTipsPanel("本月已无可领取救济金次数！");
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                ClubTipsPanel.clubTipsPanel.ShowClubTipsPanel("本月已無可領取救濟金次數！");
            }
            else
            { }
            return;
        }

        ReceiveClubNewPanel.ReceiveClubUI.ReceivePanel.SetActive(true);
    }

    void OnBtn_ReceiveAllClick(GameObject _go)
    {
        // Reuses the current UIMgr window, or starts a Win_Common window when none is open, to
        // host the log panel.
        Client.UIScript.UIBaseWindow currentWindow = UIMgr.GetInstance().GetCurrentWindow();
        if (currentWindow == null)
        {
            currentWindow = UIMgr.GetInstance().StartWindow(new Client.UIScript.Intent(typeof(Win_Common)));
        }

        // The panel prefab is loaded from the "Common/" folder under the dice game skin path.
        Panel_DoleLog panel =
            currentWindow.GetUIPanel<Panel_DoleLog>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");

        panel.Show();
        // Outside the DiceGame scene, the depth is set one below AnnPanel so the announcement
        // layer stays on top.
        if (Application.loadedLevelName != "DiceGame")
            panel.View.GetComponent<UIPanel>().depth = (int) UiType.AnnPanel - 1;
    }

    /// <summary>
    /// Rebuilds the position info list each time it opens. It writes one row per Json_PositionInfo
    /// entry and takes the names from Json_PositionDefine at the same index, so that table needs at
    /// least as many entries.
    /// </summary>
    void OnBtn_HelpClick(GameObject go)
    {
        ClubDoleUI.ClubDoleInfoPanel.SetActive(true);
        GameObjectExtend.ClearAllChild(ClubDoleUI.Go_ClubDoleInfoList);//清空
        int int_JsonCount = GlobalClass.ClubClass.Json_PositionInfo.Count;
        for (int i = 0; i < int_JsonCount; i++)
        {
            GameObject obj = GameObject.Instantiate(ClubDoleUI.Go_ClubDoleInfo);
            obj.transform.Find("Lb_Name").GetComponent<UILabel>().text = GlobalClass.ClubClass.Json_PositionDefine[i][1].ToString();
            // The monthly count sits in column 2, with "-1" shown as 0; column 4 gives the points
            // per receive.
            obj.transform.Find("Lb_Times").GetComponent<UILabel>().text = GlobalClass.ClubClass.Json_PositionInfo[i][2].ToString() == "-1" ? "0" : GlobalClass.ClubClass.Json_PositionInfo[i][2].ToString();
            obj.transform.Find("Lb_EachGetPoint").GetComponent<UILabel>().text = GlobalClass.ClubClass.Json_PositionInfo[i][4].ToString();
            obj.transform.parent = ClubDoleUI.Go_ClubDoleInfoList.transform;
            // Rows step down 30 units: row 0 at 60, row 3 at -30. Setting repositionNow afterwards
            // lets the UIGrid lay them out again.
            obj.transform.localPosition = new Vector2(0, 60 - i * 30);
            obj.transform.localScale = Vector3.one;
        }

        ClubDoleUI.Go_ClubDoleInfoList.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// Clears the old rows and replaces str_Receive_Times with an empty object, so the object sent
    /// by OnBtn_SettingClick holds only the rows built here. The loop count comes from
    /// Json_PositionDefine, but each pass also reads Json_PositionInfo at the same index.
    /// </summary>
    void OnBtn_JurisdictionClick(GameObject _go)
    {
        GameObjectExtend.ClearAllChild(ClubDoleUI.JurisdictionInfoPanel);//先清空
        ClubDoleUI.JurisdictionPanel.SetActive(true);
        GlobalClass.ClubClass.str_Receive_Times = new JsonData();
        int int_jsonCount = GlobalClass.ClubClass.Json_PositionDefine.Count;
        for (int i = 0; i < int_jsonCount; i++)
        {
            GameObject obj = GameObject.Instantiate(ClubDoleUI.JurisdictionInfo);
            debug.Log(GlobalClass.ClubClass.Json_PositionInfo[i][2].ToString());
            obj.transform.Find("Lb_Times").GetComponent<UILabel>().text = GlobalClass.ClubClass.Json_PositionInfo[i][2].ToString() == "-1" ? "0" : GlobalClass.ClubClass.Json_PositionInfo[i][2].ToString();
            // Caps the shown count at MaxSetTimes, for example 12 with a maximum of 10 becomes
            // "10". Both values go through int.Parse, so they must be numeric text.
            if (int.Parse(obj.transform.Find("Lb_Times").GetComponent<UILabel>().text) > int.Parse(GlobalClass.ClubClass.MaxSetTimes))
            {
                obj.transform.Find("Lb_Times").GetComponent<UILabel>().text = GlobalClass.ClubClass.MaxSetTimes.ToString();
            }
            obj.transform.Find("Lb_EachGet").GetComponent<UILabel>().text = GlobalClass.ClubClass.Json_PositionInfo[i][3].ToString();
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                obj.transform.Find("Lb_Position").GetComponent<UILabel>().text = GlobalClass.ClubClass.Json_PositionDefine[i][1].ToString() + "每月领救济金次数:";
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                obj.transform.Find("Lb_Position").GetComponent<UILabel>().text = GlobalClass.ClubClass.Json_PositionDefine[i][1].ToString() + "每月領救濟金次數:";
            }
            else
            { }
            // Each row stores its position id from column 0, and str_Receive_Times[id] is seeded
            // with the shown count, for example {"3":"5"}.
            obj.transform.GetComponent<JurisdictionInfo>().index = GlobalClass.ClubClass.Json_PositionDefine[i][0].ToString();
            GlobalClass.ClubClass.str_Receive_Times[GlobalClass.ClubClass.Json_PositionDefine[i][0].ToString()] = obj.transform.Find("Lb_Times").GetComponent<UILabel>().text;
            obj.transform.parent = ClubDoleUI.JurisdictionInfoPanel.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            // The edit buttons work only for club level 6 or higher and MyPosition "1".
            // Btn_Setting is set on every pass, but the condition does not depend on i, so the
            // result is the same.
            if ((int.Parse(GlobalClass.ClubClass.MyClubLevel) >= 6) && (GlobalClass.ClubClass.MyPosition == "1"))
            {
                obj.transform.Find("Btn_Add").GetComponent<UIButton>().isEnabled = true;
                obj.transform.Find("Btn_Minus").GetComponent<UIButton>().isEnabled = true;
                ClubDoleUI.Btn_Setting.GetComponent<UIButton>().isEnabled = true;
            }
            else
            {
                obj.transform.Find("Btn_Add").GetComponent<UIButton>().isEnabled = false;
                obj.transform.Find("Btn_Minus").GetComponent<UIButton>().isEnabled = false;
                ClubDoleUI.Btn_Setting.GetComponent<UIButton>().isEnabled = false;
            }
        }
        ClubDoleUI.JurisdictionInfoPanel.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// At club level 6 or higher, sends str_Receive_Times as "config" along with ClubID; at a lower
    /// level the click only closes the panel.
    /// </summary>
    void OnBtn_SettingClick(GameObject _go)
    {
        if (int.Parse(GlobalClass.ClubClass.MyClubLevel) >= 6)
        {
            string jsonstr = GlobalClass.ClubClass.str_Receive_Times.ToJson();
            debug.Log(jsonstr);
            JsonEvent.getInstance().SendJsonMsg("guildID", "config", GlobalClass.ClubClass.ClubID, GlobalClass.ClubClass.str_Receive_Times, (int)ConstDefineEvt.sendToServerMainId.GuildSent.ModifyDoleTimes);
        }
        else
        {
            ClubDoleUI.JurisdictionPanel.SetActive(false);
        }
    }

    void OnBtn_CloseJurisdictionPanelClick(GameObject _go)
    {
        ClubDoleUI.JurisdictionPanel.SetActive(false);
    }

    void OBtn_CloseClubDoleInfoClick(GameObject go)
    {
        ClubDoleUI.ClubDoleInfoPanel.SetActive(false);
    }
    #endregion

    #region Event Listener
    /// <summary>
    /// Listeners are keyed by the numeric reply id turned into a string; RemoveListen drops the
    /// same three keys.
    /// </summary>
    protected void RegisterListen()
    {
        Singleton<EventMgr>.Instance.AddListener(this, ((int)ConstDefineEvt.recvFromServerMainId.GuildSent.donateCharity).ToString());
        Singleton<EventMgr>.Instance.AddListener(this, ((int)ConstDefineEvt.recvFromServerMainId.GuildSent.getCharity).ToString());
        Singleton<EventMgr>.Instance.AddListener(this, ((int)ConstDefineEvt.recvFromServerMainId.GuildSent.ModifyDoleTimes).ToString());

    }

    protected void RemoveListen()
    {
        // Returns early when no EventMgr instance exists.
        if (!Singleton<EventMgr>.HaveInstance()) return;

        Singleton<EventMgr>.Instance.RemoveListener(this, ((int)ConstDefineEvt.recvFromServerMainId.GuildSent.donateCharity).ToString());
        Singleton<EventMgr>.Instance.RemoveListener(this, ((int)ConstDefineEvt.recvFromServerMainId.GuildSent.getCharity).ToString());
        Singleton<EventMgr>.Instance.RemoveListener(this, ((int)ConstDefineEvt.recvFromServerMainId.GuildSent.ModifyDoleTimes).ToString());
    }

    /// <summary>
    /// Decodes the message bytes of eventData1 to JSON and dispatches on MainID. Routing happens
    /// only when the loaded scene is not "2_Hall"; in that scene replies are parsed but ignored. It
    /// returns false in every case.
    /// </summary>
    public bool HandleEvent(string eventName, object eventData1 = null, object eventData2 = null, object eventData3 = null)
    {
        SocketClass.MessageStruct message = (SocketClass.MessageStruct)eventData1;
        string jsonstr = ComClass.ByteToString(message.Data);
        debug.Log(this.GetType().Name + ": " + jsonstr);
        JsonData js = JsonMapper.ToObject(jsonstr);
        // Parsing "code" fails if the reply has no numeric code, even though the value is not used
        // afterwards.
        int int_code = int.Parse(js["code"].ToString());
        if (Application.loadedLevelName != "2_Hall")
        {
            switch (message.MainID)
            {
                //捐赠成功，服务器反馈
                case (int)ConstDefineEvt.recvFromServerMainId.GuildSent.donateCharity:
                    ContributionDoleMsg(js);
                    break;

                //领取成功，服务器反馈
                case (int)ConstDefineEvt.recvFromServerMainId.GuildSent.getCharity:
                    ReceiveDoleMsg(js);
                    break;

                //修改次数成功，服务器反馈
                case (int)ConstDefineEvt.recvFromServerMainId.GuildSent.ModifyDoleTimes:
                    SetReceiveTimes(js);
                    break;
            }
        }
        return false;
    }

    /// <summary>
    /// Shows the tip for the numeric desc and closes the confirmation panel for any ret. Only ret
    /// "1" updates the shared total and asks the server for the member list again.
    /// </summary>
    public void ContributionDoleMsg(JsonData jsonData)
    {
        string ret = jsonData["ret"].ToString();
        int desc = int.Parse(jsonData["info"]["desc"].ToString());
        ClubTipsPanel.clubTipsPanel.ShowClubTipsPanel(desc);
        ReceiveClubPanel.ReceiveClubUI.Receive_ContributionClubPanel.SetActive(false);
        if (ret == "0")
        {
        }
        else
        {
            if (ret == "1")
            {
                // Lb_ClubDole gets the bare total here, without the "/limit" part that
                // ShowClubDolePanel adds.
                GlobalClass.ClubClass.ClubDole = jsonData["info"]["totalDole"].ToString();
                ClubDoleUI.Lb_ClubDole.text = GlobalClass.ClubClass.ClubDole;
                if (Application.loadedLevelName == "2_Hall")
                {
                    ClubPanel.ClubUI.Go_MyClubMemberInfo.transform.Find("Lb_Donated").GetComponent<UILabel>().text = jsonData["info"]["point"].ToString();
                }
                JsonEvent.SendJsonMsg((int)ConstDefineEvt.sendToServerMainId.GuildSent.GetMembers);
            }
        }
    }

    /// <summary>
    /// Same flow as the contribution handler. On ret "1" it also stores remainTimes, so the next
    /// receive click checks the new count.
    /// </summary>
    public void ReceiveDoleMsg(JsonData jsonData)
    {
        string ret = jsonData["ret"].ToString();
        int desc = int.Parse(jsonData["info"]["desc"].ToString());
        ClubTipsPanel.clubTipsPanel.ShowClubTipsPanel(desc);
        ReceiveClubPanel.ReceiveClubUI.Receive_ContributionClubPanel.SetActive(false);
        if (ret == "0")
        {
            
        }
        else
        {
            if (ret == "1")
            {
                GlobalClass.ClubClass.ClubDole = jsonData["info"]["totalDole"].ToString();
                GlobalClass.ClubClass.str_ReceiveTimes = jsonData["info"]["remainTimes"].ToString();
                ClubDoleUI.Lb_ClubDole.text = GlobalClass.ClubClass.ClubDole;
                // A remaining count of "-1" is shown as 0 again, matching ShowClubDolePanel.
                ClubDoleUI.Lb_ReceiveDoleTimes.text = GlobalClass.ClubClass.str_ReceiveTimes == "-1" ? "0" : GlobalClass.ClubClass.str_ReceiveTimes;
                if (Application.loadedLevelName == "2_Hall")
                {
                    ClubPanel.ClubUI.Go_MyClubMemberInfo.transform.Find("Lb_Received").GetComponent<UILabel>().text = jsonData["info"]["point"].ToString();
                }
                JsonEvent.SendJsonMsg((int)ConstDefineEvt.sendToServerMainId.GuildSent.GetMembers);
            }
            else
            { }
        }
    }

    /// <summary>
    /// Shows the tip for any ret. On ret "1" it requests the member list and closes the
    /// jurisdiction panel; any other ret leaves the panel open with its edited values.
    /// </summary>
    public void SetReceiveTimes(JsonData jsonData)
    {
        string ret = jsonData["ret"].ToString();
        int desc = int.Parse(jsonData["info"]["desc"].ToString());
        ClubTipsPanel.clubTipsPanel.ShowClubTipsPanel(desc);
        if (ret == "0")
        {
        }
        else
        {
            if (ret == "1")
            {
                JsonEvent.SendJsonMsg((int)ConstDefineEvt.sendToServerMainId.GuildSent.getMemberList);
                ClubDoleUI.JurisdictionPanel.SetActive(false);
            }
            else
            { }
        }
    }

    #endregion
}
