/*
 * Declares plain data holders that gather references to scene GameObjects, Transforms, assets and
 * UI widget components, one nested public struct per panel or popup, from LoginElement through
 * UpLoadingElement. None of these types has a method, constructor or field initializer. Every
 * field therefore starts as null, or as a null array, until other code assigns it. Nothing here
 * sets an order of setup either. The holders are structs, so assigning one to another variable
 * copies each stored reference while the scene objects themselves stay shared. Field names often
 * repeat between structs, but each struct keeps its own storage, so filling one never fills
 * another.
 */
using UnityEngine;

/// <summary>
/// Has no fields or methods of its own and acts only as a container, so the nested types are named
/// as UIElement_Phone.LoginElement, UIElement_Phone.HallElement and so on; an instance of the outer
/// class holds nothing. None of the nested structs carries a Serializable attribute, so a field of
/// one of these types inside a MonoBehaviour is not saved by Unity's serializer, and its references
/// must be assigned from code at runtime.
/// </summary>
public class UIElement_Phone
{
    #region LoginElement
    /// <summary>
    /// A local LoginElement declared without new must have every field assigned before the whole
    /// value is read or passed on, by C#'s definite-assignment rule. Writing new LoginElement() or
    /// default instead starts all twelve reference fields at null. Any later member access on a
    /// still-null GameObject field, such as Btn_Login.SetActive, then throws
    /// NullReferenceException.
    /// </summary>
    public struct LoginElement
    {
        /// <summary>
        /// Unity overloads == for UnityEngine.Object, so once the GameObject stored here is
        /// destroyed, for example when its scene unloads, this field compares equal to null
        /// although the reference is still held. Checks should use == null or the implicit bool
        /// conversion rather than ReferenceEquals or the ?. operator, which skip that overload.
        /// </summary>
        public GameObject Go_LoginPanel;

        public GameObject Btn_Login;
        public GameObject Btn_CloseLoginPanel;
        public GameObject Btn_Register;
        
        public UIToggle   Toggle_Account;
        /// <summary>
        /// Input_Account also exists in RegisterElement and AnonymousElement as separate fields;
        /// assigning the login struct's Input_Account leaves the other two untouched, and all three
        /// may point at different widgets or the same one depending only on what the assigning code
        /// passes in.
        /// </summary>
        public UIInput   Input_Account;
        public UIInput   Input_Password;

        public GameObject Go_AnonymousTipsPanel;

        public GameObject Btn_AnonymousCancel;
        public GameObject Btn_AnonymousSure;

        public GameObject Go_iOSLoginPanel;
        public GameObject Btn_AnonymousLogin;
        public GameObject Btn_AccountLogin;

        /// <summary>
        /// 腾讯账号登录
        /// </summary>
        public GameObject Btn_QQLogin;

        /// <summary>
        /// 微信账号登录
        /// </summary>
        public GameObject Btn_WeChatLogin;

        /// <summary>
        /// 使用ANYSDK进行登录验证
        /// </summary>
        public GameObject Btn_LoginByAnySDK;
        public GameObject Go_iOS_jewel;
    }
    #endregion

    #region RegisterElement
    /// <summary>
    /// Holds four input widgets, a toggle and three panel-level buttons as independent references.
    /// The struct does not check that any of them is set, so code that reads Input_LoginPassword,
    /// Input_ConfirmPassword or Toggle_PrivacyPolicy has to run after whatever fills this value.
    /// </summary>
    public struct RegisterElement
    {
        public GameObject    Go_RegisterPanel;
        public GameObject    Btn_RegisterComplete;
        public GameObject    Btn_CloseRegister;
        /// <summary>
        /// Btn_Reset is declared here and again in AnonymousElement; the two are distinct fields of
        /// distinct types, so wiring a click handler through one struct's Btn_Reset does nothing
        /// for the other's.
        /// </summary>
        public GameObject    Btn_Reset;
        
        public UIInput   Input_Account;

        public UIInput   Input_Nickname;

        public UIInput   Input_LoginPassword;

        public UIInput   Input_ConfirmPassword;

        public UIToggle Toggle_PrivacyPolicy;
        public GameObject Btn_PrivacyPolicy;

        public GameObject Go_PrivacyPolicyPanel;

        public GameObject Btn_ClosePrivacyPolicy;
    }
    #endregion

    #region AnonymousElement
    /// <summary>
    /// Has the same four input field names as RegisterElement but is a separate type. A
    /// RegisterElement value cannot be assigned to an AnonymousElement variable, and neither
    /// converts to the other, so each must be filled field by field.
    /// </summary>
    public struct AnonymousElement
    {
        public GameObject AnonymousPanel;
        public GameObject Btn_AnonymousComplete;
        public GameObject Btn_CloseAnonymous;
        public GameObject Btn_Reset;

        public UIInput Input_Account;

        public UIInput Input_Nickname;

        public UIInput Input_LoginPassword;

        public UIInput Input_ConfirmPassword;
    }
    #endregion

    #region HallElement
    /// <summary>
    /// Keeps buttons as GameObject references but keeps the four value displays, Label_Nickname,
    /// Label_Point, Label_Gold and Label_Domaind, as label component references. The labels can be
    /// written directly. A widget sitting on one of the GameObject fields has to be fetched first
    /// with GetComponent&lt;T&gt;(), which returns null when that object has no such component.
    /// </summary>
    public struct HallElement
    {
        public GameObject Go_HallPanel;
       
        public GameObject Btn_Start;
        public GameObject Btn_Convert;
        public GameObject Btn_ExitHall;
        public GameObject Btn_Setting;
        public GameObject Btn_FeedBackHall;
        public GameObject Btn_Club;
        public GameObject Btn_Stone;

        /// <summary>
        /// Btn_Signin, Btn_Binding and the sprite object Go_Sprite_Binding below are three
        /// unrelated references as far as this struct goes; showing or hiding one does not change
        /// the others unless calling code does so.
        /// </summary>
        public GameObject Btn_Signin;
        public GameObject Btn_Binding;
        public GameObject Go_Sprite_Binding;
        public GameObject Btn_VIPHall;
        public GameObject Btn_Notice;//公告
        public GameObject Btn_Five;
        public GameObject Btn_Dice;
        public GameObject Btn_Activity_Bulletin;
        /// <summary>
        /// 商城
        /// </summary>
        public GameObject Btn_Mall;

        public UILabel Label_Nickname;
        public UILabel Label_Point;
        public UILabel Label_Gold;
        public UILabel Label_Domaind;

        public GameObject AddMoney;
        public GameObject Btn_ChangeMoney;

        public UILabel Label_UserLevel;
        public UILabel Label_UserID;
        public UIProgressBar Pro_LevelExp;

        public GameObject Go_ArenaCount;
        public GameObject SecurityCenterPanel;
    }
    #endregion
    /// <summary>
    /// 绑定面板元素
    /// </summary>
    public struct BindingPanelElement
    {
        /// <summary>
        /// Go_BindingPanel here and Go_BindingPanel in BindingTipPanelElement are separate fields.
        /// Whether they refer to the same scene object depends entirely on what the assigning code
        /// passes; setting one never updates the other.
        /// </summary>
        public GameObject Go_BindingPanel;
        public GameObject Btn_GetCode;
        public UILabel Label_GetCode;

        public GameObject Btn_Close;
        public GameObject Btn_Sure;

        /// <summary>
        /// Input_PhoneNum and Input_SecurityCode are kept as input components, so their text can be
        /// reached without GetComponent. The send button Btn_GetCode and its caption Label_GetCode
        /// are two separate references, one a GameObject and one a label.
        /// </summary>
        public UIInput Input_PhoneNum;
        public UIInput Input_SecurityCode;
        public UILabel Label_Tips;

    }
    /// <summary>
    /// 绑定面板提示信息
    /// </summary>
    public struct BindingTipPanelElement
    {
        public GameObject Go_BindingPanel;
        public GameObject Btn_Sure;
        public UILabel Label_PhoneNum;
    }

    #region GameElement
    /// <summary>
    /// Holds 100 reference fields, 97 single references plus the three arrays Toggle_Count,
    /// Go_Label_Line and Go_Sprite_Line. Every by-value copy, including passing a GameElement to a
    /// method without ref, copies all 100 references; with 8-byte references that is about 800
    /// bytes per copy. Passing it by ref or keeping it in one field avoids those copies.
    /// </summary>
    public struct GameElement
    {
        public GameObject Go_InfoPanel;

        /// <summary>
        /// 消息栏面板
        /// </summary>
        public GameObject Go_LoudSpeakerPanel;

        /// <summary>
        /// 老虎机帮助面板
        /// </summary>
        public GameObject Go_SlotHelpPanel;
        public GameObject Btn_CloseSlotHelp;

        /// <summary>
        /// Go_Bg_Instruction is kept apart from the help panel Go_SlotHelpPanel and its close
        /// button Btn_CloseSlotHelp; the struct gives no link between them, so any showing or
        /// hiding of the three together has to be done by calling code.
        /// </summary>
        public GameObject Go_Bg_Instruction;

        /// <summary>
        /// 老虎机界面面板
        /// </summary>
        public GameObject Go_GamePanel;

        public UISprite Bg_Gauanqia;
        public UISprite Bg_GameLevel;

        /// <summary>
        /// The four add/minus buttons for count and line are separate GameObject references; their
        /// current values are shown through Label_Count and Label_Line further down, and nothing in
        /// the struct stores the numbers themselves.
        /// </summary>
        public GameObject Btn_Addcount;
        public GameObject Btn_Addline;
        public GameObject Btn_Minuscount;
        public GameObject Btn_Minusline;
        //老虎机退出游戏按钮
        public GameObject Btn_ExitGame;
        public GameObject Btn_HelpGame;
        public GameObject Btn_MyBank;
        public GameObject Btn_Bank;
        public GameObject Btn_ClubDole;
        public GameObject Btn_MakeSure;
        public GameObject Btn_PayGame;
        public GameObject Btn_PropsGame;
        public GameObject Btn_TaskGame;
        public GameObject Btn_VedioGame;
        public GameObject Btn_Ranklist;
        public GameObject Go_VedioTip1;
        public GameObject Btn_SuperBet;
        public GameObject Btn_SuperBetSprite;
        public GameObject Go_SuperBetBoxClider;
        /// <summary>
        /// An array field is a reference, so copies of a GameElement share one Toggle_Count array.
        /// For example, with copies a and b, a.Toggle_Count[0] = t changes the element b also sees,
        /// whereas a.Toggle_Count = new UIToggle[3] repoints only a. Until assigned the field is
        /// null, and indexing it throws NullReferenceException.
        /// </summary>
        public UIToggle[] Toggle_Count;
        public GameObject Btn_Resetting;
        public GameObject Btn_Setting;
        public GameObject Btn_SoltHelp;
        public GameObject Btn_Trusteeship;
        public GameObject Btn_TrusteeshipCancel;

        /// <summary>
        /// The three progress bars Pro_WallButton, Pro_WallRight and Pro_WallLeft are components,
        /// while their matching Btn_Pro_Wall* entries below are GameObjects. The struct pairs them
        /// only by name, so each must be assigned on its own.
        /// </summary>
        public UIProgressBar Pro_WallButton;
        public UIProgressBar Pro_WallRight;
        public UIProgressBar Pro_WallLeft;
        public GameObject Btn_Pro_WallLeft;
        public GameObject Btn_Pro_WallRight;
        public GameObject Btn_Pro_WallButton;

        public GameObject Go_WallTips;
        public GameObject Btn_CloseWallTips;

        /// <summary>
        /// Slider_Count also appears in StoneElement as its own field; values written to one
        /// struct's slider reference are not seen through the other unless both were assigned the
        /// same widget.
        /// </summary>
        public UISlider Slider_Count;
        public UILabel Label_Line;
        public UILabel Label_Count;

        /// <summary>
        /// Go_Label_Line and Go_Sprite_Line are two parallel arrays whose lengths the type does not
        /// tie together. Code indexing both with one loop variable must bound it by the shorter
        /// Length. If one holds 9 entries and the other 8, index 8 works in the first but throws
        /// IndexOutOfRangeException in the second.
        /// </summary>
        public GameObject[] Go_Label_Line;
        public GameObject[] Go_Sprite_Line;
        public GameObject Go_Sprite_enterLevel;
        public GameObject Go_Bg_Trusteeship;
        public GameObject Btn_CloseTrusteeship;

        /// <summary>
        /// Label_TodayScore and Label_TotalScore are declared here and again in ExitElement,
        /// ClearingElement and SearchElement, four pairs in all. Nothing links them, so a score
        /// shown on more than one panel must be written to each struct's labels separately.
        /// </summary>
        public UILabel Label_SlotScore;
        public UILabel Label_TodayScore;
        public UILabel Label_TotalScore;
        public UILabel Label_WinningScore;
        /// <summary>
        /// 集团余额显示框
        /// </summary>
        public GameObject Go_groupBallance;
        /// <summary>
        /// 集团余额显示
        /// </summary>
        public UILabel Label_groupAmount;
        /// <summary>
        /// 集团积分显示
        /// </summary>
        public UILabel Label_groupScore;
        /// <summary>
        /// Sprite_jewel is a sprite component, unlike the Go_Slot and Go_Slot_Sprite objects below;
        /// changing its appearance goes through this reference, while showing or hiding the others
        /// uses their GameObjects.
        /// </summary>
        public UISprite Sprite_jewel;

        public GameObject Go_Slot;
        public UILabel Label_Go_Slot;

        public GameObject Sprite_50W;

        public GameObject Go_Slot_Sprite;

        //新手引导新区闪烁Go_Sp_NewBie1 为3合5新手引导；Go_Sp_NewBie2为集团新手引导
        public GameObject Go_Sp_NewBie1;
        public GameObject Go_Sp_NewBie2;

        public GameObject Btn_LoudSpeaker;
        public GameObject Btn_Lucky;
        public GameObject Btn_Speed;

        /// <summary>
        /// Label_LoudSpeakerAmount and Label_LuckyAmount are also declared in PropsElement.
        /// Updating an item amount through this struct does not reach the props panel's labels, so
        /// both structs need writing when both panels display the same count.
        /// </summary>
        public UILabel Label_LoudSpeakerAmount;
        public UILabel Label_LuckyAmount;
        public UILabel Label_Speed;

        public UILabel Label_QQMsg;

        public GameObject Go_Props_Lucky;

        public GameObject Btn_LoudSpeakerCancel;
        public GameObject Btn_LoudSpeakerSure;
        public GameObject Btn_LuckyCancel;
        public GameObject Btn_LuckySure;

        public UIToggle Toggle_LuckyAutoUse;

        /// <summary>
        /// Input_LoudSpeaker and Label_LoudSpeaker are distinct references, one an input component
        /// and one a label. Label_LoudSpeaker also appears in FiveElement and StoneElement, each a
        /// separate field.
        /// </summary>
        public UIInput Input_LoudSpeaker;
        public UILabel Label_LoudSpeaker;
        public GameObject Go_Sprite_LoudSpeakerBg;

        public GameObject Go_Props_LoudSpeaker;
        public GameObject Go_Props_Speed;
        public GameObject Btn_SpeedCancel;
        public GameObject Btn_SpeedSure;

        /// <summary>
        /// 自动领取奖励播放Ani
        /// </summary>
        public GameObject GO_PropAutoAni;

        /// <summary>
        /// 老虎机新手引导页面
        /// </summary>
        public GameObject Go_NewBie;

        /// <summary>
        /// 集团新手引导页面
        /// </summary>
        public GameObject Go_vGame;


        /// <summary>
        /// The guide-related fields from Bg_NewBie down to Go_Tips_NewBie are each independent
        /// GameObject or label references; any step-by-step sequence of showing them lives in
        /// calling code, as the struct holds no step index or flag.
        /// </summary>
        public GameObject Bg_NewBie;
        public GameObject Btn_NewBieSkip;

        public UILabel Label_NewBie;
        public GameObject Btn_NewBieBinding;
        public GameObject Btn_NoBinding;

        public GameObject Btn_StartGame;

        public GameObject Go_Arrow_NewBie;

        public GameObject Go_Add_NewBie;
        public GameObject Go_Minus_NewBie;
        public GameObject Go_Drill_NewBie;
        public GameObject Go_Bricks_NewBie;
        public GameObject Go_Jewel_NewBie;
        public GameObject Go_Hand_NewBie;

        #region 老虎机新手引导页面提示C2708420 【6603】【优先】【新需求：新手引导】
        public GameObject Go_Tips_NewBie;
        #endregion



    }
    #endregion

    #region FiveElement
    /// <summary>
    /// Besides widget references, this holds asset-type fields, an AudioClip, two Materials and a
    /// ParticleEmitter, which are UnityEngine.Object types. The same rule as for GameObjects
    /// applies: after the underlying object is destroyed, the field compares equal to null through
    /// Unity's overloaded ==.
    /// </summary>
    public struct FiveElement
    {
        public UIPopupList UIP_LnningControl;
        public GameObject UIP_LnningControlBtn;
        public GameObject GO_NumBerAni;
        public GameObject GO_DiamondBoomAni;
        public GameObject Go_FivePanel;
        public GameObject Btn_Pay;
        public GameObject Btn_QuitFive;
        public GameObject Btn_Close_Mylog;
        public GameObject Btn_Close_History;
        public GameObject Btn_PageUp_History;
        public GameObject Btn_PageDown_History;
        public GameObject Btn_FirstPage_History;
        public GameObject Btn_EndPage_History;
        /// <summary>
        /// Label_WinCount_History is an array reference that stays null until assigned. Its length
        /// is whatever the assigning code creates, so loops over it should use Length rather than a
        /// fixed count.
        /// </summary>
        public UILabel[] Label_WinCount_History;
        public UILabel Label_Pages_History;
        public UILabel Label_UIP_LnningControlNum;
        public UILabel Label_CurrentPage_History;
        public UILabel Label_Time_History;
        public GameObject Go_LogList_MyLog;
        public GameObject Go_LogItem_MyLog;
        public UILabel Label_NoTips_MyLog;
        public GameObject Go_HistoryInfo;
        public GameObject Btn_Help;
        /// <summary>
        /// Btn_bet, Label_BetCount, Label_AllCount and Lb_Odds are four arrays with no enforced
        /// common length. If Btn_bet has 5 entries and Lb_Odds only 4, index 4 is valid for the
        /// buttons but throws IndexOutOfRangeException on the odds labels, so shared-index loops
        /// need the smallest Length.
        /// </summary>
        public GameObject[] Btn_bet;
        public UILabel[] Label_BetCount;
        public UILabel[] Label_AllCount;
        public UILabel[] Lb_Odds;
        public GameObject Go_AddCount;
        /// <summary>
        /// Toggle_Count is declared here and in GameElement as separate arrays. Copies of a
        /// FiveElement share this one array object, so changing an element through any copy shows
        /// in all of them.
        /// </summary>
        public UIToggle[] Toggle_Count;
        public UILabel[] Label_Inning;
        public GameObject Go_LotteryInfo;
        public UISprite Sprite_LotteryRecord;
        public UISprite Sprite_LotteryResult;
        /// <summary>
        /// An AudioClip holds sound data only. Playing it needs an AudioSource, for example through
        /// AudioSource.PlayOneShot(Audio_LotteryResult), and a null clip here plays nothing.
        /// </summary>
        public AudioClip Audio_LotteryResult;
        /// <summary>
        /// Label_LotteryNum and Sprite_LotteryColor are parallel arrays by name only. Code that
        /// pairs entry i of one with entry i of the other relies on both having been created with
        /// matching lengths.
        /// </summary>
        public UILabel[] Label_LotteryNum;
        public UISprite[] Sprite_LotteryColor;
        public GameObject Go_Sprite_Border;
        public GameObject Go_Sprite_PokerBorder;
        public GameObject Go_Sprite_LotteryResult;
        public UILabel Label_Time;
        public UISprite Sprite_Time;
        public UILabel Label_MyCount;
        public GameObject Go_WinInfo;
        public UILabel Label_WinCount;
        public GameObject[] Go_Poker_Color;
        public GameObject Go_Win_Count;
        public GameObject Go_LoudSpeakerBg;
        public GameObject Go_LoudSpeakerPanel;
        public UILabel Label_LoudSpeaker;
        public GameObject Go_HelpPanel;
        public GameObject Go_MyLogPanel;
        public GameObject Go_HistoryPanel;
        public GameObject Btn_CloseHelp;
        public GameObject Go_Fire;
        public GameObject Go_NetDelay;
        public GameObject Btn_Ranking;
        /// <summary>
        /// Materials stored here are shared references. Changing a property on M_Fire or
        /// M_Win_Count changes it for every renderer that uses that same material object, unlike
        /// Renderer.material, which hands back a per-renderer instance.
        /// </summary>
        public Material M_Fire;
        /// <summary>
        /// ParticleEmitter is a UnityEngine particle component distinct from ParticleSystem;
        /// ParticleSystem calls such as Play or Stop do not apply to a value of this type.
        /// </summary>
        public ParticleEmitter Pe_Win_Count;
        public Material M_Win_Count;
        /// <summary>
        /// Btn_MyBank also appears in GameElement and StoneElement, and Btn_ClubDole below appears
        /// in those two and in ClubElement. Each is its own field, so click handlers must be
        /// attached through every struct that is in use.
        /// </summary>
        public GameObject Btn_MyBank;
        public GameObject Btn_MyLog;
        public GameObject Btn_History;
        public GameObject Btn_ClubDole;
    }
    #endregion

    #region SettingElement
    /// <summary>
    /// The three toggles are component references, so their state is read straight from each field
    /// with no GetComponent call. The two buttons below are GameObjects.
    /// </summary>
    public struct SettingElement
    {
        public GameObject Go_SettingPanel;

        public UIToggle Toggle_Music;
        public UIToggle Toggle_Sound;
        public UIToggle Toggle_DiceGame;

        public GameObject Btn_CloseSetting;
        public GameObject Btn_LogOut;
    }
    #endregion

    #region ExitElement 离开游戏时的取款面板
    /// <summary>
    /// Holds the exit panel, its close button, two choice buttons and the same pair of score label
    /// names found in GameElement, ClearingElement and SearchElement.
    /// </summary>
    public struct ExitElement
    {
        public GameObject Go_ExitPanel;
        public GameObject Btn_CloseExit;

        public GameObject Btn_GiveUpExit;
        public GameObject Btn_KeepExit;

        public UILabel Label_TodayScore;
        public UILabel Label_TotalScore;
    }
    #endregion

    #region ExitSurePanelElement 离开游戏时的取款面板
    /// <summary>
    /// Thumb_Sure is a GameObject while Slider_Exit is the slider component. The struct does not
    /// tie one to the other, so any check that Thumb_Sure belongs to Slider_Exit has to be made
    /// where both are assigned.
    /// </summary>
    public struct ExitSurePanelElement
    {
        public GameObject Go_ExitSurePanel;
        public GameObject Btn_ExitCancel;
        public GameObject Thumb_Sure;
        public UISlider Slider_Exit;
    }
    #endregion

    #region QuitElement:退游面板
    public struct QuitElement
    {
        public GameObject Go_QuitPanel;
        public GameObject Btn_ChangeAccount;
        public GameObject Btn_CloseQuit;

        public GameObject Btn_Quit;
        public GameObject Btn_Back;
    }
    #endregion

    #region GameProtectElement
    /// <summary>
    /// Input_Code is the only input in this struct; Btn_Sure and Btn_Close are plain GameObjects,
    /// so reading the entered text always goes through Input_Code, never through the buttons.
    /// </summary>
    public struct GameProtectElement
    {
        public GameObject Go_GameProtectPanel;
        public GameObject Btn_Close;
        public GameObject Btn_Sure;

        public UIInput Input_Code;
    }
    #endregion

    #region ClearingElement
    public struct ClearingElement
    {
        public GameObject Go_ClearingPanel;
        public GameObject Btn_BackHall;
        public GameObject Btn_Restart;

        public UILabel Label_TodayScore;
        public UILabel Label_TotalScore;
    }
    #endregion

    #region SearchElement
    /// <summary>
    /// Besides its panel and search button, holds score, text and per-slot label references; none
    /// of them stores a value, so every displayed number has to be written in by calling code.
    /// </summary>
    public struct SearchElement
    {
        public GameObject Go_SearchPanel;
        public GameObject Btn_BeginSearch;

        public UILabel Label_TodayScore;
        public UILabel Label_TotalScore;
        public UILabel Label_QQ;
        public UILabel Label_Slot;
        /// <summary>
        /// Label_winSlot0 to Label_winSlot4 are five separate fields, not an array, so they cannot
        /// be looped over by index directly. Gathering them as new[] { Label_winSlot0,
        /// Label_winSlot1, Label_winSlot2, Label_winSlot3, Label_winSlot4 } gives indices 0 to 4 in
        /// that order.
        /// </summary>
        public UILabel Label_winSlot0;
        public UILabel Label_winSlot1;
        public UILabel Label_winSlot2;
        public UILabel Label_winSlot3;
        public UILabel Label_winSlot4;

        public GameObject Hold;
        public GameObject Go_Sprite_win;
    }
    #endregion

    #region StoneElement 
    /// <summary>
    /// Mixes single references with the arrays Go_Arena_ChallengePanel and Btn_Count. It also
    /// carries two complete, identically shaped result sets ending in 5 and in 6, from Btn_Back5 to
    /// Go_ChallengeResult5_Timeout and from Btn_Back6 to Go_ChallengeResult6_Timeout. A value
    /// written to Label_ArenaName5 does not appear through Label_ArenaName6, so code must pick the
    /// set that matches the shown panel.
    /// </summary>
    public struct StoneElement 
    {
        /// <summary>
        /// Go_LoudSpeakerPanel 消息栏面板
        /// </summary>
        public GameObject Go_LoudSpeakerPanel;

        public GameObject Go_StonePanel;
        public GameObject Btn_CloseStone;

        /// <summary>
        /// Toggle_Arena, Toggle_Challenge and Toggle_MyArena are independent references. Any
        /// one-at-a-time grouping between them comes from how the widgets are set up, not from this
        /// struct.
        /// </summary>
        public UIToggle Toggle_Arena;
        public UIToggle Toggle_Challenge;
        public UIToggle Toggle_MyArena;

        #region ChapterOne剪刀石头布 擂台创建面板 挑战
        /// <summary>
        /// 最外部的Panel用来控制Arena,Challenge Panel的开关
        /// </summary>
        public GameObject Go_Panel_Arena;
        public GameObject Go_Panel_Challenge;
        #region Arena
        /// <summary>
        /// 创建擂台面板
        /// </summary>
        public GameObject[] Go_Arena_ChallengePanel;//②

        #region 消息栏
        /// <summary>
        /// 消息栏文字
        /// </summary>
        public UILabel Label_LoudSpeaker;//[3]
        /// <summary>
        /// 消息栏背景
        /// </summary>
        public GameObject Go_Sprite_LoudSpeakerBg;//[4]
        #endregion

        #region 创建擂台数额

        public GameObject Btn_AddCount;//[5]

        public GameObject Btn_MinusCount;//[6]

        public GameObject Btn_MaxCount;//[7]

        public GameObject Btn_MinCount;//[8]

        public GameObject Btn_ArenaSure;//[9]

        /// <summary>
        /// Btn_Count is an array whose length is fixed by whoever creates it; the struct does not
        /// size it. Indexing beyond Length throws IndexOutOfRangeException, and indexing while it
        /// is still null throws NullReferenceException.
        /// </summary>
        public GameObject[] Btn_Count;//[13~18]
        #endregion

        public GameObject Btn_CancelArena;//[10]

        public UIInput Input_ArenaName;

        public UIInput Input_Arena_ArenaPassword;

        public UILabel Label_PasswordTips;

        /// <summary>
        /// Input_Count and Slider_Count are two separate widgets; the struct keeps no shared value
        /// between them, so keeping them in step is up to calling code.
        /// </summary>
        public UIInput Input_Count;
        public UISlider Slider_Count;


        /// <summary>
        /// Despite the Toggle_ prefix, these three are GameObject references, unlike
        /// Toggle_Challenge_Paper and its two siblings further down, which are toggle components.
        /// Any toggle component on these objects must be fetched with GetComponent before its state
        /// can be read.
        /// </summary>
        public GameObject Toggle_Arena_Paper;
        public GameObject Toggle_Arena_Scissor;
        public GameObject Toggle_Arena_Stone;

        #endregion
        #region 擂台列表

        /// <summary>
        /// 我的擂台按钮//10
        /// </summary>
        public GameObject Btn_MyArena;

        /// <summary>
        /// 尾页//19
        /// </summary>
        public GameObject Btn_EndPage;
        /// <summary>
        /// 第一页//20
        /// </summary>
        public GameObject Btn_FirstPage;

        /// <summary>
        /// 刷新列表//21
        /// </summary>
        public GameObject Btn_RefreshList;
        /// <summary>
        /// 查看擂台 上一页
        /// </summary>
        public GameObject Btn_PageDown;
        /// <summary>
        /// 查看擂台 下一页
        /// </summary>
        public GameObject Btn_PageUp;

        /// <summary>
        /// 当前页面数
        /// </summary>
        public UILabel Label_CurrentPage;
        /// <summary>
        /// 总页面数
        /// </summary>
        public UILabel Label_Pages;

        /// <summary>
        /// 查看战况//22
        /// </summary>
        public GameObject Btn_ViewResults;

        /// <summary>
        /// 挑战按钮//23
        /// </summary>
        public GameObject Btn_Challenge;

        /// <summary>
        /// 擂台名称 [24]
        /// </summary>
        public UILabel Label_ArenaName2;

        /// <summary>
        /// 擂主//25
        /// </summary>
        public UILabel Label_ArenaUser2;
        /// <summary>
        /// 擂台数额//26
        /// </summary>
        public UILabel Label_ArenaCount2;

        //输入密码面板是否有内容
        public UISprite Sprite_IsHavePassword;

        /// <summary>
        /// 擂台时间//28
        /// </summary>
        public UILabel Label_ArenaTime2;

        /// <summary>
        /// Go_ArenaInfoItem here and Go_MyArenaInfoItem near the end of this struct are separate
        /// GameObject references; the struct stores nothing about how many copies of either exist
        /// in the scene.
        /// </summary>
        public GameObject Go_ArenaInfoItem;//[29]

        // 监听输入密码，确定挑战
        public UIInput Input_Challenge_ArenaPassword;
        /// <summary>
        /// Btn_Sure_ArenaPassword and Btn_Cancel_ArenaPassword sit beside
        /// Input_Challenge_ArenaPassword but are plain GameObjects. Any text entered is read from
        /// the input field, not from the buttons.
        /// </summary>
        public GameObject Btn_Sure_ArenaPassword;
        public GameObject Btn_Cancel_ArenaPassword;

        #endregion
        #region BoxFour确认挑战

        /// <summary>
        /// 取消挑战64 
        /// </summary>
        public GameObject Btn_CancelChallenge;

        /// <summary>
        /// 确定挑战//67
        /// </summary>
        public GameObject Btn_ChallengeSure;

        /// <summary>
        /// 擂台名称/45
        /// </summary>
        public UILabel Label_ArenaName4;


        /// <summary>
        /// 擂主//46
        /// </summary>
        public UILabel Label_ArenaUser4;
        /// <summary>
        /// 擂台数额//46
        /// </summary>
        public UILabel Label_ArenaCount4;

        /// <summary>
        /// 擂台时间//53
        /// </summary>
        public UILabel Label_ArenaTime4;


        /// <summary>
        /// 选择的石头布剪刀toggle66
        /// </summary>
        public UIToggle Toggle_Challenge_Paper;
        /// <summary>
        /// 选择的石头布剪刀toggle66
        /// </summary>
        public UIToggle Toggle_Challenge_Scissor;
        /// <summary>
        /// 选择的石头布剪刀toggle66
        /// </summary>
        public UIToggle Toggle_Challenge_Stone;

		#endregion

		#region BoxThree擂台查看战况 无权限1
		#region 无权限
		/// <summary>
		/// 返回按钮//99
		/// </summary>
        public GameObject Btn_Back5;
        /// <summary>
        /// 擂台名称//100
        /// </summary>
        public UILabel Label_ArenaName5;
        /// <summary>
        /// 擂台人数//101
        /// </summary>
        public UILabel Label_ArenaCount5;
        /// <summary>
        /// 擂台时间//102
        /// </summary>
        public UILabel Label_ArenaTime5;
        /// <summary>
        /// 擂主//87
        /// </summary>
        public UILabel Label_ArenaUser5;
        /// <summary>
        /// 挑战者//88
        /// </summary>
        public UILabel Label_ChallengeUser5;
        /// <summary>
        /// 挑战结果//89
        /// </summary>
        public UILabel Label_ChallengeResult5;
        /// <summary>
        /// 服务费//90
        /// </summary>
        public UILabel Label_Fee5;
        /// <summary>
        /// 擂主选择的图片
        /// </summary>
        public UISprite Sprite_ArenaGesture5;
        /// <summary>
        /// 挑战者选择的图片
        /// </summary>
        public UISprite Sprite_ChallengeGesture5;
        /// <summary>
        /// 挑战结果「擂台输」
        /// </summary>
        public GameObject Go_ChallengeResult5_Lost;
        /// <summary>
        /// 挑战结果「擂台赢」
        /// </summary>
        public GameObject Go_ChallengeResult5_Win;
        /// <summary>
        /// 挑战结果「平」
        /// </summary>
        public GameObject Go_ChallengeResult5_Draw;
        /// <summary>
        /// 挑战结果「超时」
        /// </summary>
        public GameObject Go_ChallengeResult5_Timeout;

		#endregion
		#region 有权限
		/// <summary>
		/// 返回按钮//99
		/// </summary>
		public GameObject Btn_Back6;
		/// <summary>
		/// 擂台名称//100
		/// </summary>
		public UILabel Label_ArenaName6;
		/// <summary>
		/// 擂台人数//101
		/// </summary>
		public UILabel Label_ArenaCount6;
		/// <summary>
		/// 擂台时间//102
		/// </summary>
		public UILabel Label_ArenaTime6;
		/// <summary>
		/// 擂主//87
		/// </summary>
		public UILabel Label_ArenaUser6;
		/// <summary>
		/// 挑战者//88
		/// </summary>
		public UILabel Label_ChallengeUser6;
		/// <summary>
		/// 挑战结果//89
		/// </summary>
		public UILabel Label_ChallengeResult6;
		/// <summary>
		/// 服务费//90
		/// </summary>
		public UILabel Label_Fee6;
		/// <summary>
		/// 擂主选择的图片
		/// </summary>
		public UISprite Sprite_ArenaGesture6;
		/// <summary>
		/// 挑战者选择的图片
		/// </summary>
		public UISprite Sprite_ChallengeGesture6;
		/// <summary>
		/// 挑战结果「擂台输」
		/// </summary>
		public GameObject Go_ChallengeResult6_Lost;
		/// <summary>
		/// 挑战结果「擂台赢」
		/// </summary>
		public GameObject Go_ChallengeResult6_Win;
		/// <summary>
		/// 挑战结果「平」
		/// </summary>
		public GameObject Go_ChallengeResult6_Draw;
		/// <summary>
		/// 挑战结果「超时」
		/// </summary>
		public GameObject Go_ChallengeResult6_Timeout;
        #endregion

        #endregion
        #endregion

        public GameObject Go_MyArenaInfoItem;//[108]

        public GameObject Btn_MyBank;
        public GameObject Btn_ClubDole;
    }
    #endregion
    #region TaskElement
    /// <summary>
    /// Gathers references for several panels, the sign-in, task, VIP and activity/bulletin groups
    /// named by its Go_ fields, into one struct. Every copy therefore carries all of them, and
    /// filling only one group leaves the other groups null.
    /// </summary>
    public struct TaskElement 
    {
        public GameObject Go_SignInPanel;
        public GameObject Btn_CloseSignIn;
        public GameObject Btn_ReceiveHall;

        public UILabel Label_SignInInfo;
        /// <summary>
        /// Sprite_Prize, Sprite_SignIn_Bg, Label_PrizeAccount and Go_Tick are four arrays matched
        /// only by position. Code that treats index i as one entry across all four depends on them
        /// having equal lengths, since the type does not enforce it.
        /// </summary>
        public UISprite[] Sprite_Prize;
        public UISprite[] Sprite_SignIn_Bg;
        public UILabel[] Label_PrizeAccount;
        public GameObject[] Go_Tick;

        public GameObject Go_TaskPanel;
        public GameObject Btn_CloseTask;
        /// <summary>
        /// Btn_ReceiveGame and Label_ReceiveScore, Label_ReceiveConditions and Label_ReceiveTimes
        /// are independent references; the labels hold only what calling code writes into them.
        /// </summary>
        public GameObject Btn_ReceiveGame;
        public UILabel Label_ReceiveScore;
        public UILabel Label_ReceiveConditions;
        public UILabel Label_ReceiveTimes;


        public GameObject Go_VIPPanel;
        public GameObject Btn_CloseVIP;
        public GameObject Btn_BecomeVIP;
        public GameObject Btn_NotToBeVIP;
        public GameObject Btn_RenewVIP;

        public UILabel Label_VIPTimes;

        /// <summary>
        /// 连续1周
        /// </summary>
        public GameObject Btn_VIPMonth;
        /// <summary>
        /// 连续1季度
        /// </summary>
        public GameObject Btn_VIPQuarter;
        /// <summary>
        /// 连续1年
        /// </summary>
        public GameObject Btn_VIPYear;

        /// <summary>
        /// 连续1周的人民币价值
        /// </summary>
        public UILabel Label_VIPMonth;
        /// <summary>
        /// 连续1季度的人民币价值
        /// </summary>
        public UILabel Label_VIPQuarter;
        /// <summary>
        /// 连续1年的人民币价值
        /// </summary>
        public UILabel Label_VIPYear;

        /// <summary>
        /// VIP会员信息toggle
        /// </summary>
        public UIToggle Toggle_VIPInfo;
        /// <summary>
        /// VIP会员特权toggle
        /// </summary>
        public UIToggle Toggle_VIPPrivilege;
        /// <summary>
        /// VIP特权
        /// </summary>
        public UILabel Label_VIPPrivilege;

        #region 活动新需求：优惠活动，大厅公告中的活动页面
        public GameObject Go_Activity_Bulletin_Panel;
        public GameObject Btn_CloseActivityPanel;
        public GameObject Go_Hongbao;
        public GameObject Go_ActivityPanel;
        public GameObject Go_Activity_Info;
        public GameObject Go_BulletinLogPanel;
        public GameObject Go_BulletinPanel;
        public GameObject Go_Bulletin_Info;
        public UILabel Label_Go_BulletinInfo;
        public GameObject Btn_CloseBulletin;
        #endregion
    }
    #endregion

    #region TaskTipElement
    /// <summary>
    /// Two buttons and a panel, each a plain GameObject reference that is null until assigned.
    /// </summary>
    public struct TaskTipElement 
    {
        public GameObject Go_TipPanel;

        public GameObject Btn_ReceiveExit;
        public GameObject Btn_ChargeExit;
    }
    #endregion

    #region PropsElement
    /// <summary>
    /// Go_Props is an array of GameObjects with no declared size, so its length comes from the
    /// assigning code. The four toggles below are components, and Label_SpeedAmount differs by name
    /// from Label_Speed in GameElement.
    /// </summary>
    public struct PropsElement
    {
        public GameObject Go_PropsPanel;
        public GameObject[] Go_Props;

        public GameObject Go_BuyPropsInfo;
        public GameObject Go_BuyScoreInfo;
        public GameObject Go_BuyVIPInfo;

        public UILabel Label_Props_NickName;
        public UILabel Label_Props_TotalScore;

        public UIToggle Toggle_MyProps;
        public UIToggle Toggle_GameProps;
        public UIToggle Toggle_GameScore;
        public UIToggle Toggle_GameVIP;

        public GameObject Btn_CloseProps;
        public GameObject Btn_Pay;
        public GameObject Btn_AddPropsAccount;
        public GameObject Btn_MinusPropsAccount;
        public GameObject Btn_BuyProps_Score;

        public UILabel Label_LoudSpeakerAmount;
        public UILabel Label_LuckyAmount;
        public UILabel Label_SpeedAmount;
        public UILabel Label_forbidPropsTip;

        public GameObject Grip_gameProps;
    }
    #endregion

    #region TipsElement
    /// <summary>
    /// Holds five button references for one tips panel: Btn_TipsSure, Btn_TipsCancel, Btn_Yes,
    /// Btn_BecomeVIP and Btn_CloseTipsPanel. Btn_BecomeVIP also exists in TaskElement as a separate
    /// field, and TipsPanel shares its name with a field in VedioPanelElement.
    /// </summary>
    public struct TipsElement 
    {
        public GameObject TipsPanel;

        public UILabel Label_Tips;
        public GameObject Btn_TipsSure;
        public GameObject Btn_TipsCancel;
        /// <summary>
        /// Btn_Yes 集团余额Tips面板显示
        /// </summary>
        public GameObject Btn_Yes;
        /// <summary>
        /// Btn_BecomeVIP 文案变化时使用的「立即成为VIP」面板
        /// </summary>
        public GameObject Btn_BecomeVIP;

        public GameObject Btn_CloseTipsPanel;
    }
    #endregion

    #region PayChoicePanel：充值面板
    /// <summary>
    /// Btn_PayClick is an array of button objects with no declared length. Handlers attached per
    /// index depend on the order in which the assigning code fills it.
    /// </summary>
    public struct PayChoiceElement
    {
        /// <summary>
        /// PayChoicePanel充值面板
        /// </summary>
        public GameObject PayChoicePanel;
        /// <summary>
        /// PayChoicePanel充值面板
        /// </summary>
        public GameObject Btn_ClosePayChoicePanel;

        public GameObject[] Btn_PayClick;
    }
    #endregion

    #region PayPane:取款面板
    public struct PayElement
    {
        public GameObject Go_PayPanel;
        /// <summary>
        /// 稍后支取
        /// </summary>
        public GameObject Btn_CompletePayment;
        /// <summary>
        /// 继续支取
        /// </summary>
        public GameObject Btn_KeepPaying;
    }
    #endregion

    #region HelpElement:游戏规则，显示游戏Bg图片
    /// <summary>
    /// Go_Bg_Help is an array of page objects shown with Label_Pages and Label_CurrentPage, but the
    /// struct stores no page index. The current page has to be kept elsewhere and bounded by
    /// Go_Bg_Help.Length: with 4 pages, valid indices are 0 to 3.
    /// </summary>
    public struct HelpElement
    {
        public GameObject Go_HelpPanel;

        public GameObject[] Go_Bg_Help;

        public GameObject Btn_CloseHelp;
        public GameObject Btn_PageDown;
        public GameObject Btn_PageUp;

        public UILabel Label_Pages;
        public UILabel Label_CurrentPage;


        public UIToggle Toggle_Explain;
        public UIToggle Toogle_Introduce;

        /// <summary>
        /// wiki选择游戏下拉列表按钮
        /// </summary>
        public UIPopupList PopupList_btn;

        /// <summary>
        /// wiki是否累计
        /// </summary>
        public UIToggle Toggle_leiji;
    }
    #endregion

    #region RanklingElement:排行榜面板
    /// <summary>
    /// Overlaps RanklistElement in field names but not always in type: Label_RanklistPanel is a
    /// GameObject array here and a label array there. Label_MyRanklistInfo here is one GameObject
    /// array, while RanklistElement splits it into three single label fields. Code cannot move
    /// values between the two structs field for field.
    /// </summary>
    public struct RanklingElement
    {
        public GameObject Go_RanklingPanel;
        public GameObject Btn_CloseRanklist;
        public GameObject Btn_Receive;

        public GameObject[] Label_RanklistPanel;
        public GameObject[] Label_MyRanklistInfo;

        public UIToggle[] Toggle_Ranklist;

        public GameObject[] MyRanklistInfo;

        /// <summary>
        /// Gr_MyRanklistInfo holds Transforms while MyRanklistInfo above holds GameObjects. One
        /// form reaches the other through .transform or .gameObject, and the two arrays are not
        /// tied in length.
        /// </summary>
        public Transform[] Gr_MyRanklistInfo;

        public GameObject[] Go_RanklistInfo;

        /// <summary>
        /// bMyRankingInfo is the one field in this file typed with a built-in C# type. Once created
        /// with new bool[n], every entry starts false. The field itself is null until something
        /// assigns it, and an array cannot grow: with 3 entries, index 3 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public bool[] bMyRankingInfo;

    }
    #endregion

    #region RanklistElement
    /// <summary>
    /// Go_Panel_Ranklist, Toggle_Ranklist, Label_RanklistPanel and Go_RanklistInfo are arrays with
    /// no enforced common length. Code that switches panels by pairing a toggle index with a panel
    /// index must keep their sizes equal itself.
    /// </summary>
    public struct RanklistElement
    {
        public GameObject Go_RanklistPanel;

        // 关闭
        public GameObject Btn_CloseRanklist;

        /// <summary>
        /// C程排行Panel的父Panel
        /// </summary>
        public GameObject[] Go_Panel_Ranklist;

        /// <summary>
        /// C程排行，今日幸运星，昨日幸运星三个选项的切换S
        /// </summary>
        public UIToggle[] Toggle_Ranklist;

        /// <summary>
        /// 我的排名-「C程排行」
        /// </summary>
        public UILabel Label_MyRanklistInfo_CFPH;

        /// <summary>
        /// 我的排名-「今日幸运星」
        /// </summary>
        public UILabel Label_MyRanklistInfo_JRXYX;
        public UILabel Label_MyRanklistInfo_JRXYX_Tips;

        /// <summary>
        /// 我的排名-「昨日幸运星」
        /// </summary>
        public UILabel Label_MyRanklistInfo_ZRXYX;

        /// <summary>
        /// C程排行、今日幸运星、昨日幸运星 
        /// </summary>
        public UILabel[] Label_RanklistPanel;

        // H20 、H10
        public GameObject[] Go_RanklistInfo;

        /// <summary>
        /// Btn_Pay here, Btn_Pay in FiveElement and PropsElement, and Btn_PayGame in GameElement
        /// are all separate references.
        /// </summary>
        public GameObject Btn_Pay;

        // 昨日幸运星领取奖励
        public GameObject Btn_Receive;

        // 赞
        public GameObject Btn_Like;
        // 踩
        public GameObject Btn_UnLike;

        // 固定奖金排行
        public UIToggle Toggle_AwardFixed;
        // Jackpot排行
        public UIToggle Toggle_JackPot;
    }
    #endregion

    #region VedioPanelElement:视频面板
    /// <summary>
    /// Holds its video lists as Transform references (PublicVedio, PublicVedioPanel,
    /// Tg_PublicVedioInfo and the My versions) while Tg_MyVedio and Tg_PublicVedio are GameObjects.
    /// Similar-looking names such as Tg_MyVedioInfo and Tg_MyVedio therefore differ in type, and
    /// converting between them uses .gameObject or .transform.
    /// </summary>
    public struct VedioPanelElement
    {
        public GameObject Go_VedioPanel;
        /// <summary>
        /// 公共视频列表
        /// </summary>
        public Transform PublicVedio;
        public Transform PublicVedioPanel;
        public Transform Tg_PublicVedioInfo;
        /// <summary>
        /// 我的视频列表
        /// </summary>
        public Transform MyVedio;
        public Transform MyVedioPanel;
        public Transform Tg_MyVedioInfo;

        /// <summary>
        /// Btn_LoadMorePublicVedio is a Transform, whereas Btn_LoadMoreComment further down is a
        /// GameObject. Code treating both the same way must convert one of them first.
        /// </summary>
        public Transform Btn_LoadMorePublicVedio;

        /// <summary>
        /// Input_Comment is an input component; CommentPanel is a Transform and Lb_CommentLabel a
        /// label. The struct keeps no comment text itself.
        /// </summary>
        public UIInput Input_Comment;
        public Transform CommentPanel;

        public UILabel Lb_CommentLabel;

        public GameObject Tg_MyVedio;
        public GameObject Tg_PublicVedio;
        public GameObject Btn_CloseVedio;
        public GameObject Btn_Send;
        public GameObject Btn_LoadMoreComment;
        public UILabel Label_ShareVedioByPeople;
        public UILabel Label_VedioCommentTips;
        public GameObject TipsPanel;
        public GameObject Btn_CloseTips;
        public GameObject Btn_OpenShop;
    }
    #endregion

    #region ClubElement
    /// <summary>
    /// Holds references for many club sub-panels in one struct, including choice, create, search,
    /// info, upgrade, task, sign-out, dole, jurisdiction, position setting, bulletin, help and
    /// paging. Like GameElement, every by-value copy carries every reference, and passing it by ref
    /// avoids that.
    /// </summary>
    public struct ClubElement
    {
        /// <summary>
        /// 俱乐部面板，包含俱乐部选择，创建俱乐部，搜索俱乐部
        /// </summary>
        public GameObject ClubPanel;

        /// <summary>
        /// 俱乐部选择界面1
        /// </summary>
        public GameObject ClubChoicePanel;

        /// <summary>
        /// 俱乐部选择界面的X按钮
        /// </summary>
        public GameObject Btn_CloseClubChoice;

        /// <summary>
        /// 创建俱乐部界面1
        /// </summary>
        public GameObject Btn_CreatClub;

        /// <summary>
        /// 查询俱乐部界面1
        /// </summary>
        public GameObject Btn_SearchClub;

        /// <summary>
        /// 创建俱乐部界面
        /// </summary>
        public GameObject CreatClubPanel;

        /// <summary>
        /// 创建俱乐部界面,左上的X
        /// </summary>
        public GameObject Btn_CloseCreatClub;

        /// <summary>
        /// 创建俱乐部界面,中间的X
        /// </summary>
        public GameObject Btn_CloseCreatClub2;

        /// <summary>
        /// 开始创建俱乐部
        /// </summary>
        public GameObject Btn_CreatMyClub;

        /// <summary>
        /// 创建俱乐部消耗钻石
        /// </summary>
        public UILabel Lb_CreatClubCost;

        /// <summary>
        /// 创建俱乐部赠送级别
        /// </summary>
        public UILabel Lb_CreatClubLevel;

        /// <summary>
        /// 输入的俱乐部名字
        /// </summary>
        public UIInput Input_ClubName;

        /// <summary>
        /// 搜索界面
        /// </summary>
        public GameObject SearchClubPanel;

        /// <summary>
        /// 搜索页面左上的X
        /// </summary>
        public GameObject Btn_CloseSearchClub;

        /// <summary>
        /// 搜索页面右上的X
        /// </summary>
        public GameObject Btn_CloseSearchClub2;

        /// <summary>
        /// 加入搜索到的俱乐部
        /// </summary>
        public GameObject Btn_JoinClub;

        /// <summary>
        /// 执行搜索命令
        /// </summary>
        public GameObject Btn_Search;

        /// <summary>
        /// 搜索到的俱乐部的名字
        /// </summary>
        public UILabel Lb_ClubName;

        /// <summary>
        /// 输入俱乐部的ID
        /// </summary>
        public UIInput Input_ClubID;

        /// <summary>
        /// 俱乐部信息面板2，首页包含俱乐部2d大厅和top27个成员
        /// </summary>
        public GameObject ClubInfoPanel;

        /// <summary>
        /// 升级俱乐部
        /// </summary>
        public GameObject Btn_Upgrade;

        /// <summary>
        /// 新手引导
        /// </summary>
        public GameObject Btn_ClubHelp;

        /// <summary>
        /// 关闭俱乐部信息面板
        /// </summary>
        public GameObject Btn_CloseClubInfo;

        /// <summary>
        /// 修改俱乐部信息
        /// </summary>
        public GameObject Btn_ClubBulletin;

        /// <summary>
        /// 查看各种对话框
        /// </summary>
        public GameObject ButtonItem;

        /// <summary>
        /// Btn_ClubDole appears in four structs: GameElement, FiveElement, StoneElement and this
        /// one. Each is a separate field, so handlers wired through one struct do not cover the
        /// others.
        /// </summary>
        public GameObject Btn_ClubDole;

        /// <summary>
        /// 任务
        /// </summary>
        public GameObject Btn_ClubTask;

        /// <summary>
        /// 退出俱乐部
        /// </summary>
        public GameObject Btn_ClubSignOut;

        /// <summary>
        /// 俱乐部信息
        /// </summary>
        public UIToggle Tg_ClubInfo;
        /// <summary>
        /// 俱乐部成员
        /// </summary>
        public UIToggle Tg_ClubMember;

        /// <summary>
        /// 有申请者成员
        /// </summary>
        public UIToggle Tg_ApplicantionInfo;
        public UILabel Lb_ApplicantionInfo;
        public GameObject Go_ApplyNum;

        /// <summary>
        /// 显示俱乐部名字
        /// </summary>
        public UILabel Lb_MyClubName;

        /// <summary>
        /// 显示俱乐部ID
        /// </summary>
        public UILabel Lb_MyClubID;

        /// <summary>
        /// 显示俱乐部成员数
        /// </summary>
        public UILabel Lb_MyClubMemberCount;

        /// <summary>
        /// 显示俱乐部等级
        /// </summary>
        public UILabel Lb_MyClubLevel;

        /// <summary>
        /// 俱乐部公告
        /// </summary>
        public UILabel Lb_ClubBulletin;

        /// <summary>
        /// 初始化大厅槽位
        /// </summary>
        public GameObject MyClubPanel;

        /// <summary>
        /// MyClubPanel下的槽位Grid，用来重排槽位
        /// </summary>
        public GameObject MyClubPanelGrid;

        /// <summary>
        /// 俱乐部成员信息
        /// </summary>
        public GameObject ClubMemberInfo;

        /// <summary>
        /// 搜索俱乐部列表
        /// </summary>
        public GameObject Go_ClubListInfo;

        /// <summary>
        /// 加入俱乐部的信息
        /// </summary>
        public GameObject Go_ClubJoinMsg;

        /// <summary>
        /// 成员信息面板3
        /// </summary>
        public GameObject ClubJoinPanel;

        /// <summary>
        /// 申请信息列表
        /// </summary>
        public GameObject ClubJoinInfo;

        /// <summary>
        /// 成员列表
        /// </summary>
        public GameObject Go_MyClubMemberInfo;

        /// <summary>
        /// 俱乐部公告3
        /// </summary>
        public GameObject Go_Bulletin;

        /// <summary>
        /// 全体通过或者忽略申请的
        /// </summary>
        public GameObject Go_ClubJoinAll;

        #region 全部申请处理

        /// <summary>
        /// 忽略全部申请的按钮
        /// </summary>
        public GameObject Btn_NoAll;

        /// <summary>
        /// 同意全部申请的按钮
        /// </summary>
        public GameObject Btn_YesAll;

        /// <summary>
        /// 选择全部申请者的toggle
        /// </summary>
        public UIToggle Tg_JoinAll;
        #endregion

        /// <summary>
        /// 控制战绩搜索成员弹出列表
        /// </summary>
        public GameObject Go_SearchMember;

        /// <summary>
        /// 点击跳出成员搜索界面
        /// </summary>
        public GameObject Btn_OpenSearchMember;

        /// <summary>
        /// 点击跳出成员搜索界面
        /// </summary>
        public GameObject Go_MemberSearch;

        /// <summary>
        /// 点击跳出成员搜索界面
        /// </summary>
        public GameObject Btn_CloseMemberSearch;

        /// <summary>
        /// 输入ID查找
        /// </summary>
        public UIInput Input_ID_Search;

        /// <summary>
        /// 输入昵称搜索
        /// </summary>
        public UIInput Input_NickName_Search;

        /// <summary>
        /// 清空搜索框
        /// </summary>
        public GameObject Btn_ClearSearchMember;

        /// <summary>
        /// 执行搜索按钮
        /// </summary>
        public GameObject Btn_SearchMember;

        /// <summary>
        /// 俱乐部成员搜索
        /// </summary>
        public UIPopupList UIP_SearchMemberControl;

        /// <summary>
        /// 新手引导
        /// </summary>
        public GameObject Go_Guide;

        /// <summary>
        /// 新手引导
        /// </summary>
        public GameObject GuideOne;

        /// <summary>
        /// 新手引导
        /// </summary>
        public GameObject GuideTwo;

        /// <summary>
        /// 新手引导的话
        /// </summary>
        public UILabel Lb_GuideTips;

        /// <summary>
        /// 新手引导的话下一步
        /// </summary>
        public GameObject Btn_NextGuide;

        /// <summary>
        /// 提示面板
        /// </summary>
        public GameObject ClubTipsPanel;

        /// <summary>
        /// Btn_CloseClubTips and Lb_ClubTips belong to the tips panel above only by name; the
        /// struct does not tie them to ClubTipsPanel.
        /// </summary>
        public GameObject Btn_CloseClubTips;

        public UILabel Lb_ClubTips;

        /// <summary>
        /// 俱乐部升级
        /// </summary>
        public GameObject ClubUpgradePanel;

        /// <summary>
        /// 关闭俱乐部升级面板X按钮
        /// </summary>
        public GameObject Btn_CloseClubUpgrade;

        /// <summary>
        /// 俱乐部升级按钮
        /// </summary>
        public GameObject Btn_UpgradeClub;

        /// <summary>
        /// 俱乐部升级，下一级
        /// </summary>
        public UILabel Lb_NextLevel;

        /// <summary>
        /// 俱乐部升级，剩余人数
        /// </summary>
        public UILabel Lb_ClubNum;

        /// <summary>
        /// 俱乐部升级，所需累计
        /// </summary>
        public UILabel Lb_UpgradeCost;

        /// <summary>
        /// 俱乐部升级，我的累计
        /// </summary>
        public UILabel Lb_MyScore;

        /// <summary>
        /// 俱乐部升级详情
        /// </summary>
        public GameObject UpgradeClubPanel;

        /// <summary>
        /// 升级详情
        /// </summary>
        public GameObject Go_UpgradeInfo;

        /// <summary>
        /// 俱乐部任务
        /// </summary>
        public GameObject ClubTaskPanel;

        /// <summary>
        /// Btn_CloseClubTask and Btn_CloseClubTask2 are separate references, as are the two
        /// sign-out close buttons below. Anything wired to one of a pair is not wired to the other.
        /// </summary>
        public GameObject Btn_CloseClubTask;

        public GameObject Btn_CloseClubTask2;

        public GameObject SignOutClubPanel;

        public GameObject Btn_CloseSignOut;

        public GameObject Btn_CloseSignOut2;

        public GameObject Btn_SignOutClub;

        #region 俱乐部救济
        public GameObject ClubDolePanel;
        /// <summary>
        /// 关闭俱乐部救济面板
        /// </summary>
        public GameObject Btn_CloseClubDole;
        /// <summary>
        /// 是否领取俱乐部救济
        /// </summary>
        public GameObject Btn_Receive;

        /// <summary>
        /// 是否贡献俱乐部救济
        /// </summary>
        public GameObject Btn_Contribution;
        /// <summary>
        /// 一键领取所有领取信息
        /// </summary>
        public GameObject Btn_ReceiveAll;

        /// <summary>
        /// Btn_Help here and Btn_Help in FiveElement are separate fields of separate types.
        /// </summary>
        public GameObject Btn_Help;


        /// <summary>
        /// 动态的提示
        /// </summary>
        public UILabel Lb_ClubDole;
        /// <summary>
        /// Lb_ClubDoleInfo, Lb_ReceiveDoleTimes and the other dole labels hold only the text
        /// calling code writes; no count or limit is stored in the struct.
        /// </summary>
        public UILabel Lb_ClubDoleInfo;
        /// <summary>
        /// 贡献上限
        /// </summary>
        public UILabel Lb_Contribution;

        /// <summary>
        /// 领取上限
        /// </summary>
        public UILabel Lb_ReceiveDole;
        public UILabel Lb_ReceiveDoleTimes;
        /// <summary>
        /// 我的积分
        /// </summary>
        public UILabel Lb_MyPoint;


        #endregion
        #region 救济权利设置

        /// <summary>
        /// 俱乐部的救济领取/贡献详情面板
        /// </summary>
        public GameObject ClubDoleInfoPanel;

        /// <summary>
        /// Btn_CloseClubDoleInfo sits apart from Btn_CloseClubDole above; each closes through
        /// whichever handler its own reference was given.
        /// </summary>
        public GameObject Btn_CloseClubDoleInfo;

        /// <summary>
        /// 俱乐部的救济领取/贡献详情列表
        /// </summary>
        public GameObject Go_ClubDoleInfoList;

        /// <summary>
        /// 救济领取/贡献详情模块
        /// </summary>
        public GameObject Go_ClubDoleInfo;



        #region 救济权利设置
        /// <summary>
        /// 俱乐部权力面板
        /// </summary>
        public GameObject Btn_Jurisdiction;

        /// <summary>
        /// 俱乐部权力面板
        /// </summary>
        public GameObject JurisdictionPanel;

        /// <summary>
        /// 俱乐部权力面板,关闭按钮
        /// </summary>
        public GameObject Btn_CloseJurisdictionPanel;

        /// <summary>
        /// 俱乐部权力详情面板,设置按钮
        /// </summary>
        public GameObject Btn_Setting;

        /// <summary>
        /// 俱乐部权力详情面板生成的ClubMemberInfo
        /// </summary>
        public GameObject JurisdictionInfo;

        /// <summary>
        /// 俱乐部权力详情面板
        /// </summary>
        public GameObject JurisdictionInfoPanel;

        /// <summary>
        /// 用来控制权限的弹出列表
        /// </summary>
        public GameObject Go_JurisdictionControl;
        /// <summary>
        /// UIP_JurisdictionControl is the popup-list component, while Go_JurisdictionControl above
        /// is a GameObject. The struct does not check that the popup sits on that object, so the
        /// two may be assigned independently.
        /// </summary>
        public UIPopupList UIP_JurisdictionControl;
        #endregion

        #region 俱乐部领取 & 贡献
        /// <summary>
        /// 关闭领取/贡献
        /// </summary>
        public GameObject Receive_ContributionClubPanel;
        public GameObject Btn_CloseReceive_Contribution;
        /// <summary>
        /// Btn_Receive_Contribution is also declared in ClubReceiveElement. The two fields are
        /// separate, so the same name in two structs can hold different objects.
        /// </summary>
        public GameObject Btn_Receive_Contribution;
        public UILabel Lb_Receive_Contribution;

        #endregion
        #endregion


        #region 俱乐部权限设置
        /// <summary>
        /// PostionSettingPanel, Btn_ClosePostionSetting and Btn_PostionSetting are used by name as
        /// they stand; all three are plain GameObject references.
        /// </summary>
        public GameObject PostionSettingPanel;

        public GameObject Btn_ClosePostionSetting;

        public GameObject Btn_PostionSetting;

        /// <summary>
        /// 俱乐部大厅包含成员信息
        /// </summary>
        public GameObject Btn_MemberSignOut;

        /// <summary>
        /// 俱乐部大厅包含成员信息面板
        /// </summary>
        public GameObject PostionSettingInfo;

        /// <summary>
        /// 俱乐部选取权限面板
        /// </summary>
        public GameObject PostionPanel;

        /// <summary>
        /// MemberSignOutTipsPanel and its two buttons are separate references from
        /// Btn_MemberSignOut; the struct links them only by name.
        /// </summary>
        public GameObject MemberSignOutTipsPanel;

        /// <summary>
        /// 关闭踢除会员面板
        /// </summary>
        public GameObject Btn_ClosMemberSignOutTips;

        /// <summary>
        /// 确定踢除会员
        /// </summary>
        public GameObject Btn_MemberSignOutTips;
        #endregion


        #region 俱乐部公告设置

        /// <summary>
        /// 俱乐部公告面板
        /// </summary>
        public GameObject ClubBulletinPanel;

        /// <summary>
        /// 关闭俱乐部签退面板，俱乐部公告面板
        /// </summary>
        public GameObject Btn_CloseClubBulletin;

        /// <summary>
        /// 清除信息
        /// </summary>
        public GameObject Btn_ClearClubBulletin;

        /// <summary>
        /// 发布信息
        /// </summary>
        public GameObject Btn_UpdateClubBulletin;

        /// <summary>
        /// 俱乐部公告输入框
        /// </summary>
        public UIInput Input_ClubBulletin;
        #endregion
        /// <summary>
        /// 新玩家第一界面
        /// </summary>
        public GameObject ClubHelpPanel;
        public GameObject Btn_CloseClubHelp;
        /// <summary>
        /// 俱乐部成员排序
        /// </summary>
        public GameObject Page;
        /// <summary>
        /// These paging buttons and labels store no page number or count. As in HelpElement and the
        /// arena list, the current page must be tracked elsewhere and shown by writing to
        /// Label_CurrentPage and Label_Pages.
        /// </summary>
        public GameObject Btn_FirstPage;
        public GameObject Btn_PageUp;
        public GameObject Btn_PageDown;
        public GameObject Btn_EndPage;
        public UILabel Label_Pages;
        public UILabel Label_CurrentPage;
    }
    #endregion

    #region ClubReceiveElement
    /// <summary>
    /// A separate type from ClubElement even though it shares Btn_Receive_Contribution. Filling
    /// ClubElement does not fill this struct.
    /// </summary>
    public struct ClubReceiveElement
    {
        public GameObject ReceivePanel;
        // 一键领取所有领取
        public GameObject Btn_ReceiveAll_Contribution;
        public GameObject Btn_Receive_Contribution;
        public GameObject Btn_Close;
        public UILabel Lb_OnceNum_Contribution;
        public UILabel Lb_TotalNum_Contribution;
        public UILabel Lb_times_Contribution;
    }

    #endregion

    #region HttpRequestPanel
    /// <summary>
    /// Go_ProgressBar is a slider component and Go_ProgressBarTip a label, despite their Go_
    /// prefix. Btn_Update and Btn_Update2, and Btn_Close and Btn_Close2, are separate pairs of
    /// references, each wired on its own.
    /// </summary>
    public struct UpdateElement
    {
        /// <summary>
        /// 更新面板
        /// </summary>
        public GameObject Go_UpdatePanel;
        /// <summary>
        /// HTTP请求空白页面
        /// </summary>
        public GameObject Go_NoticePanel;
        /// <summary>
        /// 点击更新按钮
        /// </summary>
        public GameObject Btn_Update;
        /// <summary>
        /// Http请求时候出错选择更新
        /// </summary>
        public GameObject Btn_Update2;
        /// <summary>
        /// 更新还是退出
        /// </summary>
        public UILabel Label_Update;

        /// <summary>
        /// 点击关闭按钮时候
        /// </summary>
        public GameObject Btn_Close;

        /// <summary>
        /// 点击关闭按钮时候
        /// </summary>
        public GameObject Btn_Close2;

        /// <summary>
        /// 更新进度条
        /// </summary>
        public UISlider Go_ProgressBar;

        /// <summary>
        /// 更新进度条数字提示
        /// </summary>
        public UILabel Go_ProgressBarTip;

        /// <summary>
        /// 更新执行Lua脚本
        /// </summary>
        public GameObject Btn_LuaUpdate;
    }
    #endregion

    #region UpLoadingElement
    /// <summary>
    /// Four references, a panel, two buttons and the title input, each null until assigned; the
    /// title text is read only through Input_VedioTitle.
    /// </summary>
    public struct UpLoadingElement
    {
        public GameObject Go_UpLoadingPanel;
        public GameObject Btn_CloseUpLoading;
        public GameObject Btn_Up;
        public UIInput Input_VedioTitle;
    }
    #endregion
}
