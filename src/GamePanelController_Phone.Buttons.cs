/*
 * Handles the phone game panel's button and slider input and the round-start flow. A start press
 * or the auto-play toggle goes through OnPayPress, which saves the bet, throws the pieces, locks
 * the controls and schedules OnSplitEnd. OnSplitEnd then sends the round request or, for a newbie,
 * feeds a canned 102 message to OnExtensionResponse. EnableBtn_MakeSure unlocks the controls
 * again. The line count and the per-line point count live in label text. The point slider moves in
 * steps sized by PointMax, and the line count is capped by LineMax, so those labels and the
 * slider's value are the shared state between the handlers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static UIElement_Phone;
using static GlobalClass;
using Client.UIScript;


public partial class GamePanelController_Phone : MonoBehaviour, IEventListener
{
    /// <summary>
    /// Copies prop counts from the string array into three labels by position: index 0 is
    /// loudspeaker, 1 is lucky and 2 is speed. The first two update only when at least two entries
    /// exist, and speed only when there are three. An array of length 0 or 1 leaves every label
    /// unchanged.
    /// </summary>
    public void UpdatePropsAmount(){
        debug.Log(GlobalClass.GameClass.str_PropsId.Length);
        if (GlobalClass.GameClass.str_PropsAmount.Length > 1)
        {
            GameUI.Label_LoudSpeakerAmount.text = GlobalClass.GameClass.str_PropsAmount[0];
            GameUI.Label_LuckyAmount.text = GlobalClass.GameClass.str_PropsAmount[1];
               

          
        }
        if (GlobalClass.GameClass.str_PropsAmount.Length > 2) {
            GameUI.Label_Speed.text = GlobalClass.GameClass.str_PropsAmount[2];
        }
           
    }
    /// <summary>
    /// 显示扣款失败提示
    /// </summary>
    /// <param name="str"></param>
    public void ShowPayError(string str)
    {
        // The confirm button is hidden, so the panel can only be dismissed by the CloseTips
        // coroutine started below.
        TipsUI.TipsPanel.SetActive(true);
        TipsUI.Btn_TipsSure.SetActive(false);
        TipsUI.Label_Tips.text = str;

        // Started by name, so StopCoroutine("CloseTips") could cancel it.
        StartCoroutine("CloseTips");
    }

    /// <summary>
    /// 3秒后关闭提示面板
    /// </summary>
    /// <returns></returns>
    IEnumerator CloseTips()
    {
        yield return new WaitForSeconds(3F);
        TipsUI.TipsPanel.SetActive(false);
    }

    /// <summary>
    /// 消耗点击触发
    /// </summary>
    private void OnPayPress()
    {
        // Speeds up all Time-scaled animation for the round when the user's speed-up setting is
        // the string "1". Nothing here sets the scale back.
        if (GlobalClass.UserInfo.useSpeedup == "1") {
            Time.timeScale = 1.5F;
        }

        // Keys are prefixed with the user ID, so each account remembers its own slider position
        // and count. Newbie rounds are never saved.
        if (!GlobalClass.UserInfo.isNewbie)
        {
            PlayerPrefs.SetFloat(GlobalClass.UserInfo.str_UserID + "lastedCountSliderNum", GameUI.Slider_Count.value);
            PlayerPrefs.SetString(GlobalClass.UserInfo.str_UserID + "lastedCountNum", GameUI.Label_Count.text);
            PlayerPrefs.Save();
        }

        if (isAutoUseProps)
        {
            // Sends message 153 with the second prop ID, so str_PropsId must hold at least two
            // entries whenever auto-use is on.
            JsonEvent.getInstance().SendJsonMsg("PropsID", GlobalClass.GameClass.str_PropsId[1], 153);
        }


        // Marks a round as in progress. EnableBtn_MakeSure clears it again.
        gameClass.isMakeSure = true;
        if (pieceList != null && pieceList.Count != 0)
        {
            ShowSpit();
        }

        // Each pooled balance piece gets a small upward push of 1.2 on Y.
        if (groupBallanceList != null)
        {
            foreach (GameObject piece in groupBallanceList)
            {
                piece.GetComponent<Rigidbody>().velocity = new Vector3(0, 1.2F, 0);
            }
        }

        GameUI.Label_WinningScore.gameObject.SetActive(false);
        // Group and turn counters restart at zero for every new round.
        gameClass.int_currentGroup = 0;
        gameClass.int_currentTurn = 0;
        gameClass.int_groupInRound = 0;

        // The first round has no previous pieces to clear away, so OnSplitEnd runs at once. Later
        // rounds wait PieceSpeed.Speed.OnSplitEnd seconds so the thrown pieces can fly off first.
        // isremoveBallanceObj stays true during that wait and is cleared in OnSplitEnd.
        if (gameClass.isFirstRound)
        {
            OnSplitEnd();
            gameClass.isFirstRound = false;
        }
        else
        {
            Invoke("OnSplitEnd", PieceSpeed.Speed.OnSplitEnd);
            gameClass.isremoveBallanceObj = true;
        }

        #region 自动扣款开始后，按钮全部禁用
        // Runs only while the trusteeship button is visible, which means manual mode.
        // OnBtn_TrusteeshipClick hides that button before it calls this method, so auto mode skips
        // this block and keeps its own smaller set of disabled buttons.
        if (GameUI.Btn_Trusteeship.activeSelf)
        {
            GameUI.Btn_Addcount.GetComponent<UIButton>().isEnabled = false;
            GameUI.Btn_MakeSure.GetComponent<UIButton>().isEnabled = false;
            GameUI.Btn_SuperBet.GetComponent<UIButton>().isEnabled = false;
            GameUI.Btn_VedioGame.GetComponent<UIButton>().isEnabled = false;
            GameUI.Btn_MyBank.GetComponent<UIButton>().isEnabled = false;
            GameUI.Btn_Bank.GetComponent<UIButton>().isEnabled = false;
            GameUI.Btn_ClubDole.GetComponent<UIButton>().isEnabled = false;
            GameUI.Btn_Minuscount.GetComponent<UIButton>().isEnabled = false;
            GameUI.Btn_Trusteeship.GetComponent<UIButton>().isEnabled = false;
            GameUI.Btn_TrusteeshipCancel.GetComponent<UIButton>().isEnabled = false;

            GameUI.Slider_Count.gameObject.GetComponent<BoxCollider>().enabled = false;
            GameUI.Slider_Count.gameObject.GetComponent<UISlider>().enabled = false;
            // Hiding the foreground and thumb children makes the slider look inactive, not just
            // unclickable.
            GameUI.Slider_Count.transform.Find("Foreground").gameObject.SetActive(false);
            GameUI.Slider_Count.transform.Find("Thumb").gameObject.SetActive(false);
            PropsPanel.disableTrade();
        }
        #endregion

        if (GlobalClass.UserInfo.isNewbie)
        {
            GameUI.Btn_NewBieSkip.GetComponent<UIButton>().isEnabled = false;
        }
    }

    /// <summary>
    /// Reverses OnPayPress's lock: it clears isMakeSure and re-enables every button and the count
    /// slider. Video and bank stay disabled while GlobalClass.GameClass.isexperience is set.
    /// </summary>
    public void EnableBtn_MakeSure()
    {
        gameClass.isMakeSure = false;

        GameUI.Btn_Addcount.GetComponent<UIButton>().isEnabled = true;
        GameUI.Btn_MakeSure.GetComponent<UIButton>().isEnabled = true;
        GameUI.Btn_SuperBet.GetComponent<UIButton>().isEnabled = true;
        GameUI.Btn_VedioGame.GetComponent<UIButton>().isEnabled = GlobalClass.GameClass.isexperience? false:true;//新手场和体验场禁用按钮
        GameUI.Btn_MyBank.GetComponent<UIButton>().isEnabled = true;
        GameUI.Btn_Bank.GetComponent<UIButton>().isEnabled = GlobalClass.GameClass.isexperience ? false : true;//新手场和体验场禁用按钮
        GameUI.Btn_ClubDole.GetComponent<UIButton>().isEnabled = true;
        GameUI.Btn_Minuscount.GetComponent<UIButton>().isEnabled = true;
        GameUI.Btn_Trusteeship.GetComponent<UIButton>().isEnabled = true;
        GameUI.Btn_TrusteeshipCancel.GetComponent<UIButton>().isEnabled = true;

        GameUI.Slider_Count.gameObject.GetComponent<BoxCollider>().enabled = true;
        GameUI.Slider_Count.gameObject.GetComponent<UISlider>().enabled = true;
        GameUI.Slider_Count.transform.Find("Foreground").gameObject.SetActive(true);
        GameUI.Slider_Count.transform.Find("Thumb").gameObject.SetActive(true);
        
    }

    /// <summary>
    /// 吐碎片
    /// </summary>
    private void ShowSpit()
    {
        // x is used as the vertical component and y as the horizontal one. Each piece gets
        // velocity (y, x, z), with upward speed in [0, 22), sideways speed in (-8, 8) and forward
        // speed in (-1, 0].
        float f_upwardsWidth = 22F;
        float f_horizontalWidth = 8F;
        float f_forwardWidth = -1F;

        float x;
        float y;
        float z;
        foreach (GameObject go_piece in pieceList)
        {
            x = Random.value * f_upwardsWidth;
            z = Random.value * f_forwardWidth;

            // A coin flip picks the sideways direction, so pieces scatter to both sides equally
            // often.
            if (Random.value < 0.5F)
            {
                y = Random.value * f_horizontalWidth;
            }
            else
            {
                y = Random.value * f_horizontalWidth * -1;
            }

            // Only a piece with no Rigidbody is launched. A piece that already has one keeps its
            // current motion. The large mass keeps collisions from knocking it off course.
            if (go_piece.GetComponent<Rigidbody>() == null)
            {
                go_piece.AddComponent<Rigidbody>();
                go_piece.GetComponent<Rigidbody>().velocity = new Vector3(y,x,z);
                go_piece.GetComponent<Rigidbody>().mass = 10000F;
            }


        }
        // Plays once for the whole throw, not once per piece.
        NGUITools.PlaySound(GlobalClass.MusicInfo.Go_Radio_GemSpreadOut );
        
    }


    /// <summary>
    /// 碎片消失完毕后执行
    /// </summary>
    private void OnSplitEnd()
    {
        // Runs at the end of every round start, either directly or through Invoke from OnPayPress.
        ClearList();

        gameClass.isremoveBallanceObj = false;

        if (GlobalClass.UserInfo.isNewbie) {
            // Walks the newbie tutorial forward one step per round. For step id n from 1 to 6, it
            // takes entry n-1 of the preloaded 102 data, replaces '&' with '%', and moves to n+1.
            // For example, id 3 loads entry 2 and becomes 4. Any id outside 1–6 leaves
            // str_NewBit_102 as it was, so the previous text is sent again.
            switch (int_NewBitID) {
                case 1:
                    GameUI.Bg_NewBie.SetActive(false);
                    str_NewBit_102 = GlobalClass.GameClass.str_Newbie_102Data[0].Replace('&','%');
                    int_NewBitID = 2;
                    break;
                case 2:
                    GameUI.Bg_NewBie.SetActive(false);
                    GameUI.Go_Arrow_NewBie.SetActive(false);
                    str_NewBit_102 = GlobalClass.GameClass.str_Newbie_102Data[1].Replace('&', '%');
                    int_NewBitID = 3;
                    break;
                case 3:
                    GameUI.Bg_NewBie.SetActive(false);
                    GameUI.Go_Arrow_NewBie.SetActive(false);
                    str_NewBit_102 = GlobalClass.GameClass.str_Newbie_102Data[2].Replace('&', '%');
                    int_NewBitID = 4;
                    break;
                case 4:
                    GameUI.Go_Arrow_NewBie.SetActive(false);
                    str_NewBit_102 = GlobalClass.GameClass.str_Newbie_102Data[3].Replace('&', '%');
                    int_NewBitID = 5;
                    break;
                case 5:
                    GameUI.Go_Arrow_NewBie.SetActive(false);
                    str_NewBit_102 = GlobalClass.GameClass.str_Newbie_102Data[4].Replace('&', '%');
                    int_NewBitID = 6;
                    break;
                case 6:
                    GameUI.Bg_NewBie.SetActive(false);
                    str_NewBit_102 = GlobalClass.GameClass.str_Newbie_102Data[5].Replace('&', '%');
                    int_NewBitID = 7;
                    break;
            }
          
           
            // The tutorial round is answered locally. A 102 message is built from the stored text
            // and handed to OnExtensionResponse after 0.1 seconds through TimerMgr, not sent
            // through JsonEvent.
            SocketClass.MessageStruct msg;
            msg = new SocketClass.MessageStruct();
            msg.MainID = 102;
            msg.AssistantID = 0;
            msg.Data = ComClass.StringToByte(str_NewBit_102);
            
            Singleton<TimerMgr>.Instance.AddTimer(0.1f, Send102Msg_NewBit, msg, null);
        }
        else {
            // A normal round sends message 102 carrying the current count and line label text as
            // the bet.
            JsonEvent.getInstance().SendJsonMsg("Count","Line", GameUI.Label_Count.text ,GameUI.Label_Line.text ,102);
        }
    }

    //处理102消息
    private void Send102Msg_NewBit(object arg) {
        // The timer passes the message back as an object, so it is cast to the struct it was
        // scheduled with.
        SocketClass.MessageStruct msg = (SocketClass.MessageStruct)arg;
        OnExtensionResponse(msg);
    }
    /// <summary>
    /// 提示信息栏确定按钮点击触发
    /// </summary>
    /// <param name="go"></param>
    private void OnBtn_TipsSureClick(GameObject go)
    {
        // A pay-error tip only needs closing. The flag is reset so the next confirm is handled by
        // str_errorCause.
        if (GlobalPanel.isPayError)
        {
            GlobalPanel.isPayError = false;
            TipsUI.TipsPanel.SetActive(false);
            return;
        }

        //尝试自动扣款，但已经取消托管
        if (gameClass.str_errorCause == "1")
        {
            // Cause "1": auto-pay stopped for lack of funds. When the shop is enabled, trading is
            // re-enabled and the props shop opens. Auto mode is then switched off and start and
            // trusteeship are re-enabled so the player can go on by hand.
            if (GlobalClass.SDKType.bShowShop) {
                PropsPanel.enableTrade();
                OnBtn_PropsGameClick(this.gameObject);
            }

            gameClass.isAutoPay = false;
            GlobalClass.GameClass.bsfbIsAutoPlay = false;
            gameClass.isMakeSure = false;
            GameUI.Btn_MakeSure.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_Trusteeship.GetComponent<UIButton>().isEnabled = true;
            StopCoroutine("ShowTip");
            StartCoroutine("HideTip");
            TipsUI.TipsPanel.SetActive(false);
        }
        else if (gameClass.str_errorCause == "30" || gameClass.str_errorCause == "31" || gameClass.str_errorCause == "32" ||
            gameClass.str_errorCause == "33" || gameClass.str_errorCause == "34")
        {
            // Causes "30" to "34" only close the tip. Cause "30" also sends 113 and then 158 to
            // leave the game.
            TipsUI.TipsPanel.SetActive(false);
            if (gameClass.str_errorCause == "30")
            {
                //比赛场游戏币不足离开
                JsonEvent.SendJsonMsg(113);
                JsonEvent.SendJsonMsg(158);
            }
        }
        else if (gameClass.str_errorCause == "101")
        {
            // Cause "101" resumes one pending purchase. Score is checked before VIP. Each flag is
            // cleared before the pay request, so a second confirm does not charge again.
            if (GlobalClass.GameClass.isBuyScore)
            {
                GlobalClass.GameClass.isBuyScore = false;
                SendMsgForWebService.SendPayAndroid(GlobalClass.GameClass.str_ScoreIDindex, GlobalClass.UserInfo.str_UserID,
                    GlobalClass.UserInfo.str_lastUserAccount, 0, null);
            }
            else if (GlobalClass.GameClass.isBuyVip)
            {
                GlobalClass.GameClass.isBuyVip = false;
                SendMsgForWebService.SendPayAndroid(GlobalClass.TaskClass.str_VIPID, GlobalClass.UserInfo.str_UserID,
                    GlobalClass.UserInfo.str_lastUserAccount, 0, null);
            }
            TipsUI.TipsPanel.SetActive(false);
        }
        else
        {
			// Any other cause is treated as fatal: the login edit flag is set, the game level is
			// reported failed, the login scene loads and all UI windows are destroyed.
			GlobalClass.LoginClass.isclearEdit = true; 
			PluginsSDK.FailLevel("Game_Phone");
			Application.LoadLevel("1_Login");
            UIMgr.GetInstance().DestroyAllWindow();
        }


    }

    public void OnPro_WallClick(GameObject go)
    {
        GameUI.Go_WallTips.SetActive(true);
        // The tip closes itself after 10 seconds unless the close button stops the coroutine
        // first.
        StartCoroutine("CloseWallTips");
    }
    public void OnBtn_CloseWallTipsClick(GameObject go)
    {
        GameUI.Go_WallTips.SetActive(false);
        StopCoroutine("CloseWallTips");
    }

    /// <summary>
    /// 10s后关闭
    /// </summary>
    /// <returns></returns>
    IEnumerator CloseWallTips()
    {
        yield return new WaitForSeconds(10F);
        GameUI.Go_WallTips.SetActive(false);
    }
    /// <summary>
    /// 滚动条变化触发
    /// </summary>
    public void ControllerCount()
    {
        // The first change event after setup is ignored once, so the value set during setup is not
        // snapped or reported.
        if (isfisrtInitCount) {
            isfisrtInitCount = false;
            return;
        }
        // Snaps the slider to a whole number of steps, at least one, and shows ten points per
        // step. With PointMax 200, SliderOne is 0.05, so a value of 0.37 rounds to 7 steps,
        // becomes 0.35 and shows "70". A full slider gives 20 steps, or 200.
        float x = Mathf.Round(GameUI.Slider_Count.value / SliderOne);
        if (x < 1) {
            x = 1;
        }
        GameUI.Slider_Count.value = x * SliderOne;
        GameUI.Label_Count.text = (x * 10).ToString();
        
        
        // Every line's label shows the same per-line count.
        for (int i = 0; i < GameUI.Go_Label_Line.Length; i++) {
            GameUI.Go_Label_Line[i].GetComponent<UILabel>().text = GameUI.Label_Count.text;
        }
        
        
        //新手
        if (GlobalClass.UserInfo.isNewbie && int.Parse(GameUI.Label_Count.text) >= 20)
        {
            GameUI.Label_Count.text = "20";
            for (int i = 0; i < GameUI.Go_Label_Line.Length; i++) {
                GameUI.Go_Label_Line[i].GetComponent<UILabel>().text = "20";
            }
            
            //每次改变都重置新手指引状态
            GameBtnCancelDisPlay();
            GameUI.Go_Hand_NewBie.SetActive(false);
            GameUI.Go_Arrow_NewBie.SetActive(true);
            GameUI.Btn_MakeSure.GetComponent<UIButton>().isEnabled = true;

            GameUI.Bg_NewBie.transform.localPosition = new Vector3(221f, -30f, 0);
            GameUI.Go_Arrow_NewBie.transform.localPosition = new Vector3(226f, -100f, 0);
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                GameUI.Label_NewBie.text = "[00FF00]继续进行游戏[-]";
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                GameUI.Label_NewBie.text = "[00FF00]繼續進行遊戲[-]";
            }
        }

        // The count is reported to analytics on every accepted change, including the capped value.
        StatisticalAnalysis.instance.UploadData(statisticalPoint.lhdb_lineValue,new string[]{ GameUI.Label_Count.text});
    }

    #region 滚动条点击左右控制电数大小
    /// <summary>
    /// Reading this property also shows or hides the line buttons. In experience mode without
    /// newbie, the server LineMax is used with a floor of 1, and the buttons are hidden when it is
    /// 1 or less. Everywhere else the cap is 5.
    /// </summary>
    private int LineMax
    {
        get
        {

            if (GlobalClass.GameClass.isexperience && !GlobalClass.UserInfo.isNewbie)
            {
                if (GlobalClass.GameClass.LineMax <= 1)
                {
                    GameUI.Btn_Addline.SetActive(false);
                    GameUI.Btn_Minusline.SetActive(false);
                }
                else
                {
                    GameUI.Btn_Addline.SetActive(true);
                    GameUI.Btn_Minusline.SetActive(true);
                }

                return GlobalClass.GameClass.LineMax > 1 ? GlobalClass.GameClass.LineMax : 1;
            }

            

            return 5;
        }
    }
    /// <summary>
    /// Works like LineMax for the point count. In experience mode without newbie, the server
    /// PointMax is used with a floor of 10, and the count buttons are hidden at 10 or less.
    /// Otherwise the cap is 200.
    /// </summary>
    private int PointMax {
        get
        {
            if (GlobalClass.GameClass.isexperience && !GlobalClass.UserInfo.isNewbie)
            {
                if (GlobalClass.GameClass.PointMax <= 10)
                {
                    GameUI.Btn_Addcount.SetActive(false);
                    GameUI.Btn_Minuscount.SetActive(false);
                }
                else {
                    GameUI.Btn_Addcount.SetActive(true);
                    GameUI.Btn_Minuscount.SetActive(true);
                }
                return (GlobalClass.GameClass.PointMax > 10 ? GlobalClass.GameClass.PointMax : 10);

            }
            return 200;
        }
    }
    private float SliderOne {
        get {
            // One slider step is worth ten points, so the slider has PointMax / 10 steps. For
            // example, PointMax 50 gives steps of 0.2.
            return 10F / PointMax;
        }
    }
    /// <summary>
    /// 增加电数按钮触发
    /// </summary>
    private void OnBtn_AddcountClick(GameObject go)
    {

        // Moves the slider up one step. From the full position it wraps to the lowest step.
        // ControllerCount then snaps the value and updates the label.
        if (GameUI.Slider_Count.value < 1)
        {
            GameUI.Slider_Count.value += SliderOne;
        }
        else
        {
            GameUI.Slider_Count.value = SliderOne;
        }
    }

    /// <summary>
    /// 减少电数按钮触发
    /// </summary>
    private void OnBtn_MinuscountClick(GameObject go)
    {

        // Moves the slider down one step while more than one step is above the bottom. From the
        // lowest step it wraps to the full position, 1.
        if (GameUI.Slider_Count.value > 1.5 * SliderOne)
        {
            GameUI.Slider_Count.value -= SliderOne;
        }
        else
        {
            GameUI.Slider_Count.value = 1F;
        }

    }
    #endregion

    #region 滚动条点击左右控制线数大小
    /// <summary>
    /// 用来显示0-5线火焰
    /// </summary>
    public void Show_Go_Label_Line() {
        //用来显示0-5线火焰
        for (int i = 0; i < GameUI.Go_Label_Line.Length; i++) {
            // Lines below the count in the line label are shown with the lit sprite and the rest
            // are hidden. For example, "3" lights indices 0 to 2.
            if (i < int.Parse(GameUI.Label_Line.text)) {
                GameUI.Go_Label_Line[i].SetActive(true);
                GameUI.Go_Sprite_Line[i].GetComponent<UISprite>().spriteName = "Sprite_Line01";


            }
            else {
                GameUI.Go_Label_Line[i].SetActive(false);
                GameUI.Go_Sprite_Line[i].GetComponent<UISprite>().spriteName = "Sprite_Line02";

            }
        }
    }
    /// <summary>
    /// 增加线数按钮触发
    /// </summary>
    private void OnBtn_AddlineClick(GameObject go)
    {
        // The count is capped at LineMax. Reading LineMax here also updates the add and minus
        // button visibility.
        if (int.Parse(GameUI.Label_Line.text) < LineMax)
        {
            GameUI.Label_Line.text = (int.Parse(GameUI.Label_Line.text) + 1).ToString();
        }
        Show_Go_Label_Line();
        saveLineNum();

        //新手引导
        if (GlobalClass.UserInfo.isNewbie && GameUI.Label_Line.text == "5") {
            GameBtnCancelDisPlay();
            GameUI.Go_Add_NewBie.SetActive(false);
            GameUI.Go_Minus_NewBie.SetActive(false);
            GameUI.Go_Hand_NewBie.SetActive(true);
            GameUI.Go_Arrow_NewBie.SetActive(false);
            GameUI.Btn_Addcount.GetComponent<UIButton>().isEnabled = true;
            GameUI.Btn_Minuscount.GetComponent<UIButton>().isEnabled = true;
            GameUI.Slider_Count.gameObject.GetComponent<BoxCollider>().enabled = true;
            GameUI.Slider_Count.gameObject.GetComponent<UISlider>().enabled = true;
            GameUI.Slider_Count.transform.Find("Foreground").gameObject.SetActive(true);
            GameUI.Slider_Count.transform.Find("Thumb").gameObject.SetActive(true);

            GameUI.Bg_NewBie.transform.localPosition = new Vector3(48f, -70f, 0);
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                GameUI.Label_NewBie.text = "[00FF00]线数和单线点数决定了投入和奖励的额度大小！[-]";
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                GameUI.Label_NewBie.text = "[00FF00]線數和單線點數決定了投入和獎勵的額度大小！[-]";
            }
        }

        StatisticalAnalysis.instance.UploadData(statisticalPoint.lhdb_chooseLine, new string[] {GameUI.Label_Line.text});
    }

    /// <summary>
    /// 减少线数按钮触发
    /// </summary>
    private void OnBtn_MinuslineClick(GameObject go)
    {
        // The floor is one line, and there is no wrap-around.
        if (int.Parse(GameUI.Label_Line.text) > 1)
        {
            GameUI.Label_Line.text = (int.Parse(GameUI.Label_Line.text) - 1).ToString();
        }
        Show_Go_Label_Line();
        saveLineNum();

        StatisticalAnalysis.instance.UploadData(statisticalPoint.lhdb_chooseLine, new string[] {GameUI.Label_Line.text});
    }

    private void saveLineNum() {
        // The line count is saved per user ID like the bet in OnPayPress. Newbies are skipped.
        if (!GlobalClass.UserInfo.isNewbie)
        {
            PlayerPrefs.SetString(GlobalClass.UserInfo.str_UserID + "lastedLineNum", GameUI.Label_Line.text);
            PlayerPrefs.Save();
        }
    }
    #endregion

    /// <summary>
    /// 退出游戏按钮触发
    /// </summary>
    private void OnBtn_ExitGameClick(GameObject go)
    {
        // Normal rooms exit at once. Experience rooms ask first because leaving costs one use, and
        // exit only runs from the dialog's confirm callback.
        if(!GlobalClass.GameClass.isexperience)
            OnBtn_KeepExitClick(null);
        else{
            // Opens the common window when none is current, so GetCurrentWindow below returns a
            // window to host the dialog.
            if (UIMgr.GetInstance().GetCurrentWindow() == null)
                UIMgr.GetInstance().StartWindow(new Intent(typeof(Win_Common)));

            DiceGame.Panel_DialogBox panel = UIMgr.GetInstance().GetCurrentWindow().GetUIPanel<DiceGame.Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
            panel.SetTipsPanel(null, "退出将扣减一次体验次数,是否退出?\n\n(注意:体验点数无法带离免费体验场)", 0, 2, (object obj) => 
            {
                OnBtn_KeepExitClick(null);
            },null,"取消", "确定", "确定", null, null);
                

        }

    }
    /// <summary>
    /// 帮助按钮触发
    /// </summary>
    private void OnBtn_HelpGameClick(GameObject go)
    {
        HelpUI.Go_HelpPanel.SetActive(true);
        HelpUI.Toogle_Introduce.value = true;
        OnToogle_IntroduceClick(this.gameObject);
    }


    
    /// <summary>
    /// 金库按钮触动
    /// </summary>
    /// <param name="_go"></param>
    private void OnBtn_MyBankClick(GameObject _go)
    {
        // The vault panel is handled on the Lua side, called with 2 as its argument.
        LuaFramework.Util.CallMethod("Panel_Bank_Ctrl", "Awake", 2);
    }
    /// <summary>
    /// 保险柜
    /// </summary>
    /// <param name="_go"></param>
    private void OnBtn_ClubDoleClick(GameObject _go)
    {
        // When the club value parses to zero or less, the panel is not opened. Error cause "1001"
        // and the props-tip flag are set, and other code reacts to them.
        if (int.Parse(GlobalClass.ClubClass.str_ClubMsgRet) <= 0)
        {
           
            gameClass.str_errorCause = "1001";
            gameClass.isShowPropsTips = true;
            return;
        }

        string score = GameUI.Label_TotalScore.text;
        LuaFramework.Util.CallMethod("Panel_ClubDole_Ctrl","Awake",score);
    }
    /// <summary>
    /// 线上商城
    /// </summary>
    /// <param name="_go"></param>
    private void OnBtn_ShopGameClick(GameObject _go)
    {
				LuaFramework.Util.CallMethod("Panel_PropShop_Ctrl","Awake",1);
        StatisticalAnalysis.instance.UploadData(statisticalPoint.show_shop,new string[]{"2","1"});
    }
    public void OnBtn_VedioGameClick(GameObject _go)
    {

        VedioPanel.vedioPanel.VedioUI.Go_VedioPanel.SetActive(true);

        if (GameUI.Go_VedioTip1.activeSelf)
        {
            GameUI.Go_VedioTip1.SetActive(false);
        }
        gameClass.isPlayVedio = true;
        // The three brick values are copied into a new array before the video panel opens, so
        // later changes to f_brickArray do not alter the snapshot.
        gameClass.f_brickBeforeVedio = new float[3];
        gameClass.f_brickBeforeVedio[0] = GlobalClass.GameClass.f_brickArray[0];
        gameClass.f_brickBeforeVedio[1] = GlobalClass.GameClass.f_brickArray[1];
        gameClass.f_brickBeforeVedio[2] = GlobalClass.GameClass.f_brickArray[2];

        VedioPanel.vedioPanel.InitOpenVedioPanel();
        VedioPanel.vedioPanel.VedioUI.Tg_PublicVedio.GetComponent<UIToggle>().value = true;
        VedioPanel.vedioPanel.VedioUI.Label_ShareVedioByPeople.gameObject.SetActive(false);
        StatisticalAnalysis.instance.UploadData(statisticalPoint.lhdb_sharevideo,new string[]{});
    }

    /// <summary>
    /// 游戏道具按钮触发
    /// </summary>
    /// <param name="_go"></param>
    private void OnBtn_PropsGameClick(GameObject go)
    {
		

        // The second argument is the opposite of auto-pay, passed to the Lua shop panel.
        LuaFramework.Util.CallMethod("Panel_PropShop_Ctrl","Awake",1,!gameClass.isAutoPay);

        // "2" records that the recharge flow started from the game, not the hall.
        GlobalClass.GameInfoForConfig.reChangeFromWhere = "2";//1——大厅 2——游戏


        // Analytics tag "1" is used only when the call comes from the Btn_PropsGame object. Any
        // other caller, including the tips confirm handler passing this controller's object or a
        // null argument, is logged as "2".
        if (go != null && go.name == "Btn_PropsGame")
        {
            StatisticalAnalysis.instance.UploadData(statisticalPoint.show_shop,new string[]{"2","1"});
        }
        else
        {
            StatisticalAnalysis.instance.UploadData(statisticalPoint.show_shop,new string[]{"2","2"});
        }
        
    }

    /// <summary>
    /// 游戏任务按钮触发
    /// </summary>
    /// <param name="_go"></param>
    private void OnBtn_TaskGameClick(GameObject _go)
    {
		LuaFramework.Util.CallMethod("Panel_Hall_Ctrl","openMember",3);
        StatisticalAnalysis.instance.UploadData(statisticalPoint.assist_receive,new string[]{});
    }

    /// <summary>
    /// 游戏重置按钮触发
    /// </summary>
    /// <param name="_go"></param>
    private void OnBtn_ResettingClick(GameObject go)
    {
        debug.Log("TodayScore="+GameUI.Label_TodayScore.text+",int_level="+GlobalClass.GameClass.int_level);
		// Today's score is passed as its raw label text, along with the current level, to the Lua
		// reset handler.
		LuaFramework.Util.CallMethod("Panel_Hall_Ctrl","GameReset170",GameUI.Label_TodayScore.text, GlobalClass.GameClass.int_level);
        
    }

    /// <summary>
    /// 设置按钮触发
    /// </summary>
    /// <param name="_go"></param>
    private void OnBtn_SettingClick(GameObject go)
    {
        
        SettingUI.Go_SettingPanel.SetActive(true);
    }

    /// <summary>
    /// 游戏玩法点击触发
    /// </summary>
    /// <param name="_go"></param>
    private void OnBtn_SoltHelpClick(GameObject _go)
    {
        GameUI.Go_SlotHelpPanel.SetActive(true);
    }

    /// <summary>
    /// 关闭游戏玩法
    /// </summary>
    /// <param name="_go"></param>
    private void OnBtn_CloseSlotHelpClick(GameObject _go)
    {
        GameUI.Go_SlotHelpPanel.SetActive(false);
    }

    /// <summary>
    /// 排行榜按钮触发
    /// </summary>
    /// <param name="_go"></param>
    private void OnBtn_RanklistClick(GameObject _go)
    {
        RanklistUI.Go_RanklistPanel.SetActive(true);

        // Selects the fourth tab and runs its handler directly, so the toggle array needs at least
        // four entries.
        RanklistUI.Toggle_Ranklist[3].value = true;

        OnToggle_RanklistClick(RanklistUI.Toggle_Ranklist[3].gameObject);
    }

    /// <summary>
    /// 超级点数时超级点图标文字点击触发
    /// </summary>
    /// <param name="_go"></param>
    private void OnBtn_SuperBetSpriteClick(GameObject _go)
    {
        // Same close path as the second branch of OnBtn_SuperBetClick: other buttons come back,
        // the button slides back, and the sprite and blocking collider are hidden.
        GameBtnDisPlay();
        StopCoroutine("MoveLeft_SuperBet");
        StartCoroutine("MoveRight_SuperBet");
        GameUI.Btn_SuperBetSprite.SetActive(false);

        GameUI.Go_SuperBetBoxClider.SetActive(false);

    }

    /// <summary>
    /// 超级点数按钮触发
    /// </summary>
    /// <param name="_go"></param>
    private void OnBtn_SuperBetClick(GameObject _go)
    {
        // Super bet is only for normal rooms. Accepting the dialog clears the experience flag,
        // sets bStateBSFB, and sends 104 then 109 with the user ID.
        if (GlobalClass.GameClass.isexperience)//体验场
        {
            if (UIMgr.GetInstance().GetCurrentWindow() == null)
                UIMgr.GetInstance().StartWindow(new Intent(typeof(Win_Common)));

            DiceGame.Panel_DialogBox panel = UIMgr.GetInstance().GetCurrentWindow().GetUIPanel<DiceGame.Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
            panel.SetTipsPanel(null,"只有正式场才能使用超级点数哦，是否立即前往正式场进行游戏？", 0, 2, (object arg) =>
            {
                GlobalClass.GameClass.isexperience = false;
                GlobalClass.GameClass.bStateBSFB = true;
                JsonEvent.SendJsonMsg(104);
                JsonEvent.getInstance().SendJsonMsg("userid", "param", GlobalClass.UserInfo.str_UserID ,ToMD5.Encrypt("YOUR_PARAM_KEY"),109);
            }, null, "取消", "确定", "确定", null, null);
            return;
        }

        // An x of 218 marks the button as fully open. Any other position opens it: other buttons
        // are disabled, super bet stays clickable, and it slides left. At 218 it closes. Each move
        // stops the opposite slide coroutine first so the two don't fight.
        if (GameUI.Btn_SuperBet.transform.localPosition.x != 218F)
        {
            //超级点数显示文字图标
            GameUI.Btn_SuperBetSprite.SetActive(true);
            GameUI.Go_SuperBetBoxClider.SetActive(true);
            GameBtnCancelDisPlay();
            GameUI.Btn_SuperBet.GetComponent<UIButton>().isEnabled = true;
            StopCoroutine("MoveRight_SuperBet");
            StartCoroutine("MoveLeft_SuperBet");
        }
        else
        {
            GameBtnDisPlay();
            StopCoroutine("MoveLeft_SuperBet");
            StartCoroutine("MoveRight_SuperBet");
            GameUI.Btn_SuperBetSprite.SetActive(false);
            GameUI.Go_SuperBetBoxClider.SetActive(false);
        }


    }

    /// <summary>
    /// 按钮移动动画
    /// </summary>
    /// <returns></returns>
    IEnumerator MoveLeft_SuperBet()
    {
        yield return null;


        // Moves at most 10 units per frame. MoveTowards lands exactly on the target, so the
        // equality test ends the chain. A 100-unit trip takes 10 frames.
        GameUI.Btn_SuperBet.transform.localPosition = Vector3.MoveTowards(GameUI.Btn_SuperBet.transform.localPosition, new Vector3(218F, -17F, 0F), 10);
        if (GameUI.Btn_SuperBet.transform.localPosition.x != 218F)
        {
            // Starts a new copy of itself by name for the next frame, so stopping
            // "MoveLeft_SuperBet" by name ends the slide.
            StartCoroutine("MoveLeft_SuperBet");
        }
    }

    /// <summary>
    /// 按钮移动动画
    /// </summary>
    /// <returns></returns>
    IEnumerator MoveRight_SuperBet()
    {
        yield return null;

        // Returns to the resting x stored in f_SuperBetLocalPosition_x, 10 units per frame,
        // restarting itself until it arrives.
        GameUI.Btn_SuperBet.transform.localPosition = Vector3.MoveTowards(GameUI.Btn_SuperBet.transform.localPosition, new Vector3(GlobalClass.GameClass.f_SuperBetLocalPosition_x, -17F, 0F), 10);
        if (GameUI.Btn_SuperBet.transform.localPosition.x != GlobalClass.GameClass.f_SuperBetLocalPosition_x)
        {
            StartCoroutine("MoveRight_SuperBet");
        }
    }

    /// <summary>
    /// 开始按钮触发
    /// </summary>
    /// <param name="go"></param>
    private void OnBtn_MakeSureClick(GameObject go)
    {
        
        // Disabling the button before OnPayPress means a repeat press during the round is ignored.
        if (GameUI.Btn_MakeSure.GetComponent<UIButton>().isEnabled)
        {
            GameUI.Btn_MakeSure.GetComponent<UIButton>().isEnabled = false;
            OnPayPress();
            StatisticalAnalysis.instance.UploadData(statisticalPoint.lhdb_start);
        }

        
    }

    /// <summary>
    /// 托管按钮触发
    /// </summary>
    /// <param name="go"></param>
    private void OnBtn_TrusteeshipClick(GameObject go)
    {
        // Button visibility changes before OnPayPress is called, so that method's manual-mode lock
        // block is skipped.
        GameUI.Btn_Trusteeship.SetActive(false);
        GameUI.Btn_MakeSure.SetActive(false);
        GameUI.Btn_TrusteeshipCancel.SetActive(true);

        GameUI.Btn_MakeSure.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_Trusteeship.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_SuperBet.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_VedioGame.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_MyBank.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_Bank.GetComponent<UIButton>().isEnabled = false;
        GameUI.Btn_ClubDole.GetComponent<UIButton>().isEnabled = false;
        PropsPanel.disableTrade();
        //新手贵宾不显示
        if (int.Parse(GlobalClass.UserInfo.str_UserLevel) < 3)
        {
            GameUI.Go_Bg_Trusteeship.SetActive(true);
        }

        // Both the local and global auto-play flags are set, then a round starts at once.
        gameClass.isAutoPay = true;
        GlobalClass.GameClass.bsfbIsAutoPlay = true;
        OnPayPress();
    }

    /// <summary>
    /// 取消托管按钮触发
    /// </summary>
    /// <param name="go"></param>
    private void OnBtn_TrusteeshipCancelClick(GameObject go)
    {
        // Only the flags and the buttons change here. A round already in progress finishes
        // normally.
        GameUI.Btn_TrusteeshipCancel.SetActive(false);
        GameUI.Btn_Trusteeship.SetActive(true);
        GameUI.Btn_MakeSure.SetActive(true);
        GameBtnDisPlay();
        GameUI.Go_Bg_Trusteeship.SetActive(false);

        gameClass.isAutoPay = false;
        GlobalClass.GameClass.bsfbIsAutoPlay = false;
    }

    /// <summary>
    /// 关闭自动扣款提示框
    /// </summary>
    /// <param name="_go"></param>
    private void OnBtn_CloseTrusteeshipClick(GameObject _go)
    {
        GameUI.Go_Bg_Trusteeship.SetActive(false);
    }
}
