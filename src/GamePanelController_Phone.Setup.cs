/*
 * Sets up the phone game panel when play begins. It binds NGUI click and press handlers to every
 * panel's buttons and toggles, and restores per-user line, count and prop auto-use settings from
 * PlayerPrefs. It resets the shared gameClass and GlobalClass flags and counters, shows or hides
 * the super-bet count toggles, and scrolls queued loudspeaker labels across the screen.
 * Game_InitSet drives the reset. It starts DestroyInstruction, then calls
 * SetDefaultLineAndSliderCount and, last, initAutoUsePropsAni. LoudSpeaker advances one step per
 * frame by restarting itself until its label list is empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using static UIElement_Phone;
using LitJson;

public partial class GamePanelController_Phone : MonoBehaviour,IEventListener {

    /// <summary>
    /// Each binding assigns onClick rather than adding to it, so running this method again replaces
    /// earlier handlers on those listeners instead of stacking them; UIEventListener.Get attaches
    /// the listener component to the object if it is not already there.
    /// </summary>
    private void Game_AddButtonEnvent()
    {
        UIEventListener.Get(ExitUI.Btn_CloseExit).onClick = OnBtn_CloseExitClick;                   //退出面板关闭按钮
        UIEventListener.Get(ExitUI.Btn_GiveUpExit).onClick = OnBtn_GiveUpExitClick;                 //退出面板放弃继续
        UIEventListener.Get(ExitUI.Btn_KeepExit).onClick = OnBtn_KeepExitClick;                     //退出面板继续游戏
        UIEventListener.Get(TaskTipUI.Btn_ChargeExit).onClick = OnBtn_ChargeExitClick;              //任务提示面板关闭按钮

        UIEventListener.Get(TaskTipUI.Btn_ReceiveExit).onClick = OnBtn_ReceiveExitClick;            //任务提示面板领取按钮

        UIEventListener.Get(GameUI.Btn_Addcount).onClick = OnBtn_AddcountClick;                     //次数加号
        UIEventListener.Get(GameUI.Btn_Addline).onClick = OnBtn_AddlineClick;                       //线数加号
        UIEventListener.Get(GameUI.Btn_ExitGame).onClick = OnBtn_ExitGameClick;                     //退出
        UIEventListener.Get(GameUI.Btn_HelpGame).onClick = OnBtn_HelpGameClick;                     //帮助
        UIEventListener.Get(GameUI.Btn_MyBank).onClick = OnBtn_MyBankClick;                         //信用托管
        // Btn_MyBank and Btn_Bank both route to OnBtn_MyBankClick, so the two buttons behave
        // identically.
        UIEventListener.Get(GameUI.Btn_Bank).onClick = OnBtn_MyBankClick;                         //信用托管

        UIEventListener.Get(GameUI.Btn_ClubDole).onClick = OnBtn_ClubDoleClick;                     //乐豆领取
        UIEventListener.Get(GameUI.Btn_MakeSure).onClick = OnBtn_MakeSureClick;                     //开始投注
        UIEventListener.Get(GameUI.Btn_Minusline).onClick = OnBtn_MinuslineClick;                   //线数减
        UIEventListener.Get(GameUI.Btn_Minuscount).onClick = OnBtn_MinuscountClick;                 //线数次数减
        UIEventListener.Get(GameUI.Btn_PropsGame).onClick = OnBtn_PropsGameClick;                   //道具
        UIEventListener.Get(GameUI.Btn_Resetting).onClick = OnBtn_ResettingClick;                   //投注清零
        UIEventListener.Get(GameUI.Btn_Setting).onClick = OnBtn_SettingClick;                       //设置
        UIEventListener.Get(GameUI.Btn_SoltHelp).onClick = OnBtn_SoltHelpClick;                     //老虎机
        UIEventListener.Get(GameUI.Btn_Ranklist).onClick = OnBtn_RanklistClick;                     //排行榜
        UIEventListener.Get(GameUI.Btn_Trusteeship).onClick = OnBtn_TrusteeshipClick;               //托管测试
        UIEventListener.Get(GameUI.Btn_TrusteeshipCancel).onClick = OnBtn_TrusteeshipCancelClick;   //托管测试
        UIEventListener.Get(GameUI.Btn_LoudSpeaker).onClick = OnBtn_LoudSpeakerClick;               //变身小喇叭
        UIEventListener.Get(GameUI.Btn_Lucky).onClick = OnBtn_LuckyClick;                           //幸运符
        UIEventListener.Get(GameUI.Btn_Speed).onClick = OnBtn_SpeedClick;                           //速度符
        UIEventListener.Get(GameUI.Btn_LoudSpeakerSure).onClick = OnBtn_LoudSpeakerSureClick;       //变身小喇叭确定按钮
        UIEventListener.Get(GameUI.Btn_LoudSpeakerCancel).onClick = OnBtn_LoudSpeakerCancelClick;   //变身小喇叭取消按钮
        UIEventListener.Get(GameUI.Btn_LuckySure).onClick = OnBtn_LuckySureClick;                   //幸运符确定按钮
        UIEventListener.Get(GameUI.Btn_LuckyCancel).onClick = OnBtn_LuckyCancelClick;               //幸运符取消按钮
        UIEventListener.Get(GameUI.Btn_SpeedSure).onClick = OnBtn_SpeedSureClick;                   //速度符确定
        UIEventListener.Get(GameUI.Btn_SpeedCancel).onClick = OnBtn_SpeedCancelClick;               //速度符取消
        // The toggle is hooked through its GameObject's click event rather than the toggle's own
        // onChange, so the handler runs on each click.
        UIEventListener.Get(GameUI.Toggle_LuckyAutoUse.gameObject).onClick = OnToggle_AutoUsePropsClcick;//幸运符自动使用的默认复选框
        UIEventListener.Get(GameUI.Btn_TaskGame).onClick = OnBtn_TaskGameClick;                        //任务按钮
        UIEventListener.Get(GameUI.Btn_VedioGame).onClick = OnBtn_VedioGameClick;                        //视频按钮
        UIEventListener.Get(GameUI.Btn_SuperBet).onClick = OnBtn_SuperBetClick;
        UIEventListener.Get(GameUI.Btn_SuperBetSprite).onClick = OnBtn_SuperBetSpriteClick;
        UIEventListener.Get(GameUI.Btn_CloseTrusteeship).onClick = OnBtn_CloseTrusteeshipClick;

        // Every count toggle shares OnToggle_CountClick; NGUI passes the clicked GameObject as the
        // handler's argument, which is the only thing that tells the toggles apart.
        for (int i = 0; i < GameUI.Toggle_Count.Length; i++)
        {
            UIEventListener.Get(GameUI.Toggle_Count[i].gameObject).onClick = OnToggle_CountClick;            //次数复选框
        }
        UIEventListener.Get(GameUI.Go_Sprite_LoudSpeakerBg).onClick = OnLoudSpeakerBgClick;               //变身小喇叭Bg点击 

        UIEventListener.Get(GameUI.Btn_CloseSlotHelp).onClick = OnBtn_CloseSlotHelpClick;

        // The left, right and button wall controls all call the same OnPro_WallClick.
        UIEventListener.Get(GameUI.Btn_Pro_WallLeft).onClick = OnPro_WallClick;                 //破墙按钮 左
        UIEventListener.Get(GameUI.Btn_Pro_WallRight).onClick = OnPro_WallClick;                //破墙按钮 右
        UIEventListener.Get(GameUI.Btn_Pro_WallButton).onClick = OnPro_WallClick;               //破墙按钮 按钮
        UIEventListener.Get(GameUI.Btn_CloseWallTips).onClick = OnBtn_CloseWallTipsClick;
        UIEventListener.Get(GameUI.Btn_NewBieSkip).onClick = OnBtn_NewBieSkipClick;
        UIEventListener.Get(GameUI.Btn_NewBieBinding).onClick = OnBtn_NewBieBindingClick;
        UIEventListener.Get(GameUI.Btn_NoBinding).onClick = OnBtn_NoBindingClick;
        UIEventListener.Get(GameUI.Btn_StartGame).onClick = OnBtn_StartGameClick;

        UIEventListener.Get(HelpUI.Btn_CloseHelp).onClick = OnBtn_CloseHelpClick;                      //帮助面板关闭按钮
        UIEventListener.Get(HelpUI.Btn_PageDown).onClick = OnBtn_PageDownClick;                //帮助面板下页按钮
        UIEventListener.Get(HelpUI.Btn_PageUp).onClick = OnBtn_PageUpClick;                    //帮助面板上页按钮
        UIEventListener.Get(HelpUI.Toggle_Explain.gameObject).onClick = OnToggle_ExplainClick;         //帮助面板玩法介绍复选框
        UIEventListener.Get(HelpUI.Toogle_Introduce.gameObject).onClick = OnToogle_IntroduceClick;     //帮助面板简述弹珠独创复选框
        UIEventListener.Get(HelpUI.Toggle_leiji.gameObject).onClick = OnToogle_LeiJiClick;             //帮助面板简述累计奖池弹珠复选框
        // Unlike the other bindings, this appends an EventDelegate to the popup list's onChange
        // list instead of assigning a single handler.
        HelpUI.PopupList_btn.onChange.Add(new EventDelegate(OnPopupList_Btn_Change));                  //帮助面板菜单下拉

        UIEventListener.Get(SettingUI.Toggle_Music.gameObject).onClick = OnToggle_MusicClick;           //设置面板音乐复选框
        UIEventListener.Get(SettingUI.Toggle_Sound.gameObject).onClick = OnToggle_SoundClick;           //设置面板音效复选框
        UIEventListener.Get(SettingUI.Btn_CloseSetting.gameObject).onClick = OnBtn_CloseSettingClick;   //设置面板关闭按钮

        UIEventListener.Get(TipsUI.Btn_TipsSure).onClick = OnBtn_TipsSureClick;                        //弹珠满上提示面板确定按钮

        UIEventListener.Get(ClearingUI.Btn_BackHall).onClick = OnBtn_BackHallClick;                    //结算面板返回大厅按钮
        UIEventListener.Get(ClearingUI.Btn_Restart).onClick = OnBtn_RestartClick;                      //结算面板再来一次按钮

        UIEventListener.Get(TaskUI.Btn_CloseTask).onClick = OnBtn_CloseTaskClick;                      //任务关闭按钮
        UIEventListener.Get(TaskUI.Btn_ReceiveGame).onClick = OnBtn_ReceiveGameClick;                  //任务面板领取按钮
        UIEventListener.Get(RanklistUI.Btn_CloseRanklist).onClick = OnBtn_CloseRanklistClick;          //排行榜关闭按钮
        for (int i = 0; i < RanklistUI.Toggle_Ranklist.Length; i++)
        {
            UIEventListener.Get(RanklistUI.Toggle_Ranklist[i].gameObject).onClick = OnToggle_RanklistClick;          //排行榜选项卡
        }
        UIEventListener.Get(RanklistUI.Btn_Receive).onClick = OnBtn_ReceiveClick;                      //排行榜领取按钮

        UIEventListener.Get(RanklistUI.Btn_Pay).onClick = OnRanklistBtn_PayClick;                      //排行榜参与按钮
        UIEventListener.Get(RanklistUI.Toggle_AwardFixed.gameObject).onClick = OnToggle_AwardFixedClick;//排行榜奖励固定切换按钮
        UIEventListener.Get(RanklistUI.Toggle_JackPot.gameObject).onClick = OnToggle_JackPotClick;        //排行榜Jokper切换按钮

        UIEventListener.Get(UpLoadingUI.Btn_CloseUpLoading).onClick = OnBtn_CloseUpLoadingClick;                      //上分面板关闭按钮
        UIEventListener.Get(UpLoadingUI.Btn_Up).onClick = OnBtn_UpClick;                                               //上分按钮


        UIEventListener.Get(ExitSureUI.Btn_ExitCancel).onClick = OnBtn_ExitCancelClick;
        // onPress reports both the press and the release through its bool argument, so
        // OnThumb_SurePress is called twice per touch.
        UIEventListener.Get(ExitSureUI.Thumb_Sure).onPress = OnThumb_SurePress;
    }

    /// <summary>
    /// Reads the per-user key "&lt;userID&gt;isAutoUseProps". Only the exact string "1" turns
    /// auto-use on; a missing key (default "0") or any other value turns it off. The flag, the
    /// animation object, the toggle and AutoUseCheckOn are always set together so they stay in
    /// step.
    /// </summary>
    private void initAutoUsePropsAni()
    {
        string isAutoUse = PlayerPrefs.GetString(GlobalClass.UserInfo.str_UserID + "isAutoUseProps", "0");
        if (isAutoUse == "1")
        {
            isAutoUseProps = true;
            GameUI.GO_PropAutoAni.SetActive(true);
            GameUI.Toggle_LuckyAutoUse.value = true;
            AutoUseCheckOn = true;
        }
        else
        {
            isAutoUseProps = false;
            GameUI.GO_PropAutoAni.SetActive(false);
            GameUI.Toggle_LuckyAutoUse.value = false;
            AutoUseCheckOn = false;
        }
    }


    #region 初始化设定

    /// <summary>
    /// Restores the last line and count from keys prefixed with the user ID. int.Parse throws a
    /// FormatException if a stored value is not numeric.
    /// </summary>
    private void SetDefaultLineAndSliderCount()
    {
        string lastedLineNumber = PlayerPrefs.GetString(GlobalClass.UserInfo.str_UserID + "lastedLineNum", "1");

        int lineNumber = int.Parse(lastedLineNumber);

        // Clamps the line to the range 1 to LineMax. For example, a saved "0" becomes 1, and if
        // LineMax were 9, a saved "15" would become 9.
        int newLineNumber = Math.Max(Math.Min(lineNumber, LineMax), 1);

        GameUI.Label_Line.text = newLineNumber.ToString();

        isfisrtInitCount = true;

        string lastedCountNumber = PlayerPrefs.GetString(GlobalClass.UserInfo.str_UserID + "lastedCountNum", "10");
        int countNumber = int.Parse(lastedCountNumber);

        // Clamps the count to the range 10 to PointMax, with Math.Max applied last, so the result
        // is never below 10 even if PointMax is smaller. For example, a saved "5" becomes 10.
        int newCountNumber = Math.Max(Math.Min(countNumber, PointMax), 10);

        GameUI.Label_Count.text = newCountNumber.ToString();

        // Multiplying by 1.0f forces float division. A count of 50 with a PointMax of 100 gives a
        // slider value of 0.5, whereas integer division would give 0.
        GameUI.Slider_Count.value = newCountNumber * 1.0f / PointMax;
        Show_Go_Label_Line();
        // Copies the clamped count text onto every line label, so they all show the same count.
        for (int i = 0; i < GameUI.Go_Label_Line.Length; i++)
        {
            GameUI.Go_Label_Line[i].GetComponent<UILabel>().text = GameUI.Label_Count.text;
        }
    }

    private void Game_InitSet()
    {
        // Maps room level 0, 1 and 2 to grid sizes 4, 5 and 6. Any other level leaves int_grid at
        // its previous value.
        switch (GlobalClass.GameClass.int_level)
        {
            case 0:
                GlobalClass.GameClass.int_grid = 4; break;
            case 1:
                GlobalClass.GameClass.int_grid = 5; break;
            case 2:
                GlobalClass.GameClass.int_grid = 6; break;
        }

        GameUI.Btn_TrusteeshipCancel.SetActive(false);//退出托管按钮
        GameUI.Go_Sprite_LoudSpeakerBg.SetActive(false);
        GameUI.Label_WinningScore.gameObject.SetActive(false);//获胜动画面板
        GameUI.Go_Slot.SetActive(false);//水果老虎机游戏说明面板
        GameUI.Go_NewBie.SetActive(false);
        GameUI.Go_WallTips.SetActive(false);
        GameUI.Btn_SuperBetSprite.SetActive(false);
        GameUI.Go_SuperBetBoxClider.SetActive(false);


        // StartCoroutine runs DestroyInstruction at once up to its first yield, so the toggle
        // visibility is set before ShowLevel runs. Only the position capture after the wait
        // happens on a later frame.
        StartCoroutine(DestroyInstruction());
        ShowLevel();//房间等级分 显示
        ShowBrick();//砖墙加载预制体
        UpdateLastScore();//定制显示器 最后分数显示

        gameClass.gameInput = KeyCode.None;//输入方向初始化为0
        gameClass.configInput = KeyCode.None;//预设方向
        // The current total and today scores are emptied rather than zeroed, so any later code
        // that parses them must allow an empty string.
        GlobalClass.UserInfo.str_Game_currentTotalScore = string.Empty;//当前的总分初始化
        GlobalClass.UserInfo.str_Game_currentTodayScore = string.Empty;//当前的本次分初始化

        // Runs after the flags above are set and before the round counters and lists are reset
        // below.
        SetDefaultLineAndSliderCount();

        gameClass.f_publicTime = 0f;
        gameClass.f_LoudSpeakerTime = 0f;

        gameClass.isFirstRound = true;//第一次更新状态初始化TRUE
        gameClass.isremoveBallanceObj = false;
        gameClass.isupdateScore = false;
        gameClass.isshowTip = false;
        gameClass.isenterDragon = false;//初始为有幸运弹珠降落
        gameClass.isnewRound = false;//初始化是否是新一轮
        gameClass.isnewGroup = false;//初始化是否是新的一组数据
        gameClass.isAutoPay = false;//循环投币
        GlobalClass.GameClass.bsfbIsAutoPlay = false;
        GlobalClass.GameClass.isquitAtOnce = false;
        gameClass.isLoudSpeaker = false;
        gameClass.isenoughfunds = false;//初始化为余额非不足
        GlobalClass.GameClass.isShowPlay = false;//关闭奖池动画
        GlobalClass.TaskClass.isUpdateTaskInfo = false;//改变任务面板是否有更新


        gameClass.isSendStartLevel1 = false;
        gameClass.isSendStartLevel2 = false;
        gameClass.isSendStartLevel3 = false;

        GlobalClass.GameClass.isOpenExitSurePanel = false;

        // The video button is only ever disabled here; when bShowVedio is true, its existing
        // enabled state is left unchanged.
        if (!GlobalClass.SDKType.bShowVedio)
        {
            GameUI.Btn_VedioGame.GetComponent<UIButton>().isEnabled = false;
        }


        gameClass.int_currentTurn = 0;//组序号
        gameClass.int_currentGroup = 0;//组内序号


        // A fresh empty list drops the references held by any earlier groupBallanceList.
        groupBallanceList = null;
        groupBallanceList = new List<GameObject>();//初始化GroupBallance列表

        ClearList();

        // Message 161 is sent at most once per set flag, because the flag is cleared immediately
        // afterwards. Messages 173 and 172 are sent on every call to this method.
        if (GlobalClass.GameClass.isSendVIPLoginMessage)
        {
            JsonEvent.SendJsonMsg(161);
            GlobalClass.GameClass.isSendVIPLoginMessage = false;
        }
        JsonEvent.SendJsonMsg(173);
        JsonEvent.getInstance().SendJsonMsg("KEY", "0", 172);
        isPlay_Music_Sound();

        //如果老虎机功能开启 则进行加载
        if (GlobalClass.HallClass.str_isOpenSlot != "0")
        {
            // The slot sprite is shown whenever str_isOpenSlot is anything other than "0",
            // including an empty string or null.
            GameUI.Go_Slot_Sprite.SetActive(true);
        }

        if (GlobalClass.GameInfoForConfig.isCheckBetLog)
        {
            // ConfigDataMgr is initialised only when bet-log checking is configured.
            ConfigDataMgr.Instance.Init();
        }

        gameClass.isShowTaskTipPanel = false;

        // Runs last, so the saved auto-use state is applied after all the other panel defaults.
        initAutoUsePropsAni();
    }

    /// <summary>
    /// Only the two Chinese language settings rewrite the Sprite_50W hint text; any other language
    /// keeps the label's existing text.
    /// </summary>
    IEnumerator DestroyInstruction()
    {
        if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
        {
            GameUI.Sprite_50W.GetComponent<UILabel>().text = "要努力获得" + GlobalClass.HallClass.str_SuperBetCount + "及以上点数才能使用超级点数哦!";
        }
        else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
        {
            GameUI.Sprite_50W.GetComponent<UILabel>().text = "要努力獲得" + GlobalClass.HallClass.str_SuperBetCount + "及以上點數才能使用超級點數哦!";


        }

        // Both values are parsed as Int64, and an empty or non-numeric string throws. For example,
        // a last total of 600000 against a threshold of 500000 shows the four count toggles and
        // hides the hint; 400000 hides the toggles and shows the hint instead.
        if (Int64.Parse(GlobalClass.UserInfo.str_Game_lastTotalScore) >= Int64.Parse(GlobalClass.HallClass.str_SuperBetCount))
        {
            // Only toggles 0 to 3 are changed here, although the loop in Game_AddButtonEnvent
            // walks the whole Toggle_Count array.
            GameUI.Toggle_Count[0].gameObject.SetActive(true);
            GameUI.Toggle_Count[1].gameObject.SetActive(true);
            GameUI.Toggle_Count[2].gameObject.SetActive(true);
            GameUI.Toggle_Count[3].gameObject.SetActive(true);
            GameUI.Sprite_50W.SetActive(false);
        }
        else
        {
            GameUI.Toggle_Count[0].gameObject.SetActive(false);
            GameUI.Toggle_Count[1].gameObject.SetActive(false);
            GameUI.Toggle_Count[2].gameObject.SetActive(false);
            GameUI.Toggle_Count[3].gameObject.SetActive(false);
            GameUI.Sprite_50W.SetActive(true);
        }
        yield return new WaitForSeconds(0.01f);
        // The super-bet x position is read only after the 0.01 s wait, on a later frame than the
        // visibility changes above.
        GlobalClass.GameClass.f_SuperBetLocalPosition_x = GameUI.Btn_SuperBet.transform.localPosition.x;
    }

    #endregion
    /// <summary>
    /// Moves the first label in LoudSpeakerList_Game by one unit per frame, and the list must not
    /// be empty when the coroutine starts. Each step ends by starting a new instance of itself, by
    /// name, so the chain stops once the list is empty or the label has moved past the final bound.
    /// </summary>
    IEnumerator LoudSpeaker()
    {
        yield return null;

        // An f_LoudSpeakerTime of 0 marks the start of a message, because after the first step it
        // holds the accumulated deltaTime. Message types 0 to 2 start the pass counter at 3, and
        // type 3 starts it at 1. Any other type keeps the previous counter value.
        if (gameClass.f_LoudSpeakerTime == 0)
        {
            if (gameClass.str_LoudSpeaker_type == "0" || gameClass.str_LoudSpeaker_type == "1" || gameClass.str_LoudSpeaker_type == "2")
            {
                gameClass.int_LoudSpeakerTime = 3;
            }
            else if (gameClass.str_LoudSpeaker_type == "3")
            {
                gameClass.int_LoudSpeakerTime = 1;
            }
            gameClass.int_LoudSpeaker_x = 156;
            LoudSpeakerList_Game[0].transform.localPosition = new Vector3(156, 170, 0);
        }
        gameClass.f_LoudSpeakerTime += Time.deltaTime;
        // Speed is tied to frames, not time: one unit per step, starting from x 156.
        gameClass.int_LoudSpeaker_x--;
        LoudSpeakerList_Game[0].transform.localPosition = new Vector3(gameClass.int_LoudSpeaker_x, 170, 0);
        // When the label fully passes the left bound, a counter below 3 is incremented and the
        // next step starts again from 156. For type 3, the counter goes 1→2, then 2→3, and the
        // third pass runs out, so the message scrolls three times. Types 0 to 2 scroll once.
        if (LoudSpeakerList_Game[0].transform.localPosition.x < (-190 - LoudSpeakerList_Game[0].GetComponent<UILabel>().width))
        {
            if (gameClass.int_LoudSpeakerTime < 3)
            {
                gameClass.int_LoudSpeakerTime++;
                gameClass.int_LoudSpeaker_x = 156;
            }
        }
        // Past this second bound, the label is destroyed and removed, and the time is reset to 0
        // so that the next label gets fresh initialisation. The background is hidden only when no
        // labels remain.
        if (LoudSpeakerList_Game[0].transform.localPosition.x < (-230 - LoudSpeakerList_Game[0].GetComponent<UILabel>().width))
        {
            Destroy(LoudSpeakerList_Game[0]);
            LoudSpeakerList_Game.Remove(LoudSpeakerList_Game[0]);
            if (LoudSpeakerList_Game.Count == 0)
            {
                GameUI.Go_Sprite_LoudSpeakerBg.SetActive(false);
                gameClass.f_LoudSpeakerTime = 0;
            }
            else
            {
                gameClass.f_LoudSpeakerTime = 0;
            }
        }
        if (LoudSpeakerList_Game.Count != 0)
        {
            if (LoudSpeakerList_Game[0].transform.localPosition.x > (-280 - LoudSpeakerList_Game[0].GetComponent<UILabel>().width))
            {
                // Uses the string overload of StartCoroutine, so StopCoroutine("LoudSpeaker") can
                // stop the chain. Restarting only while the label is still to the right of the
                // -280 bound ends the chain if the next label is already beyond it.
                StartCoroutine("LoudSpeaker");
            }
        }
    }
}
