/*
 * Sets up the phone game panel when its scene loads. Awake stores the instance in a static field,
 * builds the scene UI, schedules button wiring one second later, fills the help text and asks the
 * Lua hall controller to open its chat, verification and lock panels; it then wires the
 * customer-service button and a clickable site label. Start registers two event names, restores
 * the saved video-key list and puts the panel either into the newbie tutorial, which hides most
 * buttons and runs the NewBie coroutine, or into normal play, which opens the prize panel.
 * Experience mode then swaps paired sprites and clearing labels and disables several buttons, and
 * in all cases the BSFB state flag is cleared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static UIElement_Phone;

public partial class GamePanelController_Phone : MonoBehaviour, IEventListener {
    /*********************************主UI副面板账单功能*******************************************/
    public UIElement_Phone.ExitElement ExitUI = new UIElement_Phone.ExitElement();                       // 退出面板
    /// <summary>
    /// Holds the game-screen widgets that Awake and Start reach through Go_InfoPanel and
    /// Go_GamePanel and switch on or off.
    /// </summary>
    public UIElement_Phone.GameElement GameUI = new UIElement_Phone.GameElement();
    public UIElement_Phone.HelpElement HelpUI = new UIElement_Phone.HelpElement();                  //页面的帮助信息内容
    public UIElement_Phone.SettingElement SettingUI = new UIElement_Phone.SettingElement();                       // 设置面板
    public UIElement_Phone.TipsElement TipsUI = new UIElement_Phone.TipsElement();                       // 小提示面板
    public UIElement_Phone.ClearingElement ClearingUI = new UIElement_Phone.ClearingElement();            //结算面板
    public UIElement_Phone.TaskElement TaskUI = new UIElement_Phone.TaskElement();                       //任务栏面板
    public UIElement_Phone.ExitSurePanelElement ExitSureUI = new UIElement_Phone.ExitSurePanelElement(); //退出面板
    public UIElement_Phone.TaskTipElement TaskTipUI = new UIElement_Phone.TaskTipElement();              //任务提示面板
    public UIElement_Phone.RanklistElement RanklistUI = new UIElement_Phone.RanklistElement();           //排行榜界面
    public UIElement_Phone.UpLoadingElement UpLoadingUI = new UIElement_Phone.UpLoadingElement();        //数据更新界面
    List<GameObject> groupBallanceList;
    public GlobalClass.GameClass gameClass = new GlobalClass.GameClass();
    int int_Page = 0;
    int int_Ranking = 0;//当前排行榜中界面播报的列
    string str_NewBit_102;
    #region 脚本变量
    List<GameObject> PanelList = new List<GameObject>();
    List<GameObject> pieceList = new List<GameObject>();
    List<GameObject> aniList = new List<GameObject>();
    List<GameObject> LoudSpeakerList_Game = new List<GameObject>();
    List<string> LoudSpeakerList_StrGame = new List<string>();

    List<GameObject> Go_RanklistInfoList_CFPH = new List<GameObject>();//存储王者榜玩家信息的列表对象
    List<GameObject> Go_RanklistInfoList_JRXYX = new List<GameObject>();//今日幸运星玩家信息的列表对象
    List<GameObject> Go_RanklistInfoList_ZRXYX = new List<GameObject>();//昨日幸运星玩家信息的列表对象
    List<GameObject> Go_RanklistInfoList_LJJ = new List<GameObject>();//累计奖玩家信息的列表对象
    List<GameObject> Go_RanklistInfoList_GDJ = new List<GameObject>();//固定奖玩家信息的列表对象
    /// <summary>
    /// Static, so one list is shared by every instance of the panel and outlives it.
    /// </summary>
    public static List<GameObject> Btn_MyLikeOrUnLikeList = new List<GameObject>();
    private GameObject Go_PropsPanel;
    /// <summary>
    /// Set in Awake, so it points at the most recently awoken panel.
    /// </summary>
    public static GamePanelController_Phone gamepanelcontroller;
    private static bool isAutoUseProps = false;
    private static bool AutoUseCheckOn = false;
    private string str_SlotScore;
    private static bool isfisrtInitCount = false;
    int int_NewBitID = 1;
    /// <summary>
    /// Filled once in Start from the per-account saved string.
    /// </summary>
    List<string> VedioKeyList = new List<string>();
    public int showTimesOrRate = 1; //1：时间显示，2：赔率显示

    private GameObject Btn_Custom;
    // Label 模式下，点击才可以打开新窗口
    private GameObject BtnCustomUrl;
    // 显示客服 的 Label
    private UILabel Label_Custom;

    [HideInInspector]
    public bool needUpdate;
    private UISlider _slider;

    #endregion

    #region 开始初始化调用方法Awake  Start
    void Awake() {
        gamepanelcontroller = this;
        // Runs before the lookups below that go through GameUI.Go_InfoPanel.
        GameUI_InitScene();
        // Invoked by name after one second, so renaming the method breaks this call without a
        // compile error.
        this.Invoke("Game_AddButtonEnvent" , 1f);
        // 游戏帮助
        SetSlotHelpContent();
        // 帮助内容
        SetHelpContent();
        // 缓存组中的界面的开关。  主场景初始加载。
        LuaFramework.Util.CallMethod("Panel_Hall_Ctrl" , "openChat" , null);
        LuaFramework.Util.CallMethod("Panel_Hall_Ctrl" , "openCharacterVerify" , null);
        LuaFramework.Util.CallMethod("Panel_Hall_Ctrl" , "openLock" , null);//超发冻结提示弹框
        //客服 源 按钮。
        Btn_Custom = GameUI.Go_InfoPanel.transform.Find("Sprite/Btn_Custom").gameObject;
        Label_Custom = GameUI.Go_InfoPanel.transform.Find("Sprite/Label_Custom").gameObject.GetComponent<UILabel>();
        // The contact text comes from config and is shown only when the button is hidden (see the
        // end of Start).
        Label_Custom.text = GlobalClass.GameInfoForConfig.QQ;          // 设置客服 qq 号
        UIEventListener.Get ( Btn_Custom ).onClick = delegate ( GameObject go ) {
            // All three arguments are passed as empty strings.
            SDKManager.callKeFu ( string.Empty , string.Empty , string.Empty );
        };

        //  客服  Label_Label  按钮。
        BtnCustomUrl = GameUI.Go_InfoPanel.transform.Find("Sprite/Btn_Custom/LabelUrl").gameObject;
        // The link text depends on language and skin; for any other language the label keeps the
        // text it already had.
        if ( GlobalClass.GameInfoForConfig.LanguageType == "简体中文" ) {
            if ( SkinConfig.getInstance().skinStyle == SkinConfig.SkinStyle.手心 ) {
                BtnCustomUrl.GetComponent<UILabel>().text = "[u]官网:portal-a.example";
            } else {
                BtnCustomUrl.GetComponent<UILabel>().text = "[u]官网:www.portal-b.example";
            }
        } else if ( GlobalClass.GameInfoForConfig.LanguageType == "繁体中文" ) {
            if ( SkinConfig.getInstance().skinStyle == SkinConfig.SkinStyle.手心 ) {
                BtnCustomUrl.GetComponent<UILabel>().text = "[u]官網:portal-a.example";
            } else {
                BtnCustomUrl.GetComponent<UILabel>().text = "[u]官網:www.portal-b.example";
            }
        }
        // The handler takes the URL from the label's own text, so whatever text was set above
        // decides what opens.
        UIEventListener.Get ( BtnCustomUrl ).onClick = delegate ( GameObject go ) {
            UILabel lab = go.GetComponent<UILabel>();
            // 文本格式  前缀:网址
            int index = lab.text.IndexOfAny(new char[] { '：' , ':' });
            string openUrl = lab.text.Substring(index + 1);
            // A scheme is added only when the part after the colon does not already begin with
            // "http", so a text that already has one is opened as is.
            if ( openUrl.Substring ( 0 , 4 ) != "http" ) {
                openUrl = "http://" + openUrl;
            }
            Application.OpenURL ( openUrl );
        };
    }
    void Start() {  // Use this for initialization
        // Subscribes this panel to the two named events through its IEventListener side.
        Singleton<EventMgr>.Instance.AddListener(this , "ExitGameByFangchenmi");
        Singleton<EventMgr>.Instance.AddListener(this , "BsfbReset");
        JsonEvent.SendJsonMsg(151);
        // The key is the last account name followed by a fixed suffix, so each account keeps its
        // own list. Empty entries are dropped, so "a&&b&" gives ["a", "b"], and an empty saved
        // string gives an empty list.
        string[] strVedioKeyList = SaveDate.GetString(GlobalClass.UserInfo.str_lastUserAccount + "MyVedioKey").Split(new char[] { '&' } , StringSplitOptions.RemoveEmptyEntries);
        for ( int i = 0 ; i < strVedioKeyList.Length ; i++ ) {
            VedioKeyList.Add(strVedioKeyList[i]);
        }
        // Caps rendering at 40 frames per second for this scene.
        Application.targetFrameRate = 40;
        PluginsSDK.StartLevel("Game_Phone");
        Game_InitSet();
        Show_Go_Label_Line();
        // Started by name, so it can only be stopped with StopCoroutine using the same string.
        StartCoroutine("MyUpdate");
        // Defaults applied before the branch; the newbie branch overrides some of them again, such
        // as hiding Bg_GameLevel.
        GameUI.Go_Hand_NewBie.SetActive(false);
        GameUI.Go_Tips_NewBie.SetActive(false);
        GameUI.Bg_GameLevel.gameObject.SetActive(true);
        if ( GlobalClass.UserInfo.isNewbie ) {
            // The previous bet is kept before the label is forced to "0" for the tutorial.
            str_SlotScore = GlobalClass.UserInfo.str_Game_lastSlotScore;//保存上一次投注分数
            // Uses the existing comment's message id; the reply is handled elsewhere.
            JsonEvent.SendJsonMsg(188);//发送初始化新手
            GameUI.Label_SlotScore.text = "0";
            GameUI.Label_Line.text = "1";
            GameUI.Label_TotalScore.text = "100";
            // Matches the tutorial's fixed total of 100 shown just above.
            GameUI.Slider_Count.value = 0.05f;
            GameUI.Label_TodayScore.text = "0";
            GameUI.Bg_NewBie.SetActive(true);
            // Runs before the explicit SetActive calls below, which then decide what stays visible
            // during the tutorial.
            GameBtnCancelDisPlay();
            GameUI.Go_NewBie.SetActive(true);
            GameUI.Go_Sp_NewBie1.SetActive(true);
            GameUI.Go_Sp_NewBie2.SetActive(true);
            GameUI.Btn_NewBieSkip.SetActive(true);
            GameUI.Btn_Resetting.SetActive(false);
            GameUI.Btn_Setting.SetActive(false);
            GameUI.Btn_HelpGame.SetActive(false);
            GameUI.Btn_MyBank.SetActive(false);
            GameUI.Btn_Bank.SetActive(false);
            GameUI.Btn_ClubDole.SetActive(false);
            GameUI.Btn_PropsGame.SetActive(false);
            GameUI.Btn_Ranklist.SetActive(false);
            GameUI.Btn_TaskGame.SetActive(false);
            GameUI.Btn_VedioGame.SetActive(false);
            GameUI.Btn_ExitGame.SetActive(false);
            GameUI.Bg_NewBie.transform.localPosition = new Vector3(-12 , 135 , 0);
            if ( GlobalClass.GameInfoForConfig.LanguageType == "简体中文" ) {
                GameUI.Label_NewBie.text = "[00FF00]欢迎来到连环夺宝新手教程！[-]";
            } else if ( GlobalClass.GameInfoForConfig.LanguageType == "繁体中文" ) {
                GameUI.Label_NewBie.text = "[00FF00]歡迎來到連環奪寶新手教程！[-]";
            }
            GameUI.Btn_NewBieBinding.SetActive(false);
            GameUI.Btn_NoBinding.SetActive(false);
            GameUI.Btn_StartGame.SetActive(false);      // 开始游戏需要 解放手指再开始游戏
            GameUI.Go_Arrow_NewBie.SetActive(false);
            GameUI.Go_Add_NewBie.SetActive(false);
            GameUI.Go_Minus_NewBie.SetActive(false);
            GameUI.Go_Drill_NewBie.SetActive(false);
            GameUI.Go_Bricks_NewBie.SetActive(false);
            GameUI.Go_Jewel_NewBie.SetActive(false);
            GameUI.Bg_GameLevel.gameObject.SetActive(false);
            GameUI.Btn_LoudSpeaker.GetComponent<UIButton>().isEnabled = false;
            GameUI.Btn_Lucky.GetComponent<UIButton>().isEnabled = false;
            GameUI.Btn_Speed.GetComponent<UIButton>().isEnabled = false;
            GameUI.Btn_SoltHelp.GetComponent<UIButton>().isEnabled = false;
            // Called again because the line label was just reset to "1".
            Show_Go_Label_Line();
            // Started after every tutorial widget is in its first-step state, since the coroutine
            // moves on from that state after three seconds.
            StartCoroutine("NewBie");
        } else {
            // 打开福神降临界面
            LuaFramework.Util.CallMethod("Panel_Hall_Ctrl" , "openPrizeForLHDB" , 2);
        }
        // Applies localized text to labels under this panel and then under the UICamera object;
        // GameObject.Find returns null if no object has that name.
        LanguageMgr.GetInstance().SetLabelValueInPanel(this.transform);
        LanguageMgr.GetInstance().SetLabelValueInPanel(GameObject.Find("UICamera").transform);
        // Exactly one of the service button and the service label is visible, chosen by the SDK
        // flag.
        Btn_Custom.SetActive ( GlobalClass.SDKType.bShowCustomService );
        Label_Custom.gameObject.SetActive ( !GlobalClass.SDKType.bShowCustomService );

        //体验开始
        GameObject Go_BigOrMini_Big = GameUI.Go_GamePanel.transform.Find("Bg_Game/SpriteAll").gameObject;
        GameObject Go_BigOrMini_Mini = GameUI.Go_GamePanel.transform.Find("Bg_Game/Spritestage").gameObject;
        GameObject Go_BigOrMini_Big1 = GameUI.Go_GamePanel.transform.Find("Bg_Game/Sprite (1)").gameObject;
        GameObject Go_BigOrMini_Mini1 = GameUI.Go_GamePanel.transform.Find("Bg_Game/Sprite (2)").gameObject;
        GameObject Go_BigOrMini_MiniNum = GameUI.Go_GamePanel.transform.Find("Bg_Game/Sprite (7)").gameObject;

        GameObject Go_Clearing_101Ex = ClearingUI.Go_ClearingPanel.transform.Find("Bg_Clearing/Label_101Ex").gameObject;
        GameObject Go_Clearing_102Ex = ClearingUI.Go_ClearingPanel.transform.Find("Bg_Clearing/Label_102Ex").gameObject;
        GameObject Go_Clearing_101 = ClearingUI.Go_ClearingPanel.transform.Find("Bg_Clearing/Label_101").gameObject;
        GameObject Go_Clearing_102 = ClearingUI.Go_ClearingPanel.transform.Find("Bg_Clearing/Label_102").gameObject;

        Go_BigOrMini_Big.SetActive ( GlobalClass.GameClass.isexperience );
        Go_BigOrMini_Mini.SetActive ( GlobalClass.GameClass.isexperience );
        Go_BigOrMini_Big1.SetActive ( !GlobalClass.GameClass.isexperience );
        Go_BigOrMini_Mini1.SetActive ( !GlobalClass.GameClass.isexperience );
        // The stage-number sprite appears only in experience mode.
        Go_BigOrMini_MiniNum.SetActive ( GlobalClass.GameClass.isexperience );
        // The "Ex" clearing labels replace the regular 101 and 102 labels in experience mode.
        Go_Clearing_101Ex.SetActive ( GlobalClass.GameClass.isexperience );
        Go_Clearing_102Ex.SetActive ( GlobalClass.GameClass.isexperience );
        Go_Clearing_101.SetActive ( !GlobalClass.GameClass.isexperience );
        Go_Clearing_102.SetActive ( !GlobalClass.GameClass.isexperience );

        if ( GlobalClass.GameClass.isexperience ) {
            // Counts one experience entry each time Start runs while experience mode is on.
            GlobalClass.GameClass.ExperienceTimeCur += 1;
            GameUI.Btn_Resetting.GetComponent<UIButton>().isEnabled = false;
            GameUI.Btn_Bank.GetComponent<UIButton>().isEnabled = false;
            GameUI.Btn_Ranklist.GetComponent<UIButton>().isEnabled = false;
            GameUI.Btn_VedioGame.GetComponent<UIButton>().isEnabled = false;
            // Bet shown as zero, and speed, luck and help are locked for experience play.
            GameUI.Label_SlotScore.text = "0";
            GameUI.Btn_Speed.GetComponent<UIButton>().isEnabled = false;
            GameUI.Btn_Lucky.GetComponent<UIButton>().isEnabled = false;  // 体验按不能点击 
            GameUI.Btn_SoltHelp.GetComponent<UIButton>().isEnabled = false;
        }
        //体验结束
        GlobalClass.GameClass.bStateBSFB = false;
    }
    #endregion

    #region 新手引导教程
    /// <summary>
    /// Runs once as the second tutorial step: after a three-second pause it moves the hint bubble,
    /// shows the add and minus line markers, sets the prompt asking for five lines, enables both
    /// line buttons and places the arrow. Later steps are not driven from here.
    /// </summary>
    IEnumerator NewBie() {
        yield return new WaitForSeconds(3.0f);
        GameUI.Bg_NewBie.transform.localPosition = new Vector3(260 , 100 , 0);
        GameUI.Go_Add_NewBie.SetActive(true);       //加线按钮
        GameUI.Go_Minus_NewBie.SetActive(true);     //减线按钮
        if ( GlobalClass.GameInfoForConfig.LanguageType == "简体中文" ) {
            GameUI.Label_NewBie.text = "[00FF00]点击        或       选择线数到5[-]";
        } else if ( GlobalClass.GameInfoForConfig.LanguageType == "繁体中文" ) {
            GameUI.Label_NewBie.text = "[00FF00]點擊        或       選擇線數到5[-]";
        }
        GameUI.Btn_Addline.GetComponent<UIButton>().isEnabled = true;     //加线按钮点击
        GameUI.Btn_Minusline.GetComponent<UIButton>().isEnabled = true;  //减线按钮点击
        GameUI.Go_Arrow_NewBie.transform.localPosition = new Vector3(336 , 25 , 0);
        GameUI.Go_Arrow_NewBie.SetActive(true);
    }
    #endregion
}
