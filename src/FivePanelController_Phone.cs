/*
 * Runs the phone layout of a five-area card betting game, taking server replies and turning them
 * into NGUI widget updates. Awake looks up every widget by name and binds the click handlers.
 * OnExtensionResponse sends JSON bet-log and history replies straight to MSGSCB and queues any
 * '%'-separated payload as a ServerMsg, and Update runs one queued message per frame, picking its
 * case by the first field. Round state lives in static GlobalClass.FiveClass fields: message 202
 * fills them first, 204 (result) and 205 (new round) overwrite them, and TimeRestart,
 * UpdateLotteryInfo and the coroutines read them. Coroutines started by name run the countdown,
 * the result reveal, the scrolling announcements and the count-up of the player's points.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using LuaFramework;
using Client.UIScript;
using DiceGame;

/// <summary>
/// Also an IEventListener registered with EventMgr from Start to OnDestroy, so an outside event can
/// trigger the quit request.
/// </summary>
public class FivePanelController_Phone : MonoBehaviour, IEventListener
{
    /// <summary>
    /// Holders for widget references; the fields they carry are filled by FiveScene_InitUI, so they
    /// hold nothing useful until Awake has run.
    /// </summary>
    public UIElement_Phone.FiveElement FiveUI = new UIElement_Phone.FiveElement();
    public UIElement_Phone.TipsElement TipsUI = new UIElement_Phone.TipsElement();
    public UIElement_Phone.RanklingElement RanklingUI = new UIElement_Phone.RanklingElement();

    /// <summary>
    /// Clip reused by OpenLottery: its localPosition curves are overwritten on each reveal so the
    /// winning suit model flies toward the newest record slot.
    /// </summary>
    public AnimationClip PockerAnim;
    private bool isRestart = false;
    /// <summary>
    /// Last 'cards' array from message 2500, already reversed; the history page buttons redraw from
    /// it without sending a new request.
    /// </summary>
    private JsonData historyRecordArray;

    #region 金币界面滚动公告
    /// <summary>
    /// Live announcement label clones; index 0 is the one the LoudSpeaker coroutine scrolls, and it
    /// is destroyed and removed once it has left the panel.
    /// </summary>
    List<GameObject> LoudSpeakerList_Five = new List<GameObject>();
    #endregion

    /// <summary>
    /// Static reference set in Awake, so the current instance can be reached without a scene
    /// lookup.
    /// </summary>
    public static FivePanelController_Phone fivepanelcontroller;
    
    // 游戏类引用
    public GlobalClass.GameClass gameClass = new GlobalClass.GameClass();

    #region 按钮回调函数
    //按钮
    GameObject Btn_Custom;
    GameObject BtnCustomUrl;
    //标签
    UILabel Label_Custom;
    /// <summary>
    /// History page index, kept in 0..2 by the page buttons; page p draws the 48 entries starting
    /// at (2 - p) * 48 plus the window offset.
    /// </summary>
    private int currentRecodePage = 0;
    #endregion
    #region 喇叭Phone
    UISlider _slider;
    #endregion

    /// <summary>
    /// Sprites in the lottery record grid, rebuilt in full by every UpdateLotteryInfo call; the
    /// last element is the newest result, which OpenLottery reveals and Cardfadein fades in.
    /// </summary>
    List<GameObject> LotteryRecordList = new List<GameObject>(); // 开奖记录队列

    /// <summary>
    /// FIFO of parsed payloads: OnExtensionResponse appends, and Update handles and removes at most
    /// the head entry per frame, so handlers run inside Update in arrival order.
    /// </summary>
    List<ServerMsg> serverMsg = new List<ServerMsg>(); // 服务端传来的数据队列
    /// <summary>
    /// Guards the ranking request: message 208 is sent only the first time the first ranking tab is
    /// selected, so the lists are loaded once per controller lifetime.
    /// </summary>
    bool bGetRankingMsg = true;

    //Mylog表格
    List<GameObject> MylogItemList = new List<GameObject>();
    /// <summary>
    /// Card sprites shown in the history grid; destroyed and cleared before each page redraw.
    /// </summary>
    List<GameObject> HistoryRecordList = new List<GameObject>();

    /// <summary>
    /// Announcement texts waiting to become label clones; Update converts one text per frame.
    /// </summary>
    List<string> LoudSpeakerList_StrFive = new List<string>();

    private Dictionary<int, List<GameObject>> Go_RanklingInfoList = new Dictionary<int, List<GameObject>>();

    #region Get Msg
    /// <summary>
    /// Decodes the payload bytes into a static string first; every branch below reads that shared
    /// string, not the bytes.
    /// </summary>
    public void OnExtensionResponse(SocketClass.MessageStruct dataObj)
    {
        GlobalClass.FiveClass.str_dataObj = ComClass.ByteToString(dataObj.Data);
        // Message 1020 is JSON and returns early, so it never reaches the '%' queue at the end.
        if (dataObj.MainID == 1020)
        {
            JsonData jd = JsonMapper.ToObject(GlobalClass.FiveClass.str_dataObj);
            string ret = jd["ret"].ToString();
            debug.Log("1020: " + ret);
            // Only ret '1' acts: all windows close and a Lua hall function receives the title, the
            // content and the action parsed as an int; any other ret is only logged.
            if (ret == "1")
            {
                UIMgr.GetInstance().DestroyAllWindow();
                string action = jd["action"].ToString();
                string title = jd["info"]["title"].ToString();
                string content = jd["info"]["content"].ToString();
                Util.CallMethod("Panel_Hall_Ctrl", "ShowFangChenMiPanel", title, content, int.Parse(action));
            }
            return;
        }
        else if (dataObj.MainID == 10002)
        {
            // Message 10002 shows the raw payload as the tip and deletes the stored login keys,
            // saving at once. Unless the payload equals one of the special texts in
            // OnBtn_TipsSureClick, confirming this tip takes the branch that reloads the login
            // scene.
            TipsUI.TipsPanel.SetActive(true);
            TipsUI.Label_Tips.text = GlobalClass.FiveClass.str_dataObj;
            TipsUI.Btn_TipsSure.SetActive(true);

            PlayerPrefs.DeleteKey("lastLoginPhone");
            PlayerPrefs.DeleteKey("codeToken");

            PlayerPrefs.DeleteKey("account");
            PlayerPrefs.DeleteKey("password");
            PlayerPrefs.Save();
        }
        else if (dataObj.MainID == 2501 || dataObj.MainID == 2500)
        {
            // Bet log (2501) and history (2500) replies go to MSGSCB but still continue to the '%'
            // check below.
            MSGSCB(dataObj.MainID, GlobalClass.FiveClass.str_dataObj);
        }
        // 将服务端传来的数据存入serverMsg队列等待处理
        if (GlobalClass.FiveClass.str_dataObj.Contains("%"))
        {
            // RemoveEmptyEntries drops empty fields, so 'a%%b' gives two parameters, not three;
            // the indexes every handler uses count only non-empty fields.
            string[] dataContent = GlobalClass.FiveClass.str_dataObj.Split(new char[] { '%' }, System.StringSplitOptions.RemoveEmptyEntries);
            ServerMsg msg = new ServerMsg();
            msg.str_Param = new string[dataContent.Length];
            for (int i = 0; i < dataContent.Length; i++)
            {
                msg.str_Param[i] = dataContent[i];
            }
            serverMsg.Add(msg);
        }

    }

    // 记录服务器数据类
    class ServerMsg
    {
        /// <summary>
        /// Split fields of one payload: field 0 picks the case in Update, and the handlers read
        /// their data from index 2 upward.
        /// </summary>
        public string[] str_Param; // 记录服务器发来数据并解析到数组当中
    }

    /// <summary>
    /// Builds the ranking lists from message 208. Parameter 2 holds rows separated by '#', each row
    /// 'list,rank,nickname,count,claimed' with a 1-based list number; for example '2,1,nick,500,0'
    /// adds rank 1 to the second list.
    /// </summary>
    private void GetRankingMsg(ServerMsg p)
    {
        string str = p.str_Param[2];
        debug.Log(str);
        if(str == null)
        {
            return;
        }

        string[] strmsg_1 = str.Split('#');
        int length_lg = strmsg_1.Length;
        string[][] strmsg_2 = new string[length_lg][];
        for (int i = 0; i < length_lg; i++)
        {
            strmsg_2[i] = strmsg_1[i].Split(',');
        }
        length_lg = strmsg_2.Length;
        // A reply with fewer than two rows is ignored, so nothing is drawn for a single-row
        // payload.
        if (length_lg <= 1)
        {
            return;
        }

        GameObject Go_RanklingInfo;
        Transform RanklingInfo;
        Transform labDestroy;
        int nToggleIndex = 0;
        int nRank = 0;
        List<GameObject> MyInfoList = new List<GameObject>();
        // The claim button is disabled at the start of each load and is re-enabled only by a
        // matching unclaimed row below.
        var btn = RanklingUI.Btn_Receive.GetComponent<UIButton>();
        btn.isEnabled = false;


        for (int i = 0; i < length_lg; i++)                    // 显示每条数据
        {
            // The list number is 1-based, so list 1 maps to slot 0 of the three-slot per-list
            // arrays; a number outside 1..3 indexes past them and throws.
            nToggleIndex = int.Parse(strmsg_2[i][0]) - 1;
            // A list that gets rows hides its Label_MyRanklistInfo object and records that in
            // bMyRankingInfo, which OnToggle_RanklistClick reads when the tab is shown again.
            RanklingUI.bMyRankingInfo[nToggleIndex] = false;
            RanklingUI.Label_MyRanklistInfo[nToggleIndex].SetActive(false);
            // Each row clones that list's row template, takes its rank as the object name, and is
            // parented under the list's grid at zero offset with unit scale.
            Go_RanklingInfo = (GameObject)Instantiate(RanklingUI.Go_RanklistInfo[nToggleIndex]);
            RanklingInfo = Go_RanklingInfo.transform;
            Go_RanklingInfo.name = strmsg_2[i][1];
            RanklingInfo.parent = RanklingUI.Gr_MyRanklistInfo[nToggleIndex];
            RanklingInfo.localPosition = Vector3.zero;
            RanklingInfo.localScale = Vector3.one;

            // 显示排名
            nRank = int.Parse(strmsg_2[i][1]);
            labDestroy = RanklingInfo.Find("Label_Rank");
            labDestroy.GetComponent<UILabel>().text = nRank.ToString();
            // 显示奖章
            labDestroy = RanklingInfo.Find("sp_jp");
            // The medal sprite is named from the rank, so rank 3 uses 'jz_3'.
            labDestroy.GetComponent<UISprite>().spriteName = "jz_" + nRank. ToString();
            // 显示昵称
            labDestroy = RanklingInfo.Find("Label_NickName");
            labDestroy.GetComponent<UILabel>().text = strmsg_2[i][2].ToString();
            // 背景色
            if (int.Parse(strmsg_2[i][1]) % 2 != 0)
            {
                // Odd ranks switch the row background sprite: ranks 1, 3 and 5 change, while ranks
                // 2 and 4 keep the template's sprite, which gives alternating shading.
                labDestroy = RanklingInfo.Find("Texture");
                labDestroy.GetComponent<UISprite>().spriteName = "UI——bg_2";
            }
            // 显示玩家金币量
            labDestroy = RanklingInfo.Find("Label_Count");
            // The count label is optional in the template; rows cloned from a template without it
            // skip the fourth field.
            if(labDestroy != null)
            {
                labDestroy.GetComponent<UILabel>().text = strmsg_2[i][3].ToString();
            }
            RanklingInfo.parent.GetComponent<UIGrid>().enabled = true;          // 自定义表格排序

            // 可领取奖励
            if (nToggleIndex == 1)
            {
                // Only list index 1 carries a reward. When the row's nickname equals the player's
                // and the rank is below 4, field 4 chooses: '1' sets the claimed caption, and
                // anything else enables the claim button.
                if (GlobalClass.UserInfo.str_UserNickname == strmsg_2[i][2].ToString())
                {
                    if(nRank < 4)
                    {
                        if (strmsg_2[i][4] == "1")
                        {
                            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                                btn.transform.Find("Label_014").GetComponent<UILabel>().text = "已领取";
                            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                                btn.transform.Find("Label_014").GetComponent<UILabel>().text = "已領取";
                        }
                        else
                        {
                            btn.isEnabled = true;
                        }
                    }

                    debug.Log("此用户可获取奖励");
                }
                
            }
        }
    }

    /// <summary>
    /// Handles the reward claim reply (209). Parameter 2 is the result code; for '0', parameter 3
    /// is the granted amount.
    /// </summary>
    private void GetConvertgMsg(ServerMsg p)
    {
        // The confirm button is hidden, so this tip closes only through the Timer coroutine
        // started at the end.
        TipsUI.Btn_TipsSure.SetActive(false);

        switch(p.str_Param[2])
        {
            case "0":
                {
                    int num = int.Parse(p.str_Param[3]);

                    // Under code '0', a zero or negative amount is shown as an error instead of
                    // being granted.
                    if(num > 0)
                    {
                        // The new total is built from the label, not sent by the server: label
                        // 1200 plus amount 300 sets str_MyCount to '1500', and AddMyCount then
                        // counts the label up to it.
                        GlobalClass.FiveClass.str_MyCount = FiveUI.Label_MyCount.text;
                        if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                            TipsUI.Label_Tips.text = "奖励领取成功，" + "\r\n" + "您已获得" + num + "点数";
                        else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                            TipsUI.Label_Tips.text = "獎勵領取成功，" + "\r\n" + "您已獲得" + num + "點數";
                        GlobalClass.FiveClass.str_MyCount = (int.Parse(GlobalClass.FiveClass.str_MyCount) + num).ToString();
                        StartCoroutine("AddMyCount");
                        // The button is disabled and relabelled as claimed, so it cannot send a
                        // second claim from this panel.
                        RanklingUI.Btn_Receive.GetComponent<UIButton>().isEnabled = false;

                        if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                            RanklingUI.Btn_Receive.transform.Find("Label_014").GetComponent<UILabel>().text = "已领取";
                        else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                            RanklingUI.Btn_Receive.transform.Find("Label_014").GetComponent<UILabel>().text = "已領取";
                    }
                    else
                    {
                        if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                            TipsUI.Label_Tips.text = "奖励领取有误";
                        else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                            TipsUI.Label_Tips.text = "獎勵領取有誤";
                    }
                    break;
                }
            case "1":
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                    TipsUI.Label_Tips.text = "奖励领取失败，" + "\r\n" + "您无法领取此奖励";
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                    TipsUI.Label_Tips.text = "獎勵領取失敗，" + "\r\n" + "您無法領取此獎勵";
                break;
            case "2":
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                    TipsUI.Label_Tips.text = "奖励领取失败，" + "\r\n" + "您已领取过奖励";
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                    TipsUI.Label_Tips.text = "獎勵領取失敗，" + "\r\n" + "您已領取過獎勵";
                break;
            // Unknown codes are appended to the message, so the code stays visible in the tip.
            default:
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                    TipsUI.Label_Tips.text = "未知错误" + p.str_Param[2];
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                    TipsUI.Label_Tips.text = "未知錯誤" + p.str_Param[2];
                break;
        }

        TipsUI.TipsPanel.SetActive(true);
        // The particle material drops to queue 3000 while the tip shows; Timer sets 3100 again
        // after two seconds.
        FiveUI.M_Win_Count.renderQueue = 3000;
        StartCoroutine(Timer(2.0f));
    }

    /// <summary>
    /// Updates the total bet shown per area (210). Parameter 2 is 'x,count;x,count;...', and only
    /// the second field of each pair is used. Pairs fill the areas by position, so the third pair
    /// writes area 2 whatever its first field says. A pair with a single field is skipped but still
    /// uses up its position.
    /// </summary>
    private void GetAllBetCountMsg(ServerMsg p)
    {
        string str = p.str_Param[2];
        string[] str2 = str.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
        int nLength = str2.Length;
        string[] strtmp;
        for (int i = 0; i < nLength; i++)
        {
            strtmp = str2[i].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            if(strtmp.Length > 1)
            {
                FiveUI.Label_AllCount[i].text = strtmp[1];
            }
        }
    }

    // 处理我的记录与历史记录消息
    public void MSGSCB(int mainID, string data)
    {
        // Shared handler for the JSON log and history replies. A ret of '0' shows info.desc in a
        // tip for three seconds and stops. Otherwise the key 'bets' (2501) or 'cards' (2500) picks
        // the table to rebuild, and a reply without its key changes nothing.
        JsonData jd = JsonMapper.ToObject(data);
        if (jd["ret"].ToString() == "0")
        {
            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 3f, 0, jd["info"]["desc"].ToString(), null, null, null);
            return;
        }
        debug.Log(data);
        if (mainID == 2501)
        {
            if (jd.Keys.Contains("bets"))
            {
                updateMylogTable(jd["bets"]);
            }
        }
        else if (mainID == 2500 && jd.Keys.Contains("cards"))
        {
            // The array is reversed before it is stored, so updateHistoryTable and the page
            // buttons index it in reversed server order.
            historyRecordArray = ReverseJsonArray(jd["cards"]);
            updateHistoryTable();
        }
    }

    // 倒序Json数组
    public static JsonData ReverseJsonArray(JsonData oriArray)
    {
        // Reverses in place by swapping mirrored pairs and returns the same object. With 5 items,
        // 5 / 2 = 2 swaps exchange 0 with 4 and 1 with 3, and index 2 stays; an empty or one-item
        // array comes back unchanged.
        JsonData temp;
        for (int i = 0; i < oriArray.Count / 2; i++)
        {
            temp = oriArray[i];
            oriArray[i] = oriArray[oriArray.Count - i - 1];
            oriArray[oriArray.Count - i - 1] = temp;
        }
        return oriArray;
    }

    // 更新我的记录表格
    private void updateMylogTable(JsonData data)
    {
        // Rebuilds the bet log: old rows are destroyed first, the Label_NoTips label shows only
        // for an empty array, and each record clones the hidden LogItem template under the table.
        if (MylogItemList != null)
        {
            foreach (GameObject go in MylogItemList)
            {
                Destroy(go);
            }
            MylogItemList.Clear();
        }

        if (data.Count > 0)
        {
            FiveUI.Label_NoTips_MyLog.gameObject.SetActive(false);
        }
        else
        {
            FiveUI.Label_NoTips_MyLog.gameObject.SetActive(true);
        }

        for (int i = 0; i < data.Count; i++)
        {
            GameObject logItem = (GameObject)Instantiate(FiveUI.Go_LogItem_MyLog.gameObject, Vector3.one, Quaternion.identity);
            MylogItemList.Add(logItem);
            logItem.transform.parent = FiveUI.Go_LogList_MyLog.transform;
            logItem.transform.localPosition = Vector3.zero;
            logItem.transform.localScale = Vector3.one;

            JsonData logData = data[i];
            // Bets are read in the fixed order Spade, Heart, Club, Diamond, Joker, which must
            // match the template's Card_Label1..5 and Mark1..5 children.
            int[] betCounts = new int[5];
            betCounts[0] = int.Parse(logData["Spade"].ToString());
            betCounts[1] = int.Parse(logData["Heart"].ToString());
            betCounts[2] = int.Parse(logData["Club"].ToString());
            betCounts[3] = int.Parse(logData["Diamond"].ToString());
            betCounts[4] = int.Parse(logData["Joker"].ToString());
            for (int j = 0; j < 5; j++)
            {
                int nOrder = j + 1;
                // ShownCardType is a 0-based area index, and only the mark numbered ShownCardType
                // + 1 is shown, so a value of 2 shows Mark3.
                int shownCardType = int.Parse(logData["ShownCardType"].ToString());
                if (j == shownCardType)
                {
                    logItem.transform.Find("Toggle/Mark" + nOrder).gameObject.SetActive(true);
                }
                else
                {
                    logItem.transform.Find("Toggle/Mark" + nOrder).gameObject.SetActive(false);
                }
                logItem.transform.Find("Card_Label" + nOrder).GetComponent<UILabel>().text = betCounts[j].ToString();
            }

            UILabel labResult = logItem.transform.Find("Label_Result").GetComponent<UILabel>();
            UILabel labTime = logItem.transform.Find("Label_Time").GetComponent<UILabel>();
            UILabel labDate = logItem.transform.Find("Label_Date").GetComponent<UILabel>();
            int awardMoney = int.Parse(logData["AwardMoney"].ToString());
            // The net result is the award minus all five bets: bets 100, 0, 50, 0, 0 with
            // AwardMoney 300 give '+150' in green, while zero or a loss shows in red with no plus
            // sign.
            int result = awardMoney - (betCounts[0] + betCounts[1] + betCounts[2] + betCounts[3] + betCounts[4]);
            if (result > 0)
            {
                labResult.text = "[00FF00]+" + result + "[-]";
            }
            else
            {
                labResult.text = "[FF0000]" + result + "[-]";
            }

            // InputTime must be 'date time' separated by one space, with the date parts separated
            // by '-'. The time part is shown unchanged, and the date label joins the second and
            // third date fields with '-'.
            string inputTime = logData["InputTime"].ToString();
            string[] dateTime = inputTime.Split(' ');
            string[] date = dateTime[0].Split('-');
            labTime.text = dateTime[1];
            labDate.text = date[1] + "-" + date[2];
            logItem.SetActive(true);
        }
        // repositionNow asks the UIGrid to lay out the new rows, and the panel opens only after
        // the table is filled.
        FiveUI.Go_LogList_MyLog.GetComponent<UIGrid>().repositionNow = true;
        FiveUI.Go_MyLogPanel.SetActive(true);
    }

    // 更新历史记录表格
    private void updateHistoryTable()
    {
        // Draws one page of 48 history cards in an 8-by-6 grid, plus each suit's share on that
        // page. recordCount leaves out as many entries as the live record list holds, and above
        // 144 the offset keeps the pages inside the last 144 counted entries.
        int recordCount = historyRecordArray.Count - GlobalClass.FiveClass.str_LotteryRecord_Group.Length;
        if (HistoryRecordList != null)
        {
            foreach (GameObject go in HistoryRecordList)
            {
                Destroy(go);
            }
            HistoryRecordList.Clear();
        }

        FiveUI.Label_CurrentPage_History.text = (currentRecodePage + 1).ToString();
        // The page total uses integer division, so 150 counted entries give '3' and 100 give '2'.
        FiveUI.Label_Pages_History.text = (recordCount / 48).ToString();
        int offset = 0;
        if (recordCount > 144)
        {
            offset = recordCount - 144;
        }

        string startTime = string.Empty;
        string endTime = string.Empty;
        int[] winCount = new int[5];
        for (int i = 0; i < 48; i++)
        {
            // Worked example: 200 cards with 20 live records give recordCount 180 and offset 36,
            // so page 0 reads indexes 132..179 and page 2 reads 36..83; indexes at or above
            // recordCount are not drawn.
            int index = (2 - currentRecodePage) * 48 + i + offset;
            // Each card value packs the suit in the bits above the low four and the number in the
            // low four bits, so 66 gives suit 4 and number 2.
            int color = int.Parse(historyRecordArray[index][0].ToString()) >> 4;
            int num = int.Parse(historyRecordArray[index][0].ToString()) & 15;
            winCount[color]++;

            // The grid position comes from the index: i = 13 gives row 1, column 5, placed at
            // (-270 + 5 * 77.5, 95 - 40) = (117.5, 55).
            int row = i / 8;
            int col = i % 8;
            Vector3 ve3 = new Vector3(-270f + col * 77.5f, 95 - row * 40, 0f);
            GameObject pockerLabel = (GameObject)Instantiate(FiveUI.Sprite_LotteryRecord.gameObject, Vector3.one, Quaternion.identity);
            HistoryRecordList.Add(pockerLabel);
            pockerLabel.transform.parent = FiveUI.Go_HistoryInfo.transform;
            // Suit 4 splits by number, with number 1 using sprite 4 and number 2 using sprite 5;
            // this matches the '5' remap applied when live records are parsed. Other suits use
            // their suit index.
            if (color == 4 && num == 1)
            {
                pockerLabel.GetComponent<UISprite>().spriteName = "Five_poker_4";
            }
            else if (color == 4 && num == 2)
            {
                pockerLabel.GetComponent<UISprite>().spriteName = "Five_poker_5";
            }
            else
            {
                pockerLabel.GetComponent<UISprite>().spriteName = "Five_poker_" + color;
            }
            pockerLabel.transform.localPosition = ve3;
            pockerLabel.transform.localScale = Vector3.one;

            // The time range comes from the page's first and last cards, keeping only hours and
            // minutes from their 'date time' text.
            if (i == 0)
            {
                string[] dateTime = historyRecordArray[index][1].ToString().Split(' ');
                string[] time = dateTime[1].Split(':');
                startTime = time[0] + ":" + time[1];
            }
            if (i == 47)
            {
                string[] dateTime = historyRecordArray[index][1].ToString().Split(' ');
                string[] time = dateTime[1].Split(':');
                endTime = time[0] + ":" + time[1];
            }
        }

        for (int i = 0; i < FiveUI.Label_WinCount_History.Length; i++)
        {
            // Each suit's share is taken over the 48 cards on the page, so 12 wins give 12 / 48 *
            // 100 = '25.0%'.
            FiveUI.Label_WinCount_History[i].text = (winCount[i] / 48f * 100f).ToString("F1") + "%";
        }
        FiveUI.Go_HistoryPanel.SetActive(true);
        FiveUI.Label_Time_History.text = startTime + "~" + endTime;
        UILabel labTurn = FiveUI.Go_HistoryPanel.transform.Find("Lable_Turn").GetComponent<UILabel>();
        labTurn.text = (currentRecodePage + 1).ToString();
    }

    #endregion

    #region 上传下载消息
    /// <summary>
    /// Builds a JSON reply locally and passes it to Response.OnExtensionResponse as if the server
    /// had sent it under MainID code. On success, info holds a user id. On failure, info holds
    /// reason type '10001' and a maintenance warning, set only for the two handled language values.
    /// </summary>
    private void SendMessage(bool succ, int code, string datakey, string datavalue)
    {
        JsonData data = new JsonData();
        data["code"] = code;
        data["ret"] = succ ? 1 : 0;
        data[datakey] = datavalue;
        if (succ)
        {
            JsonData info = new JsonData();
            info["userid"] = 256353;
            data["info"] = info;
        }
        else
        {
            JsonData info = new JsonData();
            info["reasonType"] = "10001";
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                info["desc"] = "服务器将于10分钟后进行维护，为避免您的游戏数据发送异常，请及时下线。";
            if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                info["desc"] = "服務器將于10分鍾後進行維護，為避免您的遊戲數據發送異常，請及時下線。";
            data["info"] = info;
        }
        string str = data.ToJson();
        debug.Log(str);
        Response.OnExtensionResponse(new SocketClass.MessageStruct()
        {
            MainID = code,
            Data = ComClass.StringToByte(str)
        });
    }
    #endregion

    #region 开奖记录初始化
    /// <summary>                           
    /// 初始化开奖记录UI
    /// </summary>
    private void UpdateLotteryInfo()
    {
        // 删除之前的开奖记录图片(服务器每次刷新全部开奖记录)
        if (LotteryRecordList != null)
        {
            foreach (GameObject go in LotteryRecordList)
            {
                Destroy(go);
            }
            LotteryRecordList.Clear();
        }

        #region New
        // 根据队列大小产生相应数量的图片
        Vector3 ve3 = new Vector3(-125f, 105f, 0f); // 初始化位置
        // Lays records out 8 per row from (-125, 105), 65 apart across and 31 down per row. With
        // 20 records, division is 2 and mod is 4: two full rows, then four sprites on a third row
        // at y = 43.
        int mod = GlobalClass.FiveClass.str_LotteryRecord_Group.Length % 8;
        int division = GlobalClass.FiveClass.str_LotteryRecord_Group.Length / 8;
        for (int i = 0; i < division; i++)
        {
            for (int j = 0; j < 8; j++)
            {
                ve3 = new Vector3(-125 + j * 65, 105 - i * 31, 0); // 偏移量：65
                GameObject pockerLabel = (GameObject)Instantiate(FiveUI.Sprite_LotteryRecord.gameObject, Vector3.one, Quaternion.identity);
                LotteryRecordList.Add(pockerLabel); // 加入list
                pockerLabel.transform.parent = FiveUI.Go_LotteryInfo.transform;
                // Sprite names come straight from the parsed suit strings, so a record remapped to
                // '5' uses Five_poker_5.
                pockerLabel.GetComponent<UISprite>().spriteName = "Five_poker_" + GlobalClass.FiveClass.str_LotteryRecord_Group[i * 8 + j];

                pockerLabel.transform.localPosition = ve3;
                pockerLabel.transform.localScale = Vector3.one;

                // In the result phase (first timer field '0') after the first initialisation, the
                // newest record is hidden so OpenLottery can reveal it. On first entry it stays
                // visible, because no reveal plays then.
                if (mod == 0 && i == division - 1 && j == 7 && GlobalClass.FiveClass.str_BetTime_Group[0] == "0" && !GlobalClass.FiveClass.isFirstInitSet)
                {
                    pockerLabel.SetActive(false);
                }
            }
        }

        for (int i = 0; i < mod; i++)
        {
            ve3 = new Vector3(-125 + i * 65, 105 - division * 31, 0);
            GameObject pockerLabel = (GameObject)Instantiate(FiveUI.Sprite_LotteryRecord.gameObject, Vector3.one, Quaternion.identity);
            LotteryRecordList.Add(pockerLabel);
            pockerLabel.GetComponent<UISprite>().spriteName = "Five_poker_" + GlobalClass.FiveClass.str_LotteryRecord_Group[division * 8 + i];
            pockerLabel.transform.parent = FiveUI.Go_LotteryInfo.transform;
            pockerLabel.transform.localPosition = ve3;
            pockerLabel.transform.localScale = Vector3.one;
            // Applies the same hiding rule when the newest record falls in the partial last row.
            if (i == mod - 1 && GlobalClass.FiveClass.str_BetTime_Group[0] == "0" && !GlobalClass.FiveClass.isFirstInitSet)
            {
                pockerLabel.SetActive(false);
            }
        }
        #endregion

        // 更新Label_Inning数据  
        UpdateLabel_Inning();
        // 右下Label喷火
        if (GlobalClass.FiveClass.str_LotteryPocker_Color != null && GlobalClass.FiveClass.str_LotteryPocker_Color != string.Empty)
        {
            // A known result suit places the poker border at that suit's bet label x and shows the
            // bet border. The reveal starts only after the first initialisation, so entering
            // during a result shows the static result from Five_InitSet instead.
            FiveUI.Go_Sprite_PokerBorder.SetActive(true);
            FiveUI.Go_Sprite_PokerBorder.transform.localPosition = new Vector3(FiveUI.Label_BetCount[int.Parse(GlobalClass.FiveClass.str_LotteryPocker_Color)].transform.localPosition.x, -150, 0);
            // 显示边框
            FiveUI.Go_Sprite_Border.SetActive(true);
            if (!GlobalClass.FiveClass.isFirstInitSet)
            {
                StartCoroutine("OpenLottery");
            }
        }

        // A non-zero second timer field restarts the countdown display; otherwise the running
        // countdown is left unchanged.
        if (GlobalClass.FiveClass.str_BetTime_Group[1] != "0")
        {
            TimeRestart(false);
        } 
    }

    /// <summary>
    /// 更新局数
    /// </summary>
    public void UpdateLabel_Inning()
    {
        // Fills the six inning labels with either raw counts or, when the popup shows the
        // probability item ('概率'), each count as a share of entry 0: a total of 200 and an entry
        // of 37 give '18.5%'. Entry 0 stays a count in both modes, and the popup's own number
        // shows '100%' or that total.
        if (GlobalClass.FiveClass.str_Inning_Group != null)
        {
            for (int i = 0; i < FiveUI.Label_Inning.Length; i++)
            {
                if (FiveUI.UIP_LnningControl.value == "概率")
                {
                    if (i == 0)
                    {
                        FiveUI.Label_Inning[i].text = GlobalClass.FiveClass.str_Inning_Group[i];
                    }
                    else
                    {
                        FiveUI.Label_Inning[i].text = (float.Parse(GlobalClass.FiveClass.str_Inning_Group[i]) / float.Parse(GlobalClass.FiveClass.str_Inning_Group[0]) * 100).ToString("F1") + "%";
                    }
                }
                else
                {
                    FiveUI.Label_Inning[i].text = GlobalClass.FiveClass.str_Inning_Group[i];
                }
            }
            if (FiveUI.UIP_LnningControl.value == "概率")
            {
                FiveUI.Label_UIP_LnningControlNum.text = "100%";
            }
            else
            {
                FiveUI.Label_UIP_LnningControlNum.text = GlobalClass.FiveClass.str_Inning_Group[0];
            }
        }
    }

    /// <summary>
    /// 重置倒计时与下注按钮状态
    /// </summary>
    private void TimeRestart(bool restart)
    {
        // Picks the phase from str_BetTime_Group[0]. '0' is the result phase: it counts down field
        // 1, enables bank and club, and turns the bet buttons off. Any other value is the betting
        // phase: it counts down field 0, reverses those button states and hides both result
        // borders.
        isRestart = restart;
        if (FiveUI.Go_WinInfo.activeSelf)
        {
            FiveUI.Go_WinInfo.SetActive(false);
        }

        if (GlobalClass.FiveClass.str_BetTime_Group[0] == "0")
        {
            // 开奖倒计时
            FiveUI.Label_Time.text = GlobalClass.FiveClass.str_BetTime_Group[1];
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                FiveUI.Sprite_Time.spriteName = "Five_time_jssj";
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                FiveUI.Sprite_Time.spriteName = "Five_time_jssj_1";
            FiveUI.Btn_MyBank.GetComponent<UIButton>().isEnabled = true;
            FiveUI.Btn_ClubDole.GetComponent<UIButton>().isEnabled = true;
            for (int i = FiveUI.Btn_bet.Length, j = 0; j < i; j++)
            {
                FiveUI.Btn_bet[j].GetComponent<UIButton>().isEnabled = false;
                FiveUI.Btn_bet[j].GetComponent<BoxCollider>().enabled = false;
            }
        }
        else
        {
            // 下注倒计时
            FiveUI.Label_Time.text = GlobalClass.FiveClass.str_BetTime_Group[0];
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                FiveUI.Sprite_Time.spriteName = "Five_time_xzsj";
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                FiveUI.Sprite_Time.spriteName = "Five_time_djs_1";
            FiveUI.Btn_MyBank.GetComponent<UIButton>().isEnabled = false;
            FiveUI.Btn_ClubDole.GetComponent<UIButton>().isEnabled = false;
            for (int i = FiveUI.Btn_bet.Length, j = 0; j < i; j++)
            {
                FiveUI.Btn_bet[j].GetComponent<UIButton>().isEnabled = true;
                FiveUI.Btn_bet[j].GetComponent<BoxCollider>().enabled = true;
            }
            FiveUI.Go_Sprite_Border.SetActive(false);
            FiveUI.Go_Sprite_PokerBorder.SetActive(false);
        }
        // Stopping before starting keeps a single Timeinfo chain; it works by name because
        // Timeinfo restarts itself by name, and StopCoroutine with a name stops every coroutine of
        // that name on this behaviour.
        StopCoroutine("Timeinfo");
        StartCoroutine("Timeinfo");
    }

    #endregion
    #region 界面按钮回调函数
    // 排行榜按钮
    void OnBtn_RankingClick(GameObject go)
    {
        // Opening the panel lowers both shared effect materials to queue 3000, then runs the tab
        // handler for the first toggle, which sends the one-time ranking request.
        FiveUI.M_Win_Count.renderQueue = 3000;
        FiveUI.M_Fire.renderQueue = 3000;
        RanklingUI.Go_RanklingPanel.SetActive(true);

        OnToggle_RanklistClick(RanklingUI.Toggle_Ranklist[0].gameObject);
    }
    // 返回
    void OnBtn_QuitFiveClick(GameObject go)
    {
        // Only sends the quit request (207); the scene change happens when the 207 reply is
        // handled in Update.
        JsonEvent.SendJsonMsg(207);
    }
    /// <summary>
    /// 商城按钮
    /// </summary>
    void OnBtn_PayClick(GameObject _go)
    {
        FiveUI.M_Win_Count.renderQueue = 3000;
        FiveUI.M_Fire.renderQueue = 3000;
    
        // The displayed points are copied into the hall score before the Lua shop panel opens with
        // argument 1; ShowVIPPanel passes 2 instead.
        GlobalClass.UserInfo.str_Hall_totalScore = FiveUI.Label_MyCount.text;
        Util.CallMethod("Panel_PropShop_Ctrl", "Awake", 1);
        GlobalClass.GameInfoForConfig.reChangeFromWhere = "3";
        StatisticalAnalysis.instance.UploadData(statisticalPoint.show_shop, new string[] { "3", "1" });
    }

    private void ShowVIPPanel()
    {
        FiveUI.M_Win_Count.renderQueue = 3000;
        FiveUI.M_Fire.renderQueue = 3000;

        GlobalClass.UserInfo.str_Hall_totalScore = FiveUI.Label_MyCount.text;
        Util.CallMethod("Panel_PropShop_Ctrl", "Awake", 2);
        GlobalClass.GameInfoForConfig.reChangeFromWhere = "3";
        StatisticalAnalysis.instance.UploadData(statisticalPoint.show_shop, new string[] { "3", "1" });
    }

    // 我的记录按钮
    void OnBtn_MyLogClick(GameObject _go)
    {
        // The reply goes through OnExtensionResponse to MSGSCB, which fills and opens the log
        // panel.
        JsonEvent.SendJsonMsg(2501);
        StatisticalAnalysis.instance.UploadData(statisticalPoint.wxhh_myrecord, new string[0]);
    }

    // 历史记录按钮(VIP才能使用)
    void OnBtn_HistoryClick(GameObject _go)
    {
        // Non-VIP players get a dialog in place of the history request; its confirm action opens
        // the shop's VIP page through ShowVIPPanel.
        if (GlobalClass.TaskClass.str_VIPStatus != "1")
        {
            UIMgr.GetInstance().StartWindow(new Intent(typeof(Win_Common)));
            Panel_DialogBox dialogBox = UIMgr.GetInstance().GetCurrentWindow().GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                dialogBox.SetTipsPanel(null, "VIP才能使用此功能,是否立即购买VIP?", 0, 2, new ArgCallback((obj) =>
                {
                    debug.Log("确定");
                    ShowVIPPanel();
                }), null, "取消", "购买", "确定", null, null);
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                dialogBox.SetTipsPanel(null, "VIP才能使用此功能,是否立即購買VIP?", 0, 2, new ArgCallback((obj) =>
                {
                    debug.Log("確定");
                    ShowVIPPanel();
                }), null, "取消", "購買", "確定", null, null);
            }
            return;
        }
        JsonEvent.SendJsonMsg(2500);
        StatisticalAnalysis.instance.UploadData(statisticalPoint.wxhh_histroyrecord, new string[0]);
    }

    void OnBtn_Close_MylogClick(GameObject _go)
    {
        FiveUI.Go_MyLogPanel.SetActive(false);
    }

    void OnBtn_Close_HistoryClick(GameObject _go)
    {
        FiveUI.Go_HistoryPanel.SetActive(false);
    }

    void OnBtn_FirstPage_HistoryClick(GameObject _go)
    {
        // Page 0 reads the highest index range of the window and page 2 the lowest; each redraw
        // reuses historyRecordArray without a new request.
        currentRecodePage = 0;
        updateHistoryTable();
    }

    void OnBtn_EndPage_HistoryClick(GameObject _go)
    {
        currentRecodePage = 2;
        updateHistoryTable();
    }
    void OnBtn_PageUp_HistoryClick(GameObject _go)
    {
        // Paging is clamped to 0..2, the three 48-card pages that fit in the 144-entry window.
        currentRecodePage--;
        if(currentRecodePage < 0)
        {
            currentRecodePage = 0;
        }
        updateHistoryTable();
    }

    void OnBtn_PageDown_HistoryClick(GameObject _go)
    {
        currentRecodePage++;
        if(currentRecodePage > 2){
            currentRecodePage = 2;
        }
        updateHistoryTable();
    }

    void OnBtn_HelpClick(GameObject _go)
    {
        FiveUI.M_Win_Count.renderQueue = 3000;
        FiveUI.M_Fire.renderQueue = 3000;
        FiveUI.Go_HelpPanel.SetActive(true);
    }
    // 帮助界面关闭按
    void OnBtn_CloseHelpClick(GameObject _go)
    {
        // Closing help restores queue 3100, the value FiveScene_InitUI sets.
        FiveUI.M_Win_Count.renderQueue = 3100;
        FiveUI.M_Fire.renderQueue = 3100;
        FiveUI.Go_HelpPanel.SetActive(false);
    }

    // 下注按钮
    void OnBtn_betClick(GameObject go)
    {
        // Matches the clicked object against the names Btn_bet0..4, so the loop index j is the
        // area sent to the server. Nothing is sent until a chip is picked, because BetID stays
        // null until OnToggle_CountClick sets it.
        for (int i = FiveUI.Btn_bet.Length, j = 0; j < i; j++)
        {
            if (go.name == "Btn_bet" + j && GlobalClass.FiveClass.str_BetID != null)
            {

                GameObject go1 = (GameObject)Instantiate(FiveUI.Go_AddCount, FiveUI.Go_AddCount.transform.localPosition, Quaternion.identity);
                go1.transform.parent = FiveUI.Go_FivePanel.transform;
                go1.transform.localScale = Vector3.one;
                // A floating '+amount' copy appears under area j at x = -40 + j * 90 (area 2 gives
                // 140) and is destroyed after two seconds, before the server confirms the bet.
                go1.transform.localPosition = new Vector3(-40 + j * 90f, -150, 0);
                go1.transform.Find("Label_AddCount").GetComponent<UILabel>().text = "+" + GlobalClass.FiveClass.str_BetCount;
                Destroy(go1, 2);
                JsonEvent.getInstance().SendJsonMsg("PokerID", "BetID", j.ToString(), GlobalClass.FiveClass.str_BetID, 203);
            }
        }
    }

    // 投入按钮
    void OnToggle_CountClick(GameObject go)
    {
        // Reads every toggle's state instead of the clicked one, so if several are on the highest
        // index wins. The chip index is also used as BetID and must line up with str_Count_Group.
        for (int i = FiveUI.Toggle_Count.Length, j = 0; j < i; j++)
        {
            if (FiveUI.Toggle_Count[j].value)
            {
                GlobalClass.FiveClass.str_BetCount = GlobalClass.FiveClass.str_Count_Group[j];
                GlobalClass.FiveClass.str_BetID = j.ToString();  // 筹码id(0,1,2...)与下注按钮id对应
            }
        }
    }
    // 为提示界面添加按钮回调方法
    void OnBtn_TipsSureClick(GameObject go)
    {
        // Checks run in priority order: a pending pay error only closes the tip, and maintenance
        // mode sends the quit request. After that, known payment texts close the tip, the purchase
        // prompt sends the pending purchase, and any other text returns the player to the login
        // scene.
        if (GlobalPanel.isPayError)
        {
            GlobalPanel.isPayError = false;
            TipsUI.TipsPanel.SetActive(false);
            return;
        }
        //如果游戏在维护
        if (GlobalClass.FiveClass.str_SystemMaintenance == "0")
        {
            OnBtn_QuitFiveClick(gameObject);
            return;
        }
        // The tip text itself acts as the state here, so changing any of these strings where they
        // are set changes which branch runs.
        if (TipsUI.Label_Tips.text == "订单支付成功！\r\n稍后到账！" || TipsUI.Label_Tips.text == "正在处理中.." || TipsUI.Label_Tips.text == "订单支付失败！" || TipsUI.Label_Tips.text == "用户中途取消！" || TipsUI.Label_Tips.text == "网络连接出错！" || TipsUI.Label_Tips.text == "訂單支付成功！\r\n稍後到賬！" || TipsUI.Label_Tips.text == "正在處理中.." || TipsUI.Label_Tips.text == "訂單支付失敗！" || TipsUI.Label_Tips.text == "用戶中途取消！" || TipsUI.Label_Tips.text == "網絡連接出錯！")
        {
            TipsUI.TipsPanel.SetActive(false);
            if (TipsUI.Label_Tips.text == "订单支付成功！\r\n稍后到账！" || TipsUI.Label_Tips.text == "訂單支付成功！\r\n稍後到賬！")
            {
                JsonEvent.SendJsonMsg(113);      // 兑换点数后更新点数
                JsonEvent.SendJsonMsg(158);      // 兑完点数后查询VIP状态，用来判断道具购买界面默认打开
            }
            return;
        }
        if (TipsUI.Label_Tips.text == "确定购买？" || TipsUI.Label_Tips.text == "確定購買？")
        {
            // isBuyScore is checked before isBuyVip, and the flag in use is cleared before the pay
            // call, so a second confirm does not send the purchase again.
            if (GlobalClass.GameClass.isBuyScore)
            {
                GlobalClass.GameClass.isBuyScore = false;
                SendMsgForWebService.SendPayAndroid(GlobalClass.GameClass.str_ScoreIDindex, GlobalClass.UserInfo.str_UserID, GlobalClass.UserInfo.str_lastUserAccount, 0, null);
            }
            else if (GlobalClass.GameClass.isBuyVip)
            {
                GlobalClass.GameClass.isBuyVip = false;
                SendMsgForWebService.SendPayAndroid(GlobalClass.TaskClass.str_VIPID, GlobalClass.UserInfo.str_UserID, GlobalClass.UserInfo.str_lastUserAccount, 0, null);
            }
            TipsUI.TipsPanel.SetActive(false);
        }
        else
        {
            // This fallback also handles the disconnect tip from TestConnection and the 10002
            // message.
            GlobalClass.LoginClass.isclearEdit = true;
            PluginsSDK.FailLevel("Five_Phone");
            Application.LoadLevel("1_Login");
            UIMgr.GetInstance().DestroyAllWindow();
            debug.Log("信息确定按钮");
        }
    }
    //成为VIP按钮
    private void OnBtn_BecomeVIPClick(GameObject _go)
    {
        // Opens the props panel on its VIP tab, then hides the tip panel and its extra buttons
        // through the close handler.
        PropsPanel.showGameProps = false;
        PropsPanel.PropsUI.Go_PropsPanel.SetActive(true);
        PropsPanel.PropsUI.Toggle_GameVIP.value = true;
        PropsPanel.OnToggle_GameVIPClick(gameObject);
        OnBtn_CloseTipsPanelClick(gameObject);
    }
    // 为关闭提示界面添加按钮回调方法
    void OnBtn_CloseTipsPanelClick(GameObject _go)
    {
        FiveUI.M_Win_Count.renderQueue = 3100;
        FiveUI.M_Fire.renderQueue = 3100;
        TipsUI.TipsPanel.SetActive(false);
        TipsUI.Btn_CloseTipsPanel.SetActive(false);
        TipsUI.Btn_BecomeVIP.SetActive(false);
    }
    // 点击奖励领取！(phone)
    void onReceiveClick(GameObject go)
    {
        // Sends the reward claim as message 209 with KEY '2'; GetConvertgMsg handles the reply.
        JsonEvent.getInstance().SendJsonMsg("KEY", "2", 209);
    }
    //排行榜关闭按钮
    void onCloseRanklistClick(GameObject go)
    {
        FiveUI.M_Win_Count.renderQueue = 3100;
        FiveUI.M_Fire.renderQueue = 3100;
        RanklingUI.Go_RanklingPanel.SetActive(false);
    }
    #endregion

    #region 协程
    // 跑马灯喷火协程
    IEnumerator PlayFireAnim()
    {
        // Waits two seconds, plays the fire animation, and one second later shows the announcement
        // background at a fixed spot; Update starts this only while that background is hidden.
        yield return new WaitForSeconds(2.0f);
        FiveUI.Go_Fire.GetComponent<Animation>().Play("Fire");
        yield return new WaitForSeconds(1.0f);
        FiveUI.Go_LoudSpeakerBg.transform.localPosition = new Vector3(99.0f, 221.0f, 0);
        FiveUI.Go_LoudSpeakerBg.SetActive(true);
    }
    // 等待喷火播放协程
    IEnumerator PlayLoudSpeaker()
    {
        // Scrolling starts 2.6 s after the first queued announcement, while PlayFireAnim shows the
        // background at 3 s.
        yield return new WaitForSeconds(2.6f);
        StartCoroutine("LoudSpeaker");
    }

    // 喇叭跑马灯协程
    IEnumerator LoudSpeaker()
    {
        // Moves the front announcement one step per frame and restarts itself by name. An
        // f_LoudSpeakerTime of 0 marks a fresh label, which is first placed at x = 340.
        yield return null;
        
        if (GlobalClass.FiveClass.f_LoudSpeakerTime == 0.0f)
        {
            GlobalClass.FiveClass.int_LoudSpeaker_x = 340;
            LoudSpeakerList_Five[0].transform.localPosition = new Vector3(340.0f, 162.0f);
        }

        GlobalClass.FiveClass.f_LoudSpeakerTime += Time.deltaTime;

        // Speed rule: 6 units per frame right of -76, 1 unit left of it, and no move at exactly
        // -76. A label starting at 340 reaches -74, where the window check below subtracts another
        // 6 and pauses 3 s. It then sits at -86 and crawls left one unit per frame.
        if (LoudSpeakerList_Five[0].transform.localPosition.x < -76.0f)
        {
            GlobalClass.FiveClass.int_LoudSpeaker_x--;
        }
        else if (LoudSpeakerList_Five[0].transform.localPosition.x > -76.0f)
        {
            GlobalClass.FiveClass.int_LoudSpeaker_x -= 6;
        }

        if (LoudSpeakerList_Five[0].transform.localPosition.x <= -71.0f)
        {
            if (LoudSpeakerList_Five[0].transform.localPosition.x >= -77.0f)
            {
                GlobalClass.FiveClass.int_LoudSpeaker_x -= 6;
                yield return new WaitForSeconds(3f);
            }
        }

        LoudSpeakerList_Five[0].transform.localPosition = new Vector3(GlobalClass.FiveClass.int_LoudSpeaker_x, 162.0f);

        // 消失
        if (LoudSpeakerList_Five[0].transform.localPosition.x < (-150 - LoudSpeakerList_Five[0].GetComponent<UILabel>().width))
        {
            // A label is removed once it is past -150 minus its width. Resetting f_LoudSpeakerTime
            // makes the next label start again from 340, and an empty list also hides the
            // background.
            Destroy(LoudSpeakerList_Five[0]);
            LoudSpeakerList_Five.Remove(LoudSpeakerList_Five[0]);
            if (LoudSpeakerList_Five.Count == 0)
            {
                FiveUI.Go_LoudSpeakerBg.SetActive(false);         
                GlobalClass.FiveClass.f_LoudSpeakerTime = 0;
            }
            else
            {
                GlobalClass.FiveClass.f_LoudSpeakerTime = 0;
            }
        }

        // The chain continues only while a front label exists right of -170 minus its width. With
        // an empty list it stops, and Update starts a new chain through PlayLoudSpeaker when the
        // next label becomes the only one.
        if (LoudSpeakerList_Five.Count != 0)
        {
            if (LoudSpeakerList_Five[0].transform.localPosition.x > (-170 - LoudSpeakerList_Five[0].GetComponent<UILabel>().width))
            {
                StartCoroutine("LoudSpeaker");
            }
        }
    }
    #endregion

    /// <summary>
    /// 为右边消息界面添加回调函数
    /// </summary>
    private void OnToggle_RanklistClick(GameObject _go)
    {
        // Ignores which tab was clicked and shows whichever toggle is on: all three lists are
        // hidden, then the active one is shown. Tab 0 fetches rankings once and stays disabled
        // until Toggle_RanklistClick re-enables every tab 0.8 s later; the claim button is shown
        // only on tab 1.
        for (int i = RanklingUI.Toggle_Ranklist.Length, j = 0; j < i; j++)
        {
            if (RanklingUI.Toggle_Ranklist[j].value)
            {
                for (int k = 0; k < 3; k++)
                {
                    RanklingUI.Label_MyRanklistInfo[k].SetActive(false);
                    RanklingUI.MyRanklistInfo[k].SetActive(false);
                    RanklingUI.Label_RanklistPanel[k].SetActive(false);
                }

                if (j == 0 && bGetRankingMsg)
                {
                    bGetRankingMsg = false;
                    JsonEvent.SendJsonMsg(208);
                    RanklingUI.Toggle_Ranklist[j].GetComponent<UIButton>().isEnabled = false;
                    Invoke("Toggle_RanklistClick", 0.8f);
                }

                RanklingUI.MyRanklistInfo[j].SetActive(true);
                RanklingUI.Label_MyRanklistInfo[j].SetActive(RanklingUI.bMyRankingInfo[j]);
                RanklingUI.Label_RanklistPanel[j].SetActive(true);
                RanklingUI.Btn_Receive.SetActive(false);
                if (j == 1)
                {
                    RanklingUI.Btn_Receive.SetActive(true);
                }
            }
        }
    }

    void Toggle_RanklistClick()
    {
        for (int i = 0; i < RanklingUI.Toggle_Ranklist.Length; i++)
        {
            RanklingUI.Toggle_Ranklist[i].GetComponent<UIButton>().isEnabled = true;
        }
    }

    void Awake()
    {
        fivepanelcontroller = this;
        // Order matters: FiveU_AddButtonEnvent binds handlers to the references that
        // FiveScene_InitUI stores, so the lookup must run first.
        FiveScene_InitUI();
        FiveU_AddButtonEnvent();

        UIMgr.GetInstance().DestroyAllWindow();
        Util.CallMethod("Panel_Hall_Ctrl", "openChat", null);
    }

    void Start()
    {
        // Removed again in OnDestroy; HandleEvent answers this event by sending the quit request.
        Singleton<EventMgr>.Instance.AddListener(this, "ExitGameByFangchenmi");

        TipsUI.Btn_CloseTipsPanel.SetActive(false);
        TipsUI.Btn_BecomeVIP.SetActive(false);

        FiveUI.Go_LoudSpeakerBg.SetActive(false);   // 关闭公告
        FiveUI.Go_NetDelay.SetActive(false);

        // While this is set, the 202 reply's UpdateLotteryInfo keeps the newest record visible and
        // starts no reveal; Five_InitSet clears it afterward.
        GlobalClass.FiveClass.isFirstInitSet = true;  // 表示第一次初始化倒计时、开奖记录

        // 初始化本局信息
        JsonEvent.SendJsonMsg(202);

        // 隐藏下注与开奖边框
        FiveUI.Go_Sprite_Border.SetActive(false);
        FiveUI.Go_Sprite_PokerBorder.SetActive(false);
        FiveUI.Go_WinInfo.SetActive(false);                // 开奖结果显示物体

        FiveUI.Go_WinInfo.GetComponent<PlayAudioForEnable>().playOnAwake = true;

        // Random.Range with ints excludes the upper bound, so one of Five_girl0..4 is picked.
        FiveUI.Sprite_LotteryResult.spriteName = "Five_girl" + Random.Range(0, 5);
        for (int i = 0; i < 2; i++) // 不显示开奖结果
        {
            FiveUI.Label_LotteryNum[i].gameObject.SetActive(false);
            FiveUI.Sprite_LotteryColor[i].gameObject.SetActive(false);
        }

        // Latency checks start after 3 s and repeat every 30 s; each one sends 175, and Update
        // times the reply.
        InvokeRepeating("NetDelay", 3, 30);

        // Only the first two ranking tabs are offered; the third toggle is hidden, though its
        // panel objects are still looked up.
        RanklingUI.Toggle_Ranklist[2].gameObject.SetActive(false);
        LanguageMgr.GetInstance().SetLabelValueInPanel(transform); 
    }

    /// <summary>
    /// 初始化ui
    /// </summary>
    void FiveScene_InitUI()
    {
        //找到FivePanel物体
        FiveUI.Go_FivePanel = GameObject.Find("FivePanel");
        // GameObject.Find returns only active objects, so these panels must be active in the scene
        // when Awake runs; they are looked up first and hidden afterward.
        FiveUI.Go_LoudSpeakerPanel = GameObject.Find("LoudSpeakerPanel");
        FiveUI.Go_LoudSpeakerPanel.transform.localPosition = new Vector3(0.0f, 60f, 0.0f);
        FiveUI.Go_HelpPanel = GameObject.Find("HelpPanel");
        FiveUI.Go_MyLogPanel = GameObject.Find("MyLogPanel");
        FiveUI.Go_HistoryPanel = GameObject.Find("HistoryPanel");
        TipsUI.TipsPanel = GameObject.Find("TipsPanel");
        RanklingUI.Go_RanklingPanel = GameObject.Find("RanklingPanel");
        // 面板归位
        FiveUI.Go_HelpPanel.SetActive(false);
        RanklingUI.Go_RanklingPanel.SetActive(false);
        TipsUI.TipsPanel.SetActive(false);

        FiveUI.Go_HistoryPanel.SetActive(false);
        FiveUI.Go_MyLogPanel.SetActive(false);

        // 实例化FivePanel下面的物体
        FiveUI.Btn_bet = new GameObject[5];
        FiveUI.Label_BetCount = new UILabel[5];
        FiveUI.Label_AllCount = new UILabel[5];
        FiveUI.Lb_Odds = new UILabel[5];

        FiveUI.Label_WinCount_History = new UILabel[5];
        for(int i=0;i<FiveUI.Label_WinCount_History.Length;i++)
        {
            int nOrder = i + 1;
            FiveUI.Label_WinCount_History[i] = FiveUI.Go_HistoryPanel.transform.Find("Card_Label" + nOrder).GetComponent<UILabel>();
        }

        // The five bet areas are found by index suffix, so the children must be named Btn_bet0..4
        // and so on; OnBtn_betClick relies on the same names.
        for (int i = FiveUI.Btn_bet.Length, j = 0; j < i; j++)
        {
            FiveUI.Btn_bet[j] = FiveUI.Go_FivePanel.transform.Find("Go_BetButton/Btn_bet" + j).gameObject;
            FiveUI.Label_BetCount[j] = FiveUI.Go_FivePanel.transform.Find("Go_BetCountLabel/Label_BetCount" + j).GetComponent<UILabel>();
            FiveUI.Label_AllCount[j] = FiveUI.Go_FivePanel.transform.Find("Go_AllCountLabel/Label_AllCount" + j).GetComponent<UILabel>();
            FiveUI.Lb_Odds[j] = FiveUI.Go_FivePanel.transform.Find("Go_Odds/Lb_Odds" + j).GetComponent<UILabel>();
        }

        FiveUI.Toggle_Count = new UIToggle[3];
        for (int i = FiveUI.Toggle_Count.Length, j = 0; j < i; j++)
        {
            FiveUI.Toggle_Count[j] = FiveUI.Go_FivePanel.transform.Find("Go_CountToggle/Toggle_Count" + j).GetComponent<UIToggle>(); ;
        }

        // Six inning labels; index 0 holds the total that the probability view divides by.
        FiveUI.Label_Inning = new UILabel[6];
        for (int i = FiveUI.Label_Inning.Length, j = 0; j < i; j++)
        {
            FiveUI.Label_Inning[j] = FiveUI.Go_FivePanel.transform.Find("Go_LabelInning/Label_Inning" + j).GetComponent<UILabel>();
        }

        FiveUI.Btn_Pay = FiveUI.Go_FivePanel.transform.Find("Btn_Pay").gameObject;
        FiveUI.Btn_Pay.SetActive(GlobalClass.SDKType.bShowShop);

        FiveUI.Btn_Help = FiveUI.Go_FivePanel.transform.Find("Btn_Help").gameObject;
        FiveUI.Btn_QuitFive = FiveUI.Go_FivePanel.transform.Find("Btn_QuitFive").gameObject;
        FiveUI.GO_NumBerAni = FiveUI.Go_FivePanel.transform.Find("number_animation").gameObject;
        FiveUI.GO_DiamondBoomAni = FiveUI.Go_FivePanel.transform.Find("BoomAni").gameObject;
        FiveUI.GO_DiamondBoomAni.SetActive(false);
        FiveUI.GO_NumBerAni.SetActive(false);
        // The popup is refilled with a count item and a probability item for the configured
        // language and starts on the count item; OnBtn_change switches between them.
        FiveUI.UIP_LnningControl = FiveUI.Go_FivePanel.transform.Find("UIP_LnningControl").GetComponent<UIPopupList>();
        FiveUI.UIP_LnningControlBtn = FiveUI.UIP_LnningControl.transform.FindChild("btn").gameObject;
        UIEventListener.Get(FiveUI.UIP_LnningControlBtn).onClick = OnBtn_change;
        FiveUI.Label_UIP_LnningControlNum = FiveUI.UIP_LnningControl.transform.Find("LabelNum").GetComponent<UILabel>();
        FiveUI.UIP_LnningControl.Clear();
        if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
        {
            FiveUI.UIP_LnningControl.AddItem("局数");
            FiveUI.UIP_LnningControl.AddItem("概率");
        }
        else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
        {
            FiveUI.UIP_LnningControl.AddItem("局數");
            FiveUI.UIP_LnningControl.AddItem("概率");
        }
        FiveUI.UIP_LnningControl.value = FiveUI.UIP_LnningControl.items[0];

        FiveUI.Btn_Ranking = FiveUI.Go_FivePanel.transform.Find("Btn_Ranking").gameObject;
        FiveUI.Sprite_LotteryRecord = FiveUI.Go_FivePanel.transform.Find("Sprite_LotteryRecord").GetComponent<UISprite>();
        FiveUI.Go_Sprite_Border = FiveUI.Go_FivePanel.transform.Find("Sprite_Border").gameObject;
        FiveUI.Go_Sprite_PokerBorder = FiveUI.Go_FivePanel.transform.Find("Sprite_PokerBorder").gameObject;
        FiveUI.Go_LotteryInfo = FiveUI.Go_FivePanel.transform.Find("Go_LotteryInfo").gameObject;
        FiveUI.Sprite_Time = FiveUI.Go_FivePanel.transform.Find("Go_Time/Sprite_Time").GetComponent<UISprite>();
        FiveUI.Label_Time = FiveUI.Go_FivePanel.transform.Find("Go_Time/Label_Time").GetComponent<UILabel>();
        FiveUI.Label_MyCount = FiveUI.Go_FivePanel.transform.Find("Label_MyCount").GetComponent<UILabel>();
        FiveUI.Go_WinInfo = FiveUI.Go_FivePanel.transform.Find("Go_WinInfo").gameObject;
        FiveUI.Label_WinCount = FiveUI.Go_WinInfo.transform.Find("Label_WinCount").GetComponent<UILabel>();

        FiveUI.Go_LoudSpeakerBg = FiveUI.Go_FivePanel.transform.Find("Go_LoudSpeakerBg").gameObject;    // 公告
        FiveUI.Go_Fire = FiveUI.Go_FivePanel.transform.Find("Go_Fire").gameObject;	// 火焰

        // sharedMaterial is the material asset itself, so queue changes here and in the click
        // handlers affect every renderer that shares it.
        FiveUI.M_Fire = FiveUI.Go_Fire.GetComponent<Renderer>().sharedMaterial;
        FiveUI.M_Fire.renderQueue = 3100;

        FiveUI.Sprite_LotteryResult = FiveUI.Go_FivePanel.transform.Find("Sprite_LotteryResult").GetComponent<UISprite>();  // 开奖牌
        FiveUI.Audio_LotteryResult = Resources.Load("MusicPrefabs/Restart") as AudioClip;

        FiveUI.Label_LotteryNum = new UILabel[2];
        FiveUI.Sprite_LotteryColor = new UISprite[2];
        for (int i = 0; i < 2; i++)
        {
            FiveUI.Label_LotteryNum[i] = FiveUI.Sprite_LotteryResult.transform.Find("Label_LotteryNum" + i).GetComponent<UILabel>();
            FiveUI.Sprite_LotteryColor[i] = FiveUI.Sprite_LotteryResult.transform.Find("Sprite_LotteryColor" + i).GetComponent<UISprite>();
        }

        FiveUI.Go_Win_Count = FiveUI.Go_FivePanel.transform.Find("Win_Count").gameObject;
        // Emission starts off; Emit_Play turns it on briefly when a win arrives.
        FiveUI.Pe_Win_Count = FiveUI.Go_Win_Count.GetComponent<ParticleEmitter>();          // 获得粒子特效
        FiveUI.M_Win_Count = FiveUI.Go_Win_Count.GetComponent<Renderer>().sharedMaterial;   // 用于修改renderQueue
        FiveUI.Go_AddCount = FiveUI.Go_FivePanel.transform.Find("Go_AddCount").gameObject;

        FiveUI.M_Win_Count.renderQueue = 3100;                 // 粒子特效渲染深度
        FiveUI.Pe_Win_Count.emit = false;         // 游戏开始停止粒子发射

        FiveUI.Go_NetDelay = GameObject.Find("NetDelayPanel/Go_NetDelay").gameObject;
        FiveUI.Go_Poker_Color = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            FiveUI.Go_Poker_Color[i] = FiveUI.Sprite_LotteryResult.transform.Find("Pocker_Color/Poker_Color" + i).gameObject;
            // All five suit models start hidden; OpenLottery shows only the winning one.
            FiveUI.Go_Poker_Color[i].SetActive(false);
        }
       
        FiveUI.Label_LoudSpeaker = FiveUI.Go_LoudSpeakerPanel.transform.Find("Label_LoudSpeaker").GetComponent<UILabel>();

        FiveUI.Btn_CloseHelp = FiveUI.Go_HelpPanel.transform.Find("Btn_CloseHelp").gameObject;

        TipsUI.Label_Tips = TipsUI.TipsPanel.transform.Find("Label_Tips").GetComponent<UILabel>();
        TipsUI.Btn_TipsSure = TipsUI.TipsPanel.transform.Find("Btn_TipsSure").gameObject;
        TipsUI.Btn_BecomeVIP = TipsUI.TipsPanel.transform.Find("Btn_BecomeVIP").gameObject;
        TipsUI.Btn_CloseTipsPanel = TipsUI.TipsPanel.transform.Find("Btn_CloseTipsPanel").gameObject;

        RanklingUI.Btn_CloseRanklist = RanklingUI.Go_RanklingPanel.transform.Find("Btn_CloseRanklist").gameObject;
        RanklingUI.Btn_Receive = RanklingUI.Go_RanklingPanel.transform.Find("Btn_Receive").gameObject;
        // The claim button starts disabled; in this class only GetRankingMsg enables it.
        RanklingUI.Btn_Receive.GetComponent<UIButton>().isEnabled = false;

        int nCount = 3; // 金币、流水、财富
        RanklingUI.Label_RanklistPanel = new GameObject[nCount];
        RanklingUI.Label_MyRanklistInfo = new GameObject[nCount];
        RanklingUI.Toggle_Ranklist = new UIToggle[nCount];
        RanklingUI.MyRanklistInfo = new GameObject[nCount];
        RanklingUI.Gr_MyRanklistInfo = new Transform[nCount];
        RanklingUI.Go_RanklistInfo = new GameObject[nCount];          // 排行信息条目UI
        RanklingUI.bMyRankingInfo = new bool[nCount];
        Transform Toggle23 = RanklingUI.Go_RanklingPanel.transform.Find("Toggle23");
        for (int i = 0; i < nCount; i++)
        {
            RanklingUI.Label_RanklistPanel[i] = RanklingUI.Go_RanklingPanel.transform.Find("Label_RanklistPanel" + i).gameObject;
            RanklingUI.Label_MyRanklistInfo[i] = RanklingUI.Go_RanklingPanel.transform.Find("Label_MyRanklistInfo" + i).gameObject;
            RanklingUI.MyRanklistInfo[i] = RanklingUI.Go_RanklingPanel.transform.Find("RanklistPanel" + i).gameObject;
            RanklingUI.Gr_MyRanklistInfo[i] = RanklingUI.MyRanklistInfo[i].transform.Find("Grid");
            RanklingUI.Go_RanklistInfo[i] = RanklingUI.Go_RanklingPanel.transform.Find("RanklistInfo" + i).gameObject;
            RanklingUI.Toggle_Ranklist[i] = Toggle23.Find("Toggle_Ranklist" + i).GetComponent<UIToggle>();
            RanklingUI.bMyRankingInfo[i] = true;
        }

        FiveUI.Btn_MyBank = FiveUI.Go_FivePanel.transform.Find("Btn_MyBank").gameObject;
        FiveUI.Btn_MyBank.SetActive(GlobalClass.SDKType.bShowBank2);
        FiveUI.Btn_ClubDole = FiveUI.Go_FivePanel.transform.Find("Btn_ClubDole").gameObject;
        FiveUI.Btn_ClubDole.SetActive(GlobalClass.SDKType.bShowClub2);
        FiveUI.Btn_MyLog = FiveUI.Go_FivePanel.transform.Find("Btn_MyLog").gameObject;
        FiveUI.Btn_History = FiveUI.Go_FivePanel.transform.Find("Btn_History").gameObject;

        FiveUI.Btn_Close_Mylog = FiveUI.Go_MyLogPanel.transform.Find("Btn_Close").gameObject;
        FiveUI.Btn_Close_History = FiveUI.Go_HistoryPanel.transform.Find("Btn_Close").gameObject;

        FiveUI.Btn_FirstPage_History = FiveUI.Go_HistoryPanel.transform.Find("Btn_FirstPage").gameObject;
        FiveUI.Btn_EndPage_History = FiveUI.Go_HistoryPanel.transform.Find("Btn_EndPage").gameObject;
        FiveUI.Btn_PageUp_History = FiveUI.Go_HistoryPanel.transform.Find("Btn_PageUp").gameObject;
        FiveUI.Btn_PageDown_History = FiveUI.Go_HistoryPanel.transform.Find("Btn_PageDown").gameObject;

        FiveUI.Go_HistoryInfo =FiveUI.Go_HistoryPanel.transform.Find("Go_HistoryInfo").gameObject;
        FiveUI.Label_Pages_History = FiveUI.Go_HistoryPanel.transform.Find("Label_Pages").GetComponent<UILabel>();
        FiveUI.Label_Time_History = FiveUI.Go_HistoryPanel.transform.Find("Label_Time").GetComponent<UILabel>();
        FiveUI.Label_CurrentPage_History = FiveUI.Go_HistoryPanel.transform.Find("Label_CurrentPage").GetComponent<UILabel>();

        FiveUI.Go_LogList_MyLog = FiveUI.Go_MyLogPanel.transform.Find("LogList/Table").gameObject;
        FiveUI.Go_LogItem_MyLog = FiveUI.Go_MyLogPanel.transform.Find("LogList/Table/LogItem").gameObject;
        FiveUI.Label_NoTips_MyLog = FiveUI.Go_MyLogPanel.transform.Find("Label_NoTips").gameObject.GetComponent<UILabel>();
        // The template row is hidden, so updateMylogTable activates each clone itself.
        FiveUI.Go_LogItem_MyLog.SetActive(false);

        Btn_Custom = FiveUI.Go_FivePanel.transform.FindChild("Btn_ContactService").gameObject;
        BtnCustomUrl = FiveUI.Go_FivePanel.transform.FindChild("Btn_ContactService/Label_Url").gameObject;
        Label_Custom = FiveUI.Go_FivePanel.transform.FindChild("Label_Custom").GetComponent<UILabel>();
        Label_Custom.text = GlobalClass.GameInfoForConfig.QQ;
        // Only one of the service button and the configured contact label is visible, chosen by
        // bShowCustomService.
        Btn_Custom.SetActive(GlobalClass.SDKType.bShowCustomService);
        Label_Custom.gameObject.SetActive(!GlobalClass.SDKType.bShowCustomService);
        UIEventListener.Get(Btn_Custom).onClick = (go) =>
        {
            SDKManager.callKeFu("", "", "");
        };
        // The address text depends on language and skin style; the click handler below parses it
        // back out, so the text must keep a colon before the address.
        if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
        {
            if (SkinConfig.getInstance().skinStyle == SkinConfig.SkinStyle.手心)
            {
                BtnCustomUrl.GetComponent<UILabel>().text = "[u]官网:site-one.example";
            }
            else
            {
                BtnCustomUrl.GetComponent<UILabel>().text = "[u]官网:www.site-two.example";
            }
        }
        else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
        {
            if (SkinConfig.getInstance().skinStyle == SkinConfig.SkinStyle.手心)
            {
                BtnCustomUrl.GetComponent<UILabel>().text = "[u]官網:site-one.example";
            }
            else
            {
                BtnCustomUrl.GetComponent<UILabel>().text = "[u]官網:www.site-two.example";
            }
            
        }

        UIEventListener.Get(BtnCustomUrl).onClick = (go) =>
        {
            UILabel urllabel = go.GetComponent<UILabel>();
            int index = urllabel.text.IndexOfAny(new char[] { '：', ':' });
            string str = urllabel.text.Substring(index + 1);
            if (str.Substring(0, 4) != "http")
                str = "http://" + str;
            Application.OpenURL(str);
        };
    }

    void OnBtn_change(GameObject _go)
    {
        // Switches the popup between its two items; any other item count is only logged.
        if (FiveUI.UIP_LnningControl.items.Count != 2)
        {
            debug.LogError("下拉的必须是两项才好切换");
        }
        else if (FiveUI.UIP_LnningControl.value == FiveUI.UIP_LnningControl.items[0])
        {
           FiveUI.UIP_LnningControl.value= FiveUI.UIP_LnningControl.items[1];
        }
        else
        {
            FiveUI.UIP_LnningControl.value = FiveUI.UIP_LnningControl.items[0];
     
        }
    }

    public void FiveU_AddButtonEnvent()
    {
        UIEventListener.Get(FiveUI.Btn_Pay).onClick = OnBtn_PayClick;
        UIEventListener.Get(FiveUI.Btn_QuitFive).onClick = OnBtn_QuitFiveClick;
        UIEventListener.Get(FiveUI.Btn_Ranking).onClick = OnBtn_RankingClick;
        UIEventListener.Get(FiveUI.Btn_Help).onClick = OnBtn_HelpClick;

        //新版UI
        UIEventListener.Get(FiveUI.Btn_CloseHelp).onClick = OnBtn_CloseHelpClick;
        UIEventListener.Get(FiveUI.Btn_MyLog).onClick = OnBtn_MyLogClick;
        UIEventListener.Get(FiveUI.Btn_History).onClick = OnBtn_HistoryClick;
        UIEventListener.Get(FiveUI.Btn_Close_Mylog).onClick = OnBtn_Close_MylogClick;
        UIEventListener.Get(FiveUI.Btn_Close_History).onClick = OnBtn_Close_HistoryClick;
        UIEventListener.Get(FiveUI.Btn_FirstPage_History).onClick = OnBtn_FirstPage_HistoryClick;
        UIEventListener.Get(FiveUI.Btn_EndPage_History).onClick = OnBtn_EndPage_HistoryClick;
        UIEventListener.Get(FiveUI.Btn_PageUp_History).onClick = OnBtn_PageUp_HistoryClick;
        UIEventListener.Get(FiveUI.Btn_PageDown_History).onClick = OnBtn_PageDown_HistoryClick;
        UIEventListener.Get(FiveUI.Go_LoudSpeakerBg).onClick = OnLoudSpeakerBgClick;


        // 为右边的信息界面添加回调方法
        for (int i = 3, j = 0; j < i; j++)
        {
            // The three ranking toggles are bound with a fixed count, matching the three created
            // in FiveScene_InitUI.
            UIEventListener.Get(RanklingUI.Toggle_Ranklist[j].gameObject).onClick = OnToggle_RanklistClick;
        }

        for (int i = FiveUI.Btn_bet.Length, j = 0; j < i; j++)
        {
            UIEventListener.Get(FiveUI.Btn_bet[j]).onClick = OnBtn_betClick;
        }

        // 投入按钮
        for (int i = FiveUI.Toggle_Count.Length, j = 0; j < i; j++)
        {
            UIEventListener.Get(FiveUI.Toggle_Count[j].gameObject).onClick = OnToggle_CountClick;
        }

        // 为提示界面里加入回调方法
        UIEventListener.Get(TipsUI.Btn_TipsSure).onClick = OnBtn_TipsSureClick;
        UIEventListener.Get(TipsUI.Btn_BecomeVIP).onClick = OnBtn_BecomeVIPClick;
        UIEventListener.Get(TipsUI.Btn_CloseTipsPanel).onClick = OnBtn_CloseTipsPanelClick;
        UIEventListener.Get(RanklingUI.Btn_CloseRanklist).onClick = onCloseRanklistClick;
        // 为排行榜奖励领取按钮绑定事件
        UIEventListener.Get(RanklingUI.Btn_Receive).onClick = onReceiveClick;

        // Opens the Lua bank panel with argument 2.
        UIEventListener.Get(FiveUI.Btn_MyBank).onClick = (go) =>
        {
            Util.CallMethod("Panel_Bank_Ctrl", "Awake", 2);
        };

        UIEventListener.Get(FiveUI.Btn_ClubDole).onClick = (go) =>
        {
            debug.Log("Btn_ClubDole click!");
            // A club message ret of zero or less means the player is in no guild: a tip offers to
            // open the club and the dole panel stays closed. Otherwise that panel gets the
            // displayed points text.
            if (int.Parse(GlobalClass.ClubClass.str_ClubMsgRet) <= 0)
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                    TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 100, 2, "加入公会后才能使用此功能", new CallBack(EnumUtility.OPenClub), "加入公会", "暂不加入");
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                    TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 100, 2, "加入公會後才能使用此功能", new CallBack(EnumUtility.OPenClub), "加入公會", "暫不加入");
                return;
            }
            string str_Score = FiveUI.Label_MyCount.text;            
            Util.CallMethod("Panel_ClubDole_Ctrl", "Awake", str_Score);
        };
    }

    void Five_InitSet()
    {
        // Runs for each 202 reply while isFirstInitSet is still true, so UpdateLotteryInfo shows
        // every record and starts no reveal.
        UpdateLotteryInfo();
        FiveUI.Label_MyCount.text = GlobalClass.FiveClass.str_MyCount;

        // Selects the first chip, so BetID and BetCount are set before any bet click.
        OnToggle_CountClick(FiveUI.Toggle_Count[0].gameObject);
        FiveUI.Toggle_Count[0].value = true;
        // Entering during the result phase draws the result statically: losing areas turn grey
        // unless the result is suit 4, and the number and suit sprites are set as OpenLottery
        // leaves them.
        if (GlobalClass.FiveClass.str_BetTime_Group[0] == "0")
        {
            FiveUI.Sprite_LotteryResult.spriteName = "Five_poker_bg3";
            for (int i = 0; i < 5; i++)  // 判断下注区是否变色
            {
                if (i != int.Parse(GlobalClass.FiveClass.str_LotteryPocker_Color) && GlobalClass.FiveClass.str_LotteryPocker_Color != "4")
                {
                    FiveUI.Label_BetCount[i].color = new Color(0.3f, 0.3f, 0.3f);
                }
            }
            for (int i = 0; i < 2; i++)
            {
                FiveUI.Label_LotteryNum[i].text = GlobalClass.FiveClass.str_LotteryNum;   // 开奖牌数字

                // Suit 4 picks its sprite by number: number '2' gives Five_poker_5 and number '1'
                // gives Five_poker_4.
                if (GlobalClass.FiveClass.str_LotteryPocker_Color == "4" && GlobalClass.FiveClass.str_LotteryNum == "2")
                {
                    FiveUI.Sprite_LotteryColor[i].spriteName = "Five_poker_" + (int.Parse(GlobalClass.FiveClass.str_LotteryPocker_Color) + 1);   // 大小王的开奖信息
                }
                else if (GlobalClass.FiveClass.str_LotteryPocker_Color == "4" && GlobalClass.FiveClass.str_LotteryNum == "1")
                {
                    FiveUI.Sprite_LotteryColor[i].spriteName = "Five_poker_" + int.Parse(GlobalClass.FiveClass.str_LotteryPocker_Color);   // 大小王的开奖信息
                }
                else
                {
                    FiveUI.Sprite_LotteryColor[i].spriteName = "Five_poker_" + GlobalClass.FiveClass.str_LotteryPocker_Color;  // 开奖牌花色
                }
                FiveUI.Label_LotteryNum[i].gameObject.SetActive(true);
                FiveUI.Sprite_LotteryColor[i].gameObject.SetActive(true);                       // 开奖牌花色显示

                // The number colour follows the suit: 0 and 2 black, 1 and 3 dark red, while suit
                // 4 hides the number.
                if (GlobalClass.FiveClass.str_LotteryPocker_Color == "0" || GlobalClass.FiveClass.str_LotteryPocker_Color == "2")  // 结果颜色变化
                {
                    FiveUI.Label_LotteryNum[i].color = Color.black;
                }
                else if (GlobalClass.FiveClass.str_LotteryPocker_Color == "1" || GlobalClass.FiveClass.str_LotteryPocker_Color == "3")
                {
                    FiveUI.Label_LotteryNum[i].color = new Color32(135, 0, 0, 255);
                }
                else
                {
                    FiveUI.Label_LotteryNum[i].gameObject.SetActive(false);
                }
            }
        }

        GlobalClass.FiveClass.isFirstInitSet = false;  // 表示房间内第一次初始化结束
    }

    #region 服务端处理相关(Coroutine)

    //----------------------服务端处理相关(Coroutine)----------------------

    // 倒计时
    IEnumerator Timeinfo()
    {
        // Ticks once per second by parsing the label, so Label_Time must hold an integer. It
        // chains by starting itself, and when the label reaches '0' it stops every Timeinfo,
        // including the one just started.
        yield return new WaitForSeconds(1.0f);
        FiveUI.Label_Time.text = (int.Parse(FiveUI.Label_Time.text) - 1).ToString();
        StartCoroutine("Timeinfo");
        if (FiveUI.Label_Time.text == "0")
        {
            // 关闭Timeinfo协程
            StopCoroutine("Timeinfo");
            // 改变下注按钮状态
            if (FiveUI.Btn_bet[0].GetComponent<UIButton>().isEnabled)
            {
                // Reached only when the first bet button is still on, that is, when the betting
                // countdown ends.
                for (int i = FiveUI.Btn_bet.Length, j = 0; j < i; j++)
                {
                    FiveUI.Btn_bet[j].GetComponent<UIButton>().isEnabled = false;
                    FiveUI.Btn_bet[j].GetComponent<BoxCollider>().enabled = false;//点击下注区域变色
                }
            }
        }

        // With three seconds left in the betting phase, the number countdown animation plays.
        if(FiveUI.Label_Time.text == "3" && GlobalClass.FiveClass.str_BetTime_Group[0] != "0")
        {
            StartCoroutine("StarNumAni");
        }
    }

    IEnumerator StarNumAni()
    {
        // Shows the number animation at a fixed spot, keeping its z, for 3 s, then hides it.
        var ori = FiveUI.GO_NumBerAni.transform.localPosition;
        FiveUI.GO_NumBerAni.transform.localPosition = new Vector3(-290, 40, ori.z); 
        FiveUI.GO_NumBerAni.SetActive(true);

        FiveUI.GO_NumBerAni.GetComponent<Animation>().Play("number_animation2");
        yield return new WaitForSeconds(3f);
        FiveUI.GO_NumBerAni.SetActive(false);
    }

    // 开奖
    IEnumerator OpenLottery()
    {
        // Reveals a result: it flips the card with a sound, shows the winning suit model and fills
        // the number and suit sprites. It then flies the model toward the newest record slot and
        // shows the hidden record with a burst and a fade-in.
        FiveUI.Sprite_LotteryResult.GetComponent<Animation>().Play("OpenLottery");
        NGUITools.PlaySound(Resources.Load("MusicPrefabs/Open") as AudioClip);

        // The clip variable ends up pointing at PockerAnim itself, so the curves set below change
        // that clip for later reveals too.
        AnimationClip _anim = new AnimationClip();
        _anim = PockerAnim;

        Vector3 _ve3 = new Vector3(-165f, 76f, 0f); // 初始化位置           
        // The flight target is the newest record's grid slot, mirrored to negative x, from (-165,
        // 76). 20 records (division 2, mod 4) give (-165 - 3 * 65, 76 - 2 * 31) = (-360, 14), and
        // 16 records give (-620, 45).
        int _mod = LotteryRecordList.Count % 8;
        int _division = LotteryRecordList.Count / 8;
        for (int i = 0; i < _division; i++)
        {
            for (int j = 0; j < 8; j++)
            {
                if (i == _division - 1 && j == 7 && _mod == 0)
                {
                    _ve3 = new Vector3(-165 - j * 65, 76 - i * 31, 0);
                }
            }
        }
        for (int i = 0; i < _mod; i++)
        {
            if (i == _mod - 1)
            {
                _ve3 = new Vector3(-165 - i * 65, 76 - _division *  31, 0);
            }
        }

        // Linear curves move the model from the origin to the target over one second.
        AnimationCurve PockerAnimCure_x = AnimationCurve.Linear(0, 0, 1, _ve3.x);
        AnimationCurve PockerAnimCure_y = AnimationCurve.Linear(0, 0, 1, _ve3.y);
        AnimationCurve PockerAnimCure_z = AnimationCurve.Linear(0, 0, 1, 0f);
        _anim.SetCurve("", typeof(Transform), "localPosition.x", PockerAnimCure_x);
        _anim.SetCurve("", typeof(Transform), "localPosition.y", PockerAnimCure_y);
        _anim.SetCurve("", typeof(Transform), "localPosition.z", PockerAnimCure_z);
                
        for(int i=0;i<5;i++)
        {
            if (FiveUI.Go_Poker_Color[i].activeSelf)
            {
                debug.LogWarning("这里有没隐藏");
                FiveUI.Go_Poker_Color[i].SetActive(false);
            }
        }


        // The stored suit indexes the five suit models, and only the winner is shown.
        FiveUI.Go_Poker_Color[int.Parse(GlobalClass.FiveClass.str_LotteryPocker_Color)].SetActive(true);

        yield return new WaitForSeconds(0.3f);

        for (int i = 0; i < 2; i++)
        {
            FiveUI.Label_LotteryNum[i].text = GlobalClass.FiveClass.str_LotteryNum;   // 开奖牌数字
            if (GlobalClass.FiveClass.str_LotteryPocker_Color == "4" && GlobalClass.FiveClass.str_LotteryNum == "2")
            {
                FiveUI.Sprite_LotteryColor[i].spriteName = "Five_poker_" + (int.Parse(GlobalClass.FiveClass.str_LotteryPocker_Color) + 1);   // 大小王的开奖信息
                // For suit 4 the model's material colours depend on the number; .material gives
                // the renderer its own instance, so the shared asset is left unchanged.
                FiveUI.Go_Poker_Color[4].GetComponent<Renderer>().material.color = new Color(0.8f, 0.8f, 0.8f);
                FiveUI.Go_Poker_Color[4].GetComponent<Renderer>().material.SetColor("_ReflectColor", new Color(0.2f, 0.2f, 0.2f));
                FiveUI.Go_Poker_Color[4].GetComponent<Renderer>().material.SetColor("_SpecColor", new Color(0.9f, 0.9f, 0.9f));
            }
            else if (GlobalClass.FiveClass.str_LotteryPocker_Color == "4" && GlobalClass.FiveClass.str_LotteryNum == "1")
            {
                FiveUI.Sprite_LotteryColor[i].spriteName = "Five_poker_" + int.Parse(GlobalClass.FiveClass.str_LotteryPocker_Color);   // 大小王的开奖信息
                FiveUI.Go_Poker_Color[4].GetComponent<Renderer>().material.color = new Color(0.53f, 0.2f, 0f);
                FiveUI.Go_Poker_Color[4].GetComponent<Renderer>().material.SetColor("_ReflectColor", new Color(1, 0.9f, 0f));
                FiveUI.Go_Poker_Color[4].GetComponent<Renderer>().material.SetColor("_SpecColor", new Color(1, 0.5f, 0f));
            }
            else
            {
                FiveUI.Sprite_LotteryColor[i].spriteName = "Five_poker_" + GlobalClass.FiveClass.str_LotteryPocker_Color;  // 开奖牌花色
            }

            FiveUI.Label_LotteryNum[i].gameObject.SetActive(true);
            FiveUI.Sprite_LotteryColor[i].gameObject.SetActive(true);          // 开奖牌花色显示

            if (GlobalClass.FiveClass.str_LotteryPocker_Color == "0" || GlobalClass.FiveClass.str_LotteryPocker_Color == "2")  // 结果颜色变化
            {
                FiveUI.Label_LotteryNum[i].color = Color.black;
            }
            else if (GlobalClass.FiveClass.str_LotteryPocker_Color == "1" || GlobalClass.FiveClass.str_LotteryPocker_Color == "3")
            {
                FiveUI.Label_LotteryNum[i].color = new Color32(135, 0, 0, 255);
            }
            else
            {
                FiveUI.Label_LotteryNum[i].gameObject.SetActive(false);
            }
        }
        FiveUI.Sprite_LotteryResult.spriteName = "Five_poker_bg3";
        yield return new WaitForSeconds(1.5f);
        // Piece is enabled 1.5 s after the flip, the flight plays 4 s later, and the model is
        // hidden 1 s into the flight.
        FiveUI.Go_Poker_Color[int.Parse(GlobalClass.FiveClass.str_LotteryPocker_Color)].GetComponent<Piece>().enabled = true;
        yield return new WaitForSeconds(4.0f);
        FiveUI.Sprite_LotteryResult.transform.Find("Pocker_Color").GetComponent<Animation>().AddClip(_anim, "anim");
        FiveUI.Sprite_LotteryResult.transform.Find("Pocker_Color").GetComponent<Animation>().Play("anim");
        yield return new WaitForSeconds(1f);
        FiveUI.Go_Poker_Color[int.Parse(GlobalClass.FiveClass.str_LotteryPocker_Color)].SetActive(false);
        for (int i = 0; i < 5; i++)
        {
            if (FiveUI.Go_Poker_Color[i].activeSelf)
            {
                debug.LogWarning("这里隐藏有遗漏");
                FiveUI.Go_Poker_Color[i].SetActive(false);
            }
        }
        // The burst plays at the newest record's position with z = -50; the record is shown and
        // faded in, and the burst clone is removed 0.7 s later.
        var ori = LotteryRecordList[LotteryRecordList.Count - 1].gameObject.transform.localPosition;
        Vector3 aniVec = new Vector3(ori.x,ori.y,-50f);
        GameObject diamondBoom = (GameObject)Instantiate(FiveUI.GO_DiamondBoomAni.gameObject, Vector3.one, Quaternion.identity);
        diamondBoom.transform.parent = FiveUI.GO_DiamondBoomAni.transform.parent;
        diamondBoom.transform.localPosition = aniVec;
        diamondBoom.transform.localScale = Vector3.one;
        diamondBoom.SetActive(true);
        LotteryRecordList[LotteryRecordList.Count - 1].gameObject.SetActive(true);
        StartCoroutine("Cardfadein");
        yield return new WaitForSeconds(0.7f);
        diamondBoom.SetActive(false);
        DestroyImmediate(diamondBoom);
    }

    /// <summary>
    /// Fades the newest record in over nine frames, with alpha 66/255, 92/255 and so on up to
    /// 248/255, then 274/255, after which the alpha is clamped to 1.
    /// </summary>
    IEnumerator Cardfadein() 
    {
        var sprite = LotteryRecordList[LotteryRecordList.Count - 1].GetComponent<UISprite>();
        int current = 40;
        while (current < 255)
        {
            current += 26;
            float percent = current / 255f;
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, percent);
            yield return null;
        }
        if (current >= 255) 
        {
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 1);
        }
    }

    // 开奖结果回归
    IEnumerator CloseLottery()
    {
        // Plays the close animation and the restart sound loaded in FiveScene_InitUI, hides the
        // number and suit after 1 s, and puts a random girl sprite back on the result card.
        FiveUI.Sprite_LotteryResult.GetComponent<Animation>().Play("CloseLottery");
        NGUITools.PlaySound(FiveUI.Audio_LotteryResult);
        yield return new WaitForSeconds(1.0f);
        for (int i = 0; i < 2; i++)
        {
            FiveUI.Label_LotteryNum[i].gameObject.SetActive(false);
            FiveUI.Sprite_LotteryColor[i].gameObject.SetActive(false);
        }
        FiveUI.Sprite_LotteryResult.spriteName = "Five_girl" + Random.Range(0, 5);
    }

    // 粒子特效发射
    IEnumerator Emit_Play()
    {
        // Particles emit from 0.2 s to 1.4 s after a win.
        yield return new WaitForSeconds(0.2f);
        FiveUI.Go_Win_Count.GetComponent<ParticleEmitter>().emit = true;
        yield return new WaitForSeconds(1.2f);
        FiveUI.Go_Win_Count.GetComponent<ParticleEmitter>().emit = false;
    }

    // 延时后取消提示
    IEnumerator Timer(float _f_timer)
    {
        // Closes a tip after the delay and restores the confirm button and the particle queue of
        // 3100.
        yield return new WaitForSeconds(_f_timer);
        TipsUI.Btn_TipsSure.SetActive(true);
        TipsUI.TipsPanel.SetActive(false);
        FiveUI.M_Win_Count.renderQueue = 3100;
    }

    #endregion

    #region Update
    void Update()
    {

        // Handles at most the head payload per frame, keyed by parameter 0, and removes it after
        // its case runs; a handler that throws leaves the entry at the head, where it is tried
        // again next frame.
        if (serverMsg.Count > 0 && serverMsg[0] != null)
        {
            switch (serverMsg[0].str_Param[0])
            {
                case "113":
                    // 113: parameter 2 replaces the displayed points.
                    FiveUI.Label_MyCount.text = serverMsg[0].str_Param[2];
                    break;
                case "150":
                    break;
                case "152":
                    // 152: parameter 4 is the purchase result. On success, prop ids '1' and '2'
                    // are also reported to PluginsSDK, and points (113) and props (151) are
                    // requested. Every outcome ends in a two-second tip.
                    if (serverMsg[0].str_Param[4] == "0")   // 购买成功
                    {
                        if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                            TipsUI.Label_Tips.text = "购买成功！";
                        else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                            TipsUI.Label_Tips.text = "購買成功！";
                        if (GlobalClass.GameClass.str_PropsIDindex == "1")//喇叭Android
                        {
                            PluginsSDK.Buy("1", GlobalClass.GameClass.int_Accountindex, GlobalClass.GameClass.double_PropsPrices);
                        }
                        else if (GlobalClass.GameClass.str_PropsIDindex == "2")//收购Android
                        {
                            PluginsSDK.Buy("2", GlobalClass.GameClass.int_Accountindex, GlobalClass.GameClass.double_PropsPrices);
                        }
                        JsonEvent.SendJsonMsg(113); // 更新点数
                        JsonEvent.SendJsonMsg(151);    //更新道具
                    }
                    else if (serverMsg[0].str_Param[4] == "1") // 购买失败
                    {
                        if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                            TipsUI.Label_Tips.text = "购买失败！";
                        else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                            TipsUI.Label_Tips.text = "購買失敗！";
                    }
                    else if (serverMsg[0].str_Param[4] == "2") // 点数不足
                    {
                        if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                            TipsUI.Label_Tips.text = "点数不足！";
                        else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                            TipsUI.Label_Tips.text = "點數不足！";
                    }
                    else if (serverMsg[0].str_Param[4] == "3") // 手气停售
                    {
                        if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                            TipsUI.Label_Tips.text = "手气道具暂时停止开放...";
                        else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                            TipsUI.Label_Tips.text = "手氣道具暫時停止開放...";
                    }
                    TipsUI.TipsPanel.SetActive(true);
                    FiveUI.M_Win_Count.renderQueue = 3000;
                    TipsUI.Btn_TipsSure.SetActive(false);
                    StartCoroutine(Timer(2.0f));                    // 2秒后提示消失
                    break;

                case "154":                                         // 公告字符串
                    // 154: stores the colour, type and VIP flag in shared fields and queues the
                    // text. The colour and VIP flag used when a text becomes a label are those of
                    // the latest 154, not necessarily the text's own.
                    GlobalClass.FiveClass.str_LoudSpeaker = serverMsg[0].str_Param[3];
                    GlobalClass.FiveClass.str_LoudSpeaker_Color = serverMsg[0].str_Param[4];
                    GlobalClass.FiveClass.str_LoudSpeaker_type = serverMsg[0].str_Param[5];
                    GlobalClass.FiveClass.str_LoudSpeaker_VIPorNO = serverMsg[0].str_Param[6];
                    LoudSpeakerList_StrFive.Add(serverMsg[0].str_Param[3]);
                    break;

                case "158" :
                    debug.Log("hall__158_查询玩家VIP状态");
                    // 158: '1' sets VIP status with the days from parameter 3; anything else
                    // clears it.
                    if (serverMsg[0].str_Param[2] == "1")  // 成功
                    {
                        GlobalClass.TaskClass.str_VIPStatus = "1";
                        GlobalClass.TaskClass.str_VIPDays = serverMsg[0].str_Param[3];
                    }
                    else
                    {
                        GlobalClass.TaskClass.str_VIPStatus = "0";
                    }
                    break;

                case "175":
                    // 175: the ping reply stops the timer Update was advancing. Over 0.4 s shows
                    // the delay indicator and pings again after 3 s, under 0.4 s hides it, and
                    // exactly 0.4 s leaves it as it is.
                    GlobalClass.ServerInfo.isNetDelayTest = false;
                    if(GlobalClass.ServerInfo.f_NetDelayTime > 0.4f)
                    {
                        FiveUI.Go_NetDelay.SetActive(true);
                        Invoke("NetDelay", 3);
                    }
                    else if(GlobalClass.ServerInfo.f_NetDelayTime < 0.4f)
                    {
                        if(FiveUI.Go_NetDelay.activeSelf)
                            FiveUI.Go_NetDelay.SetActive(false);
                    }
                    break;

                case "201":
                    break;

                case "202":
                    // 202: the full room state. Parameter 2 holds odds, 3 chip values, 4 timer
                    // fields, 5 innings, 6 records, 7 points, 8 own bets and 9 total bets as
                    // 'x,count;...'; the lists are comma-separated with empty fields dropped. It
                    // ends with Five_InitSet.
                    string[] str_odds_Group = serverMsg[0].str_Param[2].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < 5; i++)
                    {
                        FiveUI.Lb_Odds[i].text = "x" + str_odds_Group[i];
                    }

                    string[] str_Count_Group = serverMsg[0].str_Param[3].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                    GlobalClass.FiveClass.str_Count_Group = new string[str_Count_Group.Length];
                    string[] str_BetTime_Group = serverMsg[0].str_Param[4].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                    GlobalClass.FiveClass.str_BetTime_Group = new string[str_BetTime_Group.Length];
                    string[] str_Inning_Group = serverMsg[0].str_Param[5].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                    GlobalClass.FiveClass.str_Inning_Group = new string[str_Inning_Group.Length];
                    string[] str_LotteryRecord_Group = serverMsg[0].str_Param[6].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                    GlobalClass.FiveClass.str_LotteryRecord_Group = new string[str_LotteryRecord_Group.Length];
                    GlobalClass.FiveClass.str_LotteryRecordNum_Group = new string[str_LotteryRecord_Group.Length];
                    GlobalClass.FiveClass.str_MyCount = serverMsg[0].str_Param[7];
                    string[] str_BetCount_Group = serverMsg[0].str_Param[8].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                    GlobalClass.FiveClass.str_BetCount_Group = new string[str_BetCount_Group.Length];
                    //胜利统计
                    string[] str_WinCount_Group = serverMsg[0].str_Param[9].Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
                    int nlength = str_WinCount_Group.Length;
                    string[] strWinMsg;
                    for (int i = 0; i < nlength; i++)
                    {
                        strWinMsg = str_WinCount_Group[i].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                        FiveUI.Label_AllCount[i].text = strWinMsg[1];
                    }

                    for (int i = 0; i < str_Count_Group.Length; i++)
                    {
                        GlobalClass.FiveClass.str_Count_Group[i] = str_Count_Group[i];
                    }
                    // 从影藏的投入按钮中获取数据转移到下面的显示按钮中
                    Invoke("GetToggleCountNum", 0.5f);
                    for (int i = 0; i < str_BetTime_Group.Length; i++)
                    {
                        GlobalClass.FiveClass.str_BetTime_Group[i] = str_BetTime_Group[i];
                    }
                    for (int i = 0; i < str_Inning_Group.Length; i++)
                    {
                        GlobalClass.FiveClass.str_Inning_Group[i] = str_Inning_Group[i];
                    }
                    // The suit comes from the bits above the low four and the number from the low
                    // four, kept as a binary string. So '10' means number 2, and suit 4 with
                    // number 2 becomes suit '5': 66 gives suit '4' and number '10', stored as suit
                    // '5'.
                    for (int i = 0; i < str_LotteryRecord_Group.Length; i++)
                    {
                        // 开奖记录解析
                        GlobalClass.FiveClass.str_LotteryRecord_Group[i] = (int.Parse(str_LotteryRecord_Group[i]) >> 4).ToString();
                        GlobalClass.FiveClass.str_LotteryRecordNum_Group[i] = System.Convert.ToString(int.Parse(str_LotteryRecord_Group[i]) & 15, 2);
                        if (GlobalClass.FiveClass.str_LotteryRecord_Group[i] == "4" && GlobalClass.FiveClass.str_LotteryRecordNum_Group[i] == "10")
                        {
                            GlobalClass.FiveClass.str_LotteryRecord_Group[i] = "5";
                        }
                    }
                    // Timer fields 2 and 3 carry the current result suit and number, which
                    // Five_InitSet reads.
                    GlobalClass.FiveClass.str_LotteryPocker_Color = GlobalClass.FiveClass.str_BetTime_Group[2];          // 开奖牌花色
                    GlobalClass.FiveClass.str_LotteryNum = GlobalClass.FiveClass.str_BetTime_Group[3];                    // 开奖牌数字

                    // For suits other than 4, numbers 10..13 become '0', 'J', 'Q' and 'K' and
                    // other numbers stay as sent. Suit 4 keeps its raw number, which later picks
                    // its sprite.
                    if (GlobalClass.FiveClass.str_LotteryPocker_Color != "4")
                    {
                        switch (GlobalClass.FiveClass.str_LotteryNum)
                        {
                            case "10":
                                GlobalClass.FiveClass.str_LotteryNum = "0";
                                break;
                            case "11":
                                GlobalClass.FiveClass.str_LotteryNum = "J";
                                break;
                            case "12":
                                GlobalClass.FiveClass.str_LotteryNum = "Q";
                                break;
                            case "13":
                                GlobalClass.FiveClass.str_LotteryNum = "K";
                                break;
                            default:
                                break;
                        }
                    }
                    
                    // Each area's own bet is stored and shown in its bet label.
                    for (int i = 0; i < str_BetCount_Group.Length; i++)
                    {
                        GlobalClass.FiveClass.str_BetCount_Group[i] = str_BetCount_Group[i];

                        FiveUI.Label_BetCount[i].text = GlobalClass.FiveClass.str_BetCount_Group[i];
                    }

                    Five_InitSet();
                    break;

                case "203":
                    // 203: bet reply with the code in parameter 2. '0' adds parameter 4 to the
                    // label of area parameter 5 and sets the points to parameter 3, without
                    // showing the tip. '4' keeps the tip open with the VIP and close buttons, '7'
                    // hides any tip at once, and every other code shows for two seconds.
                    switch (serverMsg[0].str_Param[2])
                    {
                        case "0":
                            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                                TipsUI.Label_Tips.text = "投入成功！";
                            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                                TipsUI.Label_Tips.text = "投入成功！";
                            break;
                        case "1":
                            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                                TipsUI.Label_Tips.text = "投入失败！";
                            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                                TipsUI.Label_Tips.text = "投入失敗！";
                            break;
                        case "2":
                            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                                TipsUI.Label_Tips.text = "暂时无法操作，请稍候！";
                            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                                TipsUI.Label_Tips.text = "暫時無法操作，請稍候！";
                            break;
                        case "3":
                            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                                TipsUI.Label_Tips.text = "点数不足！";
                            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                                TipsUI.Label_Tips.text = "點數不足！";
                            break;
                        case "4":
                            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                                TipsUI.Label_Tips.text = "您的等级需达到[FFFF00]" + GlobalClass.HallClass.str_Hall_IntLevel[1] + "[-]级才能进行游戏！" + "\n\r" + "或者              突破等级限制！";
                            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                                TipsUI.Label_Tips.text = "您的等級需達到[FFFF00]" + GlobalClass.HallClass.str_Hall_IntLevel[1] + "[-]級才能進行遊戲！" + "\n\r" + "或者              突破等級限制！";
                            break;
                        case "5":
                            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                                TipsUI.Label_Tips.text = "该花色已达可投入上限！";
                            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                                TipsUI.Label_Tips.text = "該花色已達可投入上限！";
                            break;
                        case "6":
                            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                                TipsUI.Label_Tips.text = "投入失败！总投入额已达上限！";
                            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                                TipsUI.Label_Tips.text = "投入失敗！總投入額已達上限！";
                            break;
                        case "7":
                            break;

                        default:
                            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                                TipsUI.Label_Tips.text = "未知错误：" + serverMsg[0].str_Param[2];
                            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                                TipsUI.Label_Tips.text = "未知错误：" + serverMsg[0].str_Param[2];
                            debug.Log("Default case__" + serverMsg[0].str_Param[2]);
                            break;
                    }
                    if (serverMsg[0].str_Param[2] == "0") // 成功
                    {
                        // 更新筹码以及点数
                        FiveUI.Label_BetCount[int.Parse(serverMsg[0].str_Param[5])].text = (int.Parse(FiveUI.Label_BetCount[int.Parse(serverMsg[0].str_Param[5])].text) + int.Parse(serverMsg[0].str_Param[4])).ToString();
                        FiveUI.Label_MyCount.text = serverMsg[0].str_Param[3];

                    }
                    else if (serverMsg[0].str_Param[2] == "4")
                    {
                        TipsUI.TipsPanel.SetActive(true);
                        TipsUI.Btn_TipsSure.SetActive(false);                       // 取消Btn_TipsSure_Phone回调方法
                        TipsUI.Btn_BecomeVIP.SetActive(true);                       // 激活Btn_BecomeVIP
                        TipsUI.Btn_CloseTipsPanel.SetActive(true);                  // 激活Btn_CloseTipsPanel回调方法
                    }
                    else if (serverMsg[0].str_Param[2] == "7")
                    {
                        StartCoroutine(Timer(0.0f));   // 0秒后提示消失
                    }
                    else
                    {
                        TipsUI.TipsPanel.SetActive(true);
                        TipsUI.Btn_TipsSure.SetActive(false);
                        StartCoroutine(Timer(2.0f));   // 2秒后提示消失
                    }
                    break;

                case "204":                                         // 对方发布的开奖结果统一由4号协议发送
                    // 204: result announced. Bank and club open, the suit and number are stored
                    // with 10..13 mapped as in 202, and losing areas turn grey unless the suit is
                    // 4. Innings, records and timer fields are replaced before UpdateLotteryInfo
                    // redraws and starts the reveal.
                    FiveUI.Btn_MyBank.GetComponent<UIButton>().isEnabled = true;
                    FiveUI.Btn_ClubDole.GetComponent<UIButton>().isEnabled = true;
                    string[] str_Colors = serverMsg[0].str_Param[2].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                    GlobalClass.FiveClass.str_LotteryPocker_Color = str_Colors[0];
                    GlobalClass.FiveClass.str_LotteryNum = str_Colors[1];


                    if (GlobalClass.FiveClass.str_LotteryPocker_Color != "4")
                    {
                        switch (GlobalClass.FiveClass.str_LotteryNum)
                        {
                            case "10":
                                GlobalClass.FiveClass.str_LotteryNum = "0";
                                break;
                            case "11":
                                GlobalClass.FiveClass.str_LotteryNum = "J";
                                break;
                            case "12":
                                GlobalClass.FiveClass.str_LotteryNum = "Q";
                                break;
                            case "13":
                                GlobalClass.FiveClass.str_LotteryNum = "K";
                                break;
                            default:
                                break;
                        }
                    }
  

                    for (int i = 0; i < 5; i++)  // 判断下注区是否变色
                    {
                        if (i != int.Parse(GlobalClass.FiveClass.str_LotteryPocker_Color) && GlobalClass.FiveClass.str_LotteryPocker_Color != "4")
                        {
                            FiveUI.Label_BetCount[i].color = new Color(0.3f, 0.3f, 0.3f);
                        }
                    }

                    string[] str_allInning_Group = serverMsg[0].str_Param[3].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                    GlobalClass.FiveClass.str_Inning_Group = new string[str_allInning_Group.Length];
                    for (int i = 0; i < str_allInning_Group.Length; i++)
                    {
                        GlobalClass.FiveClass.str_Inning_Group[i] = str_allInning_Group[i];
                    }

                    string[] str_allLotteryRecord_Group = serverMsg[0].str_Param[4].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                    GlobalClass.FiveClass.str_LotteryRecord_Group = new string[str_allLotteryRecord_Group.Length];
                    GlobalClass.FiveClass.str_LotteryRecordNum_Group = new string[str_allLotteryRecord_Group.Length];
                    for (int i = 0; i < str_allLotteryRecord_Group.Length; i++)
                    {
                        // 开奖记录解析
                        GlobalClass.FiveClass.str_LotteryRecord_Group[i] = (int.Parse(str_allLotteryRecord_Group[i]) >> 4).ToString();
                        GlobalClass.FiveClass.str_LotteryRecordNum_Group[i] = System.Convert.ToString(int.Parse(str_allLotteryRecord_Group[i]) & 15, 2);
                        if (GlobalClass.FiveClass.str_LotteryRecord_Group[i] == "4" && GlobalClass.FiveClass.str_LotteryRecordNum_Group[i] == "10")
                        {
                            GlobalClass.FiveClass.str_LotteryRecord_Group[i] = "5";
                        }
                    }
                   
                    string[] str_BetTimeInfo_Group = serverMsg[0].str_Param[5].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                    GlobalClass.FiveClass.str_BetTime_Group = new string[str_BetTimeInfo_Group.Length];
                    for (int i = 0; i < str_BetTimeInfo_Group.Length; i++)
                    {
                        GlobalClass.FiveClass.str_BetTime_Group[i] = str_BetTimeInfo_Group[i];
                    }
                    // 开奖结果和倒计时等参数并行发送
                    UpdateLotteryInfo();

                    break;

                case "205":
                    // 205: new round. New timer fields replace the old ones. Parameter 3 '0' shows
                    // a maintenance tip whose confirm sends the quit request, and '1' closes that
                    // tip if it is still showing. Area labels return to white and zero, the
                    // betting countdown restarts and the result card closes.
                    FiveUI.Btn_MyBank.GetComponent<UIButton>().isEnabled = false;
                    FiveUI.Btn_ClubDole.GetComponent<UIButton>().isEnabled = false;
                    string[] str_BetTime_Group1 = serverMsg[0].str_Param[2].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                    GlobalClass.FiveClass.str_BetTime_Group = new string[str_BetTime_Group1.Length];
                    GlobalClass.FiveClass.str_SystemMaintenance = serverMsg[0].str_Param[3];
                    if (GlobalClass.FiveClass.str_SystemMaintenance == "0")
                    {
                        if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                            TipsUI.Label_Tips.text = "游戏正在维护中...";
                        else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                            TipsUI.Label_Tips.text = "遊戲正在維護中...";
                        TipsUI.TipsPanel.SetActive(true);
                        TipsUI.Btn_TipsSure.SetActive(true);
                    }
                    else if (GlobalClass.FiveClass.str_SystemMaintenance == "1")
                    {
                        if (TipsUI.Label_Tips.text == "游戏正在维护中..." || TipsUI.Label_Tips.text == "遊戲正在維護中...")
                        {
                            TipsUI.TipsPanel.SetActive(false);
                            TipsUI.Btn_TipsSure.SetActive(false);
                        }
                    }
                    for (int i = 0; i < str_BetTime_Group1.Length; i++)
                    {
                        GlobalClass.FiveClass.str_BetTime_Group[i] = str_BetTime_Group1[i];
                    }
                    // 倒计时标签状态
                    for (int i = 0; i < 5; i++)
                    {
                        FiveUI.Label_BetCount[i].color = new Color(1, 1, 1);
                    }
                    TimeRestart(true);
                    // 开始新的一轮后，将下注区数值清空
                    for (int i = 0; i < 5; i++)
                    {
                        FiveUI.Label_BetCount[i].text = "0";
                        FiveUI.Label_AllCount[i].text = "0";

                    }

                    StartCoroutine("CloseLottery");     // 开奖结果发送到开奖记录
                    break;

                case "206":
                    // 206: payout, where parameter 2 is the win and parameter 3 the new points
                    // that AddMyCount counts toward. A non-zero win goes into the winning area's
                    // label. For suit 4, the fifth label shows the win minus the other four
                    // labels: a win of 500 with 10, 20, 30 and 40 shows 400.
                    GlobalClass.FiveClass.str_WinCount = serverMsg[0].str_Param[2];    // 胜利钻石

                    GlobalClass.FiveClass.str_MyCount = serverMsg[0].str_Param[3];     // 数据发过来之前先记下之前的值

                    if (GlobalClass.FiveClass.str_WinCount != "0")
                    {
                        if (GlobalClass.FiveClass.str_LotteryPocker_Color != "4")
                        {
                            FiveUI.Label_BetCount[int.Parse(GlobalClass.FiveClass.str_LotteryPocker_Color)].text = GlobalClass.FiveClass.str_WinCount;
                        }
                        else if (GlobalClass.FiveClass.str_LotteryPocker_Color == "4")
                        {
                            FiveUI.Label_BetCount[4].text = (int.Parse(GlobalClass.FiveClass.str_WinCount) - int.Parse(FiveUI.Label_BetCount[0].text) - int.Parse(FiveUI.Label_BetCount[1].text) - int.Parse(FiveUI.Label_BetCount[2].text) - int.Parse(FiveUI.Label_BetCount[3].text)).ToString();
                        }
                        // '#,###' adds digit grouping, so 12345 shows as '12,345' with the current
                        // culture's separator.
                        FiveUI.Label_WinCount.text = int.Parse(GlobalClass.FiveClass.str_WinCount).ToString("#,###");
                        FiveUI.Go_WinInfo.SetActive(true);
                        StartCoroutine("Emit_Play");                                   // 获得胜利钻石才显示Go_WinInfo
                        StartCoroutine("AddMyCount");
                    }
                    else
                    {
                        debug.Log("没中奖");
                    }

                    
                    break;
                case "207":
                    // 207: acted on only while an active object named SwitchShow exists; '0' shows
                    // a failure tip and '1' loads the hall scene.
                    GameObject go = GameObject.Find("SwitchShow");
                    if (go != null && go.activeSelf)
                    {
                        GlobalClass.FiveClass.str_QuitMsg = serverMsg[0].str_Param[2];
                        if (GlobalClass.FiveClass.str_QuitMsg == "0")
                        {
                            debug.Log("退出失败");
                            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                                TipsUI.Label_Tips.text = "退出失败！";
                            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                                TipsUI.Label_Tips.text = "退出失敗！";
                            TipsUI.TipsPanel.SetActive(true);
                            TipsUI.Btn_TipsSure.SetActive(false);
                            StartCoroutine(Timer(2.0f));                    // 2秒后提示消失
                        }
                        else if (GlobalClass.FiveClass.str_QuitMsg == "1")
                        {
                            debug.Log("退出成功");
                            Application.LoadLevel("2_Hall");
                        }
                    }
                    break;

                case "208":
                    GetRankingMsg(serverMsg[0]);
                    break;

                case "209":
                    GetConvertgMsg(serverMsg[0]);
                    break;

                case "210":
                    GetAllBetCountMsg(serverMsg[0]);
                    break;

                // Other codes, including payloads queued only because they contain '%', are logged
                // and dropped.
                default:
                    debug.Log("Default case__" + serverMsg[0].str_Param[0]);
                    break;
            }

            serverMsg.Remove(serverMsg[0]);
        }
       
        //金币界面滚动公告飘幕
        if (LoudSpeakerList_StrFive.Count > 0)
        {
            // Turns one queued text per frame into a label: newlines and spaces become '\b'
            // characters, and the text is wrapped in an NGUI colour tag built from the latest 154
            // colour. The styled template label is then cloned, so the clone keeps its style.
            LoudSpeakerList_StrFive[0] = LoudSpeakerList_StrFive[0].Replace('\n', '\b').Replace(' ', '\b');
            FiveUI.Label_LoudSpeaker.text = "[" + GlobalClass.FiveClass.str_LoudSpeaker_Color + "]" + LoudSpeakerList_StrFive[0] + "[-]";    // 先修改UILabel.text 再Instantiate(这样可以继承UILabel样式)
            GameObject go = (GameObject)Instantiate(FiveUI.Label_LoudSpeaker.gameObject, FiveUI.Label_LoudSpeaker.transform.localPosition, Quaternion.identity);
            // The VIP flag from the latest 154 shows the clone's Sprite child.
            if (GlobalClass.FiveClass.str_LoudSpeaker_VIPorNO == "1")
            {
                go.transform.Find("Sprite").gameObject.SetActive(true);
            }
            go.transform.parent = FiveUI.Go_LoudSpeakerPanel.transform;
            go.transform.localScale = Vector3.one;
            LoudSpeakerList_Five.Add(go);
            LoudSpeakerList_StrFive.Remove(LoudSpeakerList_StrFive[0]);

            // 判断背景是否出来，没出来则出这个协程
            if (!FiveUI.Go_LoudSpeakerBg.activeSelf)
            {
                StartCoroutine("PlayFireAnim");
            }

            // 判断目前喇叭个数是否为零，个数为零有可能是第一条传来的喇叭，则出字符跑马等待协程
            if (LoudSpeakerList_Five.Count == 1)
            {
                // The reset makes LoudSpeaker place this label at its start position; later labels
                // wait in the list until the front one is removed.
                GlobalClass.FiveClass.f_LoudSpeakerTime = 0;
                StartCoroutine("PlayLoudSpeaker");
            }
        }

        // 支付接口返回 ios
        if (GlobalPanel.isPayiOS)
        {
            // iOS pay result: the error text is shown, and isPayError makes the next confirm click
            // only close the tip.
            GlobalPanel.isPayiOS = false;
            TipsUI.TipsPanel.SetActive(true);
            TipsUI.Label_Tips.text = GlobalPanel.str_PayiOSError;
            TipsUI.Btn_TipsSure.SetActive(true);
            GlobalPanel.isPayError = true;
        }

        // 支付跳出提示框
        if (GlobalPanel.isShowPayTip)
        {
            debug.Log("Five__isShowPayTip:" + GlobalClass.PayInfo.str_Pay_errorCause);
            // Each pair of pay codes selects one localized message, and unlisted codes show the
            // failure text. Only the first pair also calls PluginsSDK.Pay with the stored amounts.
            // OnBtn_TipsSureClick recognises these exact texts when the player confirms.
            if (GlobalClass.PayInfo.str_Pay_errorCause == "9000" || GlobalClass.PayInfo.str_Pay_errorCause == "1001")
            {
                PluginsSDK.Pay(GlobalClass.PayInfo.double_PayMoney, GlobalClass.PayInfo.double_PayScore);   //谷歌支付成功之后调起支付成功回调
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                    TipsUI.Label_Tips.text = "订单支付成功！\r\n稍后到账！";
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                    TipsUI.Label_Tips.text = "訂單支付成功！\r\n稍後到賬！";
            }
            else if (GlobalClass.PayInfo.str_Pay_errorCause == "8000" || GlobalClass.PayInfo.str_Pay_errorCause == "1004")
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                    TipsUI.Label_Tips.text = "正在处理中..";
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                    TipsUI.Label_Tips.text = "正在處理中..";
            }
            else if (GlobalClass.PayInfo.str_Pay_errorCause == "4000" || GlobalClass.PayInfo.str_Pay_errorCause == "1002")
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                    TipsUI.Label_Tips.text = "订单支付失败！";
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                    TipsUI.Label_Tips.text = "訂單支付失敗！";
            }
            else if (GlobalClass.PayInfo.str_Pay_errorCause == "6001" || GlobalClass.PayInfo.str_Pay_errorCause == "1003")
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                    TipsUI.Label_Tips.text = "用户中途取消！";
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                    TipsUI.Label_Tips.text = "用戶中途取消！";
            }
            else if (GlobalClass.PayInfo.str_Pay_errorCause == "6002")
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                    TipsUI.Label_Tips.text = "网络连接出错！";
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                    TipsUI.Label_Tips.text = "網絡連接出錯！";
            }
            else
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                    TipsUI.Label_Tips.text = "订单支付失败！";
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                    TipsUI.Label_Tips.text = "訂單支付失敗！";
            }
            GlobalPanel.isShowPayTip = false;
            TipsUI.TipsPanel.SetActive(true);
            TipsUI.Btn_TipsSure.SetActive(true);
        }
        // While a ping is outstanding, its round trip is timed here by adding frame deltas, so the
        // measured delay moves in whole frames.
        if (GlobalClass.ServerInfo.isNetDelayTest)
        {
            GlobalClass.ServerInfo.f_NetDelayTime += Time.deltaTime;
        }
    }

    #region 更新服务端处理相关

    // 从影藏的投入按钮中获取数据转移到下面的显示按钮中
    void GetToggleCountNum()
    {
        // Copies the first three chip values onto the chip toggles' labels, retrying every 0.5 s
        // while fewer than three toggles exist; str_Count_Group needs at least three entries.
        if (FiveUI.Toggle_Count.Length >= 3)
        {
            for (int i = 0; i < 3; i++)
            {
                FiveUI.Toggle_Count[i].transform.Find("Label").GetComponent<UILabel>().text = GlobalClass.FiveClass.str_Count_Group[i];
            }
        }
        else
        {
            Invoke("GetToggleCountNum", 0.5f);
        }
    }

    /// <summary>
    /// Every 0.1 s, moves the points label toward str_MyCount by half the remaining gap, snapping
    /// once the step is under 10 or it overshoots. From 1000 to 2000 it shows 1500, 1750, 1875,
    /// 1937, 1968, 1984, then 2000. A lower target gives a negative step, which snaps at once.
    /// </summary>
    IEnumerator AddMyCount()
    {
        yield return new WaitForSeconds(0.1f);
        if (FiveUI.Label_MyCount.text != GlobalClass.FiveClass.str_MyCount)
        {
            GlobalClass.FiveClass.int_AddMyCount = (int.Parse(GlobalClass.FiveClass.str_MyCount) - int.Parse(FiveUI.Label_MyCount.text)) / 2;
            FiveUI.Label_MyCount.text = (int.Parse(FiveUI.Label_MyCount.text) + GlobalClass.FiveClass.int_AddMyCount).ToString();
            if (int.Parse(FiveUI.Label_MyCount.text) > int.Parse(GlobalClass.FiveClass.str_MyCount) || GlobalClass.FiveClass.int_AddMyCount < 10)
            {
                FiveUI.Label_MyCount.text = GlobalClass.FiveClass.str_MyCount;
            }
        }
        if (FiveUI.Label_MyCount.text != GlobalClass.FiveClass.str_MyCount)
        {
            StartCoroutine("AddMyCount");
        }
    }

    /// <summary>
    /// Shows a message for three seconds, with no confirm button.
    /// </summary>
    public void ShowPayError(string str)
    {
        TipsUI.TipsPanel.SetActive(true);
        TipsUI.Btn_TipsSure.SetActive(false);
        TipsUI.Label_Tips.text = str;
        StartCoroutine("CloseTips");
    }

    IEnumerator CloseTips()
    {
        yield return new WaitForSeconds(3f);
        TipsUI.TipsPanel.SetActive(false);
    }

    /// <summary>
    /// Raises the tip panel to the layer depth UIMgr returns and shows a disconnect message;
    /// confirming it takes the login branch of OnBtn_TipsSureClick.
    /// </summary>
    public void TestConnection()
    {
        TipsUI.TipsPanel.GetComponent<UIPanel>().depth = UIMgr.GetInstance().UpDateCurrentLayerNum();
        TipsUI.TipsPanel.SetActive(true);
        TipsUI.Btn_TipsSure.SetActive(true);
        if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            TipsUI.Label_Tips.text = "您已断线，请重新登录！";
        else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            TipsUI.Label_Tips.text = "您已斷線，請重新登錄！";
    }

    /// <summary>
    /// Sends a ping and starts timing; it is called by name, both on the 30 s repeat and 3 s after
    /// a slow reply.
    /// </summary>
    private void NetDelay()
    {
        JsonEvent.SendJsonMsg(175);
        GlobalClass.ServerInfo.f_NetDelayTime = 0f;
        GlobalClass.ServerInfo.isNetDelayTest = true;
    }

    #endregion

    #endregion

    void OnLoudSpeakerBgClick(GameObject _go)
    {
    }

    /// <summary>
    /// Called by name: lowers the slider by 0.01 per call and cancels itself once the value is 0.02
    /// or less.
    /// </summary>
    void SpeakerClose()
    {
        _slider.value -= 0.01f;
        if(_slider.value <=0.02f)
        {
            CancelInvoke("SpeakerClose");
        }
    }

    /// <summary>
    /// Raises the slider by 0.01 per call; at 1 it cancels itself, resets the announcement panel's
    /// position and shows the panel.
    /// </summary>
    void SpeakerOpen()
    {
        _slider.value += 0.01f;
        if (_slider.value >= 1f)
        {
            CancelInvoke("SpeakerOpen");
            FiveUI.Go_LoudSpeakerPanel.transform.localPosition = new Vector3(0.0f, 60, 0.0f);
            FiveUI.Go_LoudSpeakerPanel.SetActive(true);
        }
    }

    /// <summary>
    /// Unregisters the listener added in Start.
    /// </summary>
    void OnDestroy()
    {
        Singleton<EventMgr>.Instance.RemoveListener(this, "ExitGameByFangchenmi");
    }

    #region Event
    /// <summary>
    /// Only ExitGameByFangchenmi is handled, by sending the quit request; every event returns
    /// false.
    /// </summary>
    public virtual bool HandleEvent(string eventName, object eventData1 = null, object eventData2 = null, object eventData3 = null)
    {
        switch (eventName)
        {
            case "ExitGameByFangchenmi":
                OnBtn_QuitFiveClick(null);
                return false;
        }

        return false;
    }
    #endregion
}
