/*
 * Runs the phone game screen's side panels: it enables or disables the main buttons, animates the
 * loudspeaker input open and closed, drives the newbie tutorial into the main game, and handles
 * the loudspeaker, lucky-card and speed-card prop dialogs. It also handles the exit, settings and
 * help panels. The handlers share state through GameUI and the other UI holders, gameClass,
 * GlobalClass.GameClass and UserInfo, and the fields isAutoUseProps, AutoUseCheckOn and
 * showTimesOrRate. After a panel closes, its handler calls isTrusteeship so button states match
 * whichever trusteeship button is showing. The help panel keeps its current page only as the
 * digits in Label_CurrentPage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using LuaFramework;
using static GlobalClass;
using static UIElement_Phone;
using System.Xml.Serialization;

public partial class GamePanelController_Phone : MonoBehaviour ,IEventListener{

    /// <summary>
    /// Re-enables main buttons after an overlay closes. Which set it enables depends on whether the
    /// trusteeship or the trusteeship-cancel button is visible. Bank, Resetting and Ranklist stay
    /// disabled in experience mode, in every branch.
    /// </summary>
    public void isTrusteeship()
    {
        if (GameUI.Btn_Trusteeship.activeSelf)
        {
            // GameBtnDisPlay does nothing while isMakeSure is true, so this branch enables a
            // reduced set directly. It leaves the count buttons and the slider as they are.
            if (gameClass.isMakeSure)
            {
                GameUI.Btn_HelpGame.GetComponent<UIButton>().isEnabled = true;
                GameUI.Btn_MyBank.GetComponent<UIButton>().isEnabled = true;
                GameUI.Btn_Bank.GetComponent<UIButton>().isEnabled = GlobalClass.GameClass.isexperience ? false : true;
                GameUI.Btn_ClubDole.GetComponent<UIButton>().isEnabled = true;
                GameUI.Btn_Resetting.GetComponent<UIButton>().isEnabled = GlobalClass.GameClass.isexperience ? false : true;
                GameUI.Btn_Setting.GetComponent<UIButton>().isEnabled = true;
                GameUI.Btn_PropsGame.GetComponent<UIButton>().isEnabled = true;
                GameUI.Btn_TaskGame.GetComponent<UIButton>().isEnabled = true;
                GameUI.Btn_ExitGame.GetComponent<UIButton>().isEnabled = true;
                GameUI.Btn_Ranklist.GetComponent<UIButton>().isEnabled = GlobalClass.GameClass.isexperience ? false : true;
                GameUI.Btn_Addline.GetComponent<UIButton>().isEnabled = true;
                GameUI.Btn_Minusline.GetComponent<UIButton>().isEnabled = true;
            }
            else
            {
                // GameBtnDisPlay applies its own guard, so nothing is enabled here if a settings,
                // help, task, exit or ranklist panel is still open.
                GameBtnDisPlay();
            }
        }
        // This is a separate if, not an else. If both trusteeship buttons were active, both blocks
        // would run.
        if (GameUI.Btn_TrusteeshipCancel.activeSelf)
        {
            GameUI.Btn_TrusteeshipCancel.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_HelpGame.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_MyBank.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_Bank.GetComponent<UIButton>().isEnabled = GlobalClass.GameClass.isexperience ? false : true;
            GameUI.Btn_ClubDole.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_Ranklist.GetComponent<UIButton>().isEnabled = GlobalClass.GameClass.isexperience ? false : true;
            GameUI.Btn_ExitGame.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_Resetting.GetComponent<UIButton>().isEnabled = GlobalClass.GameClass.isexperience ? false : true;
            GameUI.Btn_Setting.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_PropsGame.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_TaskGame.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_Addline.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_Minusline.GetComponent<UIButton>().isEnabled = true;
        }
    }

    private void OnLoudSpeakerBgClick(GameObject _go)
    {
    }
    /// <summary>
    /// 关闭发送喇叭输入框
    /// </summary>
    private void SpeakerClose()
    {
        // CancelInvoke by name means this runs as a named Invoke/InvokeRepeating. Each call lowers
        // the slider by 0.01 and stops at 0.02 or below, so from 1.0 it takes roughly 98 calls.
        _slider.value -= 0.01f;
        if (_slider.value <= 0.02f)
        {
            base.CancelInvoke("SpeakerClose");
        }
    }
    /// <summary>
    /// 打开发送喇叭输入框
    /// </summary>
    private void SpeakerOpen()
    {
        // Grows the slider by 0.01 per invoked call, so about 100 calls from 0. The loudspeaker
        // panel is activated only once the slider reaches 1, after the repeat is cancelled.
        _slider.value += 0.01f;
        if (_slider.value >= 1)
        {
            base.CancelInvoke("SpeakerOpen");
            GameUI.Go_LoudSpeakerPanel.SetActive(true);
        }
    }
    /// <summary>
    /// 选择默认下线&&筹码
    /// </summary>
    /// <param name="_go"></param>
    private void OnToggle_CountClick(GameObject _go)
    {
        // Maps the checked toggle index to a fixed amount: 0→500, 1→1000, 2→2000, 3→5000. If
        // several are checked, the highest index wins. If none is checked, or only an index above
        // 3, the label keeps its previous text.
        for (int i = 0; i < GameUI.Toggle_Count.Length; i++)
        {
            if (GameUI.Toggle_Count[i].value)
            {
                if (i == 0)
                {
                    GameUI.Label_Count.text = "500";
                }
                else if (i == 1)
                {
                    GameUI.Label_Count.text = "1000";
                }
                else if (i == 2)
                {
                    GameUI.Label_Count.text = "2000";
                }
                else if (i == 3)
                {
                    GameUI.Label_Count.text = "5000";
                }
            }
        }
        // Every line label is then copied from Label_Count, so they all show the same amount.
        for (int j = 0; j < GameUI.Go_Label_Line.Length; j++)
        {
            GameUI.Go_Label_Line[j].GetComponent<UILabel>().text = GameUI.Label_Count.text;
        }
    }


    #region 新手教程
    private void OnBtn_NewBieBindingClick(GameObject _go)
    {
        // Passes 1 as the only argument to the Lua hall controller's binding panel.
        LuaFramework.Util.CallMethod("Panel_Hall_Ctrl", "ShowBindingPanel", new object[] { 1 });
    }
    /// <summary>
    /// 跳过绑定
    /// </summary>
    /// <param name="_go"></param>
    private void OnBtn_NoBindingClick(GameObject _go)
    {
        // Started by name, so it can be stopped by name too. The bind buttons are hidden right
        // away, so the skip cannot be clicked again while the coroutine waits.
        base.StartCoroutine("SkipNewBie");
        GameUI.Btn_NewBieBinding.SetActive(false);
        GameUI.Btn_NoBinding.SetActive(false);
        SetDefaultLineAndSliderCount();
    }
    /// <summary>
    /// 开始新手教程
    /// </summary>
    /// <param name="_go"></param>
    private void OnBtn_StartGameClick(GameObject _go)
    {
        ShowNewBie();
    }
    /// <summary>
    /// 跳过绑定调用的协程
    /// </summary>
    /// <returns></returns>
    IEnumerator SkipNewBie()
    {
        // Language types other than the two handled here leave the label text unchanged.
        if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
        {
            GameUI.Label_NewBie.text = "[00FF00]如果想要获取点数,可以在\n\r游戏大厅界面继续绑定。[-]";
        }
        else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
        {
            GameUI.Label_NewBie.text = "[00FF00]如果想要獲取點數,可以在\n\r遊戲大廳界面繼續綁定。[-]";
        }
        // After the 4-second wait (scaled game time), the tutorial continues through the same
        // ShowNewBie path as the start button.
        yield return new WaitForSeconds(4f);
        ShowNewBie();
    }

    /// <summary>
    /// Has two paths into the game. With isVGame, it enters sGame at the stored address and waits
    /// for Btn_GoGame, whose goVgame handler then calls enterLHDB. Otherwise it calls enterLHDB at
    /// once and sends message 180, which the vGame path does not send. The prop buttons are enabled
    /// in both cases.
    /// </summary>
    public void ShowNewBie()
    {
        if (GlobalClass.UserInfo.isVGame)
        {
            GameUI.Label_NewBie.text = string.Empty;
            sGame.Instance.Enter(GlobalClass.UserInfo.vGameIpPort);
            GameUI.Go_vGame.SetActive(true);
            GameObject tmpBtn = GameUtility.UItool.FindDeepChild(GameUI.Go_vGame, "Btn_GoGame").gameObject;
            // Assigning with = replaces any earlier handler, so repeated calls do not stack
            // several goVgame callbacks.
            UIEventListener.Get(tmpBtn).onClick = goVgame;
        }
        else
        {
            enterLHDB();
            JsonEvent.SendJsonMsg(180);
        }

        GameUI.Btn_LoudSpeaker.GetComponent<UIButton>().isEnabled = true;
        // Lucky and Speed are disabled in experience mode; the loudspeaker and slot-help buttons
        // are always enabled.
        GameUI.Btn_Lucky.GetComponent<UIButton>().isEnabled = GlobalClass.GameClass.isexperience ? false : true;
        GameUI.Btn_Speed.GetComponent<UIButton>().isEnabled = GlobalClass.GameClass.isexperience ? false : true;
        GameUI.Btn_SoltHelp.GetComponent<UIButton>().isEnabled = true;
        SetDefaultLineAndSliderCount();
    }

    /// <summary>
    /// Moves from the tutorial into the normal game screen. It resets the brick display and the
    /// score labels, clears the newbie flag, and swaps tutorial buttons for game buttons.
    /// </summary>
    void enterLHDB()
    {
        GameUI.Go_NewBie.SetActive(false);
        GameBtnDisPlay();
        // Index 0 of the brick array is set before ShowBrick redraws, so the drawing uses this
        // value.
        GlobalClass.GameClass.f_brickArray[0] = 15;
        ShowBrick();
        // In experience mode the last total score is kept as it is; otherwise it is replaced by
        // the hall total score.
        GlobalClass.UserInfo.str_Game_lastTotalScore = GlobalClass.GameClass.isexperience ? (GlobalClass.UserInfo.str_Game_lastTotalScore) : (GlobalClass.UserInfo.str_Hall_totalScore);
        GameUI.Label_WinningScore.gameObject.SetActive(false);
        ClearList();
        // Today's score is always reset to "0" before UpdateLastScore refreshes the display.
        GlobalClass.UserInfo.str_Game_lastTodayScore = "0";
        UpdateLastScore();
        GlobalClass.UserInfo.isNewbie = false;
        GameUI.Btn_NewBieSkip.SetActive(false);
        GameUI.Btn_NewBieBinding.SetActive(false);
        GameUI.Btn_NoBinding.SetActive(false);
        GameUI.Btn_StartGame.SetActive(false);
        GameUI.Btn_Resetting.SetActive(true);
        GameUI.Btn_Setting.SetActive(true);
        GameUI.Btn_HelpGame.SetActive(true);
        // Bank, club and shop buttons are shown only when their SDK flags allow it; the others are
        // shown unconditionally.
        GameUI.Btn_MyBank.SetActive(GlobalClass.SDKType.bShowBank2);
        GameUI.Btn_Bank.SetActive(GlobalClass.SDKType.bShowBank2);
        GameUI.Btn_ClubDole.SetActive(GlobalClass.SDKType.bShowClub2);
        GameUI.Btn_PropsGame.SetActive(GlobalClass.SDKType.bShowShop);
        GameUI.Btn_Ranklist.SetActive(true);
        GameUI.Btn_SuperBet.SetActive(true);
        GameUI.Btn_TaskGame.SetActive(true);
        GameUI.Btn_VedioGame.SetActive(true);
        GameUI.Btn_ExitGame.SetActive(true);
        GameUI.Bg_GameLevel.gameObject.SetActive(true);
        if (HallClass.str_OpenBindingPhone == "1" && HallClass.int_OpenBinding == 1 && HallClass.str_BindingPhone == "0")
        {
        }
    }
    /// <summary>
    /// Bound to Btn_GoGame by ShowNewBie on the vGame path; it finishes that path by hiding the
    /// vGame panel and entering the game.
    /// </summary>
    public void goVgame(GameObject go)
    {
        sGame.Instance.EnterShow();
        GameUI.Go_vGame.SetActive(false);
        enterLHDB();
    }


    /// <summary>
    /// 新手教程跳过
    /// </summary>
    /// <param name="go"></param>
    private void OnBtn_NewBieSkipClick(GameObject go)
    {
        // Restores the real scores before leaving the tutorial. enterLHDB, reached directly or
        // after the vGame button, later resets today's score to "0" and, outside experience mode,
        // sets the total to the hall total. Of these three restored values, only the slot score is
        // sure to survive unchanged.
        GlobalClass.UserInfo.str_Game_lastTotalScore = GlobalClass.UserInfo.str_Game_lastTotalScoreReal;
        GlobalClass.UserInfo.str_Game_lastTodayScore = GlobalClass.UserInfo.str_Game_lastTodayScoreReal;
        GlobalClass.UserInfo.str_Game_lastSlotScore = GlobalClass.UserInfo.str_Game_lastSlotScoreReal;
        ShowNewBie();

        StatisticalAnalysis.instance.UploadData(statisticalPoint.lhdb_giveupGuide);

        LuaFramework.Util.CallMethod("Panel_Hall_Ctrl", "openPrizeForLHDB", 1);
    }

    private void isshowPropsBtn()
    {
    }

    #endregion

    #region 道具商城
    /// <summary>
    /// 喇叭
    /// </summary>
    /// <param name="go"></param>
    private void OnBtn_LoudSpeakerClick(GameObject go)
    {
        // The count is read from the label text. Only the exact string "0" sends the player to the
        // shop, and null is passed as the clicked object.
        if (GameUI.Label_LoudSpeakerAmount.text == "0")
        {
            OnBtn_ShopGameClick(null);
        }
        else
        {
            GameUI.Go_Props_LoudSpeaker.SetActive(true);
        }
    }
    /// <summary>
    /// 手气卡
    /// </summary>
    /// <param name="go"></param>
    private void OnBtn_LuckyClick(GameObject go)
    {
        // While auto-use is on, a click turns it off instead of opening the dialog.
        if (isAutoUseProps)
        {
            CloseAutoUse();
        }
        else
        {
            if (GlobalClass.GameClass.isexperience)
            {
                TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010,2.0f,0,"体验场无法使用道具");                
            }
            else
            {
                // The count is read from the label text. With zero cards a tip is shown only for
                // the two handled language types; any other language gets no feedback.
                if (GameUI.Label_LuckyAmount.text == "0")
                {
                    if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                    {
                        TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010,1.0f,0,"手气卡不足!");
                    }
                    else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                    {
                        TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010,1.0f,0,"手氣卡不足!");
                    }
                }
                else
                {
                    GameUI.Go_Props_Lucky.SetActive(true);
                }
            }
        }


    }
    /// <summary>
    /// 加速卡
    /// </summary>
    /// <param name="go"></param>
    private void OnBtn_SpeedClick(GameObject go)
    {
        // A useSpeedup value of "1" means speed-up is already on, so the dialog is not opened.
        if (GlobalClass.UserInfo.useSpeedup == "1")
        {
            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010,2.0f,0,"你已经开启了加速功能");
        }
        else
        {
            if (GameUI.Label_Speed.text == "0")
            {
                TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010,1.0f,0,"加速卡不足!");
            }
            else
            {
                GameUI.Go_Props_Speed.SetActive(true);
            }
        }
    }
    /// <summary>
    /// 警笛道具面板取消
    /// </summary>
    /// <param name="go"></param>
    private void OnBtn_LoudSpeakerCancelClick(GameObject go)
    {        
        GameUI.Go_Props_LoudSpeaker.SetActive(false);
        isTrusteeship();
    }
    /// <summary>
    /// 警笛道具面板确认
    /// </summary>
    /// <param name="go"></param>
    private void OnBtn_LoudSpeakerSureClick(GameObject go)
    {
        // An empty input takes the error path below and sends nothing.
        if (GameUI.Input_LoudSpeaker.value != string.Empty)
        {
            gameClass.str_LoudSpeaker = GameUI.Input_LoudSpeaker.value;
            JsonEvent.getInstance().SendJsonMsg("PropsID", "LoudSpeakerInfo", GlobalClass.GameClass.str_PropsId[0], gameClass.str_LoudSpeaker, 153);
            PluginsSDK.Use(GlobalClass.GameClass.str_PropsId[0],1,Convert.ToDouble(GlobalClass.GameClass.str_PropsPrices[0]));
            GameUI.Go_Props_LoudSpeaker.SetActive(false);
        }
        else
        {
            // The tip panel is shown with its confirm button hidden, and error cause "28" is set
            // before the ShowTip coroutine is started by name.
            TipsUI.TipsPanel.SetActive(true);
            TipsUI.Btn_TipsSure.SetActive(false);
            gameClass.isshowTip = true;
            gameClass.str_errorCause = "28";
            base.StartCoroutine("ShowTip");
        }
    }
    /// <summary>
    /// 手气卡道具面板确认
    /// </summary>
    /// <param name="go"></param>
    private void OnBtn_LuckySureClick(GameObject go)
    {
        // Commits the toggle into isAutoUseProps and saves it per user under the user ID plus
        // "isAutoUseProps", as "1" or "0".
        isAutoUseProps = GameUI.Toggle_LuckyAutoUse.value;
        //开启自动使用时
        if (isAutoUseProps == true)
        {            
            // Turning auto-use on only records the choice and shows the animation; no use request
            // is sent from this branch.
            PlayerPrefs.SetString(GlobalClass.UserInfo.str_UserID + "isAutoUseProps", "1");
            GameUI.GO_PropAutoAni.SetActive(true);
        }
        else
        //关闭自动使用时
        {
            PlayerPrefs.SetString(GlobalClass.UserInfo.str_UserID + "isAutoUseProps", "0");
            GameUI.GO_PropAutoAni.SetActive(false);
            // With auto-use off, one use request for prop index 1 is sent at once.
            JsonEvent.getInstance().SendJsonMsg("PropsID", GlobalClass.GameClass.str_PropsId[1], 153);
        }
        GameUI.Go_Props_Lucky.SetActive(false);
    }
    /// <summary>
    /// 加速道具面板确认
    /// </summary>
    /// <param name="go"></param>
    private void OnBtn_SpeedSureClick(GameObject go)
    {
        if (GlobalClass.UserInfo.useSpeedup == "1")
        {
            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010,2.0f,0,"你已经开启了加速功能");
        }
        // Sends a use request for prop index 2 with code 153, then closes the dialog.
        JsonEvent.getInstance().SendJsonMsg("PropsID", GlobalClass.GameClass.str_PropsId[2], 153);
        GameUI.Go_Props_Speed.SetActive(false);
    }
    /// <summary>
    /// 关闭自动使用
    /// </summary>
    private void CloseAutoUse()
    {
        // Clears all copies of the auto-use state together: the field, the toggle, its
        // AutoUseCheckOn mirror and the saved preference. Leaving one out would let the dialog or
        // the next session disagree with the rest.
        isAutoUseProps = false;
        GameUI.Toggle_LuckyAutoUse.value = isAutoUseProps;
        AutoUseCheckOn = isAutoUseProps;
        PlayerPrefs.SetString(GlobalClass.UserInfo.str_UserID + "isAutoUseProps", "0");
        GameUI.GO_PropAutoAni.SetActive(false);
    }
    /// <summary>
    /// 自动使用勾选
    /// </summary>
    /// <param name="go"></param>
    private void OnToggle_AutoUsePropsClcick(GameObject go)
    {
        // Flips the toggle and AutoUseCheckOn together. isAutoUseProps changes only on confirm,
        // and cancel restores the toggle from it.
        if (AutoUseCheckOn == true)
        {
            GameUI.Toggle_LuckyAutoUse.value = false;
            AutoUseCheckOn = false;
        }
        else
        {
            GameUI.Toggle_LuckyAutoUse.value = true;
            AutoUseCheckOn = true;
        }
    }
    /// <summary>
    /// 手气卡道具面板取消
    /// </summary>
    /// <param name="go"></param>
    private void OnBtn_LuckyCancelClick(GameObject go)
    {
        // Reverts any unconfirmed toggle change to the committed isAutoUseProps value.
        GameUI.Toggle_LuckyAutoUse.value = isAutoUseProps;
        AutoUseCheckOn = isAutoUseProps;
        GameUI.Go_Props_Lucky.SetActive(false);
        isTrusteeship();
    }
    /// <summary>
    /// 加速道具面板取消
    /// </summary>
    /// <param name="go"></param>
    private void OnBtn_SpeedCancelClick(GameObject go)
    {
        GameUI.Go_Props_Speed.SetActive(false);
    }
    #endregion

    #region 任务道具面板提示
    /// <summary>
    /// 充值提示
    /// </summary>
    /// <param name="go"></param>
    private void OnBtn_ChargeExitClick(GameObject go)
    {
        // Opens the props panel by passing this component's own GameObject as the clicked object,
        // then hides the tip.
        OnBtn_PropsGameClick(base.gameObject);
        TaskTipUI.Go_TipPanel.SetActive(false);
    }
    /// <summary>
    /// 领取提示
    /// </summary>
    /// <param name="go"></param>
    private void OnBtn_ReceiveExitClick(GameObject go)
    {
        TaskTipUI.Go_TipPanel.SetActive(false);
        // Hides the tip and opens the Lua member panel with argument 3.
        LuaFramework.Util.CallMethod("Panel_Hall_Ctrl", "openMember", new object[] { 3 });
    }
    #endregion

    #region 退出面板
    /// <summary>
    /// 退出面板关闭
    /// </summary>
    /// <param name="go"></param>
    private void OnBtn_CloseExitClick(GameObject go)
    {
        ExitUI.Go_ExitPanel.SetActive(false);
        isTrusteeship();
    }
    /// <summary>
    /// 一键放弃
    /// </summary>
    /// <param name="go"></param>
    private void OnBtn_GiveUpExitClick(GameObject go)
    {
        // Opening the confirm panel also sets isOpenExitSurePanel; the cancel handler clears that
        // flag again.
        ExitSureUI.Go_ExitSurePanel.SetActive(true);
        GlobalClass.GameClass.isOpenExitSurePanel = true;
    }
    /// <summary>
    /// 退出前继续自动游戏
    /// </summary>
    /// <param name="go"></param>
    private void OnBtn_KeepExitClick(GameObject go)
    {
        // CancelInvoke with no name stops every pending Invoke on this component, including any
        // SpeakerOpen or SpeakerClose repeats.
        ClearList();
        GlobalClass.GameClass.bStateBSFB = false;
        JsonEvent.SendJsonMsg(104);
        base.CancelInvoke();
    }
    /// <summary>
    /// 退出确认
    /// </summary>
    /// <param name="_go"></param>
    private void OnBtn_ExitSureClick(GameObject _go)
    {
        ClearList();
        // Turns auto-pay off, both locally and globally, before sending exit message 114.
        if (gameClass.isAutoPay)
        {
            gameClass.isAutoPay = false;
            GlobalClass.GameClass.bsfbIsAutoPlay = false;//确认退出
        }
        JsonEvent.SendJsonMsg(114);
        base.CancelInvoke();
    }
    /// <summary>
    /// 退出面板取消
    /// </summary>
    /// <param name="_go"></param>
    private void OnBtn_ExitCancelClick(GameObject _go)
    {
        ExitSureUI.Go_ExitSurePanel.SetActive(false);
        GlobalClass.GameClass.isOpenExitSurePanel = false;
        // StopCoroutine by name only stops a coroutine that was started with the same string name.
        base.StopCoroutine("CloseExitSurePanel");
    }
    /// <summary>
    /// 滑动退出确认
    /// </summary>
    /// <param name="go"></param>
    /// <param name="state"></param>
    private void OnThumb_SurePress(GameObject go, bool state)
    {
        // state is true on press and false on release. A press does nothing; only the release is
        // handled.
        if (state)
        {
        }
        else if (!state)
        {
            // Only a slider at exactly 1 on release exits. Any lower value snaps the slider back
            // to 0, so the player must drag it all the way again.
            if (ExitSureUI.Slider_Exit.value == 1)
            {
                exitWithoutSave();
            }
            else if (ExitSureUI.Slider_Exit.value < 1)
            {
                debug.Log("1111111");
                ExitSureUI.Slider_Exit.value = 0;
            }
        }
    }

    /// <summary>
    /// 退出确认
    /// </summary>
    private void exitWithoutSave()
    {
        // Same steps as OnBtn_ExitSureClick: clear the list, turn auto-pay off, send 114, and
        // cancel every pending Invoke.
        debug.Log("2222222");
        ClearList();
        if (gameClass.isAutoPay)
        {
            gameClass.isAutoPay = false;
            GlobalClass.GameClass.bsfbIsAutoPlay = false;//确认退出
        }
        JsonEvent.SendJsonMsg(114);

        base.CancelInvoke();
    }
    #endregion

    #region 设置面板
    /// <summary>
    /// Syncs both settings toggles from MusicSwitch's current state and applies it: background
    /// music or none, plus the sound on or off.
    /// </summary>
    private void isPlay_Music_Sound()
    {
        if (MusicSwitch.GetPlayMusic())
        {
            MusicSwitch.musicSwitch(MusicSwitch.playMusicName.BG);
            SettingUI.Toggle_Music.value = true;
        }
        else
        {
            MusicSwitch.musicSwitch(MusicSwitch.playMusicName.None);
            SettingUI.Toggle_Music.value = false;
        }
        MusicSwitch.soundSwitch(MusicSwitch.GetPlaySound());
        SettingUI.Toggle_Sound.value = MusicSwitch.GetPlaySound();
    }
    /// <summary>
    /// 设置面板背景音乐变更
    /// </summary>
    /// <param name="_go"></param>
    private void OnToggle_MusicClick(GameObject _go)
    {
        // Switches straight between background music and none to match the toggle.
        if (SettingUI.Toggle_Music.value)
        {
            MusicSwitch.musicSwitch(MusicSwitch.playMusicName.BG);
        }
        else if (!SettingUI.Toggle_Music.value)
        {
            MusicSwitch.musicSwitch(MusicSwitch.playMusicName.None);
        }
    }
    /// <summary>
    /// 设置面板游戏音效变更
    /// </summary>
    /// <param name="_go"></param>
    private void OnToggle_SoundClick(GameObject _go)
    {
        MusicSwitch.soundSwitch(SettingUI.Toggle_Sound.value);
    }
    /// <summary>
    /// 关闭设置面板
    /// </summary>
    /// <param name="go"></param>
    private void OnBtn_CloseSettingClick(GameObject go)
    {
        // Saves the toggles as "True" or "False" strings, the output of bool.ToString, before
        // closing the panel and restoring the buttons.
        PlayerPrefs.SetString("Toggle_Music", SettingUI.Toggle_Music.value.ToString());
        PlayerPrefs.SetString("Toggle_Sound", SettingUI.Toggle_Sound.value.ToString());
        SettingUI.Go_SettingPanel.SetActive(false);
        isTrusteeship();
    }
    #endregion

    #region 主游戏界面按钮显示
    /// <summary>
    /// 显示游戏按钮
    /// </summary>
    public void GameBtnDisPlay()
    {
        // Enables buttons only when no confirm is pending and no settings, help, task, exit or
        // ranklist panel is open; otherwise it changes nothing.
        if (!gameClass.isMakeSure
            && !SettingUI.Go_SettingPanel.activeSelf
            && !HelpUI.Go_HelpPanel.activeSelf
            && !TaskUI.Go_TaskPanel.activeSelf
            && !ExitUI.Go_ExitPanel.activeSelf 
            && !RanklistUI.Go_RanklistPanel.activeSelf)
        {
			GameUI.Btn_Addcount.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_Addline.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_ExitGame.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_MyBank.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_Bank.GetComponent<UIButton>().isEnabled = GlobalClass.GameClass.isexperience ? false : true;
            GameUI.Btn_ClubDole.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_HelpGame.GetComponent<UIButton>().isEnabled = true;
            // The video button is touched only when the SDK shows it, and then stays disabled in
            // experience mode.
            if (GlobalClass.SDKType.bShowVedio)
            {
                GameUI.Btn_VedioGame.GetComponent<UIButton>().isEnabled = GlobalClass.GameClass.isexperience ? false : true;
            }
            GameUI.Btn_MyBank.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_Bank.GetComponent<UIButton>().isEnabled = GlobalClass.GameClass.isexperience ? false : true;
            GameUI.Btn_ClubDole.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_Ranklist.GetComponent<UIButton>().isEnabled = GlobalClass.GameClass.isexperience ? false : true;
            GameUI.Btn_SuperBet.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_Minusline.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_Minuscount.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_PropsGame.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_TaskGame.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_Resetting.GetComponent<UIButton>().isEnabled = GlobalClass.GameClass.isexperience ? false : true;
            GameUI.Btn_Setting.GetComponent<UIButton>().isEnabled = true;
            // The slider is made usable by enabling its collider and UISlider and showing its
            // Foreground and Thumb children. Find returns null for a missing child, which would
            // throw here.
            GameUI.Slider_Count.gameObject.GetComponent<BoxCollider>().enabled = true;
            GameUI.Slider_Count.gameObject.GetComponent<UISlider>().enabled = true;
            GameUI.Slider_Count.transform.Find("Foreground").gameObject.SetActive(true);
            GameUI.Slider_Count.transform.Find("Thumb").gameObject.SetActive(true);
            GameUI.Btn_MakeSure.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_Trusteeship.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_TrusteeshipCancel.GetComponent<UIButton>().isEnabled = true;
            PropsPanel.enableTrade();
        }
    }
    /// <summary>
    /// 取消游戏按钮
    /// </summary>
    public void GameBtnCancelDisPlay()
    {
        // Disables the same controls unconditionally as the counterpart of GameBtnDisPlay. This
        // includes the video button whatever the SDK flag, and the trade in PropsPanel.
        GameUI.Btn_Addcount.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_Addline.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_ExitGame.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_MyBank.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_Bank.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_ClubDole.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_HelpGame.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_VedioGame.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_MyBank.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_Bank.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_ClubDole.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_Ranklist.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_SuperBet.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_MakeSure.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_Minusline.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_Minuscount.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_PropsGame.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_TaskGame.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_Resetting.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_Setting.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_Trusteeship.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_TrusteeshipCancel.GetComponent<UIButton>().isEnabled = false;
        GameUI.Slider_Count.gameObject.GetComponent<BoxCollider>().enabled = false;
        GameUI.Slider_Count.gameObject.GetComponent<UISlider>().enabled = false;
        GameUI.Slider_Count.transform.Find("Foreground").gameObject.SetActive(false);
        GameUI.Slider_Count.transform.Find("Thumb").gameObject.SetActive(false);
        PropsPanel.disableTrade();
    }
    #endregion

    #region 帮助面板
    /// <summary>
    /// 打开介绍面板
    /// </summary>
    /// <param name="go"></param>
    private void OnToogle_IntroduceClick(GameObject go)
    {
        // Help pages are 1-based: page n shows Go_Bg_Help[n-1] and hides all the others.
        HelpUI.Label_CurrentPage.text = "1";
        for (int i = 0; i < HelpUI.Go_Bg_Help.Length; i++)
        {
            if (i == int.Parse(HelpUI.Label_CurrentPage.text) - 1)
            {
                HelpUI.Go_Bg_Help[i].SetActive(true);
            }
            else
            {
                HelpUI.Go_Bg_Help[i].SetActive(false);
            }
        }
        ButtonColorControl();
        HelpUI.PopupList_btn.gameObject.SetActive(false);
    }
    /// <summary>
    /// 打开累计点数倍率
    /// </summary>
    /// <param name="go"></param>
    private void OnToogle_LeiJiClick(GameObject go)
    {
        // Jumps to page 6, shown as Go_Bg_Help[5], and hides the times/rate popup there.
        HelpUI.Label_CurrentPage.text = "6";
        for (int i = 0; i < HelpUI.Go_Bg_Help.Length; i++)
        {
            if (i == int.Parse(HelpUI.Label_CurrentPage.text) - 1)
            {
                HelpUI.Go_Bg_Help[i].SetActive(true);
            }
            else
            {
                HelpUI.Go_Bg_Help[i].SetActive(false);
            }
        }
        ButtonColorControl();
        HelpUI.PopupList_btn.gameObject.SetActive(false);
    }
    /// <summary>
    /// 打开赔付面板
    /// </summary>
    /// <param name="go"></param>
    private void OnToggle_ExplainClick(GameObject go)
    {
        // Page 2 is the first page with the times/rate choice, so the popup is shown and applied
        // at once.
        HelpUI.Label_CurrentPage.text = "2";
        for (int i = 0; i < HelpUI.Go_Bg_Help.Length; i++)
        {
            if (i == int.Parse(HelpUI.Label_CurrentPage.text) - 1)
            {
                HelpUI.Go_Bg_Help[i].SetActive(true);
                SetTimesOrRate(HelpUI.Go_Bg_Help[i]);
            }
            else
            {
                HelpUI.Go_Bg_Help[i].SetActive(false);
            }
        }
        ButtonColorControl();
        HelpUI.PopupList_btn.gameObject.SetActive(true);

        OnPopupList_Btn_Change();
    }
    /// <summary>
    /// 选择倍率和赔率
    /// </summary>
    void OnPopupList_Btn_Change()
    {
        // A popup value matching neither item leaves showTimesOrRate unchanged.
        if (HelpUI.PopupList_btn.value == HelpUI.PopupList_btn.items[0])
        {
            showTimesOrRate = 0;
        }
        else if (HelpUI.PopupList_btn.value == HelpUI.PopupList_btn.items[1])
        {
            showTimesOrRate = 1;
        }

        //刷新帮助内容由倍数变倍率或由倍率变倍数。
        RefreshHelpContent();
    }

    /// <summary>
    /// Applies the current times/rate choice to the first active help page only, then stops.
    /// </summary>
    void RefreshHelpContent()
    {
        for (int i = 0; i < HelpUI.Go_Bg_Help.Length; i++)
        {
            GameObject helpObj = HelpUI.Go_Bg_Help[i];

            if (helpObj.activeSelf)
            {
                SetTimesOrRate(helpObj);
                break;
            }
        }
    }
    /// <summary>
    /// 关闭帮助面板
    /// </summary>
    /// <param name="go"></param>
    private void OnBtn_CloseHelpClick(GameObject go)
    {
        HelpUI.Go_HelpPanel.SetActive(false);
        isTrusteeship();
    }
    /// <summary>
    /// 显示倍数或倍率
    /// </summary>
    /// <param name="helpObj"></param>
    private void SetTimesOrRate(GameObject helpObj)
    {
        // Pages without a "Times" child are skipped. If a page has "Times" but no "Rate",
        // FindChild returns null and the next line throws.
        if (showTimesOrRate == 0)
        {
            Transform tf = helpObj.transform.FindChild("Times");
            if (tf != null)
            {
                helpObj.transform.FindChild("Times").gameObject.SetActive(true);
                helpObj.transform.FindChild("Rate").gameObject.SetActive(false);
            }
        }
        else if (showTimesOrRate == 1)
        {
            Transform tf = helpObj.transform.FindChild("Times");
            if (tf != null)
            {
                helpObj.transform.FindChild("Times").gameObject.SetActive(false);
                helpObj.transform.FindChild("Rate").gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// 帮助内容翻页向后
    /// </summary>
    /// <param name="go"></param>
    private void OnBtn_PageDownClick(GameObject go)
    {
        // Increments only while the page is 5 or below, so 6 is the last page. For example, page 5
        // becomes 6 and selects the accumulation tab, while page 6 stays at 6.
        if (int.Parse(HelpUI.Label_CurrentPage.text) <= 5)
        {
            HelpUI.Label_CurrentPage.text = (int.Parse(HelpUI.Label_CurrentPage.text) + 1).ToString();
        }
        for (int i = 0; i < HelpUI.Go_Bg_Help.Length; i++)
        {
            if (i == int.Parse(HelpUI.Label_CurrentPage.text) - 1)
            {
                HelpUI.Go_Bg_Help[i].SetActive(true);
                SetTimesOrRate(HelpUI.Go_Bg_Help[i]);
            }
            else
            {
                HelpUI.Go_Bg_Help[i].SetActive(false);
            }
        }
        // After an increment the page is at least 2, so only the explain and accumulation tabs can
        // be chosen here.
        if (int.Parse(HelpUI.Label_CurrentPage.text) > 1 && int.Parse(HelpUI.Label_CurrentPage.text) <= 5)
        {
            HelpUI.Toogle_Introduce.value = false;
            HelpUI.Toggle_Explain.value = true;
            HelpUI.Toggle_leiji.value = false;
        }
        else if (int.Parse(HelpUI.Label_CurrentPage.text) >= 6)
        {
            HelpUI.Toogle_Introduce.value = false;
            HelpUI.Toggle_Explain.value = false;
            HelpUI.Toggle_leiji.value = true;
        }
        int num = int.Parse(HelpUI.Label_CurrentPage.text);
        // Pages 1, 5 and 6 hide the times/rate popup; pages 2 to 4 show it.
        if (num == 1 || num == 5 || num == 6)
        {
            HelpUI.PopupList_btn.gameObject.SetActive(false);
        }
        else
        {
            HelpUI.PopupList_btn.gameObject.SetActive(true);
        }
        ButtonColorControl();
    }
    /// <summary>
    /// 帮助内容翻页向前
    /// </summary>
    /// <param name="go"></param>
    private void OnBtn_PageUpClick(GameObject go)
    {
        // Decrements only from 2 upward, so page 1 is the floor. For example, page 6 becomes 5,
        // which selects the explain tab.
        if (int.Parse(HelpUI.Label_CurrentPage.text) >= 2)
        {
            HelpUI.Label_CurrentPage.text = (int.Parse(HelpUI.Label_CurrentPage.text) - 1).ToString();
        }
        for (int i = 0; i < HelpUI.Go_Bg_Help.Length; i++)
        {
            if (i == int.Parse(HelpUI.Label_CurrentPage.text) - 1)
            {
                HelpUI.Go_Bg_Help[i].SetActive(true);
                SetTimesOrRate(HelpUI.Go_Bg_Help[i]);
            }
            else
            {
                HelpUI.Go_Bg_Help[i].SetActive(false);
            }
        }
        // After a decrement the page is at most 5, so the accumulation tab is never selected here.
        if (int.Parse(HelpUI.Label_CurrentPage.text) == 1)
        {
            HelpUI.Toogle_Introduce.value = true;
            HelpUI.Toggle_Explain.value = false;
            HelpUI.Toggle_leiji.value = false;
        }
        else if (int.Parse(HelpUI.Label_CurrentPage.text) > 1 && int.Parse(HelpUI.Label_CurrentPage.text) <= 5)
        {
            HelpUI.Toogle_Introduce.value = false;
            HelpUI.Toggle_Explain.value = true;
            HelpUI.Toggle_leiji.value = false;
        }
        int num = int.Parse(HelpUI.Label_CurrentPage.text);
        if (num == 1 || num == 5 || num == 6)
        {
            HelpUI.PopupList_btn.gameObject.SetActive(false);
        }
        else
        {
            HelpUI.PopupList_btn.gameObject.SetActive(true);
        }
        ButtonColorControl();
    }
    #endregion
}
