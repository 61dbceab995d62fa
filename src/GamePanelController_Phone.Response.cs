/*
 * Handles server messages for the phone game panel: each message's byte payload is turned into a
 * string and dispatched on its MainID. IDs 1020 and 109 carry JSON, while 114 and 104 need no
 * payload and leave the game scene. Most other IDs carry '%'-separated fields that are written
 * into shared GlobalClass state, gameClass flags and UI widgets. A payload without '%' is handled
 * only for 10002, which shows the text and clears saved login data. For ID 102 the payload can
 * first be swapped for a locally configured bet log before parsing.
 */
using UnityEngine;
using System;
using LitJson;
using System.Security.Cryptography;

public partial class GamePanelController_Phone : MonoBehaviour, IEventListener
{
    #region 接收消息
    /// <summary>
    /// 处理接收消息
    /// </summary>
    /// <param name="dataObj"></param>
    #region OnExtensionResponse
    public void OnExtensionResponse(SocketClass.MessageStruct dataObj)
    {
        // Every branch below reads this string, including the JSON branches and the '%' parser.
        string data = ComClass.ByteToString(dataObj.Data);//文本类数据的未知类型sfs文档字节类去读取消息数据+
        // 1020 returns early, so its JSON never reaches the '%' splitting further down.
        if (dataObj.MainID == 1020)
        {
            debug.Log("1020: "+data);
            JsonData jd = JsonMapper.ToObject(data);
            string result = jd["ret"].ToString();
            debug.Log("1020: " + result);
            if (result == "1")
            {
                // All open windows are destroyed before the Lua hall controller is asked to show
                // the panel with the title, content and numeric action from the JSON.
                UIMgr.GetInstance().DestroyAllWindow();
                string action = jd["action"].ToString();
                string title = jd["info"]["title"].ToString();
                string content = jd["info"]["content"].ToString();
                LuaFramework.Util.CallMethod("Panel_Hall_Ctrl", "ShowFangChenMiPanel",new object[] {  title,content,int.Parse(action) });
            }
            return;
        }
        else if (dataObj.MainID == 109)
        {
            // 109 has no return, so after this block control continues to the '%' check below,
            // where neither switch has a "109" case.
            JsonData jd_109 = JsonMapper.ToObject(data);
            string ret_109 = jd_109["ret"].ToString();
            if (ret_109 == "1")
            {
                string sync = jd_109["info"].ToString();         
                // The reply token is built as (178 × user ID) + info + "9700" and passed through
                // ToMD5.Encrypt. Example: user ID "100" and info "ab" give "17800ab9700".
                int step1 = 89 * 2 * int.Parse(GlobalClass.UserInfo.str_UserID);                                                   
                int step2 = 9700;
                string sync_del = step1.ToString() + sync + step2.ToString();
                // The fourth argument of the enter_free message tells the server whether
                // experience mode is still allowed: "1" only when experience mode is on and time
                // remains.
                if (GlobalClass.GameClass.isexperience == true)
                {
                    int remainM;
                    // VIP players are measured against ExperienceTimeVipMax, others against
                    // ExperienceTimeMax. Example: max 30 and current 25 leave 5, so "1" is sent.
                    if (GlobalClass.TaskClass.str_VIPStatus=="1")
                    {
                        remainM = GlobalClass.GameClass.ExperienceTimeVipMax - GlobalClass.GameClass.ExperienceTimeCur;
                    }
                    else
                    {
                        remainM = GlobalClass.GameClass.ExperienceTimeMax - GlobalClass.GameClass.ExperienceTimeCur;
                    }
                    if (remainM > 0)
                    {
                        JsonEvent.getInstance().SendJsonMsg("param", "enter_free", ToMD5.Encrypt(sync_del), "1", 100);
                    }
                    else
                    {
                        // Once the time is used up, experience mode is switched off locally before
                        // "0" is sent.
                        GlobalClass.GameClass.isexperience = false;
                        JsonEvent.getInstance().SendJsonMsg("param", "enter_free", ToMD5.Encrypt(sync_del), "0", 100);
                    }                    
                }
                else
                {
                    JsonEvent.getInstance().SendJsonMsg("param", "enter_free", ToMD5.Encrypt(sync_del), "0", 100);
                }
            }
        }
        //退出游戏
        else if (dataObj.MainID == 114)
        {   
            // Leaving the game resets today's score to "0", reports the level as failed and loads
            // the hall scene.
            GlobalClass.UserInfo.str_Game_lastTodayScore = "0";
            PluginsSDK.FailLevel("Game_Phone");
            Application.LoadLevel("2_Hall");
            return;
        }
        //异常退出
        else if (dataObj.MainID == 104)
        {
            PluginsSDK.FailLevel("Game_Phone");
            // bStateBSFB ends up false on both paths, but the hall scene is loaded only when the
            // flag was not already set.
            if(GlobalClass.GameClass.bStateBSFB==true)
            {
                GlobalClass.GameClass.bStateBSFB = false;
            }
            else
            {
                GlobalClass.GameClass.bStateBSFB = false;
                Application.LoadLevel("2_Hall");
            }
            return;
        }

        //判断是否使用本地数据
        if (GlobalClass.GameInfoForConfig.isCheckBetLog && dataObj.MainID.ToString() == "102")
        {
            ConfigDataMgr.ConfigBSFBData configData = ConfigDataMgr.Instance.GetBSFBDataById();
            if (configData!=null)
            {
               data = configData.BetLog;
            }
           
        }

        if (data.Contains("%"))
        {
            
            // RemoveEmptyEntries drops empty fields, so consecutive '%' shift later indexes.
            // Example: "a%%b" gives ["a","b"], not three fields.
            string[] list = data.Split(new char[] { '%' }, StringSplitOptions.RemoveEmptyEntries);//字符串分割方式 去除’空‘字符串
            switch (dataObj.MainID.ToString())
            {
               
                case "100"://进入游戏
                    print("game start!!!");
                    // Message 100 reads its fields from index 2, while 500 reads the same layout
                    // from index 0. Both then load the 3_BSFB scene.
                    GlobalClass.UserInfo.str_Game_lastTotalScore = list[2];//总分
                    GlobalClass.UserInfo.str_Game_lastTodayScore = list[3];//本日总分
                    GlobalClass.GameClass.int_level = int.Parse(list[4]);//第几次投掷
                    // The brick field must hold at least three comma-separated numbers, or the
                    // indexing below throws.
                    string[] str_brickArray = list[5].Split(new char[] { ','}, StringSplitOptions.RemoveEmptyEntries);//砖石数量                     
                    GlobalClass.GameClass.f_brickArray = new float[3];
                    GlobalClass.GameClass.f_brickArray[0] = float.Parse(str_brickArray[0]);
                    GlobalClass.GameClass.f_brickArray[1] = float.Parse(str_brickArray[1]);
                    GlobalClass.GameClass.f_brickArray[2] = float.Parse(str_brickArray[2]);
                    GlobalClass.UserInfo.str_Game_lastSlotScore = list[6];//老虎机分数
                    Application.LoadLevel("3_BSFB");
                    break;
                case "101": //返回PanelHall
                    LuaFramework.Util.CallMethod("Panel_Hall_Ctrl", "Msg_101_Handler",new object[] { data });
                    break;
                case "500"://重新开局初始化数据
                    GlobalClass.UserInfo.str_Game_lastTotalScore = list[0];
                    GlobalClass.UserInfo.str_Game_lastTodayScore = list[1];
                    GlobalClass.GameClass.int_level = int.Parse(list[2]);
                    string[] str_brickArray1 = list[3].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    GlobalClass.GameClass.f_brickArray = new float[3];
                    GlobalClass.GameClass.f_brickArray[0] = float.Parse(str_brickArray1[0]);
                    GlobalClass.GameClass.f_brickArray[1] = float.Parse(str_brickArray1[1]);
                    GlobalClass.GameClass.f_brickArray[2] = float.Parse(str_brickArray1[2]);
                    GlobalClass.UserInfo.str_Game_lastSlotScore = list[4];
                    Application.LoadLevel("3_BSFB");                   
                    break;
                case "102"://关键数据，投掷石块，返回砖石数量数据,老虎机数据
                    // Outside newbie and video playback, the raw payload is stamped with '@' and
                    // the current tick count. A key is made by joining lengths as text: data
                    // length 120 and field lengths 5, 8 and 3 give "120583".
                    if (!GlobalClass.UserInfo.isNewbie&&gameClass.isPlayVedio==false)
                    {
                        GlobalClass.GameClass.str_Game_DataBy102Value =data + "@" + DateTime.Now.Ticks;
                        GlobalClass.GameClass.str_Game_DataBy102Key = data.Length + list[10].Length.ToString() + list[14].Length.ToString() + list[15].Length.ToString();
                    }
                    // Clearing the list and stopping these coroutines by name stops the previous
                    // round's animations before the new round's data overwrites the shared state
                    // they use.
                    ClearList();
                    StopCoroutine("NewGroup");
                    StopCoroutine("ShowRoundBallance");
                    StopCoroutine("DeleteDiggerAni");
                    StopCoroutine("ShowUpFall");
                    StopCoroutine("DiggerFallBallance");
                    if (GameUI.Go_Slot.activeSelf == true)
                    {
                        GameUI.Go_Slot.SetActive(false);
                    }
                    // Indexes 2–4 hold the scores before the throw and 5–7 the scores after it.
                    // Index 8 is the throw count.
                    GlobalClass.UserInfo.str_Game_lastTotalScore = list[2];
                    GlobalClass.UserInfo.str_Game_lastTodayScore = list[3];
                    GlobalClass.UserInfo.str_Game_lastSlotScore = list[4];
                    GlobalClass.UserInfo.str_Game_currentTotalScore = list[5];
                    GlobalClass.UserInfo.str_Game_currentTodayScore = list[6];
                    GlobalClass.UserInfo.str_Game_currentSlotScore = list[7];
                    GlobalClass.GameClass.int_level = int.Parse(list[8]);
                    GlobalClass.GameClass.str_init = list[9];//石块数据
                    GlobalClass.GameClass.str_suppliment = list[10];//补充石块数据
                    // Unlike the other brick fields, this split keeps empty pieces, so a field
                    // such as "1,,2" fails to parse.
                    string[] str_brickArray2 = list[13].Split(new char[] { ','});
                    GlobalClass.GameClass.f_brickArray = new float[3];
                    GlobalClass.GameClass.f_brickArray[0] = float.Parse(str_brickArray2[0]);
                    GlobalClass.GameClass.f_brickArray[1] = float.Parse(str_brickArray2[1]);
                    GlobalClass.GameClass.f_brickArray[2] = float.Parse(str_brickArray2[2]);
                    GlobalClass.GameClass.str_groupBallanceData = list[14];//点线组数据
                    GlobalClass.GameClass.str_turnDesData = list[15];//点线分数数据
                    // "0" means no slot result. Otherwise the second comma-separated value is the
                    // slot score.
                    if (list[16] != "0")//老虎机数据
                    {
                        gameClass.isSlot = true;
                        string[] slotData = list[16].Split(new char[] { ','}, StringSplitOptions.RemoveEmptyEntries);
                        GlobalClass.UserInfo.str_Game_slotScore = slotData[1];
                    }                    
                    // Field 17 is ';'-separated. A first part of "1" starts the dragon search with
                    // the comma options in the second part. The current game scores are copied as
                    // the search's starting scores.
                    string[] digData = list[17].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    if (digData[0] == "1")//启动探索数据
                    {
                        if (gameClass.isPlayVedio==false)
                        {
                            // During video playback the options and scores are still stored, but
                            // isenterDragon is not raised.
                            gameClass.isenterDragon = true;
                        }                                 
                        GlobalClass.SearchClass.str_dragonOption = digData[1].Split(new char[] { ','}, StringSplitOptions.RemoveEmptyEntries);
                        GlobalClass.UserInfo.str_Search_lastTotalScore = GlobalClass.UserInfo.str_Game_currentTotalScore;
                        GlobalClass.UserInfo.str_Search_lastTodayScore = GlobalClass.UserInfo.str_Game_currentTodayScore;
                        GlobalClass.UserInfo.str_Search_lastSlotScore = GlobalClass.UserInfo.str_Game_currentSlotScore;
                    }
                    // Both flags are raised only after all round data above has been stored.
                    gameClass.isupdateScore = true;
                    gameClass.isnewRound = true;
                    break;
                case "105"://资金不足
                    gameClass.isenoughfunds = true;
                    break;
                case "113"://更新数据
                    // In experience mode the update is ignored and the labels keep their values.
                    if (GlobalClass.GameClass.isexperience)
                    { 
                        
                    }
                    else
                    {
                       
                        GlobalClass.UserInfo.str_Game_lastTotalScore = list[2];
                        // Inside this branch isexperience is false, so the slot label shows
                        // lastSlotScore. The total label shows the total just received.
                        GameUI.Label_SlotScore.text = GlobalClass.GameClass.isexperience ? "0" : GlobalClass.UserInfo.str_Game_lastSlotScore;
                        GameUI.Label_TotalScore.text = GlobalClass.UserInfo.str_Game_lastTotalScore;
                    }
                    break;
                case "150"://道具商城列表                    
                    debug.Log("150__Game___-道具商城列表");
                    break;
                case "151":
                    debug.Log("151__Game___-获得玩家道具列表");
                    // Exactly two fields means the player has no props. Both amounts become "0"
                    // and the ID slots stay null.
                    if (list.Length == 2)
                    {
                        GlobalClass.GameClass.str_PropsAmount = new string[2];
                        GlobalClass.GameClass.str_PropsId = new string[2];
                        GlobalClass.GameClass.str_PropsAmount[0] = "0";
                        GlobalClass.GameClass.str_PropsAmount[1] = "0";
                    }
                    else
                    {
                        // Field 2 holds ';'-separated "id,amount" pairs. Example: "3,5;4,0" gives
                        // IDs ["3","4"] and amounts ["5","0"].
                        string[] propsInfo = list[2].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        GlobalClass.GameClass.str_PropsAmount = new string[propsInfo.Length];
                        GlobalClass.GameClass.str_PropsId = new string[propsInfo.Length];
                        for (int i = 0; i < propsInfo.Length; i++)
                        {
                            string[] splitInfo = propsInfo[i].Split(new char[] { ','}, StringSplitOptions.RemoveEmptyEntries);
                            GlobalClass.GameClass.str_PropsId[i] = splitInfo[0];
                            GlobalClass.GameClass.str_PropsAmount[i] = splitInfo[1];
                        }
                    }
                    gameClass.isUpdatePropsAmount = true;                    
                    break;
                case "152":
                  
                    break;
                case "153"://使用道具
                    // Prop "3" is the speed-up card, and field 3 is the server's result code.
                    if (list[2] == "3")//加速卡
                    {
                        if (list[3] == "0")//使用成功
                        {
                            GlobalClass.UserInfo.useSpeedup = "1";
                            if (gameClass.isMakeSure)
                            {
                                // Game speed becomes 1.5× only when isMakeSure is set. The prop
                                // list is then requested again with 151.
                                Time.timeScale = 1.5f;
                            }                            
                            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 2, 0, "使用加速卡成功！", null, null, null);
                            JsonEvent.SendJsonMsg(151);
                        }
                        else if(list[3] == "5")//已经在使用
                        {
                            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 2, 0, "不要频繁使用加速卡", null, null, null);
                        }
                        else
                        {
                            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 2, 0, "使用加速卡被拒", null, null, null);
                        }

                    }
                    else
                    {
                        // For other props, result codes 0–6 map to error causes 19, 20, 21, 22,
                        // 26, 27 and 29. Codes 1 and 3 also stop auto use. Any other code leaves
                        // the previous error cause unchanged.
                        if (list[3] == "0")
                        {
                            gameClass.str_errorCause = "19";
                            JsonEvent.SendJsonMsg(151);//重新获得玩家加速卡数量
                        }
                        else if (list[3] == "1")
                        {
                            gameClass.str_errorCause = "20";
                            CloseAutoUse();
                        }
                        else if (list[3] == "2")
                        {
                            gameClass.str_errorCause = "21";
                        }
                        else if (list[3] == "3")
                        {
                            gameClass.str_errorCause = "22";
                            CloseAutoUse();
                        }
                        else if (list[3] == "4")
                        {
                            gameClass.str_errorCause = "26";
                        }
                        else if (list[3] == "5")
                        {
                            gameClass.str_errorCause = "27";
                        }
                        else if (list[3] == "6")
                        {
                            gameClass.str_errorCause = "29";
                        }
                        // The tips panel is skipped only when auto use is on and the prop was used
                        // successfully (cause "19"). Every other outcome raises isShowPropsTips.
                        if (isAutoUseProps && gameClass.str_errorCause == "19")
                        {
                                    
                        }
                        else
                        {
                            gameClass.isShowPropsTips = true;
                        }
                        
                        break;
                    }
                    break;
                case "154":
                            // Each message is also added to LoudSpeakerList_StrGame, which keeps
                            // every text received.
                            gameClass.str_LoudSpeaker_userName = list[2];
                            gameClass.str_LoudSpeaker=list[3];
                            LoudSpeakerList_StrGame.Add(list[3]);
                            gameClass.str_LoudSpeaker_Color = list[4];
                            gameClass.str_LoudSpeaker_type = list[5];
                            gameClass.str_LoudSpeaker_VIPorNO = list[6];
                            // When the player's own account sends a type "2" message, the win
                            // loudspeaker is opened instead of the normal one.
                            if (gameClass.str_LoudSpeaker_userName == GlobalClass.UserInfo.str_UserAccount && gameClass.str_LoudSpeaker_type == "2")
                            {                               
                                gameClass.isLoudSpeaker = false;
                                gameClass.isOpenWinLoudSpeaker = true;
                            }
                            else
                            {
                                gameClass.isLoudSpeaker = true;
                            }                       
                    break;                    
                case "158":
                    // The VIP day count is updated only when the status is active. An inactive
                    // status keeps the old day count.
                    if (list[2]=="1")
                    {
                        GlobalClass.TaskClass.str_VIPStatus = "1";
                        GlobalClass.TaskClass.str_VIPDays = list[3];
                    }
                    else
                    {
                        GlobalClass.TaskClass.str_VIPStatus = "0";
                    }
                    break;
                case "160"://回应背包信息
                            
                    break;               
                case "170"://获得排行榜信息
                            GlobalClass.Ranklist.str_Ranklist_Type = list[2];//客户端排行榜类型
                            // Field 4 must hold at least three comma values: rank, the count, then
                            // CP.
                            GlobalClass.Ranklist.str_MyRanklistInfo = list[4].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);//我的排行榜信息                           
                            GlobalClass.Ranklist.str_Ranklist_MyRanklist = GlobalClass.Ranklist.str_MyRanklistInfo[0];
                            GlobalClass.Ranklist.str_Ranklist_MyLessCount = GlobalClass.Ranklist.str_MyRanklistInfo[1];
                            GlobalClass.Ranklist.str_Ranklist_MyCP = GlobalClass.Ranklist.str_MyRanklistInfo[2];
                            // The group list is rebuilt only when field 3 is not the literal text
                            // "null".
                            if (list[3]!=null&&list[3]!="null")
                            {                                
                                GlobalClass.Ranklist.str_RanklistInfo_Group = list[3].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                                GlobalClass.Ranklist.isCreatRanklistInfo = true;
                            }                            
                    break;
                case "172":
                            GlobalClass.Ranklist.str_ReceiveType = list[2];//领取类型
                            // For receive type "0", result "2" sets isReceive and "0" or "1" clear
                            // it. Any other value leaves it unchanged.
                            if (GlobalClass.Ranklist.str_ReceiveType=="0")
                            {
                                if (list[3] == "0")
                                {
                                    GlobalClass.Ranklist.isReceive = false;
                                }
                                else if (list[3] == "1")
                                {
                                    GlobalClass.Ranklist.isReceive = false;
                                }
                                else if (list[3] == "2")
                                {
                                    GlobalClass.Ranklist.isReceive = true;
                                }
                            }
                            else
                            {
                                // Any non-zero type is normalised to "1". Results 0, 1 and 2 give
                                // error causes 50–52, and everything else gives 53.
                                GlobalClass.Ranklist.str_ReceiveType = "1";
                                GlobalClass.Ranklist.isReceive = false;
                                if (list[3] == "0")
                                {
                                    gameClass.str_errorCause = "50";
                                }
                                else if(list[3]=="1")
                                {
                                    gameClass.str_errorCause = "51";
                                }
                                else if(list[3]=="2")
                                {
                                    gameClass.str_errorCause = "52";
                                }
                                else
                                {
                                    gameClass.str_errorCause = "53";
                                }
                            }                            
                            // The receive-count display is triggered for both receive types.
                            gameClass.isShowRecieveRanklistCount = true;                        
                   break;
                case "173":
                    if (list.Length > 2)
                    {
                        if (list[2] != null || list[2] != string.Empty)
                        {
                            // Only the first comma value of each ';' entry is kept as an ID, in
                            // the same order as the groups.
                            GlobalClass.Ranklist.str_LikeOrUnLike_Group = list[2].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                            int len = GlobalClass.Ranklist.str_LikeOrUnLike_Group.Length;
                            GlobalClass.Ranklist.str_MyLikeOrUnLikeID = new string[len];
                            for (int i = 0; i < len; i++)
                            {
                                string[] str = GlobalClass.Ranklist.str_LikeOrUnLike_Group[i].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                GlobalClass.Ranklist.str_MyLikeOrUnLikeID[i] = str[0];
                            }
                        }
                    }                    
                    break;
                case "180":
                    // The server is asked for message 113, whose reply updates the score labels in
                    // the handler above.
                    JsonEvent.SendJsonMsg(113);
                    break;
              
                case "186":
                            GameUI.Go_VedioTip1.SetActive(true);
                    break;
                case "188":
                            // Every field after the first two is copied. Example: five fields give
                            // three entries, list[2] to list[4].
                            int len_newbieData = list.Length - 2;
                            GlobalClass.GameClass.str_Newbie_102Data = new string[len_newbieData];
                            for (int i = 0; i < len_newbieData; i++)
                            {
                                GlobalClass.GameClass.str_Newbie_102Data[i] = list[2 + i];
                            }
                    break;
            }
        }
        else
        {
            // Payloads without '%' are handled only for 10002. Any other ID is ignored here.
            switch (dataObj.MainID.ToString())
            {
                case "10002":
                    Debug.LogError("------------->");
                    // The raw text is shown in the tips panel. The saved login keys are then
                    // deleted, and Save writes the deletion to storage.
                    TipsUI.TipsPanel.SetActive(true);
                    TipsUI.Label_Tips.text = data;
                    TipsUI.Btn_TipsSure.SetActive(true);
                    PlayerPrefs.DeleteKey("lastLoginPhone");
                    PlayerPrefs.DeleteKey("codeToken");
                    PlayerPrefs.DeleteKey("account");
                    PlayerPrefs.DeleteKey("password");
                    PlayerPrefs.Save();
                    break;                
            }
        }
    }
    #endregion
    #endregion
}
