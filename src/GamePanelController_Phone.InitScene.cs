/*
 * Binds the phone game scene's NGUI objects to static reference fields on holder classes such as
 * GameUI, ExitUI and RanklistUI, so later code can reach them without searching again.
 * GameUI_InitScene first finds each top-level panel by name with GameObject.Find. It then resolves
 * the buttons, labels, toggles, sliders and progress bars beneath those panels with
 * Transform.Find, and sets the starting visibility of some controls from SDK flags. Next it hides
 * every object collected in PanelList. Finally it creates scene copies of the jewel and digger
 * prefabs, keeps the blast effect as an uninstantiated prefab, and loads three audio clips into
 * GlobalClass.MusicInfo.
 */
using UnityEngine;
using LitJson;

public partial class GamePanelController_Phone : MonoBehaviour, IEventListener {
    /// <summary>
    /// Must run while every named top-level panel is still active, and before any code reads the
    /// static UI fields it fills. A missing child path makes the chained .gameObject or
    /// GetComponent call throw, which stops the rest of the setup.
    /// </summary>
    void GameUI_InitScene()
    {
        {//获取面板对象
            // GameObject.Find searches only active objects, so these top-level lookups come before
            // the loop at the end of this method deactivates the panels. Running them after that
            // loop would return null for each hidden panel.
            ExitUI.Go_ExitPanel = GameObject.Find("ExitPanel");
            GameUI.Go_GamePanel = GameObject.Find("GamePanel");
            HelpUI.Go_HelpPanel = GameObject.Find("HelpPanel");
            SettingUI.Go_SettingPanel = GameObject.Find("SettingPanel");
            TipsUI.TipsPanel = GameObject.Find("TipsPanel");
            ClearingUI.Go_ClearingPanel = GameObject.Find("ClearingPanel");
            // InfoPanel, GamePanel and LoudSpeakerPanel are not added to PanelList, so they stay
            // active. Only two of InfoPanel's children are hidden below.
            GameUI.Go_InfoPanel = GameObject.Find("InfoPanel");
            GameUI.Go_LoudSpeakerPanel = GameObject.Find("LoudSpeakerPanel");
            GameUI.Go_SlotHelpPanel = GameObject.Find("SlotHelpPanel");
            TaskTipUI.Go_TipPanel = GameObject.Find("TaskTipPanel");
            TaskUI.Go_TaskPanel = GameObject.Find("TaskPanel");
            RanklistUI.Go_RanklistPanel = GameObject.Find("RanklistPanel");
            UpLoadingUI.Go_UpLoadingPanel = GameObject.Find("UpLoadingPanel");
            ExitSureUI.Go_ExitSurePanel = GameObject.Find("ExitSurePanel");
            // Transform.Find, unlike GameObject.Find, also returns inactive children, so nested
            // objects resolve whatever their active state. Only the parent must already have been
            // found above.
            GameUI.Go_Sprite_enterLevel = GameUI.Go_InfoPanel.transform.Find("Bg_Sprite_enterLevel").gameObject; //进入下一关（界面）
            GameUI.Go_Bg_Trusteeship = GameUI.Go_InfoPanel.transform.Find("Bg_Trusteeship").gameObject;//离线界面
            GameUI.Btn_CloseTrusteeship = GameUI.Go_Bg_Trusteeship.transform.Find("Btn_CloseTrusteeship").gameObject; //离线--退出
            GameUI.Btn_CloseSlotHelp = GameUI.Go_SlotHelpPanel.transform.Find("Btn_CloseSlotHelp").gameObject; //操作说明，“我知道了”

            // PanelList collects the thirteen objects that start hidden, and the loop near the end
            // deactivates each of them. A panel added here is closed at startup; one left out
            // keeps its scene state.
            PanelList.Add(GameUI.Go_Sprite_enterLevel);
            PanelList.Add(GameUI.Go_Bg_Trusteeship);
            PanelList.Add(TaskUI.Go_TaskPanel);
            PanelList.Add(ClearingUI.Go_ClearingPanel);
            PanelList.Add(TipsUI.TipsPanel);
            PanelList.Add(ExitUI.Go_ExitPanel);
            PanelList.Add(HelpUI.Go_HelpPanel);
            PanelList.Add(SettingUI.Go_SettingPanel);
            PanelList.Add(RanklistUI.Go_RanklistPanel);
            PanelList.Add(UpLoadingUI.Go_UpLoadingPanel);
            PanelList.Add(ExitSureUI.Go_ExitSurePanel);
            PanelList.Add(GameUI.Go_SlotHelpPanel);
            PanelList.Add(TaskTipUI.Go_TipPanel);
        }
        {//InfoPanel     	
            GameUI.Bg_Gauanqia = GameUI.Go_InfoPanel.transform.Find("Bg_Gauanqia").GetComponent<UISprite>();
            GameUI.Bg_GameLevel = GameUI.Go_InfoPanel.transform.Find("Bg_GameLevel").GetComponent<UISprite>();
            // The level banner is hidden on its own here rather than through PanelList, since it
            // is not one of the collected objects.
            GameUI.Bg_GameLevel.gameObject.SetActive(false);
            // The loudspeaker label lives under LoudSpeakerPanel, while its background sprite is a
            // child of InfoPanel, so the two come from different parents.
            GameUI.Label_LoudSpeaker = GameUI.Go_LoudSpeakerPanel.transform.Find("Label_LoudSpeaker").GetComponent<UILabel>();
            GameUI.Go_Sprite_LoudSpeakerBg = GameUI.Go_InfoPanel.transform.Find("Sprite_LoudSpeakerBg").gameObject;
            GameUI.Go_Slot = GameUI.Go_InfoPanel.transform.Find("Go_Slot").gameObject;
            GameUI.Label_Go_Slot = GameUI.Go_Slot.transform.Find("Label_Go_Slot").GetComponent<UILabel>();
            GameUI.Label_WinningScore = GameUI.Go_InfoPanel.transform.Find("Label_WinningScore").GetComponent<UILabel>();
        }
        {//ExitPanel
            ExitUI.Btn_CloseExit = ExitUI.Go_ExitPanel.transform.Find("Btn_CloseExit").gameObject;
            ExitUI.Btn_GiveUpExit = ExitUI.Go_ExitPanel.transform.Find("Btn_GiveUpExit").gameObject;
            ExitUI.Btn_KeepExit = ExitUI.Go_ExitPanel.transform.Find("Btn_KeepExit").gameObject;
            ExitUI.Label_TodayScore = ExitUI.Go_ExitPanel.transform.Find("Label_TodayScore").GetComponent<UILabel>();
            ExitUI.Label_TotalScore = ExitUI.Go_ExitPanel.transform.Find("Label_TotalScore").GetComponent<UILabel>();
            // Although grouped with the exit controls, these two buttons are children of
            // TaskTipPanel. The field names also differ from the scene names Btn_Charge and
            // Btn_ReceiveDole.
            TaskTipUI.Btn_ChargeExit = TaskTipUI.Go_TipPanel.transform.Find("Btn_Charge").gameObject;
            TaskTipUI.Btn_ReceiveExit = TaskTipUI.Go_TipPanel.transform.Find("Btn_ReceiveDole").gameObject;
        }
        {//GamePanel

            GameUI.Btn_Addcount = GameUI.Go_GamePanel.transform.Find("Btn_Addcount").gameObject;
            GameUI.Btn_Addline = GameUI.Go_GamePanel.transform.Find("Btn_Addline").gameObject;
            GameUI.Btn_ExitGame = GameUI.Go_GamePanel.transform.Find("Btn_ExitGame").gameObject;
            GameUI.Btn_HelpGame = GameUI.Go_GamePanel.transform.Find("Btn_HelpGame").gameObject;
            GameUI.Btn_MyBank = GameUI.Go_GamePanel.transform.Find("Btn_MyBank").gameObject;
            // Both bank buttons share the bShowBank2 flag, so they are shown or hidden together.
            // Their visibility is set once here and not revisited in this method.
            GameUI.Btn_MyBank.SetActive(GlobalClass.SDKType.bShowBank2);
            GameUI.Btn_Bank = GameUI.Go_GamePanel.transform.Find("Btn_Bank").gameObject;
            GameUI.Btn_Bank.SetActive(GlobalClass.SDKType.bShowBank2);
            GameUI.Btn_ClubDole = GameUI.Go_GamePanel.transform.Find("Btn_ClubDole").gameObject;

            // The club button follows bShowClub2 and the props button below follows bShowShop. The
            // same bShowShop flag also drives the ranklist pay button further down, so those two
            // appear together.
            GameUI.Btn_ClubDole.SetActive(GlobalClass.SDKType.bShowClub2);
            GameUI.Btn_MakeSure = GameUI.Go_GamePanel.transform.Find("Btn_MakeSure").gameObject;
            GameUI.Btn_Minusline = GameUI.Go_GamePanel.transform.Find("Btn_Minusline").gameObject;
            GameUI.Btn_Minuscount = GameUI.Go_GamePanel.transform.Find("Btn_Minuscount").gameObject;
            GameUI.Btn_PropsGame = GameUI.Go_GamePanel.transform.Find("Btn_PropsGame").gameObject;
            GameUI.Btn_PropsGame.SetActive(GlobalClass.SDKType.bShowShop);
            GameUI.Btn_TaskGame = GameUI.Go_GamePanel.transform.Find("Btn_TaskGame").gameObject;
            GameUI.Btn_VedioGame = GameUI.Go_GamePanel.transform.Find("Btn_VedioGame").gameObject;
            GameUI.Btn_Ranklist = GameUI.Go_GamePanel.transform.Find("Btn_Ranklist").gameObject;
            // The video tip marker is a child of the video button, not of GamePanel, and starts
            // hidden.
            GameUI.Go_VedioTip1 = GameUI.Btn_VedioGame.transform.Find("Go_VedioTip1").gameObject;
            GameUI.Go_VedioTip1.SetActive(false);
            GameUI.Btn_SuperBet = GameUI.Go_GamePanel.transform.Find("Btn_SuperBet").gameObject;
            // The sprite and box-collider objects under the super-bet button are kept as
            // references separate from the button itself.
            GameUI.Btn_SuperBetSprite = GameUI.Btn_SuperBet.transform.Find("Btn_SuperBetSprite").gameObject;
            GameUI.Go_SuperBetBoxClider = GameUI.Btn_SuperBet.transform.Find("Go_SuperBetBoxClider").gameObject;
            // The four bet-level toggles are children of the super-bet button named Toggle_Count0
            // to Toggle_Count3; with i = 2 the loop looks up "Toggle_Count2". Changing the array
            // size requires matching children in the scene.
            GameUI.Toggle_Count = new UIToggle[4];
            for (int i = 0; i < GameUI.Toggle_Count.Length; i++)
            {
                GameUI.Toggle_Count[i] = GameUI.Btn_SuperBet.transform.Find("Toggle_Count" + i).GetComponent<UIToggle>();
            }
            GameUI.Sprite_50W = GameUI.Btn_SuperBet.transform.Find("Sprite_50W").gameObject;
            GameUI.Btn_Resetting = GameUI.Go_GamePanel.transform.Find("Btn_Resetting").gameObject;
            GameUI.Btn_Setting = GameUI.Go_GamePanel.transform.Find("Btn_Setting").gameObject;
            GameUI.Btn_SoltHelp = GameUI.Go_GamePanel.transform.Find("Btn_SoltHelp").gameObject;
            GameUI.Btn_Trusteeship = GameUI.Go_GamePanel.transform.Find("Btn_Trusteeship").gameObject;
            GameUI.Btn_TrusteeshipCancel = GameUI.Go_GamePanel.transform.Find("Btn_TrusteeshipCancel").gameObject;
            GameUI.Pro_WallLeft = GameUI.Go_GamePanel.transform.Find("Pro_WallLeft").GetComponent<UIProgressBar>();
            GameUI.Pro_WallRight = GameUI.Go_GamePanel.transform.Find("Pro_WallRight").GetComponent<UIProgressBar>();
            GameUI.Pro_WallButton = GameUI.Go_GamePanel.transform.Find("Pro_WallButton").GetComponent<UIProgressBar>();
            // The Foreground child of each wall progress bar is stored apart from its
            // UIProgressBar component. This lets the bar's value and its Foreground object be
            // handled independently.
            GameUI.Btn_Pro_WallLeft = GameUI.Pro_WallLeft.transform.Find("Foreground").gameObject;
            GameUI.Btn_Pro_WallRight = GameUI.Pro_WallRight.transform.Find("Foreground").gameObject;
            GameUI.Btn_Pro_WallButton = GameUI.Pro_WallButton.transform.Find("Foreground").gameObject;
            GameUI.Go_WallTips = GameUI.Go_GamePanel.transform.Find("Go_WallTips").gameObject;
            GameUI.Btn_CloseWallTips = GameUI.Go_WallTips.transform.Find("Btn_CloseWallTips").gameObject;
            GameUI.Slider_Count = GameUI.Go_GamePanel.transform.Find("Slider_Count").GetComponent<UISlider>();
            GameUI.Label_Line = GameUI.Go_GamePanel.transform.Find("Label_Line").GetComponent<UILabel>();
            // The slash makes Transform.Find descend one level: the target is the child named
            // Label_Count inside an object also named Label_Count. That parent also holds the five
            // numbered labels collected below.
            GameUI.Label_Count = GameUI.Go_GamePanel.transform.Find("Label_Count/Label_Count").GetComponent<UILabel>();
            GameUI.Label_SlotScore = GameUI.Go_GamePanel.transform.Find("Label_SlotScore").GetComponent<UILabel>();
            GameUI.Label_TodayScore = GameUI.Go_GamePanel.transform.Find("Label_TodayScore").GetComponent<UILabel>();
            GameUI.Label_TotalScore = GameUI.Go_GamePanel.transform.Find("Label_TotalScore").GetComponent<UILabel>();
            // Go_groupBallance is searched across the whole scene rather than under GamePanel, so
            // it must be active and uniquely named at this point.
            GameUI.Go_groupBallance = GameObject.Find("Go_groupBallance");
            GameUI.Label_groupAmount = GameUI.Go_groupBallance.transform.Find("Label_groupAmount").GetComponent<UILabel>();
            GameUI.Label_groupScore = GameUI.Go_groupBallance.transform.Find("Label_groupScore").GetComponent<UILabel>();
            GameUI.Sprite_jewel = GameUI.Go_groupBallance.transform.Find("Sprite_jewel").GetComponent<UISprite>();
            GameUI.Btn_LoudSpeaker = GameUI.Go_GamePanel.transform.Find("Btn_LoudSpeaker").gameObject;
            GameUI.Btn_Lucky = GameUI.Go_GamePanel.transform.Find("Btn_Lucky").gameObject;
            GameUI.Btn_Speed = GameUI.Go_GamePanel.transform.Find("Btn_Speed").gameObject;
            GameUI.GO_PropAutoAni = GameUI.Go_GamePanel.transform.Find("Props_animation").gameObject;
            //双倍头奖对象
            GameUI.Go_Slot_Sprite = GameUI.Go_GamePanel.transform.Find("Go_Slot_Sprite2").gameObject;
            
            //多线显示对象
            GameUI.Go_Label_Line = new GameObject[5];
            // The five line labels come from Label_Count/Label_Count0..4 and the five line sprites
            // from Sprite_Line/Sprite_Line0..4. For i = 4 the paths are "Label_Count/Label_Count4"
            // and "Sprite_Line/Sprite_Line4". Both arrays have length 5, so each needs five
            // numbered children.
            for (int i = 0; i < GameUI.Go_Label_Line.Length; i++)
            {
                GameUI.Go_Label_Line[i] = GameUI.Go_GamePanel.transform.Find("Label_Count/Label_Count" + i).gameObject;
            }
            GameUI.Go_Sprite_Line = new GameObject[5];
            for (int i = 0; i < GameUI.Go_Sprite_Line.Length; i++)
            {
                GameUI.Go_Sprite_Line[i] = GameUI.Go_GamePanel.transform.Find("Sprite_Line/Sprite_Line" + i).gameObject;
            }
        }
        {//道具数量显示 Label
            GameUI.Label_LoudSpeakerAmount = GameUI.Go_GamePanel.transform.Find("Label_LoudSpeakerAmount").GetComponent<UILabel>(); ;
            GameUI.Label_LuckyAmount = GameUI.Go_GamePanel.transform.Find("Label_LuckyAmount").GetComponent<UILabel>();
            GameUI.Label_Speed = GameUI.Go_GamePanel.transform.Find("Label_Speed").GetComponent<UILabel>();
        }
        {//PropsPanel

            // The three prop dialogs sit under InfoPanel and are hidden one by one after their
            // buttons are resolved, since none of them is in PanelList.
            GameUI.Go_Props_LoudSpeaker = GameUI.Go_InfoPanel.transform.Find("Props_LoudSpeaker").gameObject;
            GameUI.Go_Props_Lucky = GameUI.Go_InfoPanel.transform.Find("Props_Lucky").gameObject;
            GameUI.Btn_LoudSpeakerCancel = GameUI.Go_Props_LoudSpeaker.transform.Find("Btn_LoudSpeakerCancel").gameObject;
            GameUI.Btn_LoudSpeakerSure = GameUI.Go_Props_LoudSpeaker.transform.Find("Btn_LoudSpeakerSure").gameObject;
            GameUI.Btn_LuckyCancel = GameUI.Go_Props_Lucky.transform.Find("Btn_LuckyCancel").gameObject;
            GameUI.Btn_LuckySure = GameUI.Go_Props_Lucky.transform.Find("Btn_LuckySure").gameObject;
            // The auto-use toggle is stored under a field name that differs from its scene name,
            // Toggle_Use_props.
            GameUI.Toggle_LuckyAutoUse = GameUI.Go_Props_Lucky.transform.Find("Toggle_Use_props").GetComponent<UIToggle>();
            GameUI.Input_LoudSpeaker = GameUI.Go_Props_LoudSpeaker.transform.Find("Input_LoudSpeaker").GetComponent<UIInput>();
            GameUI.Go_Props_LoudSpeaker.SetActive(false);
            GameUI.Go_Props_Lucky.SetActive(false);
            GameUI.Go_Props_Speed = GameUI.Go_InfoPanel.transform.Find("Props_Speed").gameObject;
            GameUI.Btn_SpeedCancel = GameUI.Go_Props_Speed.transform.Find("Btn_SpeedCancel").gameObject;
            GameUI.Btn_SpeedSure = GameUI.Go_Props_Speed.transform.Find("Btn_SpeedSure").gameObject;
            GameUI.Go_Props_Speed.SetActive(false);

        }
        {//NewBie

            // The beginner-guide root and the full-screen video background are found by global
            // name. Go_vGame is hidden at once, while Go_NewBie itself keeps its scene state.
            GameUI.Go_NewBie = GameObject.Find("Go_NewBie").gameObject;
            GameUI.Go_vGame = GameObject.Find("Go_vGame").gameObject; //视频模式时全屏背景；
            GameUI.Go_vGame.SetActive(false);
            GameUI.Bg_NewBie = GameUI.Go_NewBie.transform.Find("Bg_NewBie").gameObject;
            GameUI.Go_Add_NewBie = GameUI.Bg_NewBie.transform.Find("Go_Add_NewBie").gameObject;
            GameUI.Go_Minus_NewBie = GameUI.Bg_NewBie.transform.Find("Go_Minus_NewBie").gameObject;
            GameUI.Label_NewBie = GameUI.Bg_NewBie.transform.Find("Label_NewBie").GetComponent<UILabel>();
            GameUI.Go_Bricks_NewBie = GameUI.Bg_NewBie.transform.Find("Go_Bricks_NewBie").gameObject;
            GameUI.Go_Drill_NewBie = GameUI.Bg_NewBie.transform.Find("Go_Drill_NewBie").gameObject;
            GameUI.Go_Jewel_NewBie = GameUI.Bg_NewBie.transform.Find("Go_Jewel_NewBie").gameObject;
            GameUI.Btn_NewBieSkip = GameUI.Go_NewBie.transform.Find("Btn_NewBieSkip").gameObject;
            GameUI.Btn_NewBieBinding = GameUI.Go_NewBie.transform.Find("Btn_NewBieBinding").gameObject;
            GameUI.Btn_NoBinding = GameUI.Go_NewBie.transform.Find("Btn_NoBinding").gameObject;
            GameUI.Btn_StartGame = GameUI.Go_NewBie.transform.Find("Btn_StartGame").gameObject;

            GameUI.Go_Hand_NewBie = GameUI.Go_NewBie.transform.Find("Go_Hand_NewBie").gameObject;
            GameUI.Go_Tips_NewBie = GameUI.Go_NewBie.transform.Find("Go_Tips_NewBie").gameObject;
            GameUI.Go_Arrow_NewBie = GameUI.Go_NewBie.transform.Find("Go_Arrow_NewBie").gameObject;
            GameUI.Go_Sp_NewBie1 = GameUI.Go_NewBie.transform.Find("Go_Sp_NewBie1").gameObject;
            GameUI.Go_Sp_NewBie2 = GameUI.Go_NewBie.transform.Find("Go_Sp_NewBie2").gameObject;
            // Both guide sprites start hidden; the hand, tips and arrow objects above keep
            // whatever active state the scene gives them.
            GameUI.Go_Sp_NewBie1.SetActive(false);
            GameUI.Go_Sp_NewBie2.SetActive(false);
        }
        {//RanklistPanel

            RanklistUI.Btn_CloseRanklist = RanklistUI.Go_RanklistPanel.transform.Find("Btn_CloseRanklist").gameObject;

            // The panel and info arrays share one loop because both hold five entries, named
            // RanklistPanel0..4 and RanklistInfo0..4. The label and toggle arrays hold four
            // entries each and use their own loops.
            RanklistUI.Go_Panel_Ranklist = new GameObject[5];
            RanklistUI.Go_RanklistInfo = new GameObject[5];
            RanklistUI.Label_RanklistPanel = new UILabel[4];//Label：月指，昨指，昨财 的值
            for (int i = 0; i < RanklistUI.Go_Panel_Ranklist.Length; i++)
            {
                RanklistUI.Go_Panel_Ranklist[i] = RanklistUI.Go_RanklistPanel.transform.Find("RanklistPanel" + i).gameObject;
                RanklistUI.Go_RanklistInfo[i] = RanklistUI.Go_RanklistPanel.transform.Find("RanklistInfo" + i).gameObject;

            }
            for (int i = 0; i < RanklistUI.Label_RanklistPanel.Length; i++)
            {

                RanklistUI.Label_RanklistPanel[i] = RanklistUI.Go_RanklistPanel.transform.Find("Label_RanklistPanel" + i).GetComponent<UILabel>();


            }
            RanklistUI.Toggle_Ranklist = new UIToggle[4];

            for (int i = 0; i < RanklistUI.Toggle_Ranklist.Length; i++)
            {
                RanklistUI.Toggle_Ranklist[i] = RanklistUI.Go_RanklistPanel.transform.Find("Toggle_Ranklist" + i).gameObject.GetComponent<UIToggle>();
            }
            RanklistUI.Label_MyRanklistInfo_CFPH = RanklistUI.Go_RanklistPanel.transform.Find("Label_MyRanklistInfo_CFPH").GetComponent<UILabel>(); //“月指”排行数据
            RanklistUI.Label_MyRanklistInfo_JRXYX_Tips = RanklistUI.Go_RanklistPanel.transform.Find("Label_MyRanklistInfo_JRXYX_Tips").GetComponent<UILabel>();          //“昨指”排行文字


            RanklistUI.Label_MyRanklistInfo_JRXYX = RanklistUI.Go_RanklistPanel.transform.Find("Label_MyRanklistInfo_JRXYX").GetComponent<UILabel>(); //“昨指”排行数据
            RanklistUI.Label_MyRanklistInfo_ZRXYX = RanklistUI.Go_RanklistPanel.transform.Find("Label_MyRanklistInfo_ZRXYX").GetComponent<UILabel>();  //“昨财”排行数据
            RanklistUI.Btn_Pay = RanklistUI.Go_RanklistPanel.transform.Find("Btn_Pay").gameObject;
            // The pay button is tied to the same bShowShop flag as the props button on the game
            // panel.
            RanklistUI.Btn_Pay.SetActive(GlobalClass.SDKType.bShowShop);
            RanklistUI.Btn_Receive = RanklistUI.Go_RanklistPanel.transform.Find("Btn_Receive").gameObject;
            // The like and unlike buttons are looked up only under RanklistInfo1, the second info
            // object, so that object must contain both.
            RanklistUI.Btn_Like = RanklistUI.Go_RanklistInfo[1].transform.Find("Btn_Like").gameObject;
            RanklistUI.Btn_UnLike = RanklistUI.Go_RanklistInfo[1].transform.Find("Btn_UnLike").gameObject;
            RanklistUI.Toggle_JackPot = RanklistUI.Go_RanklistPanel.transform.Find("Toggle_JackPot").gameObject.GetComponent<UIToggle>();
            RanklistUI.Toggle_AwardFixed = RanklistUI.Go_RanklistPanel.transform.Find("Toggle_AwardFixed").GetComponent<UIToggle>();
        }
        {//UpLoadingPanel

            UpLoadingUI.Btn_CloseUpLoading = UpLoadingUI.Go_UpLoadingPanel.transform.Find("Btn_CloseUpLoading").gameObject;
            UpLoadingUI.Btn_Up = UpLoadingUI.Go_UpLoadingPanel.transform.Find("Btn_Up").gameObject;
            UpLoadingUI.Input_VedioTitle = UpLoadingUI.Go_UpLoadingPanel.transform.Find("Input_VedioTitle").GetComponent<UIInput>();
        }
        {//HelpPanel

            HelpUI.Go_Bg_Help = new GameObject[6];
            for (int i = 0; i < HelpUI.Go_Bg_Help.Length; i++)
            {
                HelpUI.Go_Bg_Help[i] = HelpUI.Go_HelpPanel.transform.Find("Bg_Help" + i).gameObject;
            }
            HelpUI.Btn_CloseHelp = HelpUI.Go_HelpPanel.transform.Find("Btn_CloseHelp").gameObject;

            HelpUI.Btn_PageDown = HelpUI.Go_HelpPanel.transform.Find("Btn_PageDown").gameObject;
            HelpUI.Btn_PageUp = HelpUI.Go_HelpPanel.transform.Find("Btn_PageUp").gameObject;
            HelpUI.Label_Pages = HelpUI.Go_HelpPanel.transform.Find("Label_Pages").GetComponent<UILabel>();
            // The page-count label is derived from the array length, so with six help pages it
            // shows "6". Adding a Bg_Help child means enlarging the array, and the count and the
            // lookup loop both follow from it.
            HelpUI.Label_Pages.text = HelpUI.Go_Bg_Help.Length.ToString();

            HelpUI.Label_CurrentPage = HelpUI.Go_HelpPanel.transform.Find("Label_CurrentPage").GetComponent<UILabel>(); ;
            HelpUI.Toggle_Explain = HelpUI.Go_HelpPanel.transform.Find("Toggle_Explain").GetComponent<UIToggle>();
            HelpUI.Toogle_Introduce = HelpUI.Go_HelpPanel.transform.Find("Toogle_Introduce").GetComponent<UIToggle>();
            HelpUI.Toggle_leiji = HelpUI.Go_HelpPanel.transform.Find("Toggle_leiji").GetComponent<UIToggle>();
            HelpUI.PopupList_btn = HelpUI.Go_HelpPanel.transform.FindChild("PopupList_Btn").GetComponent<UIPopupList>();
            // The popup list is emptied, then refilled with two entries whose text depends on the
            // configured language, Simplified or Traditional Chinese.
            HelpUI.PopupList_btn.Clear();
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                HelpUI.PopupList_btn.AddItem("返还系数");
                HelpUI.PopupList_btn.AddItem("出现几率");

            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                HelpUI.PopupList_btn.AddItem("返還系數");
                HelpUI.PopupList_btn.AddItem("出現幾率");

            }
            // Selects the first entry as the starting value. This indexing relies on one of the
            // two language branches having added items, because Clear() left the list empty.
            HelpUI.PopupList_btn.value = HelpUI.PopupList_btn.items[0];

        }
        {//TaskUI

            TaskUI.Btn_CloseTask = TaskUI.Go_TaskPanel.transform.Find("Btn_CloseTask").gameObject;
            TaskUI.Btn_ReceiveGame = TaskUI.Go_TaskPanel.transform.Find("Btn_ReceiveGame").gameObject;
            TaskUI.Label_ReceiveScore = TaskUI.Go_TaskPanel.transform.Find("Label_ReceiveScore").GetComponent<UILabel>();
            TaskUI.Label_ReceiveConditions = TaskUI.Go_TaskPanel.transform.Find("Label_ReceiveConditions").GetComponent<UILabel>();
            TaskUI.Label_ReceiveTimes = TaskUI.Go_TaskPanel.transform.Find("Label_ReceiveTimes").GetComponent<UILabel>();
        }
        { //	SettingUI

            // The music and sound toggles sit under an intermediate Toggle child, hence the
            // two-level paths.
            SettingUI.Toggle_Music = SettingUI.Go_SettingPanel.transform.Find("Toggle/Toggle_Music").GetComponent<UIToggle>();
            SettingUI.Toggle_Sound = SettingUI.Go_SettingPanel.transform.Find("Toggle/Toggle_Sound").GetComponent<UIToggle>();
            SettingUI.Btn_CloseSetting = SettingUI.Go_SettingPanel.transform.Find("Btn_CloseSetting").gameObject;
        }
        { //	TipsUI
            TipsUI.Label_Tips = TipsUI.TipsPanel.transform.Find("Label_Tips").GetComponent<UILabel>();
            TipsUI.Btn_TipsSure = TipsUI.TipsPanel.transform.Find("Btn_TipsSure").gameObject;
        }
        { //	ClearingPanel
            // ClearingPanel has its own TodayScore and TotalScore labels with the same scene names
            // as those on ExitPanel and GamePanel. Each lookup is scoped to its own panel, so the
            // three sets do not collide.
            ClearingUI.Btn_BackHall = ClearingUI.Go_ClearingPanel.transform.Find("Btn_BackHall").gameObject;
            ClearingUI.Btn_Restart = ClearingUI.Go_ClearingPanel.transform.Find("Btn_Restart").gameObject;
            ClearingUI.Label_TodayScore = ClearingUI.Go_ClearingPanel.transform.Find("Label_TodayScore").GetComponent<UILabel>();
            ClearingUI.Label_TotalScore = ClearingUI.Go_ClearingPanel.transform.Find("Label_TotalScore").GetComponent<UILabel>();

        }
        { //	ExitSurePanel

            ExitSureUI.Slider_Exit = ExitSureUI.Go_ExitSurePanel.transform.Find("Slider_Exit").GetComponent<UISlider>();
            ExitSureUI.Btn_ExitCancel = ExitSureUI.Go_ExitSurePanel.transform.Find("Btn_ExitCancel").gameObject;
            // The confirm thumb is a child of the exit slider, not of the panel, so it is found
            // through the slider's transform.
            ExitSureUI.Thumb_Sure = ExitSureUI.Slider_Exit.transform.Find("Thumb_Sure").gameObject;

        }
        //关闭不需要在一开始就出现的面板
        for (int i = 0; i < PanelList.Count; i++)
        {
            // Deactivation happens only after every lookup above, so all references are already
            // stored when these objects go inactive.
            PanelList[i].SetActive(false);
        }
        // 宝石Prefab对象
        gameClass.Go_jewel1_White = (GameObject)Instantiate(Resources.Load("JewelPrefabs/jewel1_White"));
        // Each jewel prefab is loaded from Resources/JewelPrefabs and instantiated, so gameClass
        // holds scene copies rather than the assets. If a path fails to load, Resources.Load
        // returns null and Instantiate throws.
        gameClass.Go_jewel1_Green = (GameObject)Instantiate(Resources.Load("JewelPrefabs/jewel1_Green"));
        gameClass.Go_jewel1_Black = (GameObject)Instantiate(Resources.Load("JewelPrefabs/jewel1_Black"));//新增黑色
        gameClass.Go_jewel1_Agate = (GameObject)Instantiate(Resources.Load("JewelPrefabs/jewel1_Agate"));
        gameClass.Go_jewel1_Amber = (GameObject)Instantiate(Resources.Load("JewelPrefabs/jewel1_Amber"));
        gameClass.Go_jewel2_emerald = (GameObject)Instantiate(Resources.Load("JewelPrefabs/jewel2_emerald"));
        gameClass.Go_jewel2_CatEye = (GameObject)Instantiate(Resources.Load("JewelPrefabs/jewel2_CatEye"));
        gameClass.Go_jewel2_Amethyst = (GameObject)Instantiate(Resources.Load("JewelPrefabs/jewel2_Amethyst"));
        gameClass.Go_jewel2_Jade = (GameObject)Instantiate(Resources.Load("JewelPrefabs/jewel2_Jade"));
        gameClass.Go_jewel2_Pearl = (GameObject)Instantiate(Resources.Load("JewelPrefabs/jewel2_Pearl"));
        gameClass.Go_jewel3_Ruby = (GameObject)Instantiate(Resources.Load("JewelPrefabs/jewel3_Ruby"));
        gameClass.Go_jewel3_Green = (GameObject)Instantiate(Resources.Load("JewelPrefabs/jewel3_Green"));
        gameClass.Go_jewel3_Topaz = (GameObject)Instantiate(Resources.Load("JewelPrefabs/jewel3_Topaz"));
        gameClass.Go_jewel3_Sapphire = (GameObject)Instantiate(Resources.Load("JewelPrefabs/jewel3_Sapphire"));
        gameClass.Go_jewel3_Diamond = (GameObject)Instantiate(Resources.Load("JewelPrefabs/jewel3_Diamond"));
        {
            //宝石掘地机Prefab对象
            gameClass.Go_digger = (GameObject)Instantiate(Resources.Load("JewelPrefabs/digger"));
        }
        #region 代替bomb
        {//爆炸特效
            // Unlike the jewels and the digger, the blast effect is stored as the loaded prefab
            // asset without Instantiate, so no copy exists in the scene from this method. The
            // isRotate change after this block applies to the instantiated Green jewel copy, not
            // to its asset.
            gameClass.Go_ani_obj = (GameObject)Resources.Load("JewelPrefabs/effect_blow");
        }
        #endregion
        //类型为Green的宝石设置不旋转
        gameClass.Go_jewel1_Green.GetComponent<Piece>().isRotate = false;
        {  //声音对象
            // The three sound effects are kept as loaded AudioClip assets without Instantiate. A
            // missing path leaves the field null, since casting a null Resources.Load result
            // succeeds.
            GlobalClass.MusicInfo.Go_Radio_Down = (AudioClip)Resources.Load("MusicPrefabs/down");
            GlobalClass.MusicInfo.Go_Radio_Bomb = (AudioClip)Resources.Load("MusicPrefabs/Bomb");
            GlobalClass.MusicInfo.Go_Radio_GemSpreadOut = (AudioClip)Resources.Load("MusicPrefabs/GemSpreadOut");//双倍中免费游戏落下前掉落声音

        }
    }

}
