/*
 * Runs the phone rock-paper-scissors arena scene. Awake looks up the NGUI widgets and wires their
 * click handlers, button clicks send requests through JsonEvent, and server replies come back
 * through OnExtensionResponse. Clicks and replies rarely touch the panels directly. Instead they
 * set shared flags, mainly GlobalClass.StoneClass.int_panelID with ischangePanel, plus
 * isshowArenaList and stoneClass.isshowTip. The polling coroutines MyUpdate and ShowTip read those
 * flags and turn them into panel switches, list rows and timed tips. Challenge-list replies are
 * split into records of comma-separated fields in str_listData and shown eight rows per page.
 * Loudspeaker texts are queued as strings and scrolled one label at a time by LoudSpeaker_Stone.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using LuaFramework;

/// <summary>
/// Also implements IEventListener: Start registers for the ExitGameByFangchenmi event, OnDestroy
/// removes it, and HandleEvent maps that event to the close button's handler.
/// </summary>
public class StoneController_Phone : MonoBehaviour,IEventListener {
	
	/// <summary>
	/// Set in Awake to the instance that woke most recently, so static code can reach this scene's
	/// controller; it is never cleared here.
	/// </summary>
	public static StoneController_Phone stonecontroller;
	
	/// <summary>
	/// Holder for every widget reference of the arena scene; all of its fields are filled by
	/// StoneUI_InitScene before any handler can run.
	/// </summary>
	public UIElement_Phone.StoneElement StoneUI = new UIElement_Phone.StoneElement();
	/// <summary>
	/// Tip panel, its label and its confirm button; ShowTip and the forced-offline reply in
	/// OnExtensionResponse drive them.
	/// </summary>
	public UIElement_Phone.TipsElement TipsUI = new UIElement_Phone.TipsElement();
	
	/// <summary>
	/// Per-instance tip, timer and loudspeaker state (isshowTip, str_errorCause, f_publicTime,
	/// loudspeaker fields), unlike the static GlobalClass.StoneClass fields, which outlive the
	/// scene.
	/// </summary>
	public GlobalClass.StoneClass stoneClass = new GlobalClass.StoneClass();
	public GlobalClass.GameClass gameClass = new GlobalClass.GameClass();
	
	
	#region Element

	

	/// <summary>
	/// Holds the tip panel and seven of the eight sub-panels (all but index 2, the challenge list);
	/// StoneUI_InitScene uses it once to deactivate them at startup.
	/// </summary>
	List<GameObject> PanelList = new List<GameObject>();
	
	/// <summary>
	/// Static list of challenge-button clones made by CreateCurrentPageButton; every page change
	/// destroys and clears them first so buttons from the previous page don't stay on screen.
	/// </summary>
	public static List<GameObject> ButtonList = new List<GameObject>();
	/// <summary>
	/// Static list of row clones for the challenge list page; MyUpdate's case 0 and case 2 destroy
	/// and clear them before building anything new.
	/// </summary>
	public static List<GameObject> ArenaInfoList = new List<GameObject>();
	/// <summary>
	/// Static list of row clones for the "my arena" page (panel 7), cleared each time case 7
	/// rebuilds it.
	/// </summary>
	public static List<GameObject> MyArenaInfo = new List<GameObject>();

	/// <summary>
	/// Loudspeaker label clones waiting on screen; only element 0 is moved by LoudSpeaker_Stone,
	/// and it is destroyed and removed once it has scrolled off.
	/// </summary>
	public List<GameObject> LoudSpeakerList_Stone = new List<GameObject>();
	/// <summary>
	/// Loudspeaker texts received in message 154 and not yet turned into labels; MyUpdate takes one
	/// per pass from the front.
	/// </summary>
	public List<string> LoudSpeakerList_StrStone = new List<string>();
	
	#endregion
	
	#region 初始化
	/// <summary>
	/// StoneUI_InitScene must run before Stone_AddButtonEnvent, because the handlers are attached
	/// to the objects it looks up; both run here so they are ready before Start sends any request.
	/// </summary>
	void Awake(){
		
		stonecontroller = this;
        StoneUI_InitScene();
        Stone_AddButtonEnvent();
		
		// LoudSpeaker_Stone moves a label one unit per frame, so this cap also sets the scroll
		// speed: at 40 fps a label moves about 40 units a second.
		Application.targetFrameRate = 40;

        // Closes any UIMgr windows left open from the previous scene before this one shows.
        UIMgr.GetInstance().DestroyAllWindow();

        // Calls the Lua Panel_Hall_Ctrl.openChat method through Util.CallMethod with no argument.
        Util.CallMethod("Panel_Hall_Ctrl", "openChat", null);
		// Applies the language manager's texts to labels under this object's transform.
		LanguageMgr.GetInstance().SetLabelValueInPanel(transform);
	}
	
	/// <summary>
	/// Resets the state shared with earlier visits, then opens the default views and starts the two
	/// polling coroutines. The static GlobalClass fields keep their values across scene loads,
	/// which is why each one is reset here.
	/// </summary>
	void Start(){
        // Paired with RemoveListener in OnDestroy; until then HandleEvent receives
        // ExitGameByFangchenmi.
        EventMgr.Instance.AddListener(this, "ExitGameByFangchenmi"); 
		PluginsSDK.StartLevel("Stone_Phone");
		
		// Clearing these flags prevents a tip, list switch or wrong-password message left over
		// from an earlier visit from firing on the first poll.
		stoneClass.isshowTip = false;

		stoneClass.isshowArenaList = false;
		stoneClass.isLoginArenaWrong = false;
		
		GlobalClass.StoneClass.ischangePanel = false;
		
		GlobalClass.GameClass.isquitAtOnce = false;
		
		// The loudspeaker background stays hidden until MyUpdate and LoudSpeaker_Stone manage it.
		StoneUI.Go_Sprite_LoudSpeakerBg.SetActive(false);
		
		stoneClass.f_publicTime = 0;
		
		// -1 means no gesture chosen; OnBtn_ArenaSureClick refuses with error "5" while it stays
		// -1. getsture_* only overwrite it when a toggle is on.
		GlobalClass.StoneClass.int_GestureChoice = -1;
		
		// The page index is zero-based and the label shows it plus one. Total page 1 keeps "page 1
		// of 1" consistent before any list arrives.
		GlobalClass.StoneClass.int_currentPage = 0;
		
		GlobalClass.StoneClass.int_totalPage = 1;
		
		// Login ID and password for the arena being challenged; OnBtn_Sure_ArenaPasswordClick and
		// OnBtn_ChallengeSureClick send them.
		GlobalClass.StoneClass.str_loginID = string.Empty;
		GlobalClass.StoneClass.str_loginPW = string.Empty;
		
		// Reads the current arena gesture toggles, so a toggle that starts selected sets
		// int_GestureChoice immediately.
		OnToggle_Arena_StoneClick(gameObject);
		
		// Requests the Recharge data; the 306 and 308 replies send the same request again after
		// the score changes.
		JsonEvent.SendJsonMsg((int)JsonTable.Recharge);
		
		// Shows the challenge list panel and requests the list; the rows appear only when reply
		// 309 arrives.
		OnBtn_RefreshListClick(gameObject);
		
		// The bet input starts with the hall configuration value at index 2 of str_Hall_IntLevel.
		StoneUI.Input_Count.value = GlobalClass.HallClass.str_Hall_IntLevel[2];
		
		// Started by name so ShowTip can stop itself with StopCoroutine("ShowTip"); both keep
		// running for the life of this object.
		StartCoroutine("ShowTip");
		StartCoroutine("MyUpdate");

        // Parses Label_CurrentPage and Label_Pages as integers, so those labels must already hold
        // numbers when the scene loads.
        ButtonColorControl();
	}
	#endregion

	#region UIElement
	///UI初始化
	void StoneUI_InitScene(){
		//UI界面
		
		StoneUI.Go_StonePanel = GameObject.Find("StonePanel");

		// GameObject.Find only returns active objects, so these root panels must be active in the
		// scene for the lookups to succeed.
		TipsUI.TipsPanel = GameObject.Find("TipsPanel");

		StoneUI.Go_LoudSpeakerPanel = GameObject.Find("LoudSpeakerPanel");
		// Starts at zero scale; loudspeaker clones are later parented under it with local scale
		// one.
		StoneUI.Go_LoudSpeakerPanel.transform.localScale = Vector3.zero;
		
		StoneUI.Go_Panel_Arena = StoneUI.Go_StonePanel.transform.Find("Panel_Arena").gameObject;
		StoneUI.Go_Panel_Challenge = StoneUI.Go_StonePanel.transform.Find("Panel_Challenge").gameObject;

		// Index order is the panel ID that MyUpdate switches on: 0 and 1 sit under Panel_Arena, 2
		// to 7 under Panel_Challenge.
		StoneUI.Go_Arena_ChallengePanel = new GameObject[8]; //将UI子面板控制 单独设置为数组
		StoneUI.Go_Arena_ChallengePanel[0] = StoneUI.Go_Panel_Arena.transform.Find("Arena_Challenge0").gameObject;
		StoneUI.Go_Arena_ChallengePanel[1] = StoneUI.Go_Panel_Arena.transform.Find("Arena_Challenge1").gameObject;
		StoneUI.Go_Arena_ChallengePanel[2] = StoneUI.Go_Panel_Challenge.transform.Find("Arena_Challenge2").gameObject;
		StoneUI.Go_Arena_ChallengePanel[3] = StoneUI.Go_Panel_Challenge.transform.Find("Arena_Challenge3").gameObject;
		StoneUI.Go_Arena_ChallengePanel[4] = StoneUI.Go_Panel_Challenge.transform.Find("Arena_Challenge4").gameObject;
		StoneUI.Go_Arena_ChallengePanel[5] = StoneUI.Go_Panel_Challenge.transform.Find("Arena_Challenge5").gameObject;
		StoneUI.Go_Arena_ChallengePanel[6] = StoneUI.Go_Panel_Challenge.transform.Find("Arena_Challenge6").gameObject;
		StoneUI.Go_Arena_ChallengePanel[7] = StoneUI.Go_Panel_Challenge.transform.Find("Arena_Challenge7").gameObject;
		
		
		// Deactivated together at the end of this method; panel 2 is left out, so its active state
		// comes from the scene and the later refresh.
		PanelList.Add(TipsUI.TipsPanel);
		PanelList.Add(StoneUI.Go_Arena_ChallengePanel[0]);
		PanelList.Add(StoneUI.Go_Arena_ChallengePanel[1]);
		PanelList.Add(StoneUI.Go_Arena_ChallengePanel[3]);
		PanelList.Add(StoneUI.Go_Arena_ChallengePanel[4]);
		PanelList.Add(StoneUI.Go_Arena_ChallengePanel[5]);
		PanelList.Add(StoneUI.Go_Arena_ChallengePanel[6]);
		PanelList.Add(StoneUI.Go_Arena_ChallengePanel[7]);

		StoneUI.Go_Sprite_LoudSpeakerBg = StoneUI.Go_StonePanel.transform.Find("Sprite_LoudSpeakerBg").gameObject;

		StoneUI.Label_LoudSpeaker = StoneUI.Go_LoudSpeakerPanel.transform.Find("Label_LoudSpeaker").GetComponent<UILabel>();
		
		TipsUI.Label_Tips = TipsUI.TipsPanel.transform.Find("Label_Tips").GetComponent<UILabel>();
		TipsUI.Btn_TipsSure = TipsUI.TipsPanel.transform.Find("Btn_TipsSure").gameObject;
		
		StoneUI.Btn_CloseStone = StoneUI.Go_StonePanel.transform.Find("Btn_CloseStone").gameObject;
		
		StoneUI.Toggle_Arena = StoneUI.Go_StonePanel.transform.Find("Toggle_Arena").GetComponent<UIToggle>();
		StoneUI.Toggle_Challenge = StoneUI.Go_StonePanel.transform.Find("Toggle_Challenge").GetComponent<UIToggle>();
		StoneUI.Toggle_MyArena = StoneUI.Go_StonePanel.transform.Find("Toggle_MyArena").GetComponent<UIToggle>();
		
		StoneUI.Btn_ArenaSure = StoneUI.Go_Arena_ChallengePanel[0].transform.Find("Btn_ArenaSure").gameObject;
		StoneUI.Input_ArenaName = StoneUI.Go_Arena_ChallengePanel[0].transform.Find("Input_ArenaName").GetComponent<UIInput>();
		StoneUI.Input_Arena_ArenaPassword = StoneUI.Go_Arena_ChallengePanel[0].transform.Find("Input_ArenaPassword").GetComponent<UIInput>();
		StoneUI.Label_PasswordTips = StoneUI.Go_Arena_ChallengePanel[0].transform.Find("Label_PasswordTips").GetComponent<UILabel>();
		StoneUI.Input_Count = StoneUI.Go_Arena_ChallengePanel[0].transform.Find("Input_Count").GetComponent<UIInput>();
		StoneUI.Toggle_Arena_Paper = StoneUI.Go_Arena_ChallengePanel[0].transform.Find("Toggle_Arena_Paper").gameObject;
		StoneUI.Toggle_Arena_Scissor = StoneUI.Go_Arena_ChallengePanel[0].transform.Find("Toggle_Arena_Scissor").gameObject;
		StoneUI.Toggle_Arena_Stone = StoneUI.Go_Arena_ChallengePanel[0].transform.Find("Toggle_Arena_Stone").gameObject;

		// Three quick-add buttons; each label shows the str_BetCount entry with the same index,
		// and OnBtn_CountClick adds that amount to the input.
		StoneUI.Btn_Count = new GameObject[3];
		
		for(int i=0; i<3; i++)
		{
			StoneUI.Btn_Count[i] = StoneUI.Go_Arena_ChallengePanel[0].transform.Find("Btn_Count"+i).gameObject;
			StoneUI.Btn_Count[i].transform.Find("Label").GetComponent<UILabel>().text = GlobalClass.HallClass.str_BetCount[i];
		}
		
		// The fixed 500000 shown here is the same ceiling that ChangeInputCount clamps the bet to.
		StoneUI.Go_Arena_ChallengePanel[0].transform.Find("Sprite/Label_ArenaCount1").GetComponent<UILabel>().text = "500000";
		// The second count label shows hall configuration index 3, the same value the low-score
		// tips "8" and "12" quote.
		StoneUI.Go_Arena_ChallengePanel[0].transform.Find("Sprite/Label_ArenaCount2").GetComponent<UILabel>().text = GlobalClass.HallClass.str_Hall_IntLevel[3];
		// Fills the fee label with the values at indexes 6 and 7 for the two Chinese language
		// types; any other language leaves the scene's text.
		if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文") {
			StoneUI.Go_Arena_ChallengePanel[0].transform.Find("Sprite/Label_ArenaCount3").GetComponent<UILabel>().text = "普通用户为 [FF0000]" + GlobalClass.HallClass.str_Hall_IntLevel[6] + "%[-] ,VIP用户为 [FF0000]" + GlobalClass.HallClass.str_Hall_IntLevel[7] + "%[-]";
		}
		else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文") {
			StoneUI.Go_Arena_ChallengePanel[0].transform.Find("Sprite/Label_ArenaCount3").GetComponent<UILabel>().text = "普通用戶為 [FF0000]" + GlobalClass.HallClass.str_Hall_IntLevel[6] + "%[-] ,VIP用戶為 [FF0000]" + GlobalClass.HallClass.str_Hall_IntLevel[7] + "%[-]";
		}
		// Hidden whatever text was set above.
		StoneUI.Go_Arena_ChallengePanel[0].transform.Find("Sprite/Label_ArenaCount3").gameObject.SetActive(false); //屏蔽
		
		StoneUI.Btn_MyArena = StoneUI.Go_Arena_ChallengePanel[1].transform.Find("Btn_MyArena").gameObject;
		
		// Templates that MyUpdate's case 2 and CreateCurrentPageButton clone for each row; the
		// templates themselves stay in place.
		StoneUI.Go_ArenaInfoItem = StoneUI.Go_Arena_ChallengePanel[2].transform.Find("ArenaInfoItem").gameObject;
		StoneUI.Btn_Challenge = StoneUI.Go_Arena_ChallengePanel[2].transform.Find("Btn_Challenge").gameObject;
		StoneUI.Btn_EndPage = StoneUI.Go_Arena_ChallengePanel[2].transform.Find("Btn_EndPage").gameObject;
		StoneUI.Btn_FirstPage = StoneUI.Go_Arena_ChallengePanel[2].transform.Find("Btn_FirstPage").gameObject;
		StoneUI.Btn_PageDown = StoneUI.Go_Arena_ChallengePanel[2].transform.Find("Btn_PageDown").gameObject;
		StoneUI.Btn_PageUp = StoneUI.Go_Arena_ChallengePanel[2].transform.Find("Btn_PageUp").gameObject;
		StoneUI.Btn_RefreshList = StoneUI.Go_Arena_ChallengePanel[2].transform.Find("Btn_RefreshList").gameObject;
		StoneUI.Label_Pages = StoneUI.Go_Arena_ChallengePanel[2].transform.Find("Label_Pages").GetComponent<UILabel>();
		StoneUI.Label_CurrentPage = StoneUI.Go_Arena_ChallengePanel[2].transform.Find("Label_CurrentPage").GetComponent<UILabel>();

		StoneUI.Btn_Cancel_ArenaPassword = StoneUI.Go_Arena_ChallengePanel[3].transform.Find("Btn_Cancel_ArenaPassword").gameObject;
		StoneUI.Btn_Sure_ArenaPassword = StoneUI.Go_Arena_ChallengePanel[3].transform.Find("Btn_Sure_ArenaPassword").gameObject;
		StoneUI.Input_Challenge_ArenaPassword = StoneUI.Go_Arena_ChallengePanel[3].transform.Find("Input_ArenaPassword").GetComponent<UIInput>();

		StoneUI.Btn_CancelChallenge = StoneUI.Go_Arena_ChallengePanel[4].transform.Find("Btn_CancelChallenge").gameObject;
		StoneUI.Btn_ChallengeSure = StoneUI.Go_Arena_ChallengePanel[4].transform.Find("Btn_ChallengeSure").gameObject;
		StoneUI.Label_ArenaCount4 = StoneUI.Go_Arena_ChallengePanel[4].transform.Find("Label_ArenaCount4").GetComponent<UILabel>();
		StoneUI.Label_ArenaName4 = StoneUI.Go_Arena_ChallengePanel[4].transform.Find("Label_ArenaName4").GetComponent<UILabel>();
		StoneUI.Label_ArenaTime4 = StoneUI.Go_Arena_ChallengePanel[4].transform.Find("Label_ArenaTime4").GetComponent<UILabel>();
		StoneUI.Label_ArenaUser4 = StoneUI.Go_Arena_ChallengePanel[4].transform.Find("Label_ArenaUser4").GetComponent<UILabel>();
		StoneUI.Toggle_Challenge_Stone = StoneUI.Go_Arena_ChallengePanel[4].transform.Find("Toggle_Challenge_Stone").GetComponent<UIToggle>();
		StoneUI.Toggle_Challenge_Scissor = StoneUI.Go_Arena_ChallengePanel[4].transform.Find("Toggle_Challenge_Scissor").GetComponent<UIToggle>();
		StoneUI.Toggle_Challenge_Paper = StoneUI.Go_Arena_ChallengePanel[4].transform.Find("Toggle_Challenge_Paper").GetComponent<UIToggle>();

		StoneUI.Btn_Back5 = StoneUI.Go_Arena_ChallengePanel[5].transform.Find("Btn_Back5").gameObject;
		StoneUI.Label_ArenaName5 = StoneUI.Go_Arena_ChallengePanel[5].transform.Find("Label_ArenaName5").GetComponent<UILabel>();
		StoneUI.Label_ArenaCount5 = StoneUI.Go_Arena_ChallengePanel[5].transform.Find("Label_ArenaCount5").GetComponent<UILabel>();
		StoneUI.Label_ArenaTime5 = StoneUI.Go_Arena_ChallengePanel[5].transform.Find("Label_ArenaTime5").GetComponent<UILabel>();
		StoneUI.Label_ArenaUser5 = StoneUI.Go_Arena_ChallengePanel[5].transform.Find("Label_ArenaUser5").GetComponent<UILabel>();
		StoneUI.Label_ChallengeResult5 = StoneUI.Go_Arena_ChallengePanel[5].transform.Find("Label_ChallengeResult5").GetComponent<UILabel>();
		StoneUI.Label_Fee5 = StoneUI.Go_Arena_ChallengePanel[5].transform.Find("Label_Fee5").GetComponent<UILabel>();
		StoneUI.Label_ChallengeUser5 = StoneUI.Go_Arena_ChallengePanel[5].transform.Find("Label_ChallengeUser5").GetComponent<UILabel>();
		StoneUI.Sprite_ArenaGesture5 = StoneUI.Go_Arena_ChallengePanel[5].transform.Find("Sprite_ArenaGesture5").GetComponent<UISprite>();
		StoneUI.Sprite_ChallengeGesture5 = StoneUI.Go_Arena_ChallengePanel[5].transform.Find("Sprite_ChallengeGesture5").GetComponent<UISprite>();
		StoneUI.Go_ChallengeResult5_Lost = StoneUI.Go_Arena_ChallengePanel[5].transform.Find("Sprite_ChallengeResult5_Lost").gameObject;
		StoneUI.Go_ChallengeResult5_Win = StoneUI.Go_Arena_ChallengePanel[5].transform.Find("Sprite_ChallengeResult5_Win").gameObject;
		StoneUI.Go_ChallengeResult5_Draw = StoneUI.Go_Arena_ChallengePanel[5].transform.Find("Sprite_ChallengeResult5_Draw").gameObject;
		StoneUI.Go_ChallengeResult5_Timeout = StoneUI.Go_Arena_ChallengePanel[5].transform.Find("Sprite_ChallengeResult5_Timeout").gameObject;

		StoneUI.Btn_Back6 = StoneUI.Go_Arena_ChallengePanel[6].transform.Find("Btn_Back6").gameObject;
		StoneUI.Label_ArenaName6 = StoneUI.Go_Arena_ChallengePanel[6].transform.Find("Label_ArenaName6").GetComponent<UILabel>();
		StoneUI.Label_ArenaCount6 = StoneUI.Go_Arena_ChallengePanel[6].transform.Find("Label_ArenaCount6").GetComponent<UILabel>();
		StoneUI.Label_ArenaTime6 = StoneUI.Go_Arena_ChallengePanel[6].transform.Find("Label_ArenaTime6").GetComponent<UILabel>();
		StoneUI.Label_ArenaUser6 = StoneUI.Go_Arena_ChallengePanel[6].transform.Find("Label_ArenaUser6").GetComponent<UILabel>();
		StoneUI.Label_ChallengeResult6 = StoneUI.Go_Arena_ChallengePanel[6].transform.Find("Label_ChallengeResult6").GetComponent<UILabel>();
		StoneUI.Label_Fee6 = StoneUI.Go_Arena_ChallengePanel[6].transform.Find("Label_Fee6").GetComponent<UILabel>();
		StoneUI.Label_ChallengeUser6 = StoneUI.Go_Arena_ChallengePanel[6].transform.Find("Label_ChallengeUser6").GetComponent<UILabel>();
		StoneUI.Sprite_ArenaGesture6 = StoneUI.Go_Arena_ChallengePanel[6].transform.Find("Sprite_ArenaGesture6").GetComponent<UISprite>();
		StoneUI.Sprite_ChallengeGesture6 = StoneUI.Go_Arena_ChallengePanel[6].transform.Find("Sprite_ChallengeGesture6").GetComponent<UISprite>();
		StoneUI.Go_ChallengeResult6_Lost = StoneUI.Go_Arena_ChallengePanel[6].transform.Find("Sprite_ChallengeResult6_Lost").gameObject;
		StoneUI.Go_ChallengeResult6_Win = StoneUI.Go_Arena_ChallengePanel[6].transform.Find("Sprite_ChallengeResult6_Win").gameObject;
		StoneUI.Go_ChallengeResult6_Draw = StoneUI.Go_Arena_ChallengePanel[6].transform.Find("Sprite_ChallengeResult6_Draw").gameObject;
		StoneUI.Go_ChallengeResult6_Timeout = StoneUI.Go_Arena_ChallengePanel[6].transform.Find("Sprite_ChallengeResult6_Timeout").gameObject;

		// Template for "my arena" rows; case 7 clones it under Props/Grid.
		StoneUI.Go_MyArenaInfoItem = StoneUI.Go_Arena_ChallengePanel[7].transform.Find("MyArenaInfoItem").gameObject;
		
 		//隐藏UI子面板
		for(int i=0; i<PanelList.Count; i++)
		{
			// PanelList holds scene objects, so this only deactivates them; MyUpdate and the
			// toggle handlers reactivate panels as needed.
			PanelList[i].SetActive(false);
		}
        StoneUI.Btn_MyBank = StoneUI.Go_StonePanel.transform.Find("Btn_MyBank").gameObject;
        // The bank and club buttons are visible only when the matching SDKType flags are true.
        StoneUI.Btn_MyBank.SetActive(GlobalClass.SDKType.bShowBank2);
        StoneUI.Btn_ClubDole = StoneUI.Go_StonePanel.transform.Find("Btn_ClubDole").gameObject;
        StoneUI.Btn_ClubDole.SetActive(GlobalClass.SDKType.bShowClub2);
       
	}
	
	//按键事件处理
	void Stone_AddButtonEnvent(){
		// Each UIEventListener.Get attaches or reuses a listener on the object, and assigning
		// onClick replaces any earlier handler.
		UIEventListener.Get(TipsUI.Btn_TipsSure).onClick = OnBtn_TipsSureClick;
		
		UIEventListener.Get(StoneUI.Toggle_Arena.gameObject).onClick = OnToggle_ArenaClick;
		UIEventListener.Get(StoneUI.Toggle_Challenge.gameObject).onClick = OnToggle_ChallengeClick;
		UIEventListener.Get(StoneUI.Toggle_MyArena.gameObject).onClick = OnToggle_MyArenaClick;
		UIEventListener.Get(StoneUI.Btn_CloseStone).onClick = OnBtn_CloseStoneClick;
		// This button is wired through GameObjectExtend.SetOnClickListenerDely with 0.5 instead of
		// a plain onClick; the handler also disables the button for 0.5 s itself.
		GameObjectExtend.SetOnClickListenerDely(StoneUI.Btn_ArenaSure, OnBtn_ArenaSureClick, 0.5f);
		UIEventListener.Get(StoneUI.Btn_MyArena).onClick = OnBtn_MyArenaClick;
		
		UIEventListener.Get(StoneUI.Toggle_Arena_Paper.gameObject).onClick = OnToggle_Arena_PaperClick;
		UIEventListener.Get(StoneUI.Toggle_Arena_Scissor.gameObject).onClick = OnToggle_Arena_ScissorClick;
		UIEventListener.Get(StoneUI.Toggle_Arena_Stone.gameObject).onClick = OnToggle_Arena_StoneClick;
		
		for(int i=0; i<3; i++)
		{
			// All three buttons share one handler, which tells them apart by matching the clicked
			// object's name.
			UIEventListener.Get(StoneUI.Btn_Count[i].gameObject).onClick = OnBtn_CountClick;
		}
				
		UIEventListener.Get(StoneUI.Btn_Challenge).onClick = OnBtn_ChallengeClick;
		UIEventListener.Get(StoneUI.Btn_EndPage).onClick = OnBtn_EndPageClick;
		UIEventListener.Get(StoneUI.Btn_FirstPage).onClick = OnBtn_FirstPageClick;
		UIEventListener.Get(StoneUI.Btn_PageDown).onClick = OnBtn_PageDownClick;
		UIEventListener.Get(StoneUI.Btn_PageUp).onClick = OnBtn_PageUpeClick;
		UIEventListener.Get(StoneUI.Btn_RefreshList).onClick = OnBtn_RefreshListClick;
		
		UIEventListener.Get(StoneUI.Btn_Cancel_ArenaPassword).onClick = OnBtn_Cancel_ArenaPasswordClick;
		UIEventListener.Get(StoneUI.Btn_Sure_ArenaPassword).onClick = OnBtn_Sure_ArenaPasswordClick;
		
		UIEventListener.Get(StoneUI.Btn_CancelChallenge).onClick = OnBtn_CancelChallengeClick;
		UIEventListener.Get(StoneUI.Btn_ChallengeSure).onClick = OnBtn_ChallengeSureClick;
		UIEventListener.Get(StoneUI.Toggle_Challenge_Stone.gameObject).onClick = OnToggle_Challenge_StoneClick;
		UIEventListener.Get(StoneUI.Toggle_Challenge_Scissor.gameObject).onClick = OnToggle_Challenge_ScissorClick;
		UIEventListener.Get(StoneUI.Toggle_Challenge_Paper.gameObject).onClick = OnToggle_Challenge_PaperClick;
		
		UIEventListener.Get(StoneUI.Btn_Back5).onClick = OnBtn_Back5Click;
		UIEventListener.Get(StoneUI.Btn_Back6).onClick = OnBtn_Back6Click;


        // Opens the Lua bank panel, passing the Panel_STONE value of Panel_Bank__NotIn_Hall as an
        // int.
        UIEventListener.Get(StoneUI.Btn_MyBank).onClick = delegate(GameObject go) {                        
            Util.CallMethod("Panel_Bank_Ctrl", "Awake", (int)Panel_Bank__NotIn_Hall.Panel_STONE);
        };

        // str_ClubMsgRet is parsed as an integer, and a value of zero or below is treated as not
        // in a club. Only the two Chinese language types get the join-club tip; any other value
        // produces no visible response.
        UIEventListener.Get(StoneUI.Btn_ClubDole).onClick = delegate(GameObject go) {
            debug.Log("Btn_ClubDole click!");
            if (int.Parse(GlobalClass.ClubClass.str_ClubMsgRet) <= 0) {

                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
					TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 100f, 2, "加入公会后才能使用此功能", EnumUtility.OPenClub, "加入公会", "暂不加入");
				}
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
					TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 100f, 2, "加入公會後才能使用此功能", EnumUtility.OPenClub, "加入公會", "暫不加入");
				}
            }
            else {
                // Sends a fresh Recharge request, then opens the Lua club panel with
                // int_currentTotalScore as text; that score is the one last stored by message 113,
                // not the reply to this request.
                JsonEvent.SendJsonMsg((int)JsonTable.Recharge);
                string totalScore = GlobalClass.StoneClass.int_currentTotalScore.ToString();
                Util.CallMethod("Panel_ClubDole_Ctrl", "Awake", totalScore);
            }
        };
	}
	#endregion


	/// <summary>
	/// Scrolls the front loudspeaker label by restarting itself: each run waits one frame, moves
	/// the label one unit left, then starts a new run while the label is still on screen.
	/// f_LoudSpeakerTime equal to zero marks a label that has not started moving; only that zero
	/// test reads it.
	/// </summary>
	IEnumerator LoudSpeaker_Stone(){
		
		yield return null;
		
		//初始化参数，计算运动速度和停留时间
		if(stoneClass.f_LoudSpeakerTime == 0)
		{
			// Sets the pass count from the message type: "0" to "2" start at 2 (one pass), "3"
			// starts at 1 (a second pass). Other types keep the previous count.
			if(stoneClass.str_LoudSpeaker_type == "0" || stoneClass.str_LoudSpeaker_type == "1" || stoneClass.str_LoudSpeaker_type == "2")
			{
				stoneClass.int_LoudSpeakerTime = 2;
			}
			else if(stoneClass.str_LoudSpeaker_type == "3")
			{
				stoneClass.int_LoudSpeakerTime = 1;
			}
			// A fresh label starts at x 200, y 200 in the loudspeaker panel.
			stoneClass.int_LoudSpeaker_x = 200;
			LoudSpeakerList_Stone[0].transform.localPosition = new Vector3(200, 200, 0);
		}
		
		// Adding deltaTime makes the value non-zero, so later runs skip the setup block above
		// until it is reset to zero again.
		stoneClass.f_LoudSpeakerTime += Time.deltaTime;
		
		// Example at 40 fps: a 100-unit-wide label takes about 510 frames, roughly 13 s, to go
		// from 200 to the removal point below -360.
		stoneClass.int_LoudSpeaker_x--;
		LoudSpeakerList_Stone[0].transform.localPosition = new Vector3(stoneClass.int_LoudSpeaker_x,200,0);
		// Second pass: once a type "3" label passes -210 minus its width, the count rises to 2 and
		// x jumps back to 200. With a count of 2 the label then continues to the removal point.
		if(LoudSpeakerList_Stone[0].transform.localPosition.x < (-210 - LoudSpeakerList_Stone[0].GetComponent<UILabel>().width)  &&  stoneClass.int_LoudSpeakerTime < 2){
			stoneClass.int_LoudSpeakerTime++;
			stoneClass.int_LoudSpeaker_x = 200;
		}
		
		// Removal point, 50 units further than the wrap point. The front label is destroyed and
		// dropped, and the zero timer makes the next run set up the following label.
		if(LoudSpeakerList_Stone[0].transform.localPosition.x < (-260 - LoudSpeakerList_Stone[0].GetComponent<UILabel>().width)){
			Destroy(LoudSpeakerList_Stone[0]);
			LoudSpeakerList_Stone.Remove(LoudSpeakerList_Stone[0]);
			
			if(LoudSpeakerList_Stone.Count == 0){
				// The background is hidden only when the queue is empty; otherwise the next label
				// starts.
				StoneUI.Go_Sprite_LoudSpeakerBg.SetActive(false);
				stoneClass.f_LoudSpeakerTime = 0;
			}
			else{
				stoneClass.f_LoudSpeakerTime = 0;
			}
		}
		
		// The chain stops when the list is empty. MyUpdate restarts it when a new label makes the
		// count 1 again.
		if(LoudSpeakerList_Stone.Count != 0){
			if(LoudSpeakerList_Stone[0].transform.localPosition.x > (-280 - LoudSpeakerList_Stone[0].GetComponent<UILabel>().width))
			{
				StartCoroutine("LoudSpeaker_Stone");
			}
		}
	}
	
	
	/// <summary>
	/// Main poll loop, running about once per frame. Each pass does four things: clears the score
	/// flag, turns at most one queued loudspeaker text into a label, turns isshowArenaList into a
	/// switch to panel 2, and rebuilds whichever panel int_panelID names when ischangePanel is set.
	/// </summary>
	IEnumerator MyUpdate(){
		while (true){
			
			// Message 113 sets this flag; here it is only reset.
			if(stoneClass.issetCurrentTotalScore)
			{
				stoneClass.issetCurrentTotalScore = false;				
			}

			if(LoudSpeakerList_StrStone.Count > 0){
	        	// The text is wrapped in an NGUI colour tag ([colour]text[-]) using the colour
	        	// from the most recent message 154 at the time the text is dequeued; the VIP flag
	        	// below is read the same way.
	        	StoneUI.Label_LoudSpeaker.text = "["+stoneClass.str_LoudSpeaker_Color+"]"+LoudSpeakerList_StrStone[0]+"[-]";
	        	// The scene label is a template: each text becomes its own clone, parented to the
	        	// loudspeaker panel at unit scale.
	        	GameObject _go_LoudSpeaker_stone = (GameObject)Object.Instantiate(StoneUI.Label_LoudSpeaker.gameObject, StoneUI.Label_LoudSpeaker.transform.localPosition, Quaternion.identity);
				
				if(stoneClass.str_LoudSpeaker_VIPorNO == "1")
				{
					_go_LoudSpeaker_stone.transform.Find("Sprite").gameObject.SetActive(true);
				}
				
				_go_LoudSpeaker_stone.transform.parent = StoneUI.Go_LoudSpeakerPanel.transform;
				_go_LoudSpeaker_stone.transform.localScale = Vector3.one;

				// The label is queued before the string is removed, so each text is handled once
				// and the queue shrinks by one per pass.
				LoudSpeakerList_Stone.Add(_go_LoudSpeaker_stone);

				LoudSpeakerList_StrStone.Remove(LoudSpeakerList_StrStone[0]);
				
				if(StoneUI.Go_Sprite_LoudSpeakerBg.activeSelf == false){
					StoneUI.Go_Sprite_LoudSpeakerBg.SetActive(false);
				}
				// A count of 1 means no scroll chain is running, so one is started with a zero
				// timer. Later labels wait until LoudSpeaker_Stone removes the ones ahead of them.
				if(LoudSpeakerList_Stone.Count == 1){
					stoneClass.f_LoudSpeakerTime = 0;
					StartCoroutine("LoudSpeaker_Stone");
				}
			}
			
			///显示擂台列表
			if(stoneClass.isshowArenaList)
			{
				// Reply 309 sets this flag; here it becomes an ordinary switch to panel 2 so the
				// list page is rebuilt by the code below.
				stoneClass.isshowArenaList = false;
				
				GlobalClass.StoneClass.int_panelID = 2;
				GlobalClass.StoneClass.ischangePanel = true;
			}


            // When panel 2 is requested while it is already visible, the hide-all step is skipped
            // and only its rows are rebuilt. Paging, back-from-6 and refresh all rely on this so
            // the list stays on screen.
            if (GlobalClass.StoneClass.ischangePanel)
            {

                //重新打开面板时，记住当前第几页的面板状态
                if ((GlobalClass.StoneClass.int_panelID == 2) && (StoneUI.Go_Arena_ChallengePanel[2].gameObject.activeSelf == true))
                {

                }
                else
                {
                    //关闭所有面板
                    for (int i = 0; i < StoneUI.Go_Arena_ChallengePanel.Length; i++)
                    {
                        StoneUI.Go_Arena_ChallengePanel[i].gameObject.SetActive(false);
                    }
                }

                // The flag is cleared before the switch, so each request is handled once; a
                // request set while the switch runs is handled on the next pass.
                GlobalClass.StoneClass.ischangePanel = false;

                //按钮控制
                switch (GlobalClass.StoneClass.int_panelID)
                {
                    // Create-arena panel: challenge-list buttons and rows are destroyed first,
                    // then the gesture choice is reread from the arena toggles.
                    case 0:
                        //销毁已生成的按钮
                        for (int i = 0; i < ButtonList.Count; i++)
                        {
                            Object.Destroy(ButtonList[i]);
                        }
                        ButtonList.Clear();

                        //销毁已生成的擂台列表
                        for (int i = 0; i < ArenaInfoList.Count; i++)
                        {
                            Object.Destroy(ArenaInfoList[i]);
                        }
                        ArenaInfoList.Clear();

                        StoneUI.Go_Arena_ChallengePanel[0].gameObject.SetActive(true);
                        OnToggle_Arena_StoneClick(gameObject);
                        break;

                    // Panel 1 only becomes visible here; reply 306 requests it after an arena is
                    // created.
                    case 1:
                        StoneUI.Go_Arena_ChallengePanel[1].gameObject.SetActive(true);
                        break;

                    // Challenge list page. Old buttons and rows are destroyed, then rows for
                    // int_currentPage are cloned from str_listData. Each record is a comma split,
                    // so an empty field is dropped and the fields after it shift down.
                    case 2:
                        //销毁已生成的按钮
                        for (int i = 0; i < ButtonList.Count; i++)
                        {
                            Object.Destroy(ButtonList[i]);
                        }
                        ButtonList.Clear();

                        //销毁已生成的擂台列表
                        for (int i = 0; i < ArenaInfoList.Count; i++)
                        {
                            Object.Destroy(ArenaInfoList[i]);
                        }
                        ArenaInfoList.Clear();

                        StoneUI.Go_Arena_ChallengePanel[2].gameObject.SetActive(true);

                        // With no records the panel stays empty, and the page labels and paging
                        // buttons keep their earlier values.
                        if (GlobalClass.StoneClass.str_listData != null && GlobalClass.StoneClass.str_listData.Length != 0)
                        {
                            
                            // Rows on this page = min(8, records − page × 8). Example with 19
                            // records: pages 0 and 1 get 8 rows each, page 2 gets 19 − 16 = 3 rows
                            // (indices 16 to 18).
                            int _length = -1;
                            if ((GlobalClass.StoneClass.str_listData.Length - (GlobalClass.StoneClass.int_currentPage * 8)) > 8)
                            {
                                _length = 8;
                            }
                            else
                            {
                                _length = GlobalClass.StoneClass.str_listData.Length - (GlobalClass.StoneClass.int_currentPage * 8);
                            }

                            for (int i = GlobalClass.StoneClass.int_currentPage * 8; i < (GlobalClass.StoneClass.int_currentPage * 8) + _length; i++)
                            {
                                GameObject _go_arena_info = (GameObject)Object.Instantiate(StoneUI.Go_ArenaInfoItem, StoneUI.Go_ArenaInfoItem.transform.localPosition, Quaternion.identity);
                                ArenaInfoList.Add(_go_arena_info);
                                _go_arena_info.transform.parent = StoneUI.Go_Arena_ChallengePanel[2].transform;
                                // Rows step 40 units down from y 116: row 0 at 116, row 7 at -164.
                                // The index is made page-relative by subtracting page × 8.
                                _go_arena_info.transform.localPosition = new Vector3(0, 116 - 40 * (i - (GlobalClass.StoneClass.int_currentPage * 8)), 0);
                                _go_arena_info.transform.localScale = Vector3.one;

                                // Record fields used on this page: [1] arena name, [2] owner, [3]
                                // score, [4] password flag ("0" hides the lock), [5] challenger or
                                // "null", [6] challenger gesture or "-1", [7] result, [8] owner
                                // gesture, [9] time, [10] fee.
                                _go_arena_info.transform.Find("Label_ArenaName2").GetComponent<UILabel>().text = GlobalClass.StoneClass.str_listData[i][1];
                                _go_arena_info.transform.Find("Label_ArenaUser2").GetComponent<UILabel>().text = GlobalClass.StoneClass.str_listData[i][2];
                                _go_arena_info.transform.Find("Label_ArenaCount2").GetComponent<UILabel>().text = GlobalClass.StoneClass.str_listData[i][3];

                                if (GlobalClass.StoneClass.str_listData[i][4] == "0")
                                {
                                    _go_arena_info.transform.Find("Sprite_IsHavePassword").gameObject.SetActive(false);
                                }

                                // The literal text "null" marks an arena with no challenger. If
                                // [7] is also "3", the row shows the no-challenger timeout message
                                // in white; otherwise it keeps the template's text.
                                if (GlobalClass.StoneClass.str_listData[i][5] != "null")
                                {
                                    _go_arena_info.transform.Find("Label_ChallengeUser2").GetComponent<UILabel>().text = GlobalClass.StoneClass.str_listData[i][5];
                                }
                                else if (GlobalClass.StoneClass.str_listData[i][7] == "3")
                                {
                                    {
										if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
										{
                                        	_go_arena_info.transform.Find("Label_ChallengeUser2").GetComponent<UILabel>().text = "无人挑战，擂台超时";
										}
                                        else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                                        {
											_go_arena_info.transform.Find("Label_ChallengeUser2").GetComponent<UILabel>().text = "無人挑戰，擂臺超時";
										}
                                        _go_arena_info.transform.Find("Label_ChallengeUser2").GetComponent<UILabel>().color = Color.white;
                                    }
                                }

                                // Gesture sprites and the VS mark appear only once a challenger
                                // gesture exists. Codes 0, 1 and 2 select the st, jd and b
                                // sprites; suffix _01 marks the winner, and _02 with grey (0.5)
                                // tint marks the loser.
                                if (GlobalClass.StoneClass.str_listData[i][6] != "-1")
                                {
                                    UISprite _sprite_gesture_ArenaOwner = _go_arena_info.transform.Find("Sprite_Challenge1").GetComponent<UISprite>();
                                    _sprite_gesture_ArenaOwner.gameObject.SetActive(true);
                                    UISprite _sprite_gesture_Challenger = _go_arena_info.transform.Find("Sprite_Challenge2").GetComponent<UISprite>();
                                    _sprite_gesture_Challenger.gameObject.SetActive(true);

                                    _go_arena_info.transform.Find("Sprite_VS").gameObject.SetActive(true);

                                    // "1" means the challenger won: the challenger's gesture gets
                                    // the _01 sprite, and the owner's gesture from [8] gets the
                                    // grey _02 sprite.
                                    if (GlobalClass.StoneClass.str_listData[i][7] == "1")											//挑战者胜
                                    {
                                        switch (GlobalClass.StoneClass.str_listData[i][6])
                                        {
                                            case "0":
                                                _sprite_gesture_Challenger.spriteName = "st_01";
                                                break;
                                            case "1":
                                                _sprite_gesture_Challenger.spriteName = "jd_01";
                                                break;
                                            case "2":
                                                _sprite_gesture_Challenger.spriteName = "b_01";
                                                break;
                                        }

                                        switch (GlobalClass.StoneClass.str_listData[i][8])
                                        {
                                            case "0":
                                                _sprite_gesture_ArenaOwner.spriteName = "st_02";
                                                _sprite_gesture_ArenaOwner.color = new Color(0.5f, 0.5f, 0.5f);
                                                break;
                                            case "1":
                                                _sprite_gesture_ArenaOwner.spriteName = "jd_02";
                                                _sprite_gesture_ArenaOwner.color = new Color(0.5f, 0.5f, 0.5f);
                                                break;
                                            case "2":
                                                _sprite_gesture_ArenaOwner.spriteName = "b_02";
                                                _sprite_gesture_ArenaOwner.color = new Color(0.5f, 0.5f, 0.5f);
                                                break;
                                        }
                                    }
                                    else if (GlobalClass.StoneClass.str_listData[i][7] == "0")										//擂台者胜
                                    {
                                        // "0" means the owner won, so the tinting is reversed from
                                        // the branch above.
                                        switch (GlobalClass.StoneClass.str_listData[i][6])
                                        {
                                            case "0":
                                                _sprite_gesture_Challenger.spriteName = "st_02";
                                                _sprite_gesture_Challenger.color = new Color(0.5f, 0.5f, 0.5f);
                                                break;
                                            case "1":
                                                _sprite_gesture_Challenger.spriteName = "jd_02";
                                                _sprite_gesture_Challenger.color = new Color(0.5f, 0.5f, 0.5f);
                                                break;
                                            case "2":
                                                _sprite_gesture_Challenger.spriteName = "b_02";
                                                _sprite_gesture_Challenger.color = new Color(0.5f, 0.5f, 0.5f);
                                                break;
                                        }

                                        switch (GlobalClass.StoneClass.str_listData[i][8])
                                        {
                                            case "0":
                                                _sprite_gesture_ArenaOwner.spriteName = "st_01";
                                                break;
                                            case "1":
                                                _sprite_gesture_ArenaOwner.spriteName = "jd_01";
                                                break;
                                            case "2":
                                                _sprite_gesture_ArenaOwner.spriteName = "b_01";
                                                break;
                                        }
                                    }
                                    else if (GlobalClass.StoneClass.str_listData[i][7] == "2")										//平局
                                    {
                                        // On a draw both players made the same gesture, so [6]
                                        // picks one sprite for both and both are greyed.
                                        switch (GlobalClass.StoneClass.str_listData[i][6])
                                        {
                                            case "0":
                                                _sprite_gesture_ArenaOwner.spriteName = "st_02";
                                                _sprite_gesture_Challenger.spriteName = "st_02";
                                                break;
                                            case "1":
                                                _sprite_gesture_ArenaOwner.spriteName = "jd_02";
                                                _sprite_gesture_Challenger.spriteName = "jd_02";
                                                break;
                                            case "2":
                                                _sprite_gesture_ArenaOwner.spriteName = "b_02";
                                                _sprite_gesture_Challenger.spriteName = "b_02";
                                                break;
                                        }

                                        _sprite_gesture_ArenaOwner.color = new Color(0.5f, 0.5f, 0.5f);
                                        _sprite_gesture_Challenger.color = new Color(0.5f, 0.5f, 0.5f);
                                    }
                                }
                            }

                            //控制页
                            if (GlobalClass.StoneClass.str_listData != null)
                            {
                                // Total pages = ceil(records / 8), with a minimum of 1. Examples:
                                // 16 records give 2 pages, 17 give 3, and 0 would give 1.
                                GlobalClass.StoneClass.int_totalPage = 0;
                                if ((GlobalClass.StoneClass.str_listData.Length % 8) == 0)
                                {
                                    GlobalClass.StoneClass.int_totalPage = (GlobalClass.StoneClass.str_listData.Length) / 8;
                                    if (GlobalClass.StoneClass.str_listData.Length == 0)
                                    {
                                        GlobalClass.StoneClass.int_totalPage = 1;
                                    }
                                }
                                else
                                {
                                    GlobalClass.StoneClass.int_totalPage = ((GlobalClass.StoneClass.str_listData.Length) / 8) + 1;
                                }

                                StoneUI.Label_Pages.text = GlobalClass.StoneClass.int_totalPage.ToString();
                                StoneUI.Label_CurrentPage.text = (GlobalClass.StoneClass.int_currentPage + 1).ToString();
                            }

                            // The buttons come after the page labels, and ButtonColorControl comes
                            // last because it parses the label text just written.
                            CreateCurrentPageButton();

                            ButtonColorControl();
                        }
                        break;

                    case 3:
                        // Password entry for a locked arena. The stored password is cleared so the
                        // previous arena's password is not reused.
                        StoneUI.Go_Arena_ChallengePanel[3].gameObject.SetActive(true);

                        GlobalClass.StoneClass.str_loginPW = "";
                        break;

                    case 4:
                        // The gesture choice is reread from the challenge toggles. Any gesture
                        // left from the create panel stays unless one of these toggles is on.
                        OnToggle_Challenge_StoneClick(gameObject);

                        StoneUI.Go_Arena_ChallengePanel[4].gameObject.SetActive(true);

						// int_listindex must already point at a row of str_listData. Name, owner,
						// score and time ([9]) are copied from that row.
						StoneUI.Label_ArenaName4.text = GlobalClass.StoneClass.str_listData[GlobalClass.StoneClass.int_listindex][1];
						StoneUI.Label_ArenaUser4.text = GlobalClass.StoneClass.str_listData[GlobalClass.StoneClass.int_listindex][2];
						StoneUI.Label_ArenaCount4.text = GlobalClass.StoneClass.str_listData[GlobalClass.StoneClass.int_listindex][3];
						StoneUI.Label_ArenaTime4.text = GlobalClass.StoneClass.str_listData[GlobalClass.StoneClass.int_listindex][9];
                        
                        break;

                    case 5:
                        // Result of the player's own challenge, using the fields stored from reply
                        // 308 instead of the list row.
                        StoneUI.Go_Arena_ChallengePanel[5].gameObject.SetActive(true);

						StoneUI.Label_ArenaName5.text = GlobalClass.StoneClass.str_listData[GlobalClass.StoneClass.int_listindex][1];
						StoneUI.Label_ArenaCount5.text = GlobalClass.StoneClass.str_listData[GlobalClass.StoneClass.int_listindex][3];
						StoneUI.Label_ArenaTime5.text = GlobalClass.StoneClass.str_listData[GlobalClass.StoneClass.int_listindex][9];
						// The challenger side shows the local player's nickname.
						StoneUI.Label_ChallengeUser5.text = GlobalClass.UserInfo.str_UserNickname;
						StoneUI.Label_ArenaUser5.text = GlobalClass.StoneClass.str_listData[GlobalClass.StoneClass.int_listindex][2];
						
						if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
						{
							StoneUI.Label_Fee5.text = "系统收取胜方"+ GlobalClass.StoneClass.str_Fee +"点数手续费";
						}
						else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
						{
							StoneUI.Label_Fee5.text = "系統收取勝方"+ GlobalClass.StoneClass.str_Fee +"點數手續費";
						}
						
						
						StoneUI.Go_ChallengeResult5_Lost.SetActive(false);
						StoneUI.Go_ChallengeResult5_Win.SetActive(false);
						StoneUI.Go_ChallengeResult5_Draw.SetActive(false);
						StoneUI.Go_ChallengeResult5_Timeout.SetActive(false);
						
						StoneUI.Label_ChallengeResult5.gameObject.SetActive(false);
						StoneUI.Label_Fee5.gameObject.SetActive(false);
						
						// betResult "0" is a loss and shows the raw bet score. "1" is a win and
						// shows score minus fee: 1000 and 50 give 950. Both parse as int and so
						// need numeric text. "2" and "3" show only the draw or timeout sprite.
						if(GlobalClass.StoneClass.str_betResult == "0")
						{
							StoneUI.Label_Fee5.gameObject.SetActive(true);
							StoneUI.Go_ChallengeResult5_Lost.SetActive(true);
							StoneUI.Label_ChallengeResult5.gameObject.SetActive(true);
							StoneUI.Label_ChallengeResult5.text = GlobalClass.StoneClass.str_betScore ;
						}						
						else if(GlobalClass.StoneClass.str_betResult == "1")
						{
							StoneUI.Label_Fee5.gameObject.SetActive(true);
							StoneUI.Go_ChallengeResult5_Win.SetActive(true);
							StoneUI.Label_ChallengeResult5.gameObject.SetActive(true);
							StoneUI.Label_ChallengeResult5.text = (int.Parse(GlobalClass.StoneClass.str_betScore) - int.Parse(GlobalClass.StoneClass.str_Fee)).ToString(); ;
						}
						else if(GlobalClass.StoneClass.str_betResult == "2")
						{
							StoneUI.Go_ChallengeResult5_Draw.SetActive(true);
						}
						else if(GlobalClass.StoneClass.str_betResult == "3")
						{
							StoneUI.Go_ChallengeResult5_Timeout.SetActive(true);
						}
						
						
						// Gesture codes 0, 1 and 2 map to st_01, jd_01 and b_01; any other code
						// leaves the sprite unchanged.
						if(GlobalClass.StoneClass.str_ArenaGesture == "0")
						{
							StoneUI.Sprite_ArenaGesture5.spriteName = "st_01";
						}
						else if(GlobalClass.StoneClass.str_ArenaGesture == "1")
						{
							StoneUI.Sprite_ArenaGesture5.spriteName = "jd_01";
						}
						else if(GlobalClass.StoneClass.str_ArenaGesture == "2")
						{
							StoneUI.Sprite_ArenaGesture5.spriteName = "b_01";
						}
						
						if(GlobalClass.StoneClass.str_ChallengeGesture == "0")
						{
							StoneUI.Sprite_ChallengeGesture5.spriteName = "st_01";
						}
						else if(GlobalClass.StoneClass.str_ChallengeGesture == "1")
						{
							StoneUI.Sprite_ChallengeGesture5.spriteName = "jd_01";
						}
						else if(GlobalClass.StoneClass.str_ChallengeGesture == "2")
						{
							StoneUI.Sprite_ChallengeGesture5.spriteName = "b_01";
						}
						
						break;
						
					case 6:
						// Past result for a list row. This case reads everything from
						// str_listData[int_listindex]: owner gesture [8], challenger gesture [6],
						// result [7], score [3], fee [10].
						StoneUI.Go_Arena_ChallengePanel[6].gameObject.SetActive(true);
						
						int currentIndex = GlobalClass.StoneClass.int_listindex;
						
						string ownerChoice = GlobalClass.StoneClass.str_listData[currentIndex][8];
						string challengeChoice = GlobalClass.StoneClass.str_listData[currentIndex][6];
						string whowin = GlobalClass.StoneClass.str_listData[currentIndex][7];
						string betscore = GlobalClass.StoneClass.str_listData[currentIndex][3];
						string _fee = GlobalClass.StoneClass.str_listData[currentIndex][10];
						string _ratio = GlobalClass.StoneClass.str_listData[currentIndex][11];
						
						StoneUI.Label_ArenaName6.text = GlobalClass.StoneClass.str_listData[currentIndex][1];
						StoneUI.Label_ArenaCount6.text = GlobalClass.StoneClass.str_listData[currentIndex][3];
						StoneUI.Label_ArenaTime6.text = GlobalClass.StoneClass.str_listData[currentIndex][9];
						StoneUI.Label_ArenaUser6.text = GlobalClass.StoneClass.str_listData[currentIndex][2];
						StoneUI.Label_ChallengeUser6.text = GlobalClass.StoneClass.str_listData[currentIndex][5];
						
							if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
							{
								StoneUI.Label_Fee6.text = "系统收取胜方"+ GlobalClass.StoneClass.str_listData[currentIndex][10] +"点数手续费";
							}
							else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
							{
								StoneUI.Label_Fee6.text = "系統收取勝方"+ GlobalClass.StoneClass.str_listData[currentIndex][10] +"點數手續費";
							}
						
						StoneUI.Go_ChallengeResult6_Lost.SetActive(false);
						StoneUI.Go_ChallengeResult6_Win.SetActive(false);
						StoneUI.Go_ChallengeResult6_Draw.SetActive(false);
						StoneUI.Go_ChallengeResult6_Timeout.SetActive(false);
						
						StoneUI.Label_ChallengeResult6.gameObject.SetActive(false);
						StoneUI.Label_Fee6.gameObject.SetActive(false);
						
						// Same result mapping as case 5, but the win amount is row score minus row
						// fee; the fee label is shown only for a win or a loss.
						if(whowin == "0")
						{
							StoneUI.Go_ChallengeResult6_Lost.SetActive(true);
							StoneUI.Label_Fee6.gameObject.SetActive(true);
							StoneUI.Label_ChallengeResult6.gameObject.SetActive(true);
							StoneUI.Label_ChallengeResult6.text = betscore;
						}						
						else if(whowin == "1")
						{
							StoneUI.Go_ChallengeResult6_Win.SetActive(true);
							StoneUI.Label_Fee6.gameObject.SetActive(true);
							StoneUI.Label_ChallengeResult6.gameObject.SetActive(true);
							StoneUI.Label_ChallengeResult6.text = (int.Parse(betscore) - int.Parse(_fee)).ToString();
						}
						else if(whowin == "2")
						{
							StoneUI.Go_ChallengeResult6_Draw.SetActive(true);
						}
						else if(whowin == "3")
						{
							StoneUI.Go_ChallengeResult6_Timeout.SetActive(true);
						}
						
						if(ownerChoice == "0")
						{
							StoneUI.Sprite_ArenaGesture6.spriteName = "st_01";
						}
						else if(ownerChoice == "1")
						{
							StoneUI.Sprite_ArenaGesture6.spriteName = "jd_01";
						}
						else if(ownerChoice == "2")
						{
							StoneUI.Sprite_ArenaGesture6.spriteName = "b_01";
						}
						
						if(challengeChoice == "0")
						{
							StoneUI.Sprite_ChallengeGesture6.spriteName = "st_01";
						}
						else if(challengeChoice == "1")
						{
							StoneUI.Sprite_ChallengeGesture6.spriteName = "jd_01";
						}
						else if(challengeChoice == "2")
						{
							StoneUI.Sprite_ChallengeGesture6.spriteName = "b_01";
						}
						else if(challengeChoice == "null")
                        {
							StoneUI.Sprite_ChallengeGesture6.spriteName = "null";
						}


						break;
					
						
					// "My arena" list. Each '#' record from reply 310 is split on commas into
					// str_listData2, with its own field order: [0] name, [1] score, [2] owner
					// gesture, [3] challenger gesture, [4] result, [5] password flag, [7]
					// challenger or "-1", [8] time, [9] timeout flag.
					case 7:
						//销毁已生成的我的擂台信息
						for (int i = 0; i < MyArenaInfo.Count; i++) {
							Object.Destroy(MyArenaInfo[i]);
						}
						MyArenaInfo.Clear();
						
						StoneUI.Go_Arena_ChallengePanel[7].gameObject.SetActive(true);
						
						if (GlobalClass.StoneClass.str_MyArenaData != null && GlobalClass.StoneClass.str_MyArenaData.Length != 0)
						{
							GlobalClass.StoneClass.str_listData2 = new string[GlobalClass.StoneClass.str_MyArenaData.Length][];
							
							int _length = GlobalClass.StoneClass.str_MyArenaData.Length;
							for(int i=0; i<_length; i++)
							{
								GameObject _go_arena_info = (GameObject)Object.Instantiate(StoneUI.Go_MyArenaInfoItem, StoneUI.Go_MyArenaInfoItem.transform.localPosition, Quaternion.identity);
								MyArenaInfo.Add(_go_arena_info);
								// Rows are parented under Props/Grid without a position; enabling
								// the UIGrid after the loop lets the grid arrange them.
								_go_arena_info.transform.parent =  StoneUI.Go_Arena_ChallengePanel[7].transform.Find("Props/Grid");
								_go_arena_info.transform.localScale = Vector3.one;
								
								GlobalClass.StoneClass.str_listData2[i] = GlobalClass.StoneClass.str_MyArenaData[i].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
								
								//擂台名字
								_go_arena_info.transform.Find("Label_ArenaName").GetComponent<UILabel>().text = GlobalClass.StoneClass.str_listData2[i][0];
								//擂台点数
								_go_arena_info.transform.Find("Label_ArenaCount").GetComponent<UILabel>().text = GlobalClass.StoneClass.str_listData2[i][1];

								//控制UI图片
								UISprite _sprite_gesture_ArenaOwner = _go_arena_info.transform.Find("Sprite_Challenge1").GetComponent<UISprite>();
								_sprite_gesture_ArenaOwner.gameObject.SetActive(true);

								UISprite _sprite_gesture_Challenger = _go_arena_info.transform.Find("Sprite_Challenge2").GetComponent<UISprite>();
								_sprite_gesture_Challenger.gameObject.SetActive(true);

								// Result codes here are "0" owner won and "1" challenger won, the
								// reverse of the list page's [7] field. An unknown gesture code
								// hides that sprite instead of leaving the template image.
								if(GlobalClass.StoneClass.str_listData2[i][4] == "0")											//擂台者胜
								{
									switch(GlobalClass.StoneClass.str_listData2[i][2])
									{
									case "0":
										_sprite_gesture_ArenaOwner.spriteName = "st_01";
										break;
									case "1":
										_sprite_gesture_ArenaOwner.spriteName = "jd_01";
										break;
									case "2":
										_sprite_gesture_ArenaOwner.spriteName = "b_01";
										break;
									default:
										_sprite_gesture_ArenaOwner.gameObject.SetActive(false);
										break;
									}
									
									switch(GlobalClass.StoneClass.str_listData2[i][3])
									{
									case "0":
										_sprite_gesture_Challenger.spriteName = "st_02";
										_sprite_gesture_Challenger.color = new Color(0.5f, 0.5f, 0.5f);
										break;
									case "1":
										_sprite_gesture_Challenger.spriteName = "jd_02";
										_sprite_gesture_Challenger.color = new Color(0.5f, 0.5f, 0.5f);
										break;
									case "2":
										_sprite_gesture_Challenger.spriteName = "b_02";
										_sprite_gesture_Challenger.color = new Color(0.5f, 0.5f, 0.5f);
										break;
									default:
										_sprite_gesture_Challenger.gameObject.SetActive(false);
										break;
									}
								}
								else if(GlobalClass.StoneClass.str_listData2[i][4] == "1")										//挑战者胜
								{
									switch(GlobalClass.StoneClass.str_listData2[i][2])
									{
									case "0":
										_sprite_gesture_ArenaOwner.spriteName = "st_02";
										_sprite_gesture_ArenaOwner.color = new Color(0.5f, 0.5f, 0.5f);
										break;
									case "1":
										_sprite_gesture_ArenaOwner.spriteName = "jd_02";
										_sprite_gesture_ArenaOwner.color = new Color(0.5f, 0.5f, 0.5f);
										break;
									case "2":
										_sprite_gesture_ArenaOwner.spriteName = "b_02";
										_sprite_gesture_ArenaOwner.color = new Color(0.5f, 0.5f, 0.5f);
										break;
									default:
										_sprite_gesture_ArenaOwner.gameObject.SetActive(false);
										break;
									}
									
									switch(GlobalClass.StoneClass.str_listData2[i][3])
									{
									case "0":
										_sprite_gesture_Challenger.spriteName = "st_01";
										break;
									case "1":
										_sprite_gesture_Challenger.spriteName = "jd_01";
										break;
									case "2":
										_sprite_gesture_Challenger.spriteName = "b_01";
										break;
									default:
										_sprite_gesture_Challenger.gameObject.SetActive(false);
										break;
									}
								}
								else if(GlobalClass.StoneClass.str_listData2[i][4] == "2")										//平局
								{
									switch(GlobalClass.StoneClass.str_listData2[i][2])
									{
									case "0":
										_sprite_gesture_ArenaOwner.spriteName = "st_02";
										_sprite_gesture_Challenger.spriteName = "st_02";
										break;
									case "1":
										_sprite_gesture_ArenaOwner.spriteName = "jd_02";
										_sprite_gesture_Challenger.spriteName = "jd_02";
										break;
									case "2":
										_sprite_gesture_ArenaOwner.spriteName = "b_02";
										_sprite_gesture_Challenger.spriteName = "b_02";
										break;
									}
									
									_sprite_gesture_ArenaOwner.color = new Color(0.5f, 0.5f, 0.5f);
									_sprite_gesture_Challenger.color = new Color(0.5f, 0.5f, 0.5f);
								}
								else if(GlobalClass.StoneClass.str_listData2[i][4] == "3" || GlobalClass.StoneClass.str_listData2[i][4] == "-1")				//超时						
								{
									switch(GlobalClass.StoneClass.str_listData2[i][2])
									{
									case "0":
										_sprite_gesture_ArenaOwner.spriteName = "st_02";
										break;
									case "1":
										_sprite_gesture_ArenaOwner.spriteName = "jd_02";
										break;
									case "2":
										_sprite_gesture_ArenaOwner.spriteName = "b_02";
										break;
									}						
								}
								
								
								//是否有密码
								if(GlobalClass.StoneClass.str_listData2[i][5] == "0")	
								{
									_go_arena_info.transform.Find("Sprite_IsHavePassword").gameObject.SetActive(false);
								}
								
								//挑战者
								if(GlobalClass.StoneClass.str_listData2[i][7] == "-1" && GlobalClass.StoneClass.str_listData2[i][9] == "1")			//无人挑战 擂台已超时
								{
									if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
									{
										_go_arena_info.transform.Find("Label_ChallengeUser").GetComponent<UILabel>().text = "无人挑战，擂台超时";
									}
									else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
									{
										_go_arena_info.transform.Find("Label_ChallengeUser").GetComponent<UILabel>().text = "無人挑戰，擂臺超時";
									}
									
									_go_arena_info.transform.Find("Label_ChallengeUser").GetComponent<UILabel>().color = Color.white;
								}
								else if(GlobalClass.StoneClass.str_listData2[i][7] != "-1")
								{
									_go_arena_info.transform.Find("Label_ChallengeUser").GetComponent<UILabel>().text = GlobalClass.StoneClass.str_listData2[i][7];
								}
								
								//擂台时间
								_go_arena_info.transform.Find("Label_ArenaTime").GetComponent<UILabel>().text = GlobalClass.StoneClass.str_listData2[i][8];
							}
							
							StoneUI.Go_Arena_ChallengePanel[7].transform.Find("Props/Grid").GetComponent<UIGrid>().enabled = true;
						}
						break;
						
				}
			}
			// Unity checks waits once per frame, so this 0.001 s wait resumes the loop on roughly
			// the next frame.
			yield return new WaitForSeconds(0.001f);
		}
	}
				
				
	//创建当前页按钮
	void CreateCurrentPageButton()
	{		
			// Uses the same min(8, remaining) row count as case 2. On a page past the end the
			// count is zero or negative, so no buttons are made. str_listData must not be null.
			int _length = -1;
			
			if ((GlobalClass.StoneClass.str_listData.Length - (GlobalClass.StoneClass.int_currentPage * 8)) > 8)
			{
				_length = 8;
			}
			else
			{
				_length = GlobalClass.StoneClass.str_listData.Length - (GlobalClass.StoneClass.int_currentPage * 8);
			}
			
			for (int i = 0; i < _length ; i++)
			{
				int _index = GlobalClass.StoneClass.int_currentPage * 8 + i;
				// Only rows whose result field [7] is "-1" get a button. It sits two units above
				// its row (118 versus 116), and int_index holds the row's position on the page, 0
				// to 7, not the record index.
				if (GlobalClass.StoneClass.str_listData[_index][7] == "-1")
				{
					GameObject _go_btn = (GameObject)Object.Instantiate(StoneUI.Btn_Challenge.gameObject, StoneUI.Btn_Challenge.transform.localPosition, Quaternion.identity);
					_go_btn.transform.parent = StoneUI.Go_Arena_ChallengePanel[2].transform;
					_go_btn.transform.localPosition = new Vector3(StoneUI.Btn_Challenge.gameObject.transform.localPosition.x, 118 - (i) * 40, 0);
					_go_btn.transform.localScale = Vector3.one;
					_go_btn.GetComponent<Arena_ChallengeController_Phone>().int_type = 1;
					_go_btn.GetComponent<Arena_ChallengeController_Phone>().int_index = i;
					ButtonList.Add(_go_btn);
				}
			}	
	}
				



			
			#region 按钮事件


			void OnBtn_TipsSureClick(GameObject go)
			{
				// Shown for disconnect (tip "2") and forced offline (10002): sets the login edit
				// flag, reports the level as failed, then loads the login scene.
				GlobalClass.LoginClass.isclearEdit = true;
				
				PluginsSDK.FailLevel("5_Stone");
				Application.LoadLevel("1_Login");
				
				UIMgr.GetInstance().DestroyAllWindow();
			}
			
			
			//打开新建擂台面板
			void OnToggle_ArenaClick(GameObject go)
			{
				// Clears name and password and rereads the gesture, then lets MyUpdate's case 0
				// show the panel and clear the challenge list.
				StoneUI.Input_ArenaName.value = string.Empty;
				StoneUI.Input_Arena_ArenaPassword.value = string.Empty;
				OnToggle_Arena_StoneClick(gameObject);
				
				GlobalClass.StoneClass.int_panelID = 0;
				GlobalClass.StoneClass.ischangePanel = true;
			}

			//打开挑战列表
			void OnToggle_ChallengeClick(GameObject go)
			{
				// Opening the challenge tab always refetches the list from page one instead of
				// showing cached rows.
				OnBtn_RefreshListClick(gameObject);
			}

			//打开我的擂台
			void OnToggle_MyArenaClick(GameObject go)
			{
				//关闭所有面板
				for (int i = 0; i < StoneUI.Go_Arena_ChallengePanel.Length; i++)
				{
					// The panel is shown at once; its rows from any earlier visit stay until reply
					// 310 triggers case 7.
					StoneUI.Go_Arena_ChallengePanel[i].gameObject.SetActive(false);
				}
				StoneUI.Go_Arena_ChallengePanel[7].gameObject.SetActive(true);

				//发送我的擂台列表请求
				JsonEvent.SendJsonMsg((int)JsonTable.MyArena);
			}

			void OnBtn_CloseStoneClick(GameObject go)
			{
				// Cancels timers registered under this name, then asks the server to close; reply
				// 302 loads the hall scene if a SwitchShow object is active.
				TimerMgr.Instance.CancelAll("BtnArenaSureEnabled");
				JsonEvent.SendJsonMsg((int)JsonTable.OpenOrCloseHall);
			}

			
			//获得手势选项
			void OnToggle_Arena_PaperClick(GameObject go)
			{
				// All three arena toggles call the same reader, which checks toggle states rather
				// than which toggle was clicked.
				getsture_ArenaChoice();
			}
			void OnToggle_Arena_ScissorClick(GameObject go)
			{
				getsture_ArenaChoice();
			}
			void OnToggle_Arena_StoneClick(GameObject go)
			{
				getsture_ArenaChoice();
			}
			



			//额度按键
			void OnBtn_CountClick(GameObject _go)
			{
				// Matches by object name. Example: input 1000 and str_BetCount[1] = "5000" give
				// 6000, then ChangeInputCount clamps it.
				for(int i=0; i<3; i++)
				{
					if(_go.name == StoneUI.Btn_Count[i].name)
					{
						int _inputvalue = int.Parse(StoneUI.Input_Count.value);
						
						_inputvalue = _inputvalue + int.Parse(GlobalClass.HallClass.str_BetCount[i]);
						
						debug.Log("!!!!!!!!!!___" + _inputvalue + "___" + _go.name );
						
						StoneUI.Input_Count.value = _inputvalue.ToString();
						
						ChangeInputCount();
					}
				}
			}
			
			//额度限制在0到500000及身上点数之间
			public void ChangeInputCount()
			{
				debug.Log(StoneUI.Input_Count.value);
				debug.Log(string.IsNullOrEmpty(StoneUI.Input_Count.value));
				// Empty or negative input becomes "0". If the player holds 500000 or more, the bet
				// is capped at 500000; otherwise it is capped at the player's score. Examples:
				// score 800000 and input 600000 give 500000; score 30000 and input 45000 give
				// 30000.
				if(string.IsNullOrEmpty(StoneUI.Input_Count.value) || int.Parse(StoneUI.Input_Count.value) < 0)
				{
					StoneUI.Input_Count.value = "0";
				}
				
				if(int.Parse(GlobalClass.UserInfo.str_Hall_totalScore) >= 500000)
				{
					if(int.Parse(StoneUI.Input_Count.value) > 500000)
					{
						StoneUI.Input_Count.value = "500000";
					}
				}
				else if(int.Parse(StoneUI.Input_Count.value) > int.Parse(GlobalClass.UserInfo.str_Hall_totalScore))
				{
					StoneUI.Input_Count.value = GlobalClass.UserInfo.str_Hall_totalScore;
				}
			}
			
			
			
			//确认开新擂台
			void OnBtn_ArenaSureClick(GameObject go)
			{	
				// Checks run in order. No gesture shows tip "5"; a non-empty password under four
				// characters shows tip "20"; an empty password is accepted.
				if(GlobalClass.StoneClass.int_GestureChoice == -1)
				{
					stoneClass.isshowTip = true;
					stoneClass.str_errorCause = "5";
					return;
				}
				
				if(StoneUI.Input_Arena_ArenaPassword.value != string.Empty)
				{
					if(StoneUI.Input_Arena_ArenaPassword.value.Length < 4)
					{
						stoneClass.isshowTip = true;
						stoneClass.str_errorCause = "20";
						return;
					}
				}
				
				///防止注入脚本
				StoneUI.Input_ArenaName.value = StoneUI.Input_ArenaName.value.Replace(',','，');
				StoneUI.Input_Arena_ArenaPassword.value = StoneUI.Input_Arena_ArenaPassword.value.Replace(',','，');
				
				string[] _contentID = new string[4];
				string[] _content = new string[4];
				
				_contentID[0] = "ArenaName";
				_contentID[1] = "GestureChoice";
				_contentID[2] = "ArenaScore";
				_contentID[3] = "ArenaPassword";
				
				_content[0] = StoneUI.Input_ArenaName.value;
				_content[1] = GlobalClass.StoneClass.int_GestureChoice.ToString();
				_content[2] = StoneUI.Input_Count.value;
				_content[3] = StoneUI.Input_Arena_ArenaPassword.value;
				
				// Sends four key/value pairs with matching indexes; the server answers with 306.
				JsonEvent.getInstance().SendJsonMsg(_contentID, _content, (int)JsonTable.Stone_ToArena);


		       // Disables the confirm button and re-enables it 0.5 s later through TimerMgr, so
		       // rapid clicks cannot send repeated create requests.
		       BtnArenaSureEnabled(false);


		       TimerMgr.Instance.AddTimer(0.5f, delegate()
		       {
		           BtnArenaSureEnabled(true);
		       }, null);
		    }

		    void BtnArenaSureEnabled(bool enabled) {
		        StoneUI.Btn_ArenaSure.GetComponent<UIButton>().isEnabled = enabled;
		    }
			
			//取消新建擂台
			void OnBtn_CancelArenaClick(GameObject go)
			{
				// Switches the tab toggle to the challenge tab and refreshes the list.
				StoneUI.Toggle_Challenge.value = true;
				
				OnToggle_ChallengeClick(gameObject);
			}

			//确定我的擂台
			void OnBtn_MyArenaClick(GameObject go)
			{
				// Selects the "my arena" tab and runs its handler, which requests the player's
				// arena list.
				StoneUI.Toggle_MyArena.value = true;
				
				OnToggle_MyArenaClick(gameObject);
			}

			
			
			
			//开始挑战
			void OnBtn_ChallengeClick(GameObject go)
			{		
			}
			
			void OnBtn_EndPageClick(GameObject go)
			{
				// Recomputes total pages as ceil(records / 8), minimum 1, then jumps to the last
				// page. Example: 17 records give 3 pages, so int_currentPage becomes 2 and the
				// label shows "3".
				GlobalClass.StoneClass.int_totalPage = 0;
				if((GlobalClass.StoneClass.str_listData.Length % 8)==0)
				{
					GlobalClass.StoneClass.int_totalPage = (GlobalClass.StoneClass.str_listData.Length) / 8;
					if(GlobalClass.StoneClass.str_listData.Length == 0)
					{
						GlobalClass.StoneClass.int_totalPage = 1;
					}
				}
				else
				{
					GlobalClass.StoneClass.int_totalPage = ((GlobalClass.StoneClass.str_listData.Length) / 8) + 1;
				}
				
				GlobalClass.StoneClass.int_currentPage = GlobalClass.StoneClass.int_totalPage - 1;
				
				//销毁已生成的按钮
				for (int i = 0; i < ButtonList.Count; i++)
				{
					// Only the buttons are destroyed here; the row clones are cleared when case 2
					// rebuilds the page.
					Object.Destroy(ButtonList[i]);
				}
				ButtonList.Clear();		
				
				GlobalClass.StoneClass.int_panelID = 2;
				GlobalClass.StoneClass.ischangePanel = true;
				
				StoneUI.Label_Pages.text = GlobalClass.StoneClass.int_totalPage.ToString();
				StoneUI.Label_CurrentPage.text = (GlobalClass.StoneClass.int_currentPage + 1).ToString();
				
				// Disables Last and Next on the last page; ButtonColorControl below repeats this
				// check and also sets First and Previous.
				if(StoneUI.Label_Pages.text == StoneUI.Label_CurrentPage.text)
				{
					StoneUI.Btn_EndPage.GetComponent<UIButton>().isEnabled = false;
					StoneUI.Btn_PageDown.GetComponent<UIButton>().isEnabled = false;
				}
				else if(StoneUI.Label_Pages.text != StoneUI.Label_CurrentPage.text)
				{
					StoneUI.Btn_EndPage.GetComponent<UIButton>().isEnabled = true;
					StoneUI.Btn_PageDown.GetComponent<UIButton>().isEnabled = true;
				}
				
				ButtonColorControl();
			}
			//第一页
			void OnBtn_FirstPageClick(GameObject go)
			{
				// Reuses the stored int_totalPage without recomputing it.
				GlobalClass.StoneClass.int_currentPage = 0;
				
				//销毁已生成的按钮
				for (int i = 0; i < ButtonList.Count; i++)
				{
					Object.Destroy(ButtonList[i]);
				}
				ButtonList.Clear();
				
				GlobalClass.StoneClass.int_panelID = 2;
				GlobalClass.StoneClass.ischangePanel = true;
				
				StoneUI.Label_Pages.text = GlobalClass.StoneClass.int_totalPage.ToString();
				StoneUI.Label_CurrentPage.text = (GlobalClass.StoneClass.int_currentPage + 1).ToString();
				
				ButtonColorControl();
			}

			//下一页
			void OnBtn_PageDownClick(GameObject go)
			{
				GlobalClass.StoneClass.int_totalPage = 0;
				if((GlobalClass.StoneClass.str_listData.Length % 8)==0)
				{
					GlobalClass.StoneClass.int_totalPage = (GlobalClass.StoneClass.str_listData.Length) / 8;
					if(GlobalClass.StoneClass.str_listData.Length == 0)
					{
						GlobalClass.StoneClass.int_totalPage = 1;
					}
				}
				else
				{
					GlobalClass.StoneClass.int_totalPage = ((GlobalClass.StoneClass.str_listData.Length) / 8) + 1;
				}

				// Moves forward only while a later page exists; on the last page it just refreshes
				// the labels and buttons.
				if(GlobalClass.StoneClass.int_currentPage < GlobalClass.StoneClass.int_totalPage - 1)
				{
					GlobalClass.StoneClass.int_currentPage++;
					
					//销毁已生成的按钮
					for (int i = 0; i < ButtonList.Count; i++)
					{
						Object.Destroy(ButtonList[i]);
					}
					ButtonList.Clear();		
					
					GlobalClass.StoneClass.int_panelID = 2;
					GlobalClass.StoneClass.ischangePanel = true;
				}
				
				StoneUI.Label_Pages.text = GlobalClass.StoneClass.int_totalPage.ToString();
				StoneUI.Label_CurrentPage.text = (GlobalClass.StoneClass.int_currentPage + 1).ToString();
				
				ButtonColorControl();
			}
			//上一页
			void OnBtn_PageUpeClick(GameObject go)
			{
				// Moves back only from page 1 or later; on the first page nothing changes but the
				// button states.
				if(GlobalClass.StoneClass.int_currentPage > 0)
				{
					GlobalClass.StoneClass.int_currentPage--;
					
					//销毁已生成的按钮
					for (int i = 0; i < ButtonList.Count; i++)
					{
						Object.Destroy(ButtonList[i]);
					}
					ButtonList.Clear();		
					
					GlobalClass.StoneClass.int_panelID = 2;
					GlobalClass.StoneClass.ischangePanel = true;
					
					StoneUI.Label_Pages.text = GlobalClass.StoneClass.int_totalPage.ToString();
					StoneUI.Label_CurrentPage.text = (GlobalClass.StoneClass.int_currentPage + 1).ToString();
				}
				
				
				ButtonColorControl();
			}

			//刷新
			void OnBtn_RefreshListClick(GameObject go)
			{
				// Resets to page 0 and shows only panel 2. The old rows stay until reply 309 with
				// records makes case 2 rebuild them.
				GlobalClass.StoneClass.int_currentPage = 0;
				
				//关闭所有面板
				for(int i=0; i<StoneUI.Go_Arena_ChallengePanel.Length; i++)
				{
					StoneUI.Go_Arena_ChallengePanel[i].gameObject.SetActive(false);
				}
				StoneUI.Go_Arena_ChallengePanel[2].gameObject.SetActive(true);
				
				StartCoroutine("ToggleChallengeButton");
			}
		
			IEnumerator ToggleChallengeButton() {
				// The refresh button and challenge tab are disabled for 0.5 s around the list
				// request, limiting repeated requests. Starting this again during the wait runs a
				// second copy.
				StoneUI.Btn_RefreshList.GetComponent<UIButton>().isEnabled = false;
				StoneUI.Toggle_Challenge.GetComponent<UIButton>().isEnabled = false;
				JsonEvent.SendJsonMsg((int)JsonTable.Stone_ChallengeList);
				yield return new WaitForSeconds(0.5f);
				StoneUI.Btn_RefreshList.GetComponent<UIButton>().isEnabled = true;
                StoneUI.Toggle_Challenge.GetComponent<UIButton>().isEnabled = true;
			}
			
			void ButtonColorControl()
			{
				// Works from the label text. Example: "1" of "1" disables all four buttons, and
				// "2" of "3" enables all four.
				if(int.Parse(StoneUI.Label_CurrentPage.text) == 1)
				{
					StoneUI.Btn_PageUp.GetComponent<UIButton>().isEnabled = false;
					StoneUI.Btn_FirstPage.GetComponent<UIButton>().isEnabled = false;
				}
				else
				{
					StoneUI.Btn_PageUp.GetComponent<UIButton>().isEnabled = true;
					StoneUI.Btn_FirstPage.GetComponent<UIButton>().isEnabled = true;
				}
				
				if(int.Parse(StoneUI.Label_CurrentPage.text) == int.Parse(StoneUI.Label_Pages.text))
				{
					StoneUI.Btn_PageDown.GetComponent<UIButton>().isEnabled = false;
					StoneUI.Btn_EndPage.GetComponent<UIButton>().isEnabled = false;
				}
				else
				{
					StoneUI.Btn_PageDown.GetComponent<UIButton>().isEnabled = true;
					StoneUI.Btn_EndPage.GetComponent<UIButton>().isEnabled = true;
				}
			}

			//取消验证密码
			void OnBtn_Cancel_ArenaPasswordClick(GameObject go)
			{
                // Cancelling the password returns to a freshly fetched challenge list.
                OnToggle_ChallengeClick(gameObject);
			}

			//确认验证的密码
			void OnBtn_Sure_ArenaPasswordClick(GameObject go)
			{
				
				// The typed password is kept in str_loginPW so OnBtn_ChallengeSureClick can send
				// it again. Reply 307 either shows the wrong-password tip or opens panel 4.
				GlobalClass.StoneClass.str_loginPW = StoneUI.Input_Challenge_ArenaPassword.value;
				
				JsonEvent.getInstance().SendJsonMsg("LoginID", "LoginPW", GlobalClass.StoneClass.str_loginID, GlobalClass.StoneClass.str_loginPW, (int)JsonTable.Stone_ChallengeTheArena);
				
			}

			//取消挑战界面
			void OnBtn_CancelChallengeClick(GameObject go)
			{
				// Returns to the list page without a new request; case 2 rebuilds the current page
				// from cached data.
				GlobalClass.StoneClass.int_panelID = 2;
				GlobalClass.StoneClass.ischangePanel = true;
			}

			//挑战界面确认按钮
			void OnBtn_ChallengeSureClick(GameObject go)
			{
				string[] _contentID = new string[3];
				string[] _content = new string[3];
				
				_contentID[0] = "LoginID";
				_contentID[1] = "LoginPW";
				_contentID[2] = "GestureChoice";
				
				_content[0] = GlobalClass.StoneClass.str_loginID;
				_content[1] = GlobalClass.StoneClass.str_loginPW;
				_content[2] = GlobalClass.StoneClass.int_GestureChoice.ToString();
			
				// Sends the stored ID, password and gesture; reply 308 brings the result or an
				// error code.
				JsonEvent.getInstance().SendJsonMsg(_contentID, _content, (int)JsonTable.Stone_ChallengeStart);
			}
			
			
			
			//获取挑战手势
			void OnToggle_Challenge_PaperClick(GameObject go)
			{
				getsture_ChallengeChoice();
			}
			void OnToggle_Challenge_ScissorClick(GameObject go)
			{
				getsture_ChallengeChoice();
			}
			void OnToggle_Challenge_StoneClick(GameObject go)
			{
				getsture_ChallengeChoice();
			}

			
			void getsture_ChallengeChoice()
			{
				// The first selected toggle wins, in the order stone 0, scissor 1, paper 2. If
				// none is on, int_GestureChoice keeps its old value, which the create and
				// challenge flows share.
				if(StoneUI.Toggle_Challenge_Stone.GetComponent<UIToggle>().value)
				{
					GlobalClass.StoneClass.int_GestureChoice = 0;
				}
				else if(StoneUI.Toggle_Challenge_Scissor.GetComponent<UIToggle>().value)
				{
					GlobalClass.StoneClass.int_GestureChoice = 1;
				}
				else if(StoneUI.Toggle_Challenge_Paper.GetComponent<UIToggle>().value)
				{
					GlobalClass.StoneClass.int_GestureChoice = 2;
				}
			}
			
			void getsture_ArenaChoice()
			{
				// Same mapping as the challenge reader, but for the create-arena toggles.
				if(StoneUI.Toggle_Arena_Stone.GetComponent<UIToggle>().value)
				{
					GlobalClass.StoneClass.int_GestureChoice = 0;
				}
				else if(StoneUI.Toggle_Arena_Scissor.GetComponent<UIToggle>().value)
				{
					GlobalClass.StoneClass.int_GestureChoice = 1;
				}
				else if(StoneUI.Toggle_Arena_Paper.GetComponent<UIToggle>().value)
				{
					GlobalClass.StoneClass.int_GestureChoice = 2;
				}
			}

			//返回挑战界面
			void OnBtn_Back5Click(GameObject go)
			{   
				// The label is set to page 1 first so the paging buttons match before the list
				// reloads.
				StoneUI.Label_CurrentPage.text = "1";
				ButtonColorControl();
				
				OnToggle_ChallengeClick(gameObject);
			}

			//返回我的擂台
			void OnBtn_Back6Click(GameObject go)
			{
				// Case 2 sees panel 2 already active, so it skips hiding the other panels and only
				// rebuilds the current page.
				StoneUI.Go_Arena_ChallengePanel[6].SetActive(false);
				StoneUI.Go_Arena_ChallengePanel[2].SetActive(true);
				
				GlobalClass.StoneClass.int_panelID = 2;
				GlobalClass.StoneClass.ischangePanel = true;


			}
			#endregion

			#region 客户端密码检测
			
			//只能输入数字、字母、符号的密码
			//@param _password 密码
			public void RegexPassword(string _password)
			{
				// Later checks overwrite earlier ones. "abc" gives weak (red), "abc123" medium
				// (yellow), "abc123!" strong (green), and empty gives the prompt in white. Only
				// symbols, such as "!!!!", matches none and leaves the label as it was.
				Regex _regexUpper = new Regex("(?=.*[0-9])",RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace);						//数字
				Regex _regexLower = new Regex("(?=.*[a-zA-Z])",RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace);						//字母
				// Matches where one or more printable ASCII characters are followed by a character
				// that is not a letter or digit, so a symbol at the very start counts only if
				// another symbol follows it: "a!" matches, "!a" does not.
				Regex _regexNumOrLet = new Regex(@"(?=([\x21-\x7e]+)[^a-zA-Z0-9])",RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace);	//除数字字母以外的字符												
				
				//判断密码强度
				if(_regexUpper.IsMatch(_password) || _regexLower.IsMatch(_password))
				{
					if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
					{
						StoneUI.Label_PasswordTips.text = "密码强度：弱";
					}
					else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
					{
						StoneUI.Label_PasswordTips.text = "密碼強度：弱";
					}
					StoneUI.Label_PasswordTips.color = new Color(1f, 0f, 0f);
				}
				if(_regexUpper.IsMatch(_password) && _regexLower.IsMatch(_password))
				{
					if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
					{
						StoneUI.Label_PasswordTips.text = "密码强度：中";
					}
					else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
					{
						StoneUI.Label_PasswordTips.text = "密碼強度：中";
					}
					StoneUI.Label_PasswordTips.color = new Color(1f, 1f, 0f);
				}

				if(_regexUpper.IsMatch(_password) && _regexLower.IsMatch(_password) && _regexNumOrLet.IsMatch(_password))
				{
					if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
					{
						StoneUI.Label_PasswordTips.text = "密码强度：强";
					}
					else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
					{
						StoneUI.Label_PasswordTips.text = "密碼強度：強";
					}
					StoneUI.Label_PasswordTips.color = new Color(0f, 1f, 0f);
				}
				if(_password == null || _password == string.Empty || _password == "")
				{
					if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
					{
						StoneUI.Label_PasswordTips.text = "需加密请填写密码";
					}
					else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
					{
						StoneUI.Label_PasswordTips.text = "需加密請填寫密碼";
					}
					StoneUI.Label_PasswordTips.color = new Color(1f, 1f, 1f);
				}
				
			}
			
			#endregion
			
			
			//发送网络连接状态检查
			public void TestConnection()
			{
				// Raises tip "2". The timer is reset so the message gets its full 3 s, and ShowTip
				// also shows the confirm button that leads to login.
				stoneClass.isshowTip = true;
				stoneClass.str_errorCause = "2";
		        stoneClass.f_publicTime = 0;
			}
			

			public void OnExtensionResponse(SocketClass.MessageStruct dataObj)
			{
				// MainID 1020 carries JSON and returns early. Other replies are '%'-separated,
				// with their payload starting at strRet[2]; replies without '%' go to the else
				// branch. RemoveEmptyEntries collapses repeated '%', which shifts later indexes.
				string str_json = ComClass.ByteToString(dataObj.Data); 

                if (dataObj.MainID == 1020){

                    LitJson.JsonData dataForJson = LitJson.JsonMapper.ToObject(str_json);
                    string ret = dataForJson["ret"].ToString();

                    debug.Log("1020: "+ret);
                    // Only ret "1" acts: it closes windows and passes title, content and the
                    // action parsed as int to the Lua ShowFangChenMiPanel.
                    if (ret == "1")
                    {
                        UIMgr.GetInstance().DestroyAllWindow();
                        string action = dataForJson["action"].ToString();
                        string title = dataForJson["info"]["title"].ToString();
                        string content = dataForJson["info"]["content"].ToString();

                        Util.CallMethod("Panel_Hall_Ctrl", "ShowFangChenMiPanel", title, content, int.Parse(action));
                    }
                    return;
                }


                if (str_json.Contains("%"))
                {
                    string[] strRet = str_json.Split(new char[] { '%' }, System.StringSplitOptions.RemoveEmptyEntries);

                    switch (dataObj.MainID.ToString())
                    {
                        // 302: loads the hall only when an object named SwitchShow is found
                        // active; otherwise it only logs.
                        case "302":
                            GameObject SwitchShow = GameObject.Find("SwitchShow");
                            if (SwitchShow != null && SwitchShow.activeSelf) {
                                PluginsSDK.FinishLevel("Stone_Phone");
                                Application.LoadLevel("2_Hall");
                            }
                            else {
                                debug.Log("准备进大话骰");
                            }

                            break;
                        case "306":
                            // 306: "0" passes the server's error code in [3] to ShowTip. Success
                            // opens panel 1, sets the cause to "-1" without raising a tip, and
                            // refreshes Recharge.
                            if (strRet[2] == "0")
                            {
                                stoneClass.str_errorCause = strRet[3];
                                stoneClass.isshowTip = true;
                            }
                            else
                            {
                                GlobalClass.StoneClass.int_panelID = 1;
                                GlobalClass.StoneClass.ischangePanel = true;

                                stoneClass.str_errorCause = "-1";
                                JsonEvent.SendJsonMsg((int)JsonTable.Recharge);
                            }
                            break;
                        case "307":
                            // 307: "0" starts the 1.5 s wrong-password tip with a fresh timer; "1"
                            // opens the challenge panel 4.
                            if (strRet[2] == "0")
                            {
                                stoneClass.f_publicTime = 0;
                                stoneClass.isLoginArenaWrong = true;
                            }
                            else if (strRet[2] == "1")
                            {
                                debug.Log("登录擂台成功");
                                GlobalClass.StoneClass.int_panelID = 4;
                                GlobalClass.StoneClass.ischangePanel = true;
                            }
                            break;
                        case "308":
                            // 308 fields: [2] result, [3] owner gesture, [4] challenger gesture,
                            // [5] score, [6] fee. Results 4, 6, 7, 8, 9 and 10 are errors mapped
                            // to tips 7, 8, 9, 14, 15 and 12; for example "8" shows the level tip
                            // "14" for 3 s.
                            GlobalClass.StoneClass.str_betResult = strRet[2];
                            GlobalClass.StoneClass.str_ArenaGesture = strRet[3];
                            GlobalClass.StoneClass.str_ChallengeGesture = strRet[4];
                            GlobalClass.StoneClass.str_betScore = strRet[5];
                            GlobalClass.StoneClass.str_Fee = strRet[6];

                            switch (GlobalClass.StoneClass.str_betResult)
                            {
                                case "4":
                                    stoneClass.str_errorCause = "7";
                                    stoneClass.f_publicTime = 0;
                                    stoneClass.isshowTip = true;
                                    break;
                                case "6":
                                    stoneClass.str_errorCause = "8";
                                    stoneClass.f_publicTime = 0;
                                    stoneClass.isshowTip = true;
                                    break;
                                case "7":
                                    stoneClass.str_errorCause = "9";
                                    stoneClass.f_publicTime = 0;
                                    stoneClass.isshowTip = true;
                                    break;
                                case "8":
                                    stoneClass.str_errorCause = "14";
                                    stoneClass.f_publicTime = 0;
                                    stoneClass.isshowTip = true;
                                    break;
                                case "9":
                                    stoneClass.str_errorCause = "15";
                                    stoneClass.f_publicTime = 0;
                                    stoneClass.isshowTip = true;
                                    break;
                                case "10":
                                    stoneClass.str_errorCause = "12";
                                    stoneClass.f_publicTime = 0;
                                    stoneClass.isshowTip = true;
                                    break;
                            }

                            // The result panel opens only when no tip is pending. The check runs
                            // after the switch, so a tip still showing from earlier also stops
                            // panel 5 from opening.
                            if (!stoneClass.isshowTip)
                            {
                                debug.Log("进入挑战结果界面 ");
                                GlobalClass.StoneClass.int_panelID = 5;
                                GlobalClass.StoneClass.ischangePanel = true;

                                JsonEvent.SendJsonMsg((int)JsonTable.Recharge);
                            }
                            break;
                        case "309":
                            GlobalClass.StoneClass.int_currentPage = 0;
                            // 309: records start at [2]; five parts give three records. With no
                            // records the list panel is not rebuilt.
                            GlobalClass.StoneClass.str_listData = new string[strRet.Length - 2][];
                            if (GlobalClass.StoneClass.str_listData.Length != 0)
                            {
                                for (int i = 0; i < GlobalClass.StoneClass.str_listData.Length; i++)
                                {
                                    GlobalClass.StoneClass.str_listData[i] = strRet[i + 2].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                                }
                                stoneClass.isshowArenaList = true;
                            }

                            break;
                        case "310":
                            if (strRet.Length > 2)
                            {
                                // 310: the payload in [2] is '#'-separated records, parsed into
                                // fields later by case 7. A reply with no payload leaves the panel
                                // as it is.
                                GlobalClass.StoneClass.str_MyArenaData = strRet[2].Split(new char[] { '#' }, System.StringSplitOptions.RemoveEmptyEntries);

                                GlobalClass.StoneClass.int_panelID = 7;
                                GlobalClass.StoneClass.ischangePanel = true;
                            }
                            break;

                        case "113":
                            // 113: the score is parsed as an int and later passed to the Lua club
                            // panel.
                            GlobalClass.StoneClass.int_currentTotalScore = int.Parse(strRet[2]);
                            stoneClass.issetCurrentTotalScore = true;
                            break;

                        case "154": //添加跑马灯

                            // 154: the text in [3] is queued, while colour [4], type [5] and VIP
                            // flag [6] overwrite single fields that apply to whichever text is
                            // handled next.
                            stoneClass.str_LoudSpeaker = strRet[3];
                            LoudSpeakerList_StrStone.Add(strRet[3]);
                            stoneClass.str_LoudSpeaker_Color = strRet[4];
                            stoneClass.str_LoudSpeaker_type = strRet[5];
							
							stoneClass.str_LoudSpeaker_VIPorNO = strRet[6];
							

                            break;

                    }
                }else{
                    switch (dataObj.MainID.ToString())
                    {
                        case "10002": //强制下线
                            // Forced offline: the raw reply text is shown with the confirm button,
                            // and the saved login keys are deleted and written to disk with
                            // PlayerPrefs.Save.
                            TipsUI.TipsPanel.SetActive(true);
                            TipsUI.Label_Tips.text = str_json;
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
			
			
			#region 显示提示函数
			/// <summary>
			/// Tip poller that restarts itself each frame. While isshowTip is set it shows the tip
			/// panel, picks text by str_errorCause for the two Chinese language types, and adds
			/// deltaTime to f_publicTime until that code's timeout. The wrong-password tip from 307
			/// uses the same timer.
			/// </summary>
			IEnumerator ShowTip(){
				yield return null;
				
				if(stoneClass.isshowTip)
				{
					TipsUI.TipsPanel.SetActive(true);
					TipsUI.Btn_TipsSure.SetActive(false);
					if(stoneClass.str_errorCause == "0")
						{
							if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
							{
								TipsUI.Label_Tips.text = "擂台名不能为空";
							}
							else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
							{
								TipsUI.Label_Tips.text = "擂臺名不能為空";
							}
						}
						else if(stoneClass.str_errorCause == "1")
						{
							if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
							{
								TipsUI.Label_Tips.text = "擂 台 名 已 存 在";
							}
							else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
							{
								TipsUI.Label_Tips.text = "擂 臺 名 已 存 在";
							}
						}
						else if(stoneClass.str_errorCause == "2")
						{
                            // Disconnect is the one tip that moves the panel to the depth UIMgr
                            // returns and shows a confirm button that leads back to login.
                            TipsUI.TipsPanel.GetComponent<UIPanel>().depth = UIMgr.GetInstance().UpDateCurrentLayerNum();
							TipsUI.Btn_TipsSure.SetActive(true);
							if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
							{
								TipsUI.Label_Tips.text = "您已断线，请重新登录";
							}
							else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
							{
								TipsUI.Label_Tips.text = "您已斷線，請重新登錄";
							}
						}
						else if(stoneClass.str_errorCause == "3")
						{
							if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
							{
								TipsUI.Label_Tips.text = "擂台点数不够最低标准";
							}
							else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
							{
								TipsUI.Label_Tips.text = "擂臺點數不夠最低標準";
							}
						}
						else if(stoneClass.str_errorCause == "4")
						{
							if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
							{
								TipsUI.Label_Tips.text = "密码超过有限长度";
							}
							else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
							{
								TipsUI.Label_Tips.text = "密碼超過有限長度";
							}
						}
						else if(stoneClass.str_errorCause == "20")
						{
							if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
							{
								TipsUI.Label_Tips.text = "密码不能少于4位";
							}
							else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
							{
								TipsUI.Label_Tips.text = "密碼不能少於4位";
							}
						}
						else if(stoneClass.str_errorCause == "5")
						{
							if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
							{
								TipsUI.Label_Tips.text = " 请 选 择 手 势 ";
							}
							else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
							{
								TipsUI.Label_Tips.text = " 請 選 擇 手 勢 ";
							}
						}
						else if(stoneClass.str_errorCause == "6")
						{
							if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
							{
								TipsUI.Label_Tips.text = "两次输入的密码不同";
							}
							else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
							{
								TipsUI.Label_Tips.text = "兩次輸入的密碼不同";
							}
						}
						else if(stoneClass.str_errorCause == "7")
						{
							if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
							{
								TipsUI.Label_Tips.text = "  擂 台 已 过 期  ";
							}
							else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
							{
								TipsUI.Label_Tips.text = "  擂 臺 已 過 期  ";
							}
						}
						else if(stoneClass.str_errorCause == "8")
						{
							if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
							{
								TipsUI.Label_Tips.text = "无法挑战，挑战前后身上点数不得低于[FFFF00]"+ GlobalClass.HallClass.str_Hall_IntLevel[3] +"[-]点";
							}
							else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
							{
								TipsUI.Label_Tips.text = "無法挑戰，挑戰前後身上點數不得低於[FFFF00]"+ GlobalClass.HallClass.str_Hall_IntLevel[3] +"[-]點";
							}
						}
						else if(stoneClass.str_errorCause == "9")
						{
							if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
							{
								TipsUI.Label_Tips.text = "不能挑战自己的擂台";
							}
							else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
							{
								TipsUI.Label_Tips.text = "不能挑戰自己的擂臺";
							}
						}
						else if(stoneClass.str_errorCause == "10")
						{
							if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
							{
								TipsUI.Label_Tips.text = "擂台名含有特殊字符";
							}
							else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
							{
								TipsUI.Label_Tips.text = "擂臺名含有特殊字符";
							}
						}
						else if(stoneClass.str_errorCause == "11")
						{
							if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
							{
								TipsUI.Label_Tips.text = "等级需达到[FFFF00]"+ GlobalClass.HallClass.str_Hall_IntLevel[0] +"级[-]才能摆擂台,\n\r或者成为VIP突破等级限制!";
							}
							else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
							{
								TipsUI.Label_Tips.text = "等級需達到[FFFF00]"+ GlobalClass.HallClass.str_Hall_IntLevel[0] +"級[-]才能擺擂臺,\n\r或者成為VIP突破等級限制!";
							}
						}
						else if(stoneClass.str_errorCause == "12")
						{
							if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
							{
								TipsUI.Label_Tips.text = "身上点数必须保留\n\r[FFFF00]"+ GlobalClass.HallClass.str_Hall_IntLevel[3] +"[-]点数";
							}
							else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
							{
								TipsUI.Label_Tips.text = "身上點數必須保留\n\r[FFFF00]"+ GlobalClass.HallClass.str_Hall_IntLevel[3] +"[-]點數";
							}
						}
						else if(stoneClass.str_errorCause == "13")
						{
							if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
							{
								TipsUI.Label_Tips.text = "非VIP用户不能\n\r摆有密码的擂台";
							}
							else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
							{
								TipsUI.Label_Tips.text = "非VIP用戶不能\n\r擺有密碼的擂臺";
							}
						}
						else if(stoneClass.str_errorCause == "14")
						{
							if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
							{
								TipsUI.Label_Tips.text = "等级需达到[FFFF00]"+ GlobalClass.HallClass.str_Hall_IntLevel[0] +"级[-]才能挑战擂台,\n\r或者成为VIP突破等级限制!";
							}
							else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
							{
								TipsUI.Label_Tips.text = "等級需達到[FFFF00]"+ GlobalClass.HallClass.str_Hall_IntLevel[0] +"級[-]才能挑戰擂臺,\n\r或者成為VIP突破等級限制!";
							}
						}
						else if(stoneClass.str_errorCause == "15")
						{
							if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
							{
								TipsUI.Label_Tips.text = "非VIP用户不能\n\r挑战有密码的擂台";
							}
							else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
							{
								TipsUI.Label_Tips.text = "非VIP用戶不能\n\r挑戰有密碼的擂臺";
							}
						}
						else if(stoneClass.str_errorCause == "1001")
						{
							// "1001" hides the panel while the flag stays set until the 2 s
							// timeout below clears it.
							TipsUI.TipsPanel.SetActive(false);
						}
						else
						{
							if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
							{
								TipsUI.Label_Tips.text = "未知错误！";
							}
							else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
							{
								TipsUI.Label_Tips.text = "未知錯誤！";
							}
						}
					
					stoneClass.f_publicTime += Time.deltaTime;
					
					// Codes in this list hide the panel after 2 s (about 80 frames at 40 fps). The
					// level and password-rule codes 11, 13, 14 and 15 wait 3 s.
					if(stoneClass.str_errorCause == "0" || stoneClass.str_errorCause == "1" || stoneClass.str_errorCause == "3" || stoneClass.str_errorCause == "4" || stoneClass.str_errorCause == "20"
						|| stoneClass.str_errorCause == "5" || stoneClass.str_errorCause == "6" || stoneClass.str_errorCause == "7" || stoneClass.str_errorCause == "8" || stoneClass.str_errorCause == "9"
						|| stoneClass.str_errorCause == "10" || stoneClass.str_errorCause == "12" || stoneClass.str_errorCause=="1001")
					{
						if(stoneClass.f_publicTime > 2)
						{
							TipsUI.TipsPanel.SetActive(false);
							stoneClass.isshowTip = false;
							stoneClass.f_publicTime = 0;
						}
					}
					else if(stoneClass.str_errorCause == "11" || stoneClass.str_errorCause == "13" || stoneClass.str_errorCause == "14" || stoneClass.str_errorCause == "15")
					{
						if(stoneClass.f_publicTime > 3)
						{
							TipsUI.TipsPanel.SetActive(false);
							stoneClass.isshowTip = false;
							stoneClass.f_publicTime = 0;
						}
					}
					else if(stoneClass.str_errorCause == "2")
					{
						// For "2" and unlisted codes, the panel stays visible after 3 s; only the
						// flag and timer reset, so a disconnect keeps its confirm button on
						// screen.
						if(stoneClass.f_publicTime > 3)
						{
							stoneClass.isshowTip = false;
							stoneClass.f_publicTime = 0;
							StopCoroutine("ShowTip");
						}
					}
					else
					{
						if(stoneClass.f_publicTime > 3)
						{
							stoneClass.isshowTip = false;
							stoneClass.f_publicTime = 0;
							StopCoroutine("ShowTip");
						}
						
					}
				}
				
				if(stoneClass.isLoginArenaWrong)
				{
					TipsUI.TipsPanel.SetActive(true);
					TipsUI.Btn_TipsSure.SetActive(false);
					
					if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
					{
						TipsUI.Label_Tips.text = "密码错误！";
					}
					else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
					{
						TipsUI.Label_Tips.text = "密碼錯誤！";
					}
					
					stoneClass.f_publicTime += Time.deltaTime;
					// Shown 1.5 s; it shares f_publicTime with the tips above, so both advance it
					// while both are active.
					if(stoneClass.f_publicTime > 1.5)
					{
						TipsUI.TipsPanel.SetActive(false);
						stoneClass.isshowTip = false;
						stoneClass.f_publicTime = 0;
						stoneClass.isLoginArenaWrong = false;
					}

				}	
				

				// Starts the next run by name, which is how the poll repeats every frame.
				StartCoroutine("ShowTip");
			}
			#endregion
			

            void OnDestroy() {
                // Without this, the event manager would keep the destroyed controller registered
                // for ExitGameByFangchenmi.
                EventMgr.Instance.RemoveListener(this, "ExitGameByFangchenmi");
            }

            public virtual bool HandleEvent(string eventName, object eventData1 = null, object eventData2 = null, object eventData3 = null) {
                // Handles the event like the close button, sending the close request. The method
                // returns false in every case.
                if (eventName == "ExitGameByFangchenmi") {
                    OnBtn_CloseStoneClick(null);
                    return false;
                }
                return false;
            }
		}
