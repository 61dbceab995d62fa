/*
 * Handles the phone game panel's button and toggle callbacks: help page buttons, leaving or
 * restarting a game, the task reward, the ranklist tabs, and uploading, replaying and saving
 * locally recorded rounds ("Vedio"). Ranklist tabs send message 170 with a TopType only when that
 * tab's cached row list is empty. Closing the ranklist destroys those rows and empties the lists,
 * so the next visit asks the server again. Replays zero the group and turn counters, then feed
 * recorded data through OnExtensionResponse as a MainID 102 message. CloseVedioPanel restores the
 * bricks saved in f_brickBeforeVedio.
 */
using UnityEngine; 
using System.Collections;
using System.Collections.Generic;
using SocketClass;
using System;
using static GlobalClass;
using static UIElement_Phone;
using LuaFramework;
using Client.UIScript;
using System.Linq;


public partial class GamePanelController_Phone : MonoBehaviour, IEventListener
{
    #region 按钮回调
    /// <summary>
    /// 帮助界面翻页按纽的颜色控制
    /// </summary>
    private void ButtonColorControl()
    {
        // Both labels are read with int.Parse, so a non-numeric label throws FormatException.
        // Page-up is disabled only on page 1, and page-down only when the current page equals the
        // total. For example, page 3 of 3 enables up and disables down, and page 1 of 1 disables
        // both.
        if (int.Parse(HelpUI.Label_CurrentPage.text) == 1)
        {
            HelpUI.Btn_PageUp.GetComponent<UIButton>().isEnabled = false;
        }
        else
        {
            HelpUI.Btn_PageUp.GetComponent<UIButton>().isEnabled = true;
        }

        if (int.Parse(HelpUI.Label_CurrentPage.text) == int.Parse(HelpUI.Label_Pages.text))
        {
            HelpUI.Btn_PageDown.GetComponent<UIButton>().isEnabled = false;
        }
        else
        {
            HelpUI.Btn_PageDown.GetComponent<UIButton>().isEnabled = true;
        }

    }

    /// <summary>
    /// 返回大厅按钮的回调函数
    /// </summary>
    /// <param name="go"></param>
    void OnBtn_BackHallClick(GameObject go)
    {
        // FinishLevel is reported before the hall scene is loaded by name, so the SDK sees the
        // level end before this panel is unloaded.
        PluginsSDK.FinishLevel("Game_Phone");
        Application.LoadLevel("2_Hall");
    }
    /// <summary>
    /// 再来一局按钮的回调函数
    /// </summary>
    /// <param name="go"></param>

    void OnBtn_RestartClick(GameObject go)
    {
        PluginsSDK.FinishLevel("Game_Phone");
        // NeedTime is the experience time left. VIP status "1" measures it against
        // ExperienceTimeVipMax and any other value against ExperienceTimeMax. For example, a max
        // of 5 and a current value of 5 gives 0, which blocks the restart.
        int NeedTime = 0;
        if (TaskClass.str_VIPStatus == "1")
        {
            NeedTime = GameClass.ExperienceTimeVipMax - GameClass.ExperienceTimeCur;
        }
        else
        {
            NeedTime = GameClass.ExperienceTimeMax - GameClass.ExperienceTimeCur;
        }

        // The dialog appears only in experience mode with no time left. Any other case falls
        // through to the direct restart request in the else branch.
        if (GlobalClass.GameClass.isexperience && NeedTime <= 0)
        {
            Client.UIScript.UIBaseWindow win = UIMgr.GetInstance().GetCurrentWindow();
            // With no current window, Win_Common is started so that the GetUIPanel call below has
            // a window to host the dialog. That call reads GetCurrentWindow again rather than
            // using win.
            if (win == null)
            {
                 win = UIMgr.GetInstance().StartWindow(new Client.UIScript.Intent(typeof(Win_Common)));      
            }

            DiceGame.Panel_DialogBox panel_Roulette_DialogBox = UIMgr.GetInstance().GetCurrentWindow().GetUIPanel<DiceGame.Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath()+"Common/");
            // The first lambda and the last delegate send the same message 109 as the else branch
            // below. The delegate between them loads the hall scene instead. The three strings are
            // the button captions passed to SetTipsPanel.
            panel_Roulette_DialogBox.SetTipsPanel(null, "今日体验次数已经用完，请前往正式场进行游戏。", 0, 2, (object arg) =>
            {
                JsonEvent.getInstance().SendJsonMsg("userid", "param", UserInfo.str_UserID, ToMD5.Encrypt("YOUR_REGAME_KEY"), 109);
                return;
            },null, "返回大厅", "前往正式场", "前往正式场", delegate()
            {
                Application.LoadLevel("2_Hall");
            }, delegate()
            {
                JsonEvent.getInstance().SendJsonMsg("userid", "param", UserInfo.str_UserID, ToMD5.Encrypt("YOUR_REGAME_KEY"), 109);
            });
        }
        else
        {
            // The restart request is message 109, carrying the user ID and an MD5 of the key
            // string.
            JsonEvent.getInstance().SendJsonMsg("userid", "param", UserInfo.str_UserID, ToMD5.Encrypt("YOUR_REGAME_KEY"), 109);
        }
    }


    /// <summary>
    /// 游戏开始阶段协程
    /// </summary>
    /// <returns></returns>
    IEnumerator beginNewGame()
    {
        // Waits one second before sending the game-start message 100 through the static
        // SendJsonMsg overload.
        yield return new WaitForSeconds(1f);

        //发送游戏开始消息
        JsonEvent.SendJsonMsg(100);

    }

    #region 任务界面按钮的回调

    /// <summary>
    /// 关闭任务界面按钮的回调函数
    /// </summary>
    /// <param name="_go"></param>
    void OnBtn_CloseTaskClick(GameObject _go)
    {
        TaskUI.Go_TaskPanel.SetActive(false);
        isTrusteeship();
    }

    /// <summary>
    /// 领取任务奖励按钮的回调函数
    /// </summary>
    /// <param name="_go"></param>
    void OnBtn_ReceiveGameClick(GameObject _go)
    {
        // The reward claim, message 127, is sent first. The Lua phone-binding panel opens only
        // when all three switches match: binding enabled "1", int_OpenBinding 1, and phone not yet
        // bound "0".
        JsonEvent.getInstance().SendJsonMsg("KEY", "1", 127);
        if (HallClass.str_OpenBindingPhone == "1")
        {
            if (HallClass.int_OpenBinding == 1)
            {
                if (HallClass.str_BindingPhone == "0")
                {
                    LuaFramework.Util.CallMethod("Panel_Hall_Ctrl", "ShowBindingPanel", new object[1] { 1 });
                }
            }
        }

    }

    #endregion

    #region 排行榜界面的回调
    /// <summary>
    /// 打开固定奖排行界面按钮的回调
    /// </summary>
    /// <param name="_go"></param>
    void OnToggle_AwardFixedClick(GameObject _go)
    {
        // The fixed-award list (TopType 5) is requested only when no rows are cached. Rows stay
        // cached until the ranklist is closed.
        if (Go_RanklistInfoList_GDJ.Count == 0)
        {
            JsonEvent.getInstance().SendJsonMsg("TopType", "5", 170);
        }

        RanklistUI.Toggle_AwardFixed.value = true;
        // Panels 3 and 4 are kept mutually exclusive. Panel 4 holds fixed awards here, and the
        // jackpot callback below shows panel 3 instead.
        RanklistUI.Go_Panel_Ranklist[3].SetActive(false);
        RanklistUI.Go_Panel_Ranklist[4].SetActive(true);
    }
    /// <summary>
    /// 打开奖金排行界面按钮的回调
    /// </summary>
    /// <param name="_go"></param>
    void OnToggle_JackPotClick(GameObject _go)
    {
        if (Go_RanklistInfoList_LJJ.Count == 0)
        {
            // Same caching rule as the fixed-award tab, but for the jackpot list (TopType 4).
            JsonEvent.getInstance().SendJsonMsg("TopType", "4", 170);
        }

        RanklistUI.Toggle_JackPot.value = true;
        RanklistUI.Go_Panel_Ranklist[3].SetActive(true);
        RanklistUI.Go_Panel_Ranklist[4].SetActive(false);
    }

    /// <summary>
    /// 充值按钮,进入商城，道具坚果
    /// </summary>
    /// <param name="_go"></param>
    public void OnRanklistBtn_PayClick(GameObject _go)
    {
        // Passes this panel's own gameObject to the props callback instead of the clicked object.
        OnBtn_PropsGameClick(base.gameObject);

    }   
    /// <summary>
    /// “领取奖励”按钮的控制逻辑
    /// </summary>
    /// <param name="_go"></param>
    void OnBtn_ReceiveClick(GameObject _go)
    {
        debug.Log("领取奖励按钮");

        // Message 172 carries the player's own ranklist value from GlobalClass.Ranklist as its
        // KEY.
        JsonEvent.getInstance().SendJsonMsg("KEY", GlobalClass.Ranklist.str_Ranklist_MyRanklist, 172);

    }
    /// <summary>
    /// 关闭排行榜界面的回调
    /// </summary>
    /// <param name="_go"></param>
    void OnBtn_CloseRanklistClick(GameObject _go)
    {
        // Each cached row list is destroyed and then cleared. This Count of zero is what makes the
        // tab callbacks request fresh data when the ranklist opens again. Page and ranking
        // counters return to 0 for the same reason.
        RanklistUI.Go_RanklistPanel.SetActive(false);
        Btn_MyLikeOrUnLikeList.Clear();
        if (Go_RanklistInfoList_CFPH.Count != 0)
        {
            foreach (GameObject go in Go_RanklistInfoList_CFPH)
            {
                Destroy(go);
            }
            Go_RanklistInfoList_CFPH.Clear();
        }

        if (Go_RanklistInfoList_JRXYX.Count != 0)
        {
            foreach (GameObject go in Go_RanklistInfoList_JRXYX)
            {
                Destroy(go);
            }
            Go_RanklistInfoList_JRXYX.Clear();
        }

        if (Go_RanklistInfoList_ZRXYX.Count != 0)
        {
            foreach (GameObject go in Go_RanklistInfoList_ZRXYX)
            {
                Destroy(go);
            }
            Go_RanklistInfoList_ZRXYX.Clear();
        }

        if (Go_RanklistInfoList_LJJ.Count != 0)
        {
            foreach (GameObject go in Go_RanklistInfoList_LJJ)
            {
                Destroy(go);
            }
            Go_RanklistInfoList_LJJ.Clear();
        }

        if (Go_RanklistInfoList_GDJ.Count != 0)
        {
            foreach (GameObject go in Go_RanklistInfoList_GDJ)
            {
                Destroy(go);
            }
            Go_RanklistInfoList_GDJ.Clear();
        }

        int_Page = 0;
        int_Ranking = 0;
    }
    #endregion


    //消息控制
    IEnumerator CloseTipPanel()
    {
        // Hides the tip two seconds after it is shown. OnBtn_UpClick starts it by name.
        yield return new WaitForSeconds(2);
        TipsUI.TipsPanel.SetActive(false);

    }
    /// <summary>
    /// Restores the board after a replay. The three brick values are copied back from
    /// f_brickBeforeVedio, so that array must be filled before playback starts. The counters,
    /// lists, slot view and the isPlayVedio, isSlot and isShowPlay flags are all reset.
    /// </summary>
    public void CloseVedioPanel()
    {

        GameUI.Label_WinningScore.gameObject.SetActive(false);

        gameClass.int_currentGroup = 0;
        gameClass.int_currentTurn = 0;
        gameClass.int_groupInRound = 0;
        ClearList();
        GlobalClass.GameClass.f_brickArray[0] = gameClass.f_brickBeforeVedio[0];
        GlobalClass.GameClass.f_brickArray[1] = gameClass.f_brickBeforeVedio[1];
        GlobalClass.GameClass.f_brickArray[2] = gameClass.f_brickBeforeVedio[2];
        ShowBrick();
        if (GameUI.Go_Slot.activeSelf)
            GameUI.Go_Slot.SetActive(false);
        gameClass.isPlayVedio = false;
        gameClass.isSlot = false;
        GlobalClass.GameClass.isShowPlay = false;

    }
    public void OnBtn_UpClick(GameObject go)
    {

        // An empty title shows a tip and returns without sending anything. The tip text is set
        // only for the two Chinese language types. Other languages keep whatever text the label
        // already had, but still show the panel.
        if (UpLoadingUI.Input_VedioTitle.value == string.Empty || UpLoadingUI.Input_VedioTitle.value == string.Empty)
        {
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                TipsUI.Label_Tips.text = "标题不能为空";
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                TipsUI.Label_Tips.text = "標題不能為空";
            }
            TipsUI.TipsPanel.SetActive(true);
            TipsUI.Btn_TipsSure.SetActive(false);
            StartCoroutine("CloseTipPanel");
            return;
        }
        string[] datas = GlobalClass.GameClass.str_Game_UpDataBy102.Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries);


        // The share target comes from the popup child named "VedioList_Btn". A value containing
        // "集锦" sends message 184 with the title and round data, and refreshes the public list two
        // seconds later. Any other value goes to ChatProtocol.videoShare, where the guild and
        // world flags are "1" when the value contains 公会 or 世界.
        UIPopupList VedioList_Btn = UpLoadingUI.Go_UpLoadingPanel.transform.Find("VedioList_Btn").GetComponent<UIPopupList>();
        if (VedioList_Btn.value.Contains("集锦"))
        {
            JsonEvent.getInstance().SendJsonMsg("VedioTitle", "VedioCode", UpLoadingUI.Input_VedioTitle.value, GlobalClass.GameClass.str_Game_UpDataBy102, 184);
            Invoke("freshV", 2f);
            

        }
        else
        {
            ChatProtocol.videoShare(UserInfo.str_UserID, VedioList_Btn.value.Contains("集锦")? "1":"0", VedioList_Btn.value.Contains("公会") ? "1" : "0", VedioList_Btn.value.Contains("世界") ? "1" : "0", UpLoadingUI.Input_VedioTitle.value, GlobalClass.GameClass.str_Game_UpDataBy102);
        }
    }

    void freshV()
    {
        // Reaches the replay panel through its static vedioPanel instance.
        VedioPanel.vedioPanel.RenewPublicVedio();
    }
    




    void OnBtn_CloseUpLoadingClick(GameObject go)
    {
        UpLoadingUI.Go_UpLoadingPanel.SetActive(false);
    }    

    /// <summary>
    /// Before the one-second wait, the current round is wound down: pieces are spit out, each
    /// balance object gets an upward velocity of 1.2, and a running slot is stopped. After the
    /// wait, state is reset and the data is replayed.
    /// </summary>
    IEnumerator PlayVedio(string ss)
    {
        
        if (this.pieceList != null && pieceList.Count != 0)
        {
            
            this.ShowSpit();
        }
        if (this.groupBallanceList != null)
        {
            foreach (var item in groupBallanceList)
            {
                item.GetComponent<Rigidbody>().velocity = new Vector3(0, 1.2f, 0);
            }
            
        }
        if (gameClass.isSlot)
            StopSlotEnd();


        yield return new WaitForSeconds(1f);

        GameUI.Label_WinningScore.gameObject.SetActive(false);
       
        gameClass.int_currentGroup = 0;
        gameClass.int_currentTurn = 0;
        gameClass.int_groupInRound = 0;
        
        ClearList();
        
        // Wraps the recorded string as a MainID 102, AssistantID 0 message, so the replay runs
        // through the same handler as live server data. ss must therefore be in the format that
        // handler parses.
        MessageStruct data = new MessageStruct();
        data.MainID = 102;
        data.AssistantID = 0;
        data.Data = ComClass.StringToByte(ss);
        OnExtensionResponse(data);
    }

    void VedioData(string groupType, string PieceAccount)
    {
        // int.Parse throws on a non-numeric count. Each group type needs strictly more pieces than
        // its threshold before the round is saved. For example, type "5" with 7 pieces is saved,
        // but with 6 it is not. Types not listed are never saved.
        int pieceAccount = int.Parse(PieceAccount);
        switch (groupType)
        {
            case "1":
            case "22":
                if (pieceAccount > 12)
                {
                    SetVedioData();
                }
                break;
            case "2":
            case "13":
            case "24":
                if (pieceAccount > 10)
                {
                    SetVedioData();
                }
                break;
            case "3":
            case "14":
                if (pieceAccount > 9)
                {
                    SetVedioData();
                }
                break;
            case "4":
            case "25":
                if (pieceAccount > 8)
                {
                    SetVedioData();
                }
                break;
            case "5":
                if (pieceAccount > 6)
                {
                    SetVedioData();
                }
                break;
            case "11":
                if (pieceAccount > 13)
                {
                    SetVedioData();
                }
                break;
            case "12":
            case "23":
                if (pieceAccount > 11)
                {
                    SetVedioData();
                }
                break;
            case "15":
                if (pieceAccount > 7)
                {
                    SetVedioData();
                }
                break;
            case "21":
                if (pieceAccount > 14)
                {
                    SetVedioData();
                }
                break;
            default:
                break;
        }
    }

    void SetVedioData()
    {
        // An existing key only logs a warning, so saving the same round twice changes nothing. A
        // new key stores the round's value under that key and then updates the saved key index.
        if (!SaveDate.HasKey(GlobalClass.GameClass.str_Game_DataBy102Key))
        {

            SaveDate.SetString(GlobalClass.GameClass.str_Game_DataBy102Key, GlobalClass.GameClass.str_Game_DataBy102Value);
            // Reverse, Add and Reverse together put the new key at the front. For example, [b,a]
            // becomes [a,b], then [a,b,c], then [c,b,a].
            VedioKeyList.Reverse();
            VedioKeyList.Add(GlobalClass.GameClass.str_Game_DataBy102Key);
            VedioKeyList.Reverse();
            string str = string.Empty;
            // Every key is followed by '&', so the index string ends with one, for example
            // "c&b&a&". The index is saved under the last account name plus "MyVedioKey".
            foreach (var item in VedioKeyList)
            {
                str += item + "&";
            }
            GlobalClass.GameClass.str_Game_VedioKey = str;
            SaveDate.SetString(UserInfo.str_lastUserAccount + "MyVedioKey", GlobalClass.GameClass.str_Game_VedioKey);

        }
        else
        {
            Debug.LogWarning("102Key  has exist =" + GlobalClass.GameClass.str_Game_DataBy102Key);

            return;
        }
    }

    void OnToggle_RanklistClick(GameObject _go)
    {
        // Every toggle is visited. The selected one shows its panel and label, and each unselected
        // one has both hidden.
        for (int i = 0; i < RanklistUI.Toggle_Ranklist.Length; i++)
        {
            if (RanklistUI.Toggle_Ranklist[i].value)
            {
                // Tabs 0 to 2 request TopType i+1 (1, 2 or 3) only when their cache is empty. The
                // toggle is disabled until Toggle_RanklistClick re-enables it 0.8 seconds later,
                // which blocks repeat requests.
                if ((i == 0 && Go_RanklistInfoList_CFPH.Count == 0) || (i == 1 && Go_RanklistInfoList_JRXYX.Count == 0) || (i == 2 && Go_RanklistInfoList_ZRXYX.Count == 0))
                {
                    JsonEvent.getInstance().SendJsonMsg("TopType", (i + 1).ToString(), 170);
                    RanklistUI.Toggle_Ranklist[i].GetComponent<UIButton>().isEnabled = false;
                    StartCoroutine("Toggle_RanklistClick");
                }
                RanklistUI.Go_Panel_Ranklist[i].SetActive(true);
                RanklistUI.Label_RanklistPanel[i].gameObject.SetActive(true);
                if (i == 0)
                {
                    RanklistUI.Label_MyRanklistInfo_CFPH.gameObject.SetActive(true);
                    RanklistUI.Label_MyRanklistInfo_JRXYX_Tips.gameObject.SetActive(false);
                    RanklistUI.Label_MyRanklistInfo_JRXYX.gameObject.SetActive(false);
                    RanklistUI.Label_MyRanklistInfo_ZRXYX.gameObject.SetActive(false);
                    RanklistUI.Btn_Receive.gameObject.SetActive(false);
                    // On tab 0 the pay button follows the SDK shop flag. Tabs 0 to 2 hide panel 4
                    // in case it was left open from the award tab.
                    RanklistUI.Btn_Pay.SetActive(GlobalClass.SDKType.bShowShop);
                    RanklistUI.Toggle_JackPot.gameObject.SetActive(false);
                    RanklistUI.Toggle_AwardFixed.gameObject.SetActive(false);
                    if (RanklistUI.Go_Panel_Ranklist[4].activeSelf)
                    {
                        RanklistUI.Go_Panel_Ranklist[4].SetActive(false);
                    }
                }
                else if (i == 1)
                {
                    RanklistUI.Label_MyRanklistInfo_ZRXYX.gameObject.SetActive(false);
                    RanklistUI.Label_MyRanklistInfo_JRXYX_Tips.gameObject.SetActive(true);
                    RanklistUI.Label_MyRanklistInfo_JRXYX.gameObject.SetActive(true);
                    RanklistUI.Label_MyRanklistInfo_CFPH.gameObject.SetActive(false);
                    RanklistUI.Btn_Receive.gameObject.SetActive(false);
                    RanklistUI.Btn_Pay.gameObject.SetActive(false);
                    RanklistUI.Toggle_JackPot.gameObject.SetActive(false);
                    RanklistUI.Toggle_AwardFixed.gameObject.SetActive(false);

                    if (RanklistUI.Go_Panel_Ranklist[4].activeSelf)
                    {
                        RanklistUI.Go_Panel_Ranklist[4].SetActive(false);
                    }
                }
                else if (i == 2)
                {
                    RanklistUI.Label_MyRanklistInfo_ZRXYX.gameObject.SetActive(true);
                    RanklistUI.Label_MyRanklistInfo_JRXYX_Tips.gameObject.SetActive(false);
                    RanklistUI.Label_MyRanklistInfo_JRXYX.gameObject.SetActive(false);
                    RanklistUI.Label_MyRanklistInfo_CFPH.gameObject.SetActive(false);
                    // Only tab 2 shows the receive button, which sends message 172.
                    RanklistUI.Btn_Receive.gameObject.SetActive(true);
                    RanklistUI.Btn_Pay.gameObject.SetActive(false);
                    RanklistUI.Toggle_JackPot.gameObject.SetActive(false);
                    RanklistUI.Toggle_AwardFixed.gameObject.SetActive(false);

                    if (RanklistUI.Go_Panel_Ranklist[4].activeSelf)
                    {
                        RanklistUI.Go_Panel_Ranklist[4].SetActive(false);
                    }
                }
                else if (i == 3)
                {
                    RanklistUI.Label_MyRanklistInfo_ZRXYX.gameObject.SetActive(false);
                    RanklistUI.Label_MyRanklistInfo_JRXYX_Tips.gameObject.SetActive(false);
                    RanklistUI.Label_MyRanklistInfo_JRXYX.gameObject.SetActive(false);
                    RanklistUI.Label_MyRanklistInfo_CFPH.gameObject.SetActive(false);
                    RanklistUI.Btn_Receive.gameObject.SetActive(false);
                    RanklistUI.Btn_Pay.gameObject.SetActive(false);
                    RanklistUI.Toggle_JackPot.gameObject.SetActive(true);
                    RanklistUI.Toggle_AwardFixed.gameObject.SetActive(true);
                    // Tab 3 shows the jackpot and fixed-award sub-toggles and opens fixed awards
                    // by default. That callback switches panel 3, shown just above, back off in
                    // favor of panel 4.
                    OnToggle_AwardFixedClick(gameObject);
                }
                else
                {
                    RanklistUI.Label_MyRanklistInfo_CFPH.gameObject.SetActive(false);
                    RanklistUI.Label_MyRanklistInfo_ZRXYX.gameObject.SetActive(false);
                    RanklistUI.Label_MyRanklistInfo_JRXYX_Tips.gameObject.SetActive(false);
                    RanklistUI.Label_MyRanklistInfo_JRXYX.gameObject.SetActive(false);
                    RanklistUI.Btn_Receive.gameObject.SetActive(false);
                    RanklistUI.Btn_Pay.gameObject.SetActive(false);
                    RanklistUI.Toggle_JackPot.gameObject.SetActive(false);
                    RanklistUI.Toggle_AwardFixed.gameObject.SetActive(false);
                }
            }
            else
            {
                RanklistUI.Go_Panel_Ranklist[i].SetActive(false);
                RanklistUI.Label_RanklistPanel[i].gameObject.SetActive(false);
            }
        }
    }

    IEnumerator Toggle_RanklistClick()
    {
        // After 0.8 seconds, every disabled toggle is re-enabled, not only the one that sent the
        // request.
        yield return new WaitForSeconds(0.8f);
        for (int i = 0; i < RanklistUI.Toggle_Ranklist.Length; i++)
        {
            if (RanklistUI.Toggle_Ranklist[i].GetComponent<UIButton>().isEnabled == false)
            {
                RanklistUI.Toggle_Ranklist[i].GetComponent<UIButton>().isEnabled = true;
            }
        }
    }
    #endregion
}
