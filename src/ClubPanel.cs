/*
 * Runs a club screen. Awake caches every widget into the static ClubUI holder and wires the click
 * handlers. Button handlers then send numbered JSON requests through JsonEvent, and
 * OnExtensionResponse routes each numbered reply to a handler that updates GlobalClass.ClubClass
 * and redraws the panels. The member tab works from three lists in turn: _clubdataInfoList as the
 * server sent it, quaryClubDataInfoList after search filters and column sorts, and pages of 100
 * rows drawn after a short timer; applicants live in _joinClubdataList. What each row and button
 * allows depends on flags read from Json_PositionDefine for MyPosition, so a ClubMsg reply must
 * have filled those before anything is drawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using Client.UIScript;
using System.Text.RegularExpressions;

/// <summary>
/// Keep a single instance in the scene: Awake overwrites the static clubPanel and the static ClubUI
/// fields, so a second copy would take over both.
/// </summary>
public class ClubPanel : MonoBehaviour {
	
	/// <summary>
	/// Static widget holder shared by every instance and reachable from other classes; Awake sets
	/// its ClubPanel root and UIFindDeepChild fills the rest, so it holds nothing usable before
	/// this component has woken.
	/// </summary>
	public static UIElement_Phone.ClubElement  ClubUI= new UIElement_Phone.ClubElement ();
	/// <summary>
	/// Set to whichever instance ran Awake last, giving other components a direct handle to this
	/// panel.
	/// </summary>
	public static ClubPanel clubPanel;
	/// <summary>
	/// Full member list, cleared and rebuilt by UpdateMemberInfo on each club-info reply; searches
	/// read from it without reordering it, while the two dole replies edit the current user's entry
	/// in place.
	/// </summary>
	public List<ClubDataInfo> _clubdataInfoList = new List<ClubDataInfo>();
	/// <summary>
	/// Applicants from the latest applicant-list reply; the header sort handlers replace it with a
	/// reordered copy and RefreshApplicantionClub redraws from it.
	/// </summary>
	public List<ClubDataInfo> _joinClubdataList = new List<ClubDataInfo> ();
	/// <summary>
	/// Members array of the last successful club-info reply, stored as received.
	/// </summary>
	LitJson.JsonData _memberJsonData;

	/// <summary>
	/// One direction flag per member column: true means the next header click sorts ascending, and
	/// each click flips it. SearchMember resets all six to true, then sets bPostsAscending to false
	/// in every branch, so the first Posts click after a search sorts descending.
	/// </summary>
	bool bIDAscending = true;
	bool bNickNameAscending = true;
	bool bPostsAscending = true;
	bool bInCoinAscending = true;
	bool bOutCoinAscending = true;
	bool bLastOnTimeAscending = true;
	
	/// <summary>
	/// The same flip-on-click flags for the applicant columns; nothing resets them, so a column's
	/// direction carries over between applicant-list loads.
	/// </summary>
	bool bApplicatinIDAscending = true;
	bool bApplicatinNickNameAscending = true;
	bool bApplicatinTimeAscending = true;

	/// <summary>
	/// Guards the one-time filling of the position filter popup, so reopening the search box does
	/// not add the position names a second time.
	/// </summary>
	bool isFirstLoadMemberSearch = true; //关于职业选择
	/// <summary>
	/// False for 0.2 seconds while OnBtn_ClearSearchMemberClick resets the search fields;
	/// SearchMember returns at once while it is false.
	/// </summary>
	bool bCanRefresh = true;

	/// <summary>
	/// True until the first Next press in the guide; decides whether that press advances the guide
	/// or closes it.
	/// </summary>
	bool isGuideOne = true;
	
	/// <summary>
	/// The root must be stored before UIFindDeepChild, because every lookup starts from
	/// ClubUI.ClubPanel. Listeners can be attached only after the lookups have filled the fields.
	/// </summary>
	void Awake()
	{
		clubPanel = this;
		ClubUI.ClubPanel = gameObject;
		UIFindDeepChild ();
		AddUIEventListener ();
	}
	
	/// <summary>
	/// Looks up each widget by name under its parent. Parents are found first because later lookups
	/// start from them; for example, Btn_ClubDole is searched under ButtonItem. Names with a slash,
	/// such as "Label/Lb_MyClubName", give a path below the parent. Each result is used straight
	/// away through .gameObject or as a component, so a renamed or moved prefab child fails at the
	/// matching line during Awake.
	/// </summary>
	public void  UIFindDeepChild ()
	{
		ClubUI.ClubChoicePanel = GameUtility.UItool.FindDeepChild (ClubUI.ClubPanel, "ClubChoicePanel").gameObject;
		ClubUI.CreatClubPanel = GameUtility.UItool.FindDeepChild (ClubUI.ClubPanel, "CreatClubPanel").gameObject;
		ClubUI.SearchClubPanel = GameUtility.UItool.FindDeepChild (ClubUI.ClubPanel, "SearchClubPanel").gameObject;
		ClubUI.ClubInfoPanel = GameUtility.UItool.FindDeepChild (ClubUI.ClubPanel, "ClubInfoPanel").gameObject;
		ClubUI.ClubUpgradePanel = GameUtility.UItool.FindDeepChild (ClubUI.ClubPanel, "ClubUpgradePanel").gameObject;
		ClubUI.ClubTaskPanel = GameUtility.UItool.FindDeepChild (ClubUI.ClubPanel, "ClubTaskPanel").gameObject;
		ClubUI.SignOutClubPanel = GameUtility.UItool.FindDeepChild (ClubUI.ClubPanel, "SignOutClubPanel").gameObject;
		ClubUI.PostionSettingPanel = GameUtility.UItool.FindDeepChild (ClubUI.ClubPanel, "PostionSettingPanel").gameObject;
		ClubUI.ClubBulletinPanel = GameUtility.UItool.FindDeepChild (ClubUI.ClubPanel, "ClubBulletinPanel").gameObject;
		ClubUI.ClubHelpPanel = GameUtility.UItool.FindDeepChild (ClubUI.ClubPanel, "ClubHelpPanel").gameObject;
		
		ClubUI.Btn_CloseClubChoice = GameUtility.UItool.FindDeepChild (ClubUI.ClubChoicePanel, "Btn_CloseClubChoice").gameObject;
		ClubUI.Btn_CreatClub = GameUtility.UItool.FindDeepChild (ClubUI.ClubChoicePanel, "Btn_CreatClub").gameObject;
		ClubUI.Btn_SearchClub = GameUtility.UItool.FindDeepChild (ClubUI.ClubChoicePanel, "Btn_SearchClub").gameObject;
		
		ClubUI.Btn_CloseCreatClub = GameUtility.UItool.FindDeepChild (ClubUI.CreatClubPanel, "Btn_CloseCreatClub").gameObject;
		ClubUI.Btn_CloseCreatClub2 = GameUtility.UItool.FindDeepChild (ClubUI.CreatClubPanel, "Btn_CloseCreatClub2").gameObject;
		ClubUI.Btn_CreatMyClub = GameUtility.UItool.FindDeepChild (ClubUI.CreatClubPanel, "Btn_CreatMyClub").gameObject;
		ClubUI.Lb_CreatClubCost = GameUtility.UItool.FindDeepChild <UILabel>(ClubUI.CreatClubPanel, "Lb_CreatClubCost");
		ClubUI.Lb_CreatClubLevel = GameUtility.UItool.FindDeepChild <UILabel>(ClubUI.CreatClubPanel, "Lb_CreatClubLevel");
		ClubUI.Input_ClubName = GameUtility.UItool.FindDeepChild <UIInput>(ClubUI.CreatClubPanel, "Input_ClubName");
		
		ClubUI.Btn_CloseSearchClub = GameUtility.UItool.FindDeepChild (ClubUI.SearchClubPanel, "Btn_CloseSearchClub").gameObject;
		ClubUI.Btn_CloseSearchClub2 = GameUtility.UItool.FindDeepChild (ClubUI.SearchClubPanel, "Btn_CloseSearchClub2").gameObject;
		ClubUI.Btn_JoinClub = GameUtility.UItool.FindDeepChild (ClubUI.SearchClubPanel, "Btn_JoinClub").gameObject;
		ClubUI.Btn_Search = GameUtility.UItool.FindDeepChild (ClubUI.SearchClubPanel, "Btn_Search").gameObject;
		ClubUI.Lb_ClubName = GameUtility.UItool.FindDeepChild <UILabel>(ClubUI.SearchClubPanel, "Lb_ClubName");
		ClubUI.Input_ClubID = GameUtility.UItool.FindDeepChild <UIInput>(ClubUI.SearchClubPanel, "Input_ClubID");
	
		ClubUI.Btn_Upgrade = GameUtility.UItool.FindDeepChild (ClubUI.ClubInfoPanel, "Btn_Upgrade").gameObject;
		ClubUI.Btn_ClubHelp = GameUtility.UItool.FindDeepChild (ClubUI.ClubInfoPanel, "Btn_ClubHelp").gameObject;
		ClubUI.Btn_CloseClubInfo = GameUtility.UItool.FindDeepChild (ClubUI.ClubInfoPanel, "Btn_CloseClubInfo").gameObject;
		ClubUI.Btn_ClubBulletin = GameUtility.UItool.FindDeepChild (ClubUI.ClubInfoPanel, "Btn_ClubBulletin").gameObject;
		
		ClubUI.ButtonItem = GameUtility.UItool.FindDeepChild (ClubUI.ClubInfoPanel, "ButtonItem").gameObject;
		ClubUI.Btn_ClubDole = GameUtility.UItool.FindDeepChild (ClubUI.ButtonItem, "Btn_ClubDole").gameObject;
		ClubUI.Btn_ClubTask = GameUtility.UItool.FindDeepChild (ClubUI.ButtonItem, "Btn_ClubTask").gameObject;
		ClubUI.Btn_ClubSignOut = GameUtility.UItool.FindDeepChild (ClubUI.ButtonItem, "Btn_ClubSignOut").gameObject;
		
		ClubUI.Tg_ClubInfo = GameUtility.UItool.FindDeepChild<UIToggle> (ClubUI.ClubInfoPanel, "Tg_ClubInfo");
		ClubUI.Tg_ClubMember = GameUtility.UItool.FindDeepChild<UIToggle> (ClubUI.ClubInfoPanel, "Tg_ClubMember");
		ClubUI.Tg_ApplicantionInfo = GameUtility.UItool.FindDeepChild<UIToggle> (ClubUI.ClubInfoPanel, "Tg_ApplicantionInfo");
		// Go_ApplyNum is the pending-applicant badge. It sits under the applicant toggle, so it is
		// located through Tg_ApplicantionInfo rather than through the info panel.
		ClubUI.Go_ApplyNum = GameUtility.UItool.FindDeepChild (ClubUI.Tg_ApplicantionInfo.gameObject, "Go_ApplyNum").gameObject;
		
		ClubUI.Lb_MyClubName = GameUtility.UItool.FindDeepChild <UILabel>(ClubUI.ClubInfoPanel, "Label/Lb_MyClubName");
		ClubUI.Lb_MyClubID = GameUtility.UItool.FindDeepChild <UILabel>(ClubUI.ClubInfoPanel, "Label/Lb_MyClubID");
		ClubUI.Lb_MyClubMemberCount = GameUtility.UItool.FindDeepChild <UILabel>(ClubUI.ClubInfoPanel, "Label/Lb_MyClubMemberCount");
		ClubUI.Lb_MyClubLevel = GameUtility.UItool.FindDeepChild <UILabel>(ClubUI.ClubInfoPanel, "Label/Lb_MyClubLevel");
		
		ClubUI.Go_Bulletin = GameUtility.UItool.FindDeepChild (ClubUI.ClubInfoPanel, "Go_Bulletin").gameObject;
		ClubUI.Lb_ClubBulletin = GameUtility.UItool.FindDeepChild <UILabel>(ClubUI.Go_Bulletin, "Lb_ClubBulletin");
		
		ClubUI.MyClubPanel = GameUtility.UItool.FindDeepChild (ClubUI.ClubInfoPanel, "MyClubPanel").gameObject;
		// Member rows are cloned into this Grid object, which PacakOnePageData empties and
		// WaitPageData refills for each page.
		ClubUI.MyClubPanelGrid = GameUtility.UItool.FindDeepChild (ClubUI.MyClubPanel, "MyClubPanelGrid/Grid").gameObject;
		// ClubMemberInfo is the template row that PacakOneClubDataItem clones. ClubJoinInfo below
		// plays the same role for applicant rows.
		ClubUI.ClubMemberInfo = GameUtility.UItool.FindDeepChild (ClubUI.ClubInfoPanel, "ClubMemberInfo").gameObject;
		
		ClubUI.Go_ClubListInfo = GameUtility.UItool.FindDeepChild (ClubUI.ClubInfoPanel, "Go_ClubListInfo").gameObject;
		ClubUI.Go_ClubJoinMsg = GameUtility.UItool.FindDeepChild (ClubUI.ClubInfoPanel, "Go_ClubJoinMsg").gameObject;
		// ClubJoinPanel holds the Grid child, not the scroll view. The scroll view is its parent,
		// which the next line reaches through transform.parent.
		ClubUI.ClubJoinPanel = GameUtility.UItool.FindDeepChild (ClubUI.ClubInfoPanel, "ClubJoinPanel/Grid").gameObject;
		ClubUI.ClubJoinPanel.transform.parent.GetComponent<UIScrollView> ().restrictWithinPanel = true;
		ClubUI.ClubJoinInfo = GameUtility.UItool.FindDeepChild (ClubUI.ClubInfoPanel, "ClubJoinInfo").gameObject;
		
		ClubUI.Go_JurisdictionControl = GameUtility.UItool.FindDeepChild (ClubUI.ClubInfoPanel, "Go_JurisdictionControl").gameObject;
		ClubUI.UIP_JurisdictionControl = GameUtility.UItool.FindDeepChild <UIPopupList>(ClubUI.Go_JurisdictionControl, "UIP_JurisdictionControl");
		
		ClubUI.Go_ClubJoinAll = GameUtility.UItool.FindDeepChild (ClubUI.ClubInfoPanel, "Go_ClubJoinAll").gameObject;
		ClubUI.Btn_NoAll = GameUtility.UItool.FindDeepChild (ClubUI.Go_ClubJoinAll, "Btn_NoAll").gameObject;
		ClubUI.Btn_YesAll = GameUtility.UItool.FindDeepChild (ClubUI.Go_ClubJoinAll, "Btn_YesAll").gameObject;
		ClubUI.Tg_JoinAll = GameUtility.UItool.FindDeepChild<UIToggle> (ClubUI.Go_ClubJoinAll, "Tg_JoinAll");
		
		ClubUI.Go_SearchMember = GameUtility.UItool.FindDeepChild (ClubUI.ClubInfoPanel, "Go_SearchMember").gameObject;
		ClubUI.Btn_OpenSearchMember = GameUtility.UItool.FindDeepChild (ClubUI.Go_SearchMember, "Btn_OpenSearchMember").gameObject;
		
		ClubUI.Go_MemberSearch = GameUtility.UItool.FindDeepChild (ClubUI.Go_SearchMember, "Go_MemberSearch").gameObject;
		ClubUI.Btn_CloseMemberSearch = GameUtility.UItool.FindDeepChild (ClubUI.Go_MemberSearch, "Btn_CloseMemberSearch").gameObject;
		ClubUI.Input_ID_Search = GameUtility.UItool.FindDeepChild <UIInput>(ClubUI.Go_MemberSearch, "Input_ID_Search");
		ClubUI.Input_NickName_Search = GameUtility.UItool.FindDeepChild <UIInput>(ClubUI.Go_MemberSearch, "Input_NickName_Search");
		ClubUI.Btn_ClearSearchMember = GameUtility.UItool.FindDeepChild (ClubUI.Go_MemberSearch, "Btn_ClearSearchMember").gameObject;
		ClubUI.Btn_SearchMember = GameUtility.UItool.FindDeepChild (ClubUI.Go_MemberSearch, "Btn_SearchMember").gameObject;
		// Position filter popup. Its value '不限' is the no-filter choice that SearchMember tests
		// against, and its other items are the position names added by
		// OnBtn_OpenSearchMemberClick.
		ClubUI.UIP_SearchMemberControl = GameUtility.UItool.FindDeepChild <UIPopupList>(ClubUI.Go_MemberSearch, "GameObject/UIP_SearchMemberControl");

		ClubUI.Page = GameUtility.UItool.FindDeepChild (ClubUI.ClubInfoPanel, "Page").gameObject;
		ClubUI.Btn_FirstPage = GameUtility.UItool.FindDeepChild (ClubUI.Page, "Btn_FirstPage").gameObject;
		ClubUI.Btn_EndPage = GameUtility.UItool.FindDeepChild (ClubUI.Page, "Btn_EndPage").gameObject;
		ClubUI.Btn_PageUp = GameUtility.UItool.FindDeepChild (ClubUI.Page, "Btn_PageUp").gameObject;
		ClubUI.Btn_PageDown = GameUtility.UItool.FindDeepChild (ClubUI.Page, "Btn_PageDown").gameObject;
		// SetPage writes the 1-based current page into Label_CurrentPage and the page total into
		// Label_Pages.
		ClubUI.Label_CurrentPage = GameUtility.UItool.FindDeepChild (ClubUI.Page, "Label_CurrentPage").GetComponent<UILabel>();
		ClubUI.Label_Pages = GameUtility.UItool.FindDeepChild (ClubUI.Page, "Label_Pages").GetComponent<UILabel>();

		ClubUI.Go_Guide = GameUtility.UItool.FindDeepChild (ClubUI.ClubInfoPanel, "Go_Guide").gameObject;
		ClubUI.GuideOne = GameUtility.UItool.FindDeepChild (ClubUI.Go_Guide, "GuideOne").gameObject;
		ClubUI.GuideTwo = GameUtility.UItool.FindDeepChild (ClubUI.Go_Guide, "GuideTwo").gameObject;
		ClubUI.Lb_GuideTips = GameUtility.UItool.FindDeepChild <UILabel>(ClubUI.Go_Guide, "Lb_GuideTips");
		ClubUI.Btn_NextGuide = GameUtility.UItool.FindDeepChild (ClubUI.Go_Guide, "Btn_NextGuide").gameObject;

		
		ClubUI.Btn_CloseClubUpgrade = GameUtility.UItool.FindDeepChild (ClubUI.ClubUpgradePanel, "Btn_CloseClubUpgrade").gameObject;
		ClubUI.Btn_UpgradeClub = GameUtility.UItool.FindDeepChild (ClubUI.ClubUpgradePanel, "Btn_UpgradeClub").gameObject;
		ClubUI.Lb_NextLevel = GameUtility.UItool.FindDeepChild <UILabel>(ClubUI.ClubUpgradePanel, "Lb_NextLevel");
		ClubUI.Lb_ClubNum = GameUtility.UItool.FindDeepChild <UILabel>(ClubUI.ClubUpgradePanel, "Lb_ClubNum");
		ClubUI.Lb_UpgradeCost = GameUtility.UItool.FindDeepChild <UILabel>(ClubUI.ClubUpgradePanel, "Lb_UpgradeCost");
		ClubUI.Lb_MyScore = GameUtility.UItool.FindDeepChild <UILabel>(ClubUI.ClubUpgradePanel, "Lb_MyScore");
		ClubUI.UpgradeClubPanel = GameUtility.UItool.FindDeepChild (ClubUI.ClubUpgradePanel, "UpgradeClubPanel/Grid").gameObject;
		ClubUI.Go_UpgradeInfo = GameUtility.UItool.FindDeepChild (ClubUI.ClubUpgradePanel, "Go_UpgradeInfo").gameObject;
		
		ClubUI.Btn_CloseClubTask = GameUtility.UItool.FindDeepChild (ClubUI.ClubTaskPanel, "Btn_CloseClubTask").gameObject;
		ClubUI.Btn_CloseClubTask2 = GameUtility.UItool.FindDeepChild (ClubUI.ClubTaskPanel, "Btn_CloseClubTask2").gameObject;
		
		ClubUI.Btn_CloseSignOut = GameUtility.UItool.FindDeepChild (ClubUI.SignOutClubPanel, "Btn_CloseSignOut").gameObject;
		ClubUI.Btn_CloseSignOut2 = GameUtility.UItool.FindDeepChild (ClubUI.SignOutClubPanel, "Btn_CloseSignOut2").gameObject;
		ClubUI.Btn_SignOutClub = GameUtility.UItool.FindDeepChild (ClubUI.SignOutClubPanel, "Btn_SignOutClub").gameObject;

		
		ClubUI.Btn_ClosePostionSetting = GameUtility.UItool.FindDeepChild (ClubUI.PostionSettingPanel, "Btn_ClosePostionSetting").gameObject;
		ClubUI.Btn_PostionSetting = GameUtility.UItool.FindDeepChild (ClubUI.PostionSettingPanel, "Btn_PostionSetting").gameObject;
		ClubUI.Btn_MemberSignOut = GameUtility.UItool.FindDeepChild (ClubUI.PostionSettingPanel, "Btn_MemberSignOut").gameObject;
		ClubUI.PostionSettingInfo = GameUtility.UItool.FindDeepChild (ClubUI.PostionSettingPanel, "PostionSettingInfo").gameObject;
		ClubUI.PostionPanel = GameUtility.UItool.FindDeepChild (ClubUI.PostionSettingPanel, "PostionPanel/Grid").gameObject;
		ClubUI.MemberSignOutTipsPanel = GameUtility.UItool.FindDeepChild (ClubUI.PostionSettingPanel, "MemberSignOutTipsPanel").gameObject;
		ClubUI.Btn_MemberSignOutTips = GameUtility.UItool.FindDeepChild (ClubUI.MemberSignOutTipsPanel, "Btn_MemberSignOutTips").gameObject;
		ClubUI.Btn_ClosMemberSignOutTips = GameUtility.UItool.FindDeepChild (ClubUI.MemberSignOutTipsPanel, "Btn_ClosMemberSignOutTips").gameObject;
		
		ClubUI.Btn_UpdateClubBulletin = GameUtility.UItool.FindDeepChild (ClubUI.ClubBulletinPanel, "Btn_UpdateClubBulletin").gameObject;
		ClubUI.Btn_CloseClubBulletin = GameUtility.UItool.FindDeepChild (ClubUI.ClubBulletinPanel, "Btn_CloseClubBulletin").gameObject;
		ClubUI.Btn_ClearClubBulletin = GameUtility.UItool.FindDeepChild (ClubUI.ClubBulletinPanel, "Btn_ClearClubBulletin").gameObject;
		ClubUI.Input_ClubBulletin = GameUtility.UItool.FindDeepChild <UIInput>(ClubUI.ClubBulletinPanel, "Input_ClubBulletin");
		
		ClubUI.Btn_CloseClubHelp = GameUtility.UItool.FindDeepChild (ClubUI.ClubHelpPanel, "Btn_CloseClubHelp").gameObject;

		// initUI needs Input_ClubBulletin, so it runs only after all the lookups.
		initUI();
	}

	/// <summary>
	/// Applies the InputClubBulletin validation mode to the bulletin editor, so text typed there is
	/// checked by that mode of UIInput.Validation.
	/// </summary>
	void initUI()
	{
		ClubUI.Input_ClubBulletin.validation = UIInput.Validation.InputClubBulletin;
	}
	
	/// <summary>
	/// Start runs after every Awake, so the lookups are already done. It hides the root and every
	/// sub-panel, and the screen stays closed until a club-info reply or a handler turns parts of
	/// it on. The guide overlay is hidden too; ClubMsg shows it only while the isFinishGuide
	/// preference is not "true".
	/// </summary>
	void Start()
	{
		ClubUI.ClubPanel.SetActive (false);
		ClubUI.ClubChoicePanel.SetActive (false);
		ClubUI.CreatClubPanel.SetActive (false);
		ClubUI.SearchClubPanel.SetActive (false);
		ClubUI.ClubInfoPanel.SetActive (false);
		ClubUI.ClubUpgradePanel.SetActive (false);
		ClubUI.ClubTaskPanel.SetActive (false);
		ClubUI.SignOutClubPanel.SetActive (false);
		ClubUI.PostionSettingPanel.SetActive (false);
		ClubUI.ClubBulletinPanel.SetActive (false);
		ClubUI.ClubHelpPanel.SetActive (false);
		ClubUI.Go_Guide.SetActive(false);
	}
	
	
	/// <summary>
	/// Assigning onClick, rather than adding to it, replaces any earlier handler on the same
	/// object, so calling this twice still binds each button once. Close buttons come in pairs,
	/// such as Btn_CloseCreatClub and Btn_CloseCreatClub2, that share one handler.
	/// </summary>
	public void AddUIEventListener ()
	{
		UIEventListener.Get (ClubUI.Btn_CloseClubChoice).onClick = OnBtn_CloseClubChoiceClick;
		UIEventListener.Get (ClubUI.Btn_CreatClub).onClick = OnBtn_CreatClubClick;
		UIEventListener.Get (ClubUI.Btn_SearchClub).onClick = OnBtn_SearchClubClick;
		
		UIEventListener.Get (ClubUI.Btn_CloseCreatClub).onClick = OnBtn_CloseCreatClubClick;
		UIEventListener.Get (ClubUI.Btn_CloseCreatClub2).onClick = OnBtn_CloseCreatClubClick;
		UIEventListener.Get (ClubUI.Btn_CreatMyClub).onClick = OnBtn_CreatMyClubClick;
		
		UIEventListener.Get (ClubUI.Btn_CloseSearchClub).onClick = OnBtn_CloseSearchClubClick;
		UIEventListener.Get (ClubUI.Btn_CloseSearchClub2).onClick = OnBtn_CloseSearchClubClick;
		UIEventListener.Get (ClubUI.Btn_JoinClub).onClick = OnBtn_JoinClubClick;
		UIEventListener.Get (ClubUI.Btn_Search).onClick = OnBtn_SearchClick;
		
		UIEventListener.Get (ClubUI.Btn_Upgrade).onClick = OnBtn_UpgradeClick;
		UIEventListener.Get (ClubUI.Btn_ClubHelp).onClick = OnBtn_ClubHelpClick;
		UIEventListener.Get (ClubUI.Btn_CloseClubInfo).onClick = OnBtn_CloseClubInfoClick;
		UIEventListener.Get (ClubUI.Btn_ClubBulletin).onClick = OnBtn_ClubBulletinClick;
		UIEventListener.Get (ClubUI.Btn_ClubDole).onClick = OnBtn_ClubDoleClick;
		UIEventListener.Get (ClubUI.Btn_ClubTask).onClick = OnBtn_ClubTaskClick;
		UIEventListener.Get (ClubUI.Btn_ClubSignOut).onClick = OnBtn_ClubSignOutClick;
		UIEventListener.Get (ClubUI.Tg_ClubInfo.gameObject).onClick = OnTg_ClubInfoClick;
		UIEventListener.Get (ClubUI.Tg_ClubMember.gameObject).onClick = OnTg_ClubMemberClick;
		UIEventListener.Get (ClubUI.Tg_ApplicantionInfo.gameObject).onClick = OnTg_ApplicantionInfoClick;
		UIEventListener.Get (ClubUI.Btn_NoAll).onClick = OnBtn_NoAllClick;
		UIEventListener.Get (ClubUI.Btn_YesAll).onClick = OnBtn_YesAllClick;
		UIEventListener.Get (ClubUI.Tg_JoinAll.gameObject).onClick = OnTg_JoinAllClick;

		UIEventListener.Get (ClubUI.Btn_OpenSearchMember).onClick = OnBtn_OpenSearchMemberClick;
		UIEventListener.Get (ClubUI.Btn_CloseMemberSearch).onClick = OnBtn_CloseMemberSearchClick;
		UIEventListener.Get (ClubUI.Btn_ClearSearchMember).onClick = OnBtn_ClearSearchMemberClick;
		UIEventListener.Get (ClubUI.Btn_SearchMember).onClick = OnBtn_SearchMemberClick;

		UIEventListener.Get (ClubUI.Btn_NextGuide).onClick = OnBtn_NextGuideClick;
 
		//翻页相关
		UIEventListener.Get (ClubUI.Btn_FirstPage).onClick = OnBtn_FirstPageClick;
		UIEventListener.Get (ClubUI.Btn_EndPage).onClick = OnBtn_EndPageClick;
		UIEventListener.Get (ClubUI.Btn_PageUp).onClick = OnBtn_PageUpClick;
		UIEventListener.Get (ClubUI.Btn_PageDown).onClick = OnBtn_PageDownClick;
		
		UIEventListener.Get (ClubUI.Btn_CloseClubUpgrade).onClick = OnBtn_CloseClubUpgradeClick;
		UIEventListener.Get (ClubUI.Btn_UpgradeClub).onClick = OnBtn_UpgradeClubClick;
		
		UIEventListener.Get (ClubUI.Btn_CloseClubTask).onClick = OnBtn_CloseClubTaskClick;
		UIEventListener.Get (ClubUI.Btn_CloseClubTask2).onClick = OnBtn_CloseClubTaskClick;
		
		UIEventListener.Get (ClubUI.Btn_CloseSignOut).onClick = OnBtn_CloseSignOutClick;
		UIEventListener.Get (ClubUI.Btn_CloseSignOut2).onClick = OnBtn_CloseSignOutClick;
		UIEventListener.Get (ClubUI.Btn_SignOutClub).onClick = OnBtn_SignOutClubClick;
		
		UIEventListener.Get (ClubUI.Btn_ClosePostionSetting).onClick = OnBtn_ClosePostionSettingClick;
		UIEventListener.Get (ClubUI.Btn_PostionSetting).onClick = OnBtn_PostionSettingClick;
		UIEventListener.Get (ClubUI.Btn_MemberSignOut).onClick = OnBtn_MemberSignOutClick;
		UIEventListener.Get (ClubUI.Btn_MemberSignOutTips).onClick = OnBtn_MemberSignOutTipsClick;
		UIEventListener.Get (ClubUI.Btn_ClosMemberSignOutTips).onClick = OnBtn_ClosMemberSignOutTipsClick;
		
		UIEventListener.Get (ClubUI.Btn_UpdateClubBulletin).onClick = OnBtn_UpdateClubBulletinClick;
		UIEventListener.Get (ClubUI.Btn_CloseClubBulletin).onClick = OnBtn_CloseClubBulletinClick;
		UIEventListener.Get (ClubUI.Btn_ClearClubBulletin).onClick = OnBtn_ClearClubBulletinClick;
		
		UIEventListener.Get (ClubUI.Btn_CloseClubHelp).onClick = OnBtn_CloseClubHelpClick;
		
		// Column headers are direct children of Go_ClubListInfo, and the applicant headers are
		// direct children of Go_ClubJoinMsg. A missing child makes FindChild return null, and the
		// .gameObject access then throws during Awake.
		UIEventListener.Get (ClubUI.Go_ClubListInfo.transform.FindChild ("Btn_MemberID").gameObject).onClick = OnBtn_Msg1019_IDClick;
		UIEventListener.Get (ClubUI.Go_ClubListInfo.transform.FindChild ("Btn_MemberNickName").gameObject).onClick = OnBtn_Msg1019_NickNameClick;
		UIEventListener.Get (ClubUI.Go_ClubListInfo.transform.FindChild ("Btn_Posts").gameObject).onClick = OnBtn_Msg1019_PostsClick;
		UIEventListener.Get (ClubUI.Go_ClubListInfo.transform.FindChild ("Btn_InCoin").gameObject).onClick = OnBtn_Msg1019_InCoinClick;
		UIEventListener.Get (ClubUI.Go_ClubListInfo.transform.FindChild ("Btn_OutCoin").gameObject).onClick = OnBtn_Msg1019_OutCoinClick;
		UIEventListener.Get (ClubUI.Go_ClubListInfo.transform.FindChild ("Btn_LastOnTime").gameObject).onClick = OnBtn_Msg1019_LastOnTimeClick;
		
		UIEventListener.Get (ClubUI.Go_ClubJoinMsg.transform.FindChild ("Btn_ApplicantID").gameObject).onClick = OnBtn_ApplicantID;
		UIEventListener.Get (ClubUI.Go_ClubJoinMsg.transform.FindChild ("Btn_ApplicantNickName").gameObject).onClick = OnBtn_ApplicantNickName;
		UIEventListener.Get (ClubUI.Go_ClubJoinMsg.transform.FindChild ("Btn_ApplicationDate").gameObject).onClick = OnBtn_ApplicantTime;
	}
	
	
	/// <summary>
	/// Sorts the current search result by member id. The flag picks the direction, and the sorted
	/// copy is drawn with bSetCurrentPage false so the page number stays; the field then takes the
	/// same order. Example: ids 30, 10, 20 with bIDAscending true draw 10, 20, 30 and leave the
	/// flag false, so the next click draws 30, 20, 10. Nothing happens until SearchMember has built
	/// a list.
	/// </summary>
	void OnBtn_Msg1019_IDClick (GameObject btn)
	{
		if (quaryClubDataInfoList == null) {
			return ;
		}
		if (bIDAscending) {
			var query = from clubdataInfo in quaryClubDataInfoList
					orderby clubdataInfo.id
					select clubdataInfo;
			// isShow is forced true because an earlier empty search may have left it false, which
			// would make PacakOnePageData skip drawing.
			isShow = true;
			InitRoomListData (query.ToList (), false);
			quaryClubDataInfoList = query.ToList ();
		} else {
			var query = from clubdataInfo in quaryClubDataInfoList
					orderby clubdataInfo.id descending
					select clubdataInfo;
			isShow = true;
			InitRoomListData (query.ToList (), false);
			quaryClubDataInfoList = query.ToList ();
		}
		bIDAscending = !bIDAscending;
	}
	
	/// <summary>
	/// Nicknames compare with the default string comparer, which is culture-sensitive, so the order
	/// follows the current culture's rules rather than raw character codes.
	/// </summary>
	void OnBtn_Msg1019_NickNameClick (GameObject btn)
	{
		if (quaryClubDataInfoList == null) {
			return ;
		}
		if (bNickNameAscending) {
			var query = from clubdataInfo in quaryClubDataInfoList
					orderby clubdataInfo.Lb_NickName
					select clubdataInfo;
			isShow = true;
			InitRoomListData (query.ToList (), false);
			quaryClubDataInfoList = query.ToList ();
		} else {
			var query = from clubdataInfo in quaryClubDataInfoList
					orderby clubdataInfo.Lb_NickName descending
					select clubdataInfo;
			isShow = true;
			InitRoomListData (query.ToList (), false);
			quaryClubDataInfoList = query.ToList ();
		}
		bNickNameAscending = !bNickNameAscending;
	}
	
	/// <summary>
	/// Posts sorts by index_Position, the numeric rank from the member record, not by the position
	/// text in Lb_Position.
	/// </summary>
	void OnBtn_Msg1019_PostsClick (GameObject btn)
	{
		if (quaryClubDataInfoList == null) {
			return ;
		}
		if (bPostsAscending) {
			var query = from clubdataInfo in quaryClubDataInfoList
					orderby clubdataInfo.index_Position
					select clubdataInfo;
			isShow = true;
			InitRoomListData (query.ToList (), false);
			quaryClubDataInfoList = query.ToList ();
		} else {
			var query = from clubdataInfo in quaryClubDataInfoList
					orderby clubdataInfo.index_Position descending
					select clubdataInfo;
			isShow = true;
			InitRoomListData (query.ToList (), false);
			quaryClubDataInfoList = query.ToList ();
		}
		bPostsAscending = !bPostsAscending;
	}
	
	/// <summary>
	/// InCoin sorts by Lb_Donated, and OutCoin below sorts by Lb_Received. Both are longs, so the
	/// order is numeric: 9 sorts before 100.
	/// </summary>
	void OnBtn_Msg1019_InCoinClick (GameObject btn)
	{
		if (quaryClubDataInfoList == null) {
			return ;
		}
		if (bInCoinAscending) {
			var query = from clubdataInfo in quaryClubDataInfoList
					orderby clubdataInfo.Lb_Donated
					select clubdataInfo;
			isShow = true;
			InitRoomListData (query.ToList (), false);
			quaryClubDataInfoList = query.ToList ();
		} else {
			var query = from clubdataInfo in quaryClubDataInfoList
					orderby clubdataInfo.Lb_Donated descending select clubdataInfo;
			isShow = true;
			InitRoomListData (query.ToList (), false);
			quaryClubDataInfoList = query.ToList ();
		}
		bInCoinAscending = !bInCoinAscending;
	}
	
	void OnBtn_Msg1019_OutCoinClick (GameObject btn)
	{
		if (quaryClubDataInfoList == null) {
			return ;
		}
		if (bOutCoinAscending) {
			var query = from clubdataInfo in quaryClubDataInfoList
					orderby clubdataInfo.Lb_Received select clubdataInfo;
			isShow = true;
			InitRoomListData (query.ToList (), false);
			quaryClubDataInfoList = query.ToList ();
		} else {
			var query = from clubdataInfo in quaryClubDataInfoList
					orderby clubdataInfo.Lb_Received descending select clubdataInfo;
			isShow = true;
			InitRoomListData (query.ToList (), false);
			quaryClubDataInfoList = query.ToList ();
		}
		bOutCoinAscending = !bOutCoinAscending;
	}
	
	/// <summary>
	/// Sorts by the raw last-online string kept in time, not by the displayed Lb_LastOnTime. The
	/// comparison is textual, so it follows time order only while the server's strings share one
	/// fixed-width layout.
	/// </summary>
	void OnBtn_Msg1019_LastOnTimeClick (GameObject btn)
	{
		if (quaryClubDataInfoList == null) {
			return ;
		}
		if (bLastOnTimeAscending) {
			var query = from clubdataInfo in quaryClubDataInfoList
					orderby clubdataInfo.time select clubdataInfo;
			isShow = true;
			InitRoomListData (query.ToList (), false);
			quaryClubDataInfoList = query.ToList ();
		} else {
			var query = from clubdataInfo in quaryClubDataInfoList
					orderby clubdataInfo.time descending
					select clubdataInfo;
			isShow = true;
			InitRoomListData (query.ToList (), false);
			quaryClubDataInfoList = query.ToList ();
		}
		bLastOnTimeAscending = !bLastOnTimeAscending;
	}
	
	
	/// <summary>
	/// Applicant sorts reorder _joinClubdataList itself and redraw through RefreshApplicantionClub.
	/// There is no paging here: every applicant row is rebuilt.
	/// </summary>
	void OnBtn_ApplicantID (GameObject btn)
	{
		if (_joinClubdataList == null) {
			return ;
		}
		if (bApplicatinIDAscending) {
			var query = from dataInfo in _joinClubdataList
					orderby dataInfo.id
					select dataInfo;
			_joinClubdataList = query.ToList ();
		} else {
			var query = from dataInfo in _joinClubdataList
					orderby dataInfo.id descending
					select dataInfo;
			_joinClubdataList = query.ToList ();
		}
		bApplicatinIDAscending = !bApplicatinIDAscending;
		RefreshApplicantionClub ();
	}
	
	void OnBtn_ApplicantNickName (GameObject btn)
	{
		if (_joinClubdataList == null) {
			return ;
		}
		if (bApplicatinNickNameAscending) {
			var query = from dataInfo in _joinClubdataList
					orderby dataInfo.Lb_NickName
					select dataInfo;
			_joinClubdataList = query.ToList ();
		} else {
			var query = from dataInfo in _joinClubdataList
					orderby dataInfo.Lb_NickName descending
					select dataInfo;
			_joinClubdataList = query.ToList ();
		}
		bApplicatinNickNameAscending = !bApplicatinNickNameAscending;
		RefreshApplicantionClub ();
	}
	
	/// <summary>
	/// For applicants, Lb_LastOnTime holds the application time that ApplicantionClubMsg formats as
	/// yyyy-MM-dd HH:mm:ss. That fixed-width layout makes text order equal to time order.
	/// </summary>
	void OnBtn_ApplicantTime (GameObject btn)
	{
		if (_joinClubdataList == null) {
			return ;
		}
		if (bApplicatinTimeAscending) {
			var query = from dataInfo in _joinClubdataList
					orderby dataInfo.Lb_LastOnTime
					select dataInfo;
			_joinClubdataList = query.ToList ();
		} else {
			var query = from dataInfo in _joinClubdataList
					orderby dataInfo.Lb_LastOnTime descending
					select dataInfo;
			_joinClubdataList = query.ToList ();
		}
		bApplicatinTimeAscending = !bApplicatinTimeAscending;
		RefreshApplicantionClub ();
	}

	/// <summary>
	/// Opens the search box with a blank input and a blank result. Clearing the label hides the
	/// earlier result on screen, but SearchClubID still holds the last found id.
	/// </summary>
	void OnBtn_SearchClubClick (GameObject go)
	{
		ClubUI.SearchClubPanel.SetActive (true);
		ClubUI.Input_ClubID.value = string.Empty;
		ClubUI.Lb_ClubName.text = string.Empty;
	}
	
	/// <summary>
	/// Cost and level come from values that ClubMsg stored from the config block of a ret "0"
	/// reply, so they show the latest such reply.
	/// </summary>
	void OnBtn_CreatClubClick (GameObject go)
	{
		ClubUI.ClubChoicePanel.SetActive (false);
		ClubUI.CreatClubPanel.SetActive (true);
		
		ClubUI.Lb_CreatClubCost.text = GlobalClass.ClubClass.CreatClubCost + "点数";
		ClubUI.Lb_CreatClubLevel.text = GlobalClass.ClubClass.CreatClubLevel + "级";
	}

	void OnBtn_CloseClubChoiceClick (GameObject go)
	{
		ClubUI.ClubPanel.SetActive (false);
	}
	
	/// <summary>
	/// The checks run in order: an empty name shows one tip, a name that IsInt accepts shows
	/// another, and only then is code 1002 sent with the name under "guildName". Example: "123" and
	/// "-7" are refused, while "A123" is sent. Length and character limits are not checked here;
	/// the server's answer comes back through CreatClubMsg.
	/// </summary>
	void OnBtn_CreatMyClubClick (GameObject go)
	{
		if (string.IsNullOrEmpty (ClubUI.Input_ClubName.value)) {
			ClubTipsPanel.clubTipsPanel.ShowClubTipsPanel ("公会名称不能为空");
			return ;
		} else if (IsInt (ClubUI.Input_ClubName.value)) {
			ClubTipsPanel.clubTipsPanel.ShowClubTipsPanel ("公会名称不能为纯数字");
			return ;
		}
		JsonEvent.getInstance ().SendJsonMsg ("guildName", ClubUI.Input_ClubName.value, 1002);
	}
	
	void OnBtn_CloseCreatClubClick (GameObject go)
	{
		ClubUI.ClubChoicePanel.SetActive (true);
		ClubUI.CreatClubPanel.SetActive (false);
	}
	
	/// <summary>
	/// Matches an optional sign followed by zero or more digits, anchored at both ends. It accepts
	/// "", "+", "-" and "42" and rejects "4a2". In .NET, \d also matches digits from other scripts,
	/// such as full-width ones. The empty case never arrives from OnBtn_CreatMyClubClick, which
	/// tests for empty first.
	/// </summary>
	public static bool IsInt (string value)
	{
		return Regex.IsMatch (value, @"^[+-]?\d*$");
	}

	/// <summary>
	/// Joins the club found by the last successful search, read from SearchClubID, not the id
	/// currently typed in the input. If the input changes without a new search, the older result is
	/// used.
	/// </summary>
	void OnBtn_JoinClubClick (GameObject go)
	{
		JsonEvent.getInstance ().SendJsonMsg ("guildID", GlobalClass.ClubClass.SearchClubID, 1004);
	}
	
	void OnBtn_CloseSearchClubClick (GameObject go)
	{
		ClubUI.SearchClubPanel.SetActive (false);
	}
	
	
	/// <summary>
	/// Sends the typed text unchecked with code 1003. SearchClubMsg shows the result and stores its
	/// id for joining.
	/// </summary>
	void OnBtn_SearchClick (GameObject _go)
	{
		JsonEvent.getInstance ().SendJsonMsg ("guildID", ClubUI.Input_ClubID.value, 1003);
	}

	/// <summary>
	/// Sends the same request as OnBtn_SearchClick; it is public so other components can start a
	/// search.
	/// </summary>
	public void SendSearchMsg()
	{
		JsonEvent.getInstance ().SendJsonMsg ("guildID", ClubUI.Input_ClubID.value, 1003);
	}
	
	/// <summary>
	/// Requests upgrade details with code 1005. The reply goes to UpdateClubInfoMsg, which opens
	/// the upgrade panel.
	/// </summary>
	void OnBtn_UpgradeClick (GameObject _go)
	{
		JsonEvent.getInstance ().SendJsonMsg ("guildID", GlobalClass.ClubClass.ClubID, 1005);
	}
	
	void OnBtn_ClubHelpClick (GameObject _go)
	{
		ClubUI.ClubHelpPanel.SetActive (true);
	}
	
	/// <summary>
	/// Resets the tab toggles before closing so the next opening lands on the info tab. ClubMsg
	/// reads these toggle values to decide which tab to redraw.
	/// </summary>
	void OnBtn_CloseClubInfoClick (GameObject _go)
	{
		ClubUI.ClubInfoPanel.SetActive (false);
		ClubUI.Tg_ClubInfo.value = true;
		ClubUI.Tg_JoinAll.value = false;
		ClubUI.Tg_ClubMember.value = false;
		ClubUI.ClubPanel.SetActive (false);
	}

	void OnBtn_CloseClubJoinClick (GameObject _go)
	{
		ClubUI.ClubJoinPanel.SetActive (false);
		ClubUI.MyClubPanel.SetActive (false);
		ClubUI.Go_ClubJoinMsg.SetActive (false);
		ClubUI.Go_ClubListInfo.SetActive (true);
	}

	/// <summary>
	/// Loads the stored notice into the editor and unlocks it only when flag [2] of the current
	/// position's definition is "1". With any other value, the input's collider is disabled so it
	/// cannot be focused, and the update button is hidden. This needs Json_PositionDefine and
	/// MyPosition, which ClubMsg fills.
	/// </summary>
	void OnBtn_ClubBulletinClick (GameObject _go)
	{
		ClubUI.ClubBulletinPanel.SetActive (true);
		ClubUI.Input_ClubBulletin.value = GlobalClass.ClubClass.str_Notice;
		string position = GlobalClass.ClubClass.Json_PositionDefine [GlobalClass.ClubClass.MyPosition] [2].ToString ();
		if (position == "1") {
			ClubUI.Input_ClubBulletin.GetComponent<BoxCollider> ().enabled = true;
			ClubUI.Btn_UpdateClubBulletin.SetActive (true);
		} else {
			ClubUI.Input_ClubBulletin.GetComponent<BoxCollider> ().enabled = false;
			ClubUI.Btn_UpdateClubBulletin.SetActive (false);
		}
	}

	/// <summary>
	/// Sends code 113 and opens the dole panel at once, before any reply arrives.
	/// </summary>
	void OnBtn_ClubDoleClick (GameObject _go)
	{
		JsonEvent.SendJsonMsg (113);
		ClubDolePanel.clubDolePanel.ShowClubDolePanel (string.Empty);
	}

	void OnBtn_ClubTaskClick (GameObject _go)
	{
		ClubUI.ClubTaskPanel.SetActive (true);
	}
	
	void OnBtn_ApplicantionInfoClick (GameObject _go){
		if (ClubUI.Lb_ApplicantionInfo.text == "成员列表") {
			JsonEvent.SendJsonMsg (1001);
		} else if (ClubUI.Lb_ApplicantionInfo.text == "入会审核") {
			JsonEvent.getInstance ().SendJsonMsg ("guildID", GlobalClass.ClubClass.ClubID, 1009);
			if (ClubUI.Go_ApplyNum.activeSelf) {
				ClubUI.Go_ApplyNum.SetActive (false);
			}
		}
	}
	
	void OnBtn_ClubSignOutClick (GameObject _go)
	{
		ClubUI.SignOutClubPanel.SetActive (true);
	}

	/// <summary>
	/// Shows the info tab: action buttons and bulletin on, member list, applicant list and paging
	/// off. The bulletin button reappears only for positions whose flag [2] is "1". Checkmark
	/// sprites are switched by hand on all three toggles. ClubMsg calls this with null to redraw
	/// after a refresh.
	/// </summary>
	void OnTg_ClubInfoClick (GameObject go)
	{
		ClubUI.ButtonItem.SetActive (true);
		
		ClubUI.Go_ClubListInfo.SetActive (false);
		ClubUI.ClubJoinPanel.SetActive (false);
		ClubUI.MyClubPanel.SetActive (false);
		ClubUI.Go_ClubJoinMsg.SetActive (false);
		ClubUI.Go_ClubJoinAll.SetActive (false);
		
		ClubUI.Go_Bulletin.SetActive (true);
		ClubUI.Go_SearchMember.SetActive (false);
		if (GlobalClass.ClubClass.Json_PositionDefine [GlobalClass.ClubClass.MyPosition] [2].ToString () == "1") {
			ClubUI.Btn_ClubBulletin.SetActive (true);
		}

		ClubUI.Page.SetActive(false);

		ClubUI.Tg_ClubInfo.GetComponent<UIToggle> ().value = true;
		ClubUI.Tg_ClubInfo.transform.FindChild ("Checkmark").GetComponent<UISprite> ().enabled = true;
		ClubUI.Tg_ClubMember.transform.FindChild ("Checkmark").GetComponent<UISprite> ().enabled = false;
		ClubUI.Tg_ApplicantionInfo.transform.FindChild ("Checkmark").GetComponent<UISprite> ().enabled = false;
	}
	
	/// <summary>
	/// Shows the member tab and resets the search box: both inputs emptied, the popup set back to
	/// '不限' and the select-all toggle cleared. It does not rebuild the member rows; those come from
	/// SearchMember.
	/// </summary>
	void OnTg_ClubMemberClick (GameObject go)
	{
		ClubUI.ButtonItem.SetActive (false);

		ClubUI.Go_ClubListInfo.SetActive (true);
		ClubUI.MyClubPanel.SetActive (true);
		ClubUI.ClubJoinPanel.SetActive (false);
		ClubUI.Go_ClubJoinMsg.SetActive (false);
		ClubUI.Go_ClubJoinAll.SetActive (false);
		
		ClubUI.Go_Bulletin.SetActive (false);
		ClubUI.Go_SearchMember.SetActive (true);
		ClubUI.Go_MemberSearch.SetActive (false);
		ClubUI.Btn_ClubBulletin.SetActive (false);
		ClubUI.Tg_JoinAll.value = false;
		ClubUI.Input_ID_Search.value = null;
		ClubUI.Input_NickName_Search.value = null;
		ClubUI.UIP_SearchMemberControl.value = "不限";

		ClubUI.Page.SetActive(true);

		ClubUI.Tg_ClubMember.GetComponent<UIToggle> ().value = true;
		ClubUI.Tg_ClubInfo.transform.FindChild ("Checkmark").GetComponent<UISprite> ().enabled = false;
		ClubUI.Tg_ClubMember.transform.FindChild ("Checkmark").GetComponent<UISprite> ().enabled = true;
		ClubUI.Tg_ApplicantionInfo.transform.FindChild ("Checkmark").GetComponent<UISprite> ().enabled = false;
	}
	/// <summary>
	/// Requests the applicant list with code 1009 and hides the pending badge. The applicant layout
	/// is switched on only when ApplicantionClubMsg gets a successful reply.
	/// </summary>
	void OnTg_ApplicantionInfoClick (GameObject go){

		JsonEvent.getInstance ().SendJsonMsg ("guildID", GlobalClass.ClubClass.ClubID, 1009);
		if (ClubUI.Go_ApplyNum.activeSelf) {
			ClubUI.Go_ApplyNum.SetActive (false);
		}

		ClubUI.Page.SetActive(false);

		ClubUI.Tg_ApplicantionInfo.GetComponent<UIToggle> ().value = true;
		ClubUI.Tg_ClubInfo.transform.FindChild ("Checkmark").GetComponent<UISprite> ().enabled = false;
		ClubUI.Tg_ClubMember.transform.FindChild ("Checkmark").GetComponent<UISprite> ().enabled = false;
		ClubUI.Tg_ApplicantionInfo.transform.FindChild ("Checkmark").GetComponent<UISprite> ().enabled = true;
	}
	
	void OnBtn_NoAllClick (GameObject go)
	{
		SendApplyListMsg ("0");
	}
	
	void OnBtn_YesAllClick (GameObject go)
	{
		SendApplyListMsg ("1");
	}
	
	/// <summary>
	/// Collects applyID from each applicant row whose isToggle is set. It sends them with the club
	/// id and isAgree ("1" from accept-all, "0" from reject-all) as code 1018. If the serialized
	/// list comes out null or empty, an empty string is sent in place of the array. Rows are read
	/// from the grid's children, so the selection follows what is drawn, not _joinClubdataList.
	/// </summary>
	void SendApplyListMsg (string isAgree)
	{
		// A new JsonData on each call, so earlier selections never carry over into the next
		// request.
		GlobalClass.ClubClass.str_ApplyList = new LitJson.JsonData ();
		foreach (Transform trans in ClubUI.ClubJoinPanel.transform) {
			if (trans.GetComponent<Btn_ApplicantionInfo> ().isToggle) {
				GlobalClass.ClubClass.str_ApplyList.Add (trans.GetComponent<Btn_ApplicantionInfo> ().applyID);
			}
		}
		string cmd = GlobalClass.ClubClass.str_ApplyList.ToJson ();
		if (!string.IsNullOrEmpty (cmd)) {
			JsonEvent.getInstance ().SendJsonMsg ("guildID", "applyList", "isAgree", GlobalClass.ClubClass.ClubID, GlobalClass.ClubClass.str_ApplyList, isAgree, 1018);
		} else {
			JsonEvent.getInstance ().SendJsonMsg ("guildID", "applyList", "isAgree", GlobalClass.ClubClass.ClubID, string.Empty, isAgree, 1018);
		}
	}
	
	/// <summary>
	/// Copies the select-all toggle onto every applicant row: both the isToggle field that
	/// SendApplyListMsg reads and the Tg_Join toggle that shows the tick.
	/// </summary>
	void OnTg_JoinAllClick (GameObject go)
	{
		foreach (Transform trans in ClubUI.ClubJoinPanel.transform) {
			if (ClubUI.Tg_JoinAll.value) {
				trans.GetComponent<Btn_ApplicantionInfo> ().isToggle = true;
				trans.transform.Find ("Tg_Join").GetComponent<UIToggle> ().value = true;
			} else {
				trans.GetComponent<Btn_ApplicantionInfo> ().isToggle = false;
				trans.transform.Find ("Tg_Join").GetComponent<UIToggle> ().value = false;
			}
		}
	}

	#region 成员搜索
	/// <summary>
	/// Opens the member search box. The first opening fills the filter popup with each position's
	/// display name, element [1] of each definition, in the order Json_PositionDefine yields them.
	/// Positions that change later are not added.
	/// </summary>
	public void OnBtn_OpenSearchMemberClick (GameObject go)
	{
		ClubUI.Go_MemberSearch.SetActive (true);
		if (isFirstLoadMemberSearch) {
			var positionCount = GlobalClass.ClubClass.Json_PositionDefine.Count;
			for (int i = 0; i < positionCount; i++) {
				ClubUI.UIP_SearchMemberControl.AddItem (GlobalClass.ClubClass.Json_PositionDefine [i] [1].ToString ());
			}
			isFirstLoadMemberSearch = false;
		}
	}
	
	/// <summary>
	/// Closing also clears the search, through the same path as the clear button.
	/// </summary>
	public void OnBtn_CloseMemberSearchClick (GameObject go)
	{
		ClubUI.Go_MemberSearch.SetActive (false);
		OnBtn_ClearSearchMemberClick (null);
	}
	
	/// <summary>
	/// Clears both inputs at once but resets the popup only after 0.2 seconds, inside the timer
	/// that also restores bCanRefresh. SearchMember calls made in between return without redrawing.
	/// </summary>
	public void OnBtn_ClearSearchMemberClick (GameObject go)
	{
		bCanRefresh = false;
		ClubUI.Input_ID_Search.value = string.Empty;
		ClubUI.Input_NickName_Search.value = string.Empty;
		
		Singleton<TimerMgr>.Instance.AddTimer (0.2f, () => {
			bCanRefresh = true;
			ClubUI.UIP_SearchMemberControl.value = "不限";
		});
	}
	
	public void OnBtn_SearchMemberClick (GameObject go)
	{
		SearchMember ();
	}

	/// <summary>
	/// On the first press, flag [2] "1" moves to the second guide page with the closing hint, and
	/// any other flag closes the overlay. Either way the isFinishGuide preference is saved as
	/// "true", so ClubMsg will not show the guide again. Any later press closes the overlay.
	/// </summary>
	public void OnBtn_NextGuideClick (GameObject go)
	{
		if(isGuideOne){
			var position = GlobalClass.ClubClass.Json_PositionDefine [GlobalClass.ClubClass.MyPosition] [2].ToString ();
			switch (position) {
			case "0":
				ClubUI.Go_Guide.SetActive(false);
				break;
			case "1":
				ClubUI.GuideOne.SetActive(false);
				ClubUI.GuideTwo.SetActive(true);
				ClubUI.Lb_GuideTips.text = "点击任意位置结束指引。";
				break;
			default:
				ClubUI.Go_Guide.SetActive(false);
				break;
			}
			isGuideOne = false;
			PlayerPrefs.SetString("isFinishGuide","true");
		}else{
			ClubUI.Go_Guide.SetActive(false);
		}
	}

	#endregion

	/// <summary>
	/// The list currently paged and sorted. It is null until the first SearchMember and is then
	/// replaced by every search and every header sort.
	/// </summary>
	List<ClubDataInfo> quaryClubDataInfoList;//排序的数据
	/// <summary>
	/// Zero-based page index; SetPage shows it plus one.
	/// </summary>
	int CurrentPage;
	int TotalPages;
	/// <summary>
	/// Rows on the last page when the count is not a multiple of CountPerPage; 0 means the last
	/// page is full.
	/// </summary>
	int Remainder;
	int CountPerPage = 100;
	/// <summary>
	/// False after a search with no matches. PacakOnePageData and WaitPageData then draw nothing.
	/// </summary>
	bool isShow = true;
	/// <summary>
	/// Derives the page count from the list size. Example: 250 members give total 2 and rem 50, so
	/// TotalPages is 3 and Remainder is 50; 200 members give TotalPages 2 and Remainder 0.
	/// bSetCurrentPage true (searches) returns to page 0; false (header sorts) keeps the current
	/// page. An empty list only updates the page controls and leaves the grid as it was.
	/// </summary>
	void InitRoomListData (List<ClubDataInfo> clubList, bool bSetCurrentPage = true)
	{
		var total = clubList.Count / CountPerPage;
		var rem = clubList.Count % CountPerPage;
		TotalPages = total + (rem == 0 ? 0 : 1);
		Remainder = rem;
		if (bSetCurrentPage) {
			CurrentPage = 0;
		}
		debug.Log ("InitRoomListData: currentPage" + CurrentPage + " totalPages: " + TotalPages + " remainder: " + Remainder);
		if (clubList.Count == 0) {
			SetPage (0, 1);
		} else {
			PacakOnePageData (CurrentPage, TotalPages, Remainder, clubList);
		}
	}

	/// <summary>
	/// Empties the grid now but fills it after a 0.1-second timer, first cancelling earlier timers
	/// under the WaitPageData key. Only clubList reaches the timer; WaitPageData reads CurrentPage,
	/// TotalPages and Remainder from the fields at the moment it fires.
	/// </summary>
	void PacakOnePageData (int currentPage, int totalPages, int remainder, List<ClubDataInfo> clubList)
	{
		if (!isShow) {
			return ;
		}
		GameObjectExtend.ClearAllChild (ClubUI.MyClubPanelGrid);
		Singleton<TimerMgr>.Instance.CancelAll ("WaitPageData");
		Singleton<TimerMgr>.Instance.AddTimer (0.1f, WaitPageData, clubList);
	}
	
	/// <summary>
	/// Draws the rows of CurrentPage. Every page but the last holds CountPerPage rows; the last
	/// holds Remainder rows, or a full page when Remainder is 0. Example with 250 members: page
	/// index 1 draws list indices 100 to 199, and page index 2 draws 200 to 249. The list must
	/// match the TotalPages and Remainder that InitRoomListData computed from it.
	/// </summary>
	void WaitPageData (object arg)
	{
		var clubList = (List<ClubDataInfo>)arg;
		if (clubList == null || clubList.Count == 0 || !isShow) {
			return ;
		}
		debug.Log ("PacakOnePageData: currentPage" + CurrentPage + " totalPages: " + TotalPages + " remainder: " + Remainder);
		SetPage (CurrentPage, TotalPages);
		if (CurrentPage < TotalPages - 1) {
			for (int i = CurrentPage * CountPerPage; i < CurrentPage * CountPerPage + CountPerPage; i++) {
				var itemData = clubList [i];
				PacakOneClubDataItem (i, itemData);
			}
		} else {
			if (Remainder == 0) {
				for (int i = CurrentPage * CountPerPage; i < CurrentPage * CountPerPage + CountPerPage; i++) {
					var itemData = clubList [i];
					PacakOneClubDataItem (i, itemData);
				}
			} else {
				for (int i = CurrentPage * CountPerPage; i < CurrentPage * CountPerPage + Remainder; i++) {
					var itemData = clubList [i];
					PacakOneClubDataItem (i, itemData);
				}
			}
		}
		ClubUI.MyClubPanelGrid.GetComponent<UIGrid> ().repositionNow = true;
	}
	
	/// <summary>
	/// Builds one member row from the template. Donated and received amounts appear only if the
	/// viewer's position has flag [3] "1" or the row is the viewer's own. The own row also gets a
	/// tinted background and is stored in Go_MyClubMemberInfo. The row name is 1000 plus the list
	/// index, so index 205 gives "1205"; below index 9000 the names stay four digits and sort
	/// alphabetically in list order.
	/// </summary>
	void PacakOneClubDataItem (int index, ClubDataInfo itemData)
	{
		var str_validate = GlobalClass.ClubClass.Json_PositionDefine [GlobalClass.ClubClass.MyPosition] [3].ToString ();
		var str_defaultPoint = GlobalClass.ClubClass.Json_PositionDefine [GlobalClass.ClubClass.MyPosition] [2].ToString ();
		GameObject goItem = UnityEngine.Object.Instantiate (ClubUI.ClubMemberInfo)as GameObject;
		goItem.transform.Find ("Lb_ID").GetComponent<UILabel> ().text = itemData.id.ToString ();
		if (itemData.id.ToString () == GlobalClass.UserInfo.str_UserID) {
			goItem.transform.Find ("Bg").GetComponent<UISprite> ().color = new Color (0.6f, 0.16f, 0.16f, 0.78f);
			ClubUI.Go_MyClubMemberInfo = goItem;
		}
		goItem.name = (1000 + index).ToString ();
		goItem.transform.Find ("Lb_NickName").GetComponent<UILabel> ().text = itemData.Lb_NickName.ToString ();
		goItem.transform.Find ("Lb_Position").GetComponent<UILabel> ().text = GlobalClass.ClubClass.Json_PositionDefine [itemData.Lb_Position] [1].ToString ();
		goItem.transform.Find ("Btn_Modify").GetComponent<Btn_ClubMemberInfo> ().ID = itemData.id.ToString ();
		goItem.transform.Find ("Btn_Modify").GetComponent<Btn_ClubMemberInfo> ().str_PositionID = itemData.Lb_Position;
		goItem.transform.FindChild ("Lb_LastOnTime").GetComponent<UILabel> ().text = itemData.Lb_LastOnTime;
		if (str_validate == "1" || goItem.transform.Find ("Lb_ID").GetComponent<UILabel> ().text == GlobalClass.UserInfo.str_UserID) {
			goItem.transform.Find ("Lb_Donated").GetComponent<UILabel> ().text = itemData.Lb_Donated.ToString ();
			goItem.transform.Find ("Lb_Received").GetComponent<UILabel> ().text = itemData.Lb_Received.ToString ();
		}
		// The modify button shows only when the viewer's flag [2] is "1" and the member's position
		// number is greater than the viewer's. With the viewer at "2", a member at "3" gets the
		// button, and a member at "2" or "1" gets the plain label. Both values must parse as
		// integers.
		if (str_defaultPoint == "1") {
			if (int.Parse (itemData.Lb_Position) > int.Parse (GlobalClass.ClubClass.MyPosition)) {
				goItem.transform.Find ("Btn_Modify").gameObject.SetActive (true);
				goItem.transform.Find ("Lb_Modify").gameObject.SetActive (false);
			} else {
				goItem.transform.Find ("Btn_Modify").gameObject.SetActive (false);
				goItem.transform.Find ("Lb_Modify").gameObject.SetActive (true);
			}
		} else {
			goItem.transform.Find ("Btn_Modify").gameObject.SetActive (false);
			goItem.transform.Find ("Lb_Modify").gameObject.SetActive (true);
		}
		goItem.transform.parent = ClubUI.MyClubPanelGrid.transform;
		goItem.transform.localPosition = Vector3.zero;
		goItem.transform.localScale = Vector3.one;
		ClubUI.MyClubPanelGrid.GetComponent<UIGrid> ().repositionNow = true;
	}
	
	/// <summary>
	/// Enables all four page buttons when there is more than one page and disables them for exactly
	/// one; with zero pages the buttons keep their state. The total label reads the TotalPages
	/// field, not the totalPages argument. For an empty list, where InitRoomListData passes 1, the
	/// label therefore shows the field's 0, while the current page shows 1.
	/// </summary>
	void SetPage (int currentPage, int totalPages)
	{
		if (totalPages == 1) {
			ClubUI.Btn_PageUp.GetComponent<UIButton> ().isEnabled = false;
			ClubUI.Btn_PageDown.GetComponent<UIButton> ().isEnabled = false;
			ClubUI.Btn_EndPage.GetComponent<UIButton> ().isEnabled = false;
			ClubUI.Btn_FirstPage.GetComponent<UIButton> ().isEnabled = false;
		} else if (totalPages > 1) {
			ClubUI.Btn_PageUp.GetComponent<UIButton> ().isEnabled = true;
			ClubUI.Btn_PageDown.GetComponent<UIButton> ().isEnabled = true;
			ClubUI.Btn_EndPage.GetComponent<UIButton> ().isEnabled = true;
			ClubUI.Btn_FirstPage.GetComponent<UIButton> ().isEnabled = true;
		}
		ClubUI.Label_Pages.text = TotalPages.ToString ();
		ClubUI.Label_CurrentPage.text = (currentPage + 1).ToString ();
	}
	
	/// <summary>
	/// Each page handler keeps CurrentPage within 0 to TotalPages - 1 and redraws from
	/// quaryClubDataInfoList; it skips the redraw when already at the target.
	/// </summary>
	void OnBtn_FirstPageClick (GameObject go)
	{
		debug.Log ("FirstPageBtnHandler");
		if (CurrentPage != 0) {
			CurrentPage = 0;
			PacakOnePageData (CurrentPage, TotalPages, Remainder, quaryClubDataInfoList);
		}
	}
	
	/// <summary>
	/// Jumps to the last index, TotalPages - 1. Example: with 3 pages it moves to index 2, shown as
	/// page 3.
	/// </summary>
	void OnBtn_EndPageClick (GameObject go)
	{
		debug.Log ("EndPageBtnHandler");
		if (CurrentPage != TotalPages - 1) {
			CurrentPage = TotalPages - 1;
			PacakOnePageData (CurrentPage, TotalPages, Remainder, quaryClubDataInfoList);
		}
	}
	
	/// <summary>
	/// Stops at page 0 so the index never goes negative.
	/// </summary>
	void OnBtn_PageUpClick (GameObject go)
	{
		debug.Log ("PageUpBtnHandler");
		if (CurrentPage == 0) {
			return ;
		}
		--CurrentPage;
		PacakOnePageData (CurrentPage, TotalPages, Remainder, quaryClubDataInfoList);
	}
	
	/// <summary>
	/// Stops at the last page, so WaitPageData never reads past the list.
	/// </summary>
	void OnBtn_PageDownClick (GameObject go)
	{
		debug.Log ("PageDownBtnHandler");
		if (CurrentPage == TotalPages - 1) {
			return ;
		}
		++CurrentPage;
		PacakOnePageData (CurrentPage, TotalPages, Remainder, quaryClubDataInfoList);
	}
	
	/// <summary>
	/// Turns the three inputs into a case number. 0 means no filter; 1 to 3 mean one filter (ID,
	/// nickname, position); 4 to 6 mean two (ID and nickname, ID and position, nickname and
	/// position); 7 means all three. The seven conditions cover every other combination, so exactly
	/// one case applies.
	/// </summary>
	public void SearchMember ()
	{
		if (!bCanRefresh) {
			return ;
		}
		int index = 0;
		if (!string.IsNullOrEmpty (ClubUI.Input_ID_Search.value) && string.IsNullOrEmpty (ClubUI.Input_NickName_Search.value) && ClubUI.UIP_SearchMemberControl.value == "不限") {
			index = 1;
		} else if (string.IsNullOrEmpty (ClubUI.Input_ID_Search.value) && !string.IsNullOrEmpty (ClubUI.Input_NickName_Search.value) && ClubUI.UIP_SearchMemberControl.value == "不限") {
			index = 2;
		} else if (string.IsNullOrEmpty (ClubUI.Input_ID_Search.value) && string.IsNullOrEmpty (ClubUI.Input_NickName_Search.value) && ClubUI.UIP_SearchMemberControl.value != "不限") {
			index = 3;
		} else if (!string.IsNullOrEmpty (ClubUI.Input_ID_Search.value) && !string.IsNullOrEmpty (ClubUI.Input_NickName_Search.value) && ClubUI.UIP_SearchMemberControl.value == "不限") {
			index = 4;
		} else if (!string.IsNullOrEmpty (ClubUI.Input_ID_Search.value) && string.IsNullOrEmpty (ClubUI.Input_NickName_Search.value) && ClubUI.UIP_SearchMemberControl.value != "不限") {
			index = 5;
		} else if (string.IsNullOrEmpty (ClubUI.Input_ID_Search.value) && !string.IsNullOrEmpty (ClubUI.Input_NickName_Search.value) && ClubUI.UIP_SearchMemberControl.value != "不限") {
			index = 6;
		} else if (!string.IsNullOrEmpty (ClubUI.Input_ID_Search.value) && !string.IsNullOrEmpty (ClubUI.Input_NickName_Search.value) && ClubUI.UIP_SearchMemberControl.value != "不限") {
			index = 7;
		}
		
		bIDAscending = bInCoinAscending = bOutCoinAscending = bNickNameAscending = bLastOnTimeAscending = bPostsAscending = true;
		
		if (index == 0) {
			var query = from clubdataInfo in _clubdataInfoList
					orderby clubdataInfo.index_Position
					select clubdataInfo;
			quaryClubDataInfoList = query.ToList ();
			bPostsAscending = false;
		} else if (index == 1) {
			// ID and nickname tests are ordinal substring matches on the text and are
			// case-sensitive: typing "12" finds ids 12, 120 and 512. Only the ID-only case orders
			// by id; every other case orders by index_Position.
			var query = from clubDataInfo in _clubdataInfoList
					where clubDataInfo.id.ToString ().Contains (ClubUI.Input_ID_Search.value)
					orderby clubDataInfo.id
					select clubDataInfo;
			quaryClubDataInfoList = query.ToList ();
			bPostsAscending = false;
		} else if (index == 2) {
			var query = from clubDataInfo in _clubdataInfoList
					where clubDataInfo.Lb_NickName.Contains (ClubUI.Input_NickName_Search.value)
					orderby clubDataInfo.index_Position
					select clubDataInfo;
			quaryClubDataInfoList = query.ToList ();
			bPostsAscending = false;
		} else if (index == 3) {
			// Position filters compare the member's position display name from Json_PositionDefine
			// with the popup text. These are the same names the popup was filled with.
			var query = from clubDataInfo in _clubdataInfoList
					where GlobalClass.ClubClass.Json_PositionDefine [clubDataInfo.Lb_Position] [1].ToString ().Equals (ClubUI.UIP_SearchMemberControl.value)
					orderby clubDataInfo.index_Position
					select clubDataInfo;
			quaryClubDataInfoList = query.ToList ();
			bPostsAscending = false;
		} else if (index == 4) {
			var query = from clubDataInfo in _clubdataInfoList
					where clubDataInfo.id.ToString ().Contains (ClubUI.Input_ID_Search.value) && clubDataInfo.Lb_NickName.Contains (ClubUI.Input_NickName_Search.value)
					orderby clubDataInfo.index_Position
					select clubDataInfo;
			quaryClubDataInfoList = query.ToList ();
			bPostsAscending = false;
		} else if (index == 5) {
			var query = from clubDataInfo in _clubdataInfoList
					where clubDataInfo.id.ToString ().Contains (ClubUI.Input_ID_Search.value) && GlobalClass.ClubClass.Json_PositionDefine [clubDataInfo.Lb_Position] [1].ToString ().Equals (ClubUI.UIP_SearchMemberControl.value)
					orderby clubDataInfo.index_Position
					select clubDataInfo;
			quaryClubDataInfoList = query.ToList ();
			bPostsAscending = false;
		} else if (index == 6) {
			var query = from clubDataInfo in _clubdataInfoList
					where clubDataInfo.Lb_NickName.Contains (ClubUI.Input_NickName_Search.value) && GlobalClass.ClubClass.Json_PositionDefine [clubDataInfo.Lb_Position] [1].ToString ().Equals (ClubUI.UIP_SearchMemberControl.value)
					orderby clubDataInfo.index_Position
					select clubDataInfo;
			quaryClubDataInfoList = query.ToList ();
			bPostsAscending = false;
		}else if (index == 7) {
			var query = from clubDataInfo in _clubdataInfoList
					where clubDataInfo.id.ToString().Contains (ClubUI.Input_ID_Search.value) && clubDataInfo.Lb_NickName.Contains (ClubUI.Input_NickName_Search.value) && GlobalClass.ClubClass.Json_PositionDefine [clubDataInfo.Lb_Position] [1].ToString ().Equals (ClubUI.UIP_SearchMemberControl.value)
					orderby clubDataInfo.index_Position
					select clubDataInfo;
			quaryClubDataInfoList = query.ToList ();
			bPostsAscending = false;
		}

		// Every branch assigns quaryClubDataInfoList, so it is not null here. With matches, the
		// list is paged from page 0. With none, isShow is cleared and the grid is emptied, and the
		// page labels keep their previous values.
		debug.Log ("++++++++++++index: " + index + " __ " + quaryClubDataInfoList.Count);
		if (quaryClubDataInfoList != null && quaryClubDataInfoList.Count > 0 ) {
			isShow = true;
			InitRoomListData (quaryClubDataInfoList);
		} else {
			isShow = false;
			GameObjectExtend.ClearAllChild (ClubUI.MyClubPanelGrid);
		}
	}
	#region 退出和升级
	void OnBtn_CloseClubUpgradeClick (GameObject _go)
	{
		ClubUI.ClubUpgradePanel.SetActive (false);
	}
	
	/// <summary>
	/// Only opens ReceiveClubPanel's shared confirmation panel with the upgrade question. The
	/// upgrade result arrives through UpgradeClubMsg, which closes that panel.
	/// </summary>
	void OnBtn_UpgradeClubClick (GameObject _go)
	{
		ReceiveClubPanel.ReceiveClubUI.Receive_ContributionClubPanel.SetActive (true);
		ReceiveClubPanel.ReceiveClubUI.Lb_Receive_Contribution.text = "确定升级吗？";
	}
	
	void OnBtn_CloseClubTaskClick (GameObject _go)
	{
		ClubUI.ClubTaskPanel.SetActive (false);
	}
	
	void OnBtn_CloseSignOutClick (GameObject _go)
	{
		ClubUI.SignOutClubPanel.SetActive (false);
	}
	
	/// <summary>
	/// Sends the leave request with code 1008; SignOutClubMsg handles the answer.
	/// </summary>
	void OnBtn_SignOutClubClick (GameObject _go)
	{
		JsonEvent.getInstance ().SendJsonMsg ("guildID", GlobalClass.ClubClass.ClubID, 1008);
	}

	/// <summary>
	/// Maps the popup text to the verify type sent with code 1010: 2, 0 and 1 for the three
	/// choices, and 1 for any other text. The value is kept in int_VerifyTypeBackup; int_VerifyType
	/// changes only when VerifyTypeClubMsg reports success. ClubMsg does the reverse mapping when
	/// it sets the popup.
	/// </summary>
	public void ChangeVerifyType ()
	{
		switch (ClubUI.UIP_JurisdictionControl.value) {
		case "直接通过":
			GlobalClass.ClubClass.int_VerifyTypeBackup = 2;
			break;
		case "禁止申请":
			GlobalClass.ClubClass.int_VerifyTypeBackup = 0;
			break;
		case "需要审核":
			GlobalClass.ClubClass.int_VerifyTypeBackup = 1;
			break;
		default:
			GlobalClass.ClubClass.int_VerifyTypeBackup = 1;
			break;
		}
		JsonEvent.getInstance ().SendJsonMsg ("guildID", "verifyType", GlobalClass.ClubClass.ClubID, GlobalClass.ClubClass.int_VerifyTypeBackup.ToString (), 1010);
	}
	
	/// <summary>
	/// Rebuilds one row per position. The display name comes from Json_PositionDefine; the used and
	/// maximum counts and the times come from Json_PositionInfo at the same index, with "-1" times
	/// shown as "0". Both arrays must line up by index. The row whose id equals
	/// str_PositionSettingID starts ticked, and its id is copied into str_PositionID, which
	/// OnBtn_PostionSettingClick sends.
	/// </summary>
	public void ShowPostionSettingPanel ()
	{
		ClubUI.PostionSettingPanel.SetActive (true);
		ClubUI.MemberSignOutTipsPanel.SetActive (false);
		
		GameObjectExtend.ClearAllChild (ClubUI.PostionPanel);
		var positionCount = GlobalClass.ClubClass.Json_PositionDefine.Count;
		for (int i = 0; i < positionCount; i++) {
			GameObject goItem = UnityEngine.Object.Instantiate (ClubUI.PostionSettingInfo)as GameObject;
			goItem.transform.Find ("Lb_Position").GetComponent<UILabel> ().text = GlobalClass.ClubClass.Json_PositionDefine [i] [1].ToString ();
			goItem.transform.Find ("Lb_Num").GetComponent<UILabel> ().text = GlobalClass.ClubClass.Json_PositionInfo [i] [0].ToString () + "/" + GlobalClass.ClubClass.Json_PositionInfo [i] [1].ToString ();
			goItem.transform.Find ("Lb_Times").GetComponent<UILabel> ().text = GlobalClass.ClubClass.Json_PositionInfo [i] [2].ToString () == "-1" ? "0" : GlobalClass.ClubClass.Json_PositionInfo [i] [2].ToString ();
			goItem.transform.Find ("Tg_PositionSetting").GetComponent<Tg_PositionSetting> ().positionID = GlobalClass.ClubClass.Json_PositionDefine [i] [0].ToString ();
			if (GlobalClass.ClubClass.str_PositionSettingID == GlobalClass.ClubClass.Json_PositionDefine [i] [0].ToString ()) {
				goItem.transform.Find ("Tg_PositionSetting").GetComponent<UIToggle> ().value = true;
				GlobalClass.ClubClass.str_PositionID = GlobalClass.ClubClass.Json_PositionDefine [i] [0].ToString ();
			}
			goItem.transform.parent = ClubUI.PostionPanel.transform;
			goItem.transform.localPosition = Vector3.zero;
			goItem.transform.localScale = Vector3.one;
		}
		ClubUI.PostionPanel.GetComponent<UIGrid> ().repositionNow = true;
	}
	
	void OnBtn_ClosePostionSettingClick (GameObject _go)
	{
		ClubUI.PostionSettingPanel.SetActive (false);
	}
	
	/// <summary>
	/// Position id "1" means handing over leadership, as the inline comment says. The target is
	/// found in _clubdataInfoList by str_MemberSettingID and must be present, because element 0 of
	/// the filtered list is taken. Only a target with index_Position 2 is allowed. The confirmed
	/// dialog sends code 1031, whose reply reaches PositionsettingClubMsg just as 1013 does. Any
	/// other position is sent straight away with code 1013.
	/// </summary>
	void OnBtn_PostionSettingClick (GameObject _go)
	{
		if (GlobalClass.ClubClass.str_PositionID == "1") {//此时为转让会长
			var clubDataInfo = _clubdataInfoList.Where (info => info.id.ToString ().Equals (GlobalClass.ClubClass.str_MemberSettingID));
			ClubDataInfo mInfo = clubDataInfo.ToList () [0];
			if (mInfo.index_Position != 2) {
				ClubTipsPanel.clubTipsPanel.ShowClubTipsPanel ("只能转让给副会长");
				return;
			}
			// The window is started first, so GetCurrentWindow returns it when the dialog panel is
			// fetched from the skin path.
			var window = UIMgr.GetInstance ().StartWindow (new Intent (typeof(Win_Common)));
			DiceGame.Panel_DialogBox panel = UIMgr.GetInstance ().GetCurrentWindow ().GetUIPanel<DiceGame.Panel_DialogBox> (SkinConfig.getInstance().GetDiceGameSkinPath()+"Common/");
			// Only the confirm callback is supplied, so cancelling sends nothing.
			panel.SetTipsPanel (null, "确定转让会长吗？", 0, 2, (obj) =>
			                          {
				debug.Log ("确定");
				JsonEvent.getInstance ().SendJsonMsg ("new", "gid", GlobalClass.ClubClass.str_MemberSettingID, GlobalClass.ClubClass.ClubID, 1031);
			}, null, "取消", "确定", "确定");
		} else {
			JsonEvent.getInstance ().SendJsonMsg ("guildID", "memberID", "position", GlobalClass.ClubClass.ClubID, GlobalClass.ClubClass.str_MemberSettingID, GlobalClass.ClubClass.str_PositionID, 1013);
		}
	}
	
	void OnBtn_MemberSignOutClick (GameObject _go)
	{
		ClubUI.MemberSignOutTipsPanel.SetActive (true);
	}
	
	/// <summary>
	/// Hides the confirmation and sends code 1014 for the member picked in the position panel,
	/// str_MemberSettingID.
	/// </summary>
	void OnBtn_MemberSignOutTipsClick (GameObject _go)
	{
		ClubUI.MemberSignOutTipsPanel.SetActive (false);
		JsonEvent.getInstance ().SendJsonMsg ("guildID", "memberID", GlobalClass.ClubClass.ClubID, GlobalClass.ClubClass.str_MemberSettingID, 1014);
	}
	
	void OnBtn_ClosMemberSignOutTipsClick (GameObject _go)
	{
		ClubUI.MemberSignOutTipsPanel.SetActive (false);
	}
	#endregion

	void OnBtn_CloseClubBulletinClick (GameObject go)
	{
		ClubUI.ClubBulletinPanel.SetActive (false);
	}

	void OnBtn_ClearClubBulletinClick (GameObject _go)
	{
		ClubUI.Input_ClubBulletin.value = string.Empty;
	}

	/// <summary>
	/// Sends whatever the editor holds, empty text included. SetClubBulletin stores the server's
	/// echo of the notice.
	/// </summary>
	void OnBtn_UpdateClubBulletinClick (GameObject go)
	{
		JsonEvent.getInstance ().SendJsonMsg ("guildID", "notice", GlobalClass.ClubClass.ClubID, ClubUI.Input_ClubBulletin.value, 1016);
	}

	void OnBtn_CloseClubHelpClick (GameObject _go)
	{
		ClubUI.ClubHelpPanel.SetActive (false);
	}

	#region 响应回调
	/// <summary>
	/// Decodes the byte payload to text, parses it as JSON and dispatches on its "code". Codes 1013
	/// and 1031 share PositionsettingClubMsg; codes without a case are ignored after logging. A
	/// payload without a numeric "code" fails in int.Parse before any handler runs.
	/// </summary>
	public void OnExtensionResponse (SocketClass.MessageStruct dataObj)
	{
		string buf = ComClass.ByteToString (dataObj.Data);
		LitJson.JsonData jsonData = LitJson.JsonMapper.ToObject (buf);
		int code = int.Parse (jsonData ["code"].ToString ());
		debug.Log ("code:" + code + "__" + GetType ().Name + ": " + buf);
		
		switch (code) {
		case 1001:
			ClubMsg (jsonData);
			break;
		case 1002:
			CreatClubMsg (jsonData);
			break;
		case 1003:
			SearchClubMsg (jsonData);
			break;
		case 1004:
			JoinClubMsg (jsonData);
			break;
		case 1005:
			UpdateClubInfoMsg (jsonData);
			break;
		case 1006:
			UpgradeClubMsg (jsonData);
			break;
		case 1007:
			ClubTaskListMsg (jsonData);
			break;
		case 1008:
			SignOutClubMsg (jsonData);
			break;
		case 1009:
			ApplicantionClubMsg (jsonData);
			break;
		case 1010:
			VerifyTypeClubMsg (jsonData);
			break;
		case 1011:
			ContributionDoleMsg (jsonData);
			break;
		case 1012:
			ReceiveDoleMsg (jsonData);
			break;
		case 1013:
			PositionsettingClubMsg (jsonData);
			break;
		case 1031:
			PositionsettingClubMsg (jsonData);
			break;
		case 1014:
			SignOutMemberClubMsg (jsonData);
			break;
		case 1015:
			MemberApplyMsg (jsonData);
			break;
		case 1016:
			SetClubBulletin (jsonData);
			break;
		case 1017:
			SetReceiveTimes (jsonData);
			break;
		case 1018:
			ApplyListClub (jsonData);
			break;
		}
	}
	
	/// <summary>
	/// Handles the club-info reply. The first reply while isFirstSendClubMsg is set only clears
	/// that flag, so the panel stays closed; later replies open it. ret "1" means membership: it
	/// stores position data and club details, rebuilds the member list, sets the badge, redraws the
	/// selected tab and shows the guide when needed. ret "0" stores the creation cost and level and
	/// shows the create/search choice. A negative ret shows a tip; other non-numeric text throws in
	/// int.Parse.
	/// </summary>
	public void ClubMsg (LitJson.JsonData jsonData)
	{
		if (GlobalClass.ClubClass.isFirstSendClubMsg) {
			GlobalClass.ClubClass.isFirstSendClubMsg = false;
		} else {
			ClubUI.ClubPanel.SetActive (true);
		}
		GlobalClass.ClubClass.str_ClubMsgRet = jsonData ["ret"].ToString ();
		
		if (GlobalClass.ClubClass.str_ClubMsgRet == "1") {
			GlobalClass.ClubClass.MyPosition = jsonData ["info"] ["position"].ToString ();
			GlobalClass.ClubClass.MaxSetTimes = jsonData ["info"] ["maxSetTimes"].ToString ();
			GlobalClass.ClubClass.str_ReceiveTimes = jsonData ["info"] ["leftTimes"].ToString ();
			GlobalClass.ClubClass.ClubID = jsonData ["info"] ["details"] ["id"].ToString ();
			GlobalClass.ClubClass.ClubDole = jsonData ["info"] ["details"] ["pool"].ToString ();
			GlobalClass.ClubClass.DolelLimit = jsonData ["info"] ["details"] ["DolelLimit"].ToString ();
			GlobalClass.ClubClass.MyClubLevel = jsonData ["info"] ["details"] ["level"].ToString ();
			ClubUI.Lb_MyClubName.text = jsonData ["info"] ["details"] ["name"].ToString ();
			ClubUI.Lb_MyClubLevel.text = jsonData ["info"] ["details"] ["level"].ToString ();
			ClubUI.Lb_MyClubID.text = jsonData ["info"] ["details"] ["id"].ToString ();
			ClubUI.Lb_MyClubMemberCount.text = jsonData ["info"] ["details"] ["num"].ToString () + "/" + jsonData ["info"] ["details"] ["maxnum"].ToString ();
			GlobalClass.ClubClass.Json_PositionDefine = jsonData ["info"] ["details"] ["positionDefine"];
			GlobalClass.ClubClass.Json_PositionInfo = jsonData ["info"] ["details"] ["positionInfo"];
			GlobalClass.ClubClass.int_VerifyType = int.Parse (jsonData ["info"] ["details"] ["VerifyType"].ToString ());
			GlobalClass.ClubClass.str_Notice = jsonData ["info"] ["details"] ["Notice"].ToString ();
			GlobalClass.ClubClass.int_applyNum = int.Parse (jsonData ["info"] ["details"] ["applyNum"].ToString ());
			var jsonDataMember = jsonData ["info"] ["members"];
			_memberJsonData = jsonDataMember;
			// UpdateMemberInfo needs MyPosition and Json_PositionDefine, both stored above, to
			// read the viewer's flags and choose the visible buttons.
			UpdateMemberInfo (jsonDataMember);
			if (GlobalClass.ClubClass.int_applyNum <= 0) {
				ClubUI.Go_ApplyNum.SetActive (false);
			} else {
				ClubUI.Go_ApplyNum.SetActive (true);
				ClubUI.Go_ApplyNum.transform.Find ("Label").GetComponent<UILabel> ().text = GlobalClass.ClubClass.int_applyNum.ToString ();
			}
			// Re-runs the handler of whichever tab toggle is on, so the tab's layout matches the
			// new data; on the applicant tab this also requests the list again.
			if (ClubUI.Tg_ClubInfo.value) {
				OnTg_ClubInfoClick (null);
			} else if (ClubUI.Tg_ClubMember.value) {
				OnTg_ClubMemberClick (null);
			} else if (ClubUI.Tg_ApplicantionInfo.value) {
				OnTg_ApplicantionInfoClick (null);
			}
			ClubUI.Lb_ClubBulletin.text = GlobalClass.ClubClass.str_Notice;
			// An empty or null notice shows placeholder text in the info label only. str_Notice
			// stays empty, so the bulletin editor opens blank.
			if (string.IsNullOrEmpty (GlobalClass.ClubClass.str_Notice) || GlobalClass.ClubClass.str_Notice == string.Empty) {
				ClubUI.Lb_ClubBulletin.text = "会长很懒，什么都没留下！";
			}
			// Reverse of ChangeVerifyType: 0, 1 and 2 select the three popup texts, and unknown
			// values fall back to '需要审核', the same text as 1.
			switch (GlobalClass.ClubClass.int_VerifyType) {
			case 0:
				ClubUI.UIP_JurisdictionControl.value = "禁止申请";
				break;
			case 1:
				ClubUI.UIP_JurisdictionControl.value = "需要审核";
				break;
			case 2:
				ClubUI.UIP_JurisdictionControl.value = "直接通过";
				break;
			default:
				ClubUI.UIP_JurisdictionControl.value = "需要审核";
				break;
			}
			ClubUI.ClubInfoPanel.SetActive (true);
			ClubUI.ClubChoicePanel.SetActive (false);

			var position = GlobalClass.ClubClass.Json_PositionDefine [GlobalClass.ClubClass.MyPosition] [2].ToString ();
			// The guide shows while the preference is not "true"; OnBtn_NextGuideClick sets it.
			// Flag [2] "1" gets the continue hint, and other flags get the finish hint.
			if(PlayerPrefs.GetString("isFinishGuide")!="true"){
				ClubUI.Go_Guide.SetActive(true);
				ClubUI.GuideOne.SetActive(true);
				ClubUI.GuideTwo.SetActive(false);
				switch (position) {
				case "0":
					ClubUI.Lb_GuideTips.text = "点击任意位置结束指引。";
					break;
				case "1":
					ClubUI.Lb_GuideTips.text = "点击任意位置继续指引。"; 
					break;
				default:
					ClubUI.Lb_GuideTips.text = "点击任意位置结束指引。";
					break;
				}
			}

		} else if (GlobalClass.ClubClass.str_ClubMsgRet == "0") {
			GlobalClass.ClubClass.CreatClubCost = jsonData ["info"] ["config"] ["cost"].ToString ();
			GlobalClass.ClubClass.CreatClubLevel = jsonData ["info"] ["config"] ["minLevel"].ToString ();
			
			ClubUI.ClubInfoPanel.SetActive (false);
			ClubUI.ClubChoicePanel.SetActive (true);
			// ClubID "0" marks the player as having no club; SignOutClubMsg writes the same value.
			GlobalClass.ClubClass.ClubID = "0";
		} else if (int.Parse(GlobalClass.ClubClass.str_ClubMsgRet)< 0) {
			ClubTipsPanel.clubTipsPanel.ShowClubTipsPanel ("无法进入公会");
		}
	}
	
	/// <summary>
	/// Rebuilds _clubdataInfoList from member arrays read by position: 0 id, 1 nickname, 2
	/// position, 3 donated, 4 received, 5 last-online text, 6 position index. The id, amounts and
	/// index must parse as numbers, and the time must parse as a DateTime. The raw time string goes
	/// into time for sorting, and a display string into Lb_LastOnTime. The action buttons are then
	/// chosen from the viewer's flag [2].
	/// </summary>
	public void UpdateMemberInfo (LitJson.JsonData _jsonDataMember)
	{
		var str_validate = GlobalClass.ClubClass.Json_PositionDefine [GlobalClass.ClubClass.MyPosition] [3].ToString ();
		var str_defaultPoint = GlobalClass.ClubClass.Json_PositionDefine [GlobalClass.ClubClass.MyPosition] [2].ToString ();
		_clubdataInfoList.Clear ();
		var memberCount = _jsonDataMember.Count;
		for (int i = 0; i < memberCount; i++) {
			var str_ID = _jsonDataMember [i] [0].ToString ();
			var str_NickName = _jsonDataMember [i] [1].ToString ();
			var str_Position = _jsonDataMember [i] [2].ToString ();
			var str_Donated = _jsonDataMember [i] [3].ToString ();
			var str_Received = _jsonDataMember [i] [4].ToString ();
			var str_LastOnTime = _jsonDataMember [i] [5].ToString ();
			var int_index_Position = int.Parse (_jsonDataMember [i] [6].ToString ());
			var dt_lastOnTime = DateTime.Parse (str_LastOnTime);
			var dt_now = DateTime.Now;
			var ts1 = dt_now.Subtract (dt_lastOnTime);
			// TimeSpan.Days counts whole days, truncating toward zero. Example: 3 days 5 hours
			// gives "3天前", and 20 hours gives 0, which shows the clock time as HH:mm. More than 30
			// days, or a negative count for a time ahead of the local clock, shows the
			// over-30-days text.
			var days = ts1.Days;
			string str_timeStamp;
			if (days == 0) {
				str_timeStamp = dt_lastOnTime.ToString ("HH:mm");
			} else if (days > 0 && days <= 30) {
				str_timeStamp = days + "天前";
			} else {
				str_timeStamp = "超过30天";
			}
			
			ClubDataInfo clubDataInfo = new ClubDataInfo ();
			clubDataInfo.id = int.Parse (str_ID);
			clubDataInfo.Lb_NickName = str_NickName;
			clubDataInfo.Lb_Position = str_Position;
			clubDataInfo.Lb_Donated = long.Parse (str_Donated);
			clubDataInfo.Lb_Received = long.Parse (str_Received);
			clubDataInfo.Lb_LastOnTime = str_timeStamp;
			clubDataInfo.time = str_LastOnTime;
			clubDataInfo.index_Position = int_index_Position;
			_clubdataInfoList.Add (clubDataInfo);
		}
		// Flag [2] "1" shows the management controls: applicant tab, upgrade, join-rule popup, and
		// the bulletin button when the info tab is on; position "1" loses the leave button. Any
		// other flag hides those and keeps the leave, dole and task buttons. The grid is
		// repositioned afterwards because showing or hiding children changes the layout.
		switch (str_defaultPoint) {
		case "0":
			ClubUI.Btn_Upgrade.SetActive (false);
			ClubUI.Btn_ClubBulletin.SetActive (false);
			ClubUI.Tg_ApplicantionInfo.gameObject.SetActive (false);
			ClubUI.Go_JurisdictionControl.gameObject.SetActive (false);
			ClubUI.Btn_ClubSignOut.SetActive (true);
			ClubUI.Btn_ClubDole.SetActive (true);
			ClubUI.Btn_ClubTask.SetActive (true);
			break;
		case "1":
			if (GlobalClass.ClubClass.MyPosition == "1") {
				ClubUI.Btn_ClubSignOut.SetActive (false);
			} else {
				ClubUI.Btn_ClubSignOut.SetActive (true);
			}
			ClubUI.Tg_ApplicantionInfo.gameObject.SetActive (true);
			ClubUI.Btn_Upgrade.SetActive (true);
			ClubUI.Go_JurisdictionControl.gameObject.SetActive (true);
			ClubUI.Btn_ClubDole.SetActive (true);
			if (ClubUI.Tg_ClubInfo.value) {
				ClubUI.Btn_ClubBulletin.SetActive (true);
			}
			ClubUI.Btn_ClubTask.SetActive (true);
			break;
		default:
			ClubUI.Btn_Upgrade.SetActive (false);
			ClubUI.Btn_ClubBulletin.SetActive (false);
			ClubUI.Tg_ApplicantionInfo.gameObject.SetActive (false);
			ClubUI.Go_JurisdictionControl.gameObject.SetActive (false);
			ClubUI.Btn_ClubSignOut.SetActive (true);
			ClubUI.Btn_ClubDole.SetActive (true);
			ClubUI.Btn_ClubTask.SetActive (true);
			break;
		}
		GameUtility.UItool.FindDeepChild (ClubUI.ButtonItem, "Grid").gameObject.GetComponent<UIGrid> ().repositionNow = true;
	}
	
	/// <summary>
	/// Success closes the create panel without requesting fresh club info here. On failure, the
	/// numeric desc goes to the tip panel and must parse as an int.
	/// </summary>
	public void CreatClubMsg (LitJson.JsonData jsonData)
	{
		var str_ret = jsonData ["ret"].ToString ();
		if (str_ret == "1") {
			ClubUI.CreatClubPanel.SetActive (false);
			ClubTipsPanel.clubTipsPanel.ShowClubTipsPanel ("恭喜您！创建公会成功！");
		} else if (str_ret == "0") {
			var str_desc = jsonData ["info"] ["desc"].ToString ();
			ClubTipsPanel.clubTipsPanel.ShowClubTipsPanel (int.Parse (str_desc));
		}
	}
	
	/// <summary>
	/// Shows "name(num/maxnum)" for a found club and stores its id for OnBtn_JoinClubClick. On
	/// failure, the earlier SearchClubID is kept.
	/// </summary>
	public void SearchClubMsg (LitJson.JsonData jsonData)
	{
		var str_ret = jsonData ["ret"].ToString ();
		if (str_ret == "1") {
			ClubUI.Lb_ClubName.text = jsonData ["info"] ["name"] + "(" + jsonData ["info"] ["num"] + "/" + jsonData ["info"] ["maxnum"] + ")";
			GlobalClass.ClubClass.SearchClubID = jsonData ["info"] ["id"].ToString ();
		} else if (str_ret == "0") {
			var desc = int.Parse (jsonData ["info"] ["desc"].ToString ());
			ClubTipsPanel.clubTipsPanel.ShowClubTipsPanel (desc);
		}
	}
	
	/// <summary>
	/// The tip is shown for both outcomes, so desc must be present in both. On success, the search
	/// input and result are reset, both panels close, and club info is requested again with code
	/// 1001 so its reply redraws the screen.
	/// </summary>
	public void JoinClubMsg (LitJson.JsonData jsonData)
	{
		var str_ret = jsonData ["ret"].ToString ();
		var int_desc = int.Parse (jsonData ["info"] ["desc"].ToString ());
		ClubTipsPanel.clubTipsPanel.ShowClubTipsPanel (int_desc);
		if (str_ret == "1") {
			ClubUI.Input_ClubID.value = string.Empty;
			ClubUI.Lb_ClubName.text = string.Empty;
			
			ClubUI.SearchClubPanel.SetActive (false);
			ClubUI.ClubChoicePanel.SetActive (false);
			JsonEvent.SendJsonMsg (1001);
		}
	}
	
	/// <summary>
	/// Clears the upgrade rows before checking ret, so a failed reply leaves the grid empty. Rows
	/// take their numbers from position_config in the reply but their names from
	/// Json_PositionDefine at the same index, so both must list positions in one order, and the
	/// reply must not hold more entries than the definition. A "-1" times value shows as "0".
	/// </summary>
	public void UpdateClubInfoMsg (LitJson.JsonData jsonData)
	{
		debug.Log ("updateclubinfomsg: " + jsonData.ToJson ());
		GameObjectExtend.ClearAllChild (ClubUI.UpgradeClubPanel);
		var str_ret = jsonData ["ret"].ToString ();
		
		if (str_ret == "1") {
			ClubUI.ClubUpgradePanel.SetActive (true);
			ClubUI.Lb_NextLevel.text = jsonData ["info"] ["level"].ToString ();
			ClubUI.Lb_ClubNum.text = jsonData ["info"] ["maxnum"].ToString ();
			ClubUI.Lb_UpgradeCost.text = jsonData ["info"] ["cost"].ToString ();
			
			int int_positionCount = jsonData ["info"] ["position_config"].Count;
			for (int i = 0; i < int_positionCount; i++) {
				GameObject goItem = UnityEngine.Object.Instantiate (ClubUI.Go_UpgradeInfo)as GameObject;
				goItem.transform.Find ("Lb_UpgradeName").GetComponent<UILabel> ().text = GlobalClass.ClubClass.Json_PositionDefine [i] [1].ToString ();
				goItem.transform.Find ("Lb_UpgradeNum").GetComponent<UILabel> ().text = jsonData ["info"] ["position_config"] [i] [0].ToString ();
				goItem.transform.Find ("Lb_Times").GetComponent<UILabel> ().text = jsonData ["info"] ["position_config"] [i] [1].ToString () == "-1" ? "0" : jsonData ["info"] ["position_config"] [i] [1].ToString ();
				goItem.transform.Find ("Lb_EachGetPoint").GetComponent<UILabel> ().text = jsonData ["info"] ["position_config"] [i] [2].ToString ();
				goItem.transform.parent = ClubUI.UpgradeClubPanel.transform;
				goItem.transform.localPosition = new Vector2 (0, 60 - i * 30);
				goItem.transform.localScale = Vector3.one;
			}
			ClubUI.UpgradeClubPanel.GetComponent<UIGrid> ().repositionNow = true;
		} else if (str_ret == "0") {
			ClubUI.Lb_NextLevel.text = "已到达最高级";
			var int_desc = int.Parse (jsonData ["info"] ["desc"].ToString ());
			ClubTipsPanel.clubTipsPanel.ShowClubTipsPanel (int_desc);
		}
	}
	
	/// <summary>
	/// Closes the shared confirmation panel first and shows the result tip. After success it
	/// requests 113, club info and upgrade details again, so all three views pick up the new level.
	/// </summary>
	public void UpgradeClubMsg (LitJson.JsonData jsonData)
	{
		ReceiveClubPanel.ReceiveClubUI.Receive_ContributionClubPanel.SetActive (false);
		var str_ret = jsonData ["ret"].ToString ();
		var int_desc = int.Parse (jsonData ["info"] ["desc"].ToString ());
		ClubTipsPanel.clubTipsPanel.ShowClubTipsPanel (int_desc);
		if (str_ret == "1") {
			JsonEvent.SendJsonMsg (113);
			JsonEvent.SendJsonMsg (1001);
			JsonEvent.getInstance ().SendJsonMsg ("guildID", GlobalClass.ClubClass.ClubID, 1005);
		}
	}
	
	/// <summary>
	/// Opens the task panel when the reply arrives; the "apply" data is only logged.
	/// </summary>
	public void ClubTaskListMsg (LitJson.JsonData jsonData)
	{
		ClubUI.ClubTaskPanel.SetActive (true);
		var str_ret = jsonData ["ret"].ToString ();
		debug.Log (jsonData ["info"] ["apply"].ToString ());
	}
	
	/// <summary>
	/// On success, both panels close, club info is requested again and ClubID becomes "0". When
	/// that info reply carries ret "0", ClubMsg shows the choice panel.
	/// </summary>
	public void SignOutClubMsg (LitJson.JsonData jsonData)
	{
		var str_ret = jsonData ["ret"].ToString ();
		var int_desc = int.Parse (jsonData ["info"] ["desc"].ToString ());
		ClubTipsPanel.clubTipsPanel.ShowClubTipsPanel (int_desc);
		if (str_ret == "1") {
			ClubUI.SignOutClubPanel.SetActive (false);
			ClubUI.ClubInfoPanel.SetActive (false);
			JsonEvent.SendJsonMsg (1001);
			GlobalClass.ClubClass.ClubID = "0";
		}
	}
	
	/// <summary>
	/// Clears the applicant grid first, so a failed reply leaves it empty. Each apply entry is read
	/// by position: 0 apply id, 1 nickname, 2 time in seconds, 3 validate, 4 user id. The list is
	/// then sorted newest first and drawn. Rows are placed by hand 30 units apart before the grid
	/// repositions them.
	/// </summary>
	public void ApplicantionClubMsg (LitJson.JsonData jsonData)
	{
		GameObjectExtend.ClearAllChild (ClubUI.ClubJoinPanel);
		var str_ret = jsonData ["ret"].ToString ();
		if (str_ret == "0") {
			var int_desc = int.Parse (jsonData ["info"] ["desc"].ToString ());
			ClubTipsPanel.clubTipsPanel.ShowClubTipsPanel (int_desc);
		} else if (str_ret == "1") {
			ClubUI.Go_ClubJoinMsg.SetActive (true);
			ClubUI.ClubJoinPanel.SetActive (true);
			ClubUI.Go_ClubListInfo.SetActive (false);
			ClubUI.MyClubPanel.SetActive (false);
			ClubUI.ButtonItem.SetActive (false);
			ClubUI.Go_ClubJoinAll.SetActive (true);
			ClubUI.Go_Bulletin.SetActive (false);
			ClubUI.Go_SearchMember.SetActive (false);
			ClubUI.Btn_ClubBulletin.SetActive (false);
			
			_joinClubdataList.Clear ();
			int int_applicationCount = jsonData ["info"] ["apply"].Count;
			for (int i = 0; i < int_applicationCount; i++) {
				var str_ID = jsonData ["info"] ["apply"] [i] [4].ToString ();
				var str_NickName = jsonData ["info"] ["apply"] [i] [1].ToString ();
				
				// The seconds value is rounded to an int and seven zeros are appended, which
				// multiplies it by the 10,000,000 ticks in a second. Example: 90 becomes 900000000
				// ticks, 90 seconds after the Unix epoch converted to local time. Values beyond
				// the Int32 range make Convert.ToInt32 throw OverflowException.
				DateTime time = TimeZone.CurrentTimeZone.ToLocalTime (new DateTime (1970, 1, 1));
				long lTime = long.Parse (Convert.ToInt32 (double.Parse (jsonData ["info"] ["apply"] [i] [2].ToString ())) + "0000000");
				TimeSpan toNow = new TimeSpan (lTime);
				var str_LastOnTime = time.Add (toNow).ToString ("yyyy-MM-dd HH:mm:ss");
				
				var str_applyID = jsonData ["info"] ["apply"] [i] [0].ToString ();
				var int_validate = int.Parse (jsonData ["info"] ["apply"] [i] [3].ToString ());
				
				ClubDataInfo clubDataInfo = new ClubDataInfo ();
				clubDataInfo.id = int.Parse (str_ID);
				clubDataInfo.Lb_NickName = str_NickName;
				clubDataInfo.Lb_LastOnTime = str_LastOnTime;
				clubDataInfo.applyID = str_applyID;
				clubDataInfo.validate = int_validate;
				_joinClubdataList.Add (clubDataInfo);
				
			}
			// Sorting the yyyy-MM-dd HH:mm:ss text in descending order puts the newest
			// applications first, because that layout orders like time.
			var query = from info in _joinClubdataList
					orderby info.Lb_LastOnTime descending
					select info;
			_joinClubdataList = query.ToList ();
			for (int i = 0; i < int_applicationCount; i++) {
				ClubDataInfo info = _joinClubdataList [i];
				GameObject goItem = UnityEngine.Object.Instantiate (ClubUI.ClubJoinInfo)as GameObject;
				goItem.transform.Find ("Lb_ID").GetComponent<UILabel> ().text = info.id.ToString ();
				goItem.GetComponent<Btn_ApplicantionInfo> ().applyID = info.applyID;
				// Nicknames longer than six characters are cut to their first seven characters
				// plus "..". A seven-character name therefore shows whole, with ".." appended.
				// RefreshApplicantionClub shows names uncut.
				goItem.transform.Find ("Lb_NickName").GetComponent<UILabel> ().text = info.Lb_NickName.Length > 6 ? info.Lb_NickName.Substring (0, 7) + ".." : info.Lb_NickName;
				goItem.transform.Find ("Lb_Time").GetComponent<UILabel> ().text = info.Lb_LastOnTime;
				goItem.GetComponent<Btn_ApplicantionInfo> ().Validate = info.validate;
				goItem.transform.parent = ClubUI.ClubJoinPanel.transform;
				goItem.transform.localPosition = new Vector2 (0, 60 - i * 30);
				goItem.transform.localScale = Vector3.one;
			}
			ClubUI.ClubJoinPanel.GetComponent<UIGrid> ().repositionNow = true;
		}
	}
	
	/// <summary>
	/// Redraws the applicant tab from _joinClubdataList without a request, after a header sort. It
	/// applies the same layout switches as a successful ApplicantionClubMsg.
	/// </summary>
	public void RefreshApplicantionClub ()
	{
		GameObjectExtend.ClearAllChild (ClubUI.ClubJoinPanel);
		
		ClubUI.Go_ClubJoinMsg.SetActive (true);
		ClubUI.ClubJoinPanel.SetActive (true);
		ClubUI.Go_ClubListInfo.SetActive (false);
		ClubUI.MyClubPanel.SetActive (false);
		ClubUI.ButtonItem.SetActive (false);
		ClubUI.Go_ClubJoinAll.SetActive (true);
		ClubUI.Go_Bulletin.SetActive (false);
		ClubUI.Go_SearchMember.SetActive (false);
		ClubUI.Btn_ClubBulletin.SetActive (false);
	
		int int_applicationCount = _joinClubdataList.Count;
		for (int i = 0; i < int_applicationCount; i++) {
			ClubDataInfo info = _joinClubdataList [i];
			GameObject goItem = UnityEngine.Object.Instantiate (ClubUI.ClubJoinInfo)as GameObject;
			goItem.transform.Find ("Lb_ID").GetComponent<UILabel> ().text = info.id.ToString ();
			goItem.GetComponent<Btn_ApplicantionInfo> ().applyID = info.applyID;
			goItem.transform.Find ("Lb_NickName").GetComponent<UILabel> ().text = info.Lb_NickName;
			goItem.transform.Find ("Lb_Time").GetComponent<UILabel> ().text = info.Lb_LastOnTime;
			goItem.GetComponent<Btn_ApplicantionInfo> ().Validate = info.validate;
			goItem.transform.parent = ClubUI.ClubJoinPanel.transform;
			goItem.transform.localPosition = new Vector2 (0, 60 - i * 30);
			goItem.transform.localScale = Vector3.one;
		}
		ClubUI.ClubJoinPanel.GetComponent<UIGrid> ().repositionNow = true;
	}
	
	/// <summary>
	/// The tip appears only on success, and only then does int_VerifyType take the server's value.
	/// On failure the popup keeps the user's choice.
	/// </summary>
	public void VerifyTypeClubMsg (LitJson.JsonData jsonData)
	{
		var str_ret = jsonData ["ret"].ToString ();
		var int_desc = int.Parse (jsonData ["info"] ["desc"].ToString ());
		if (str_ret == "1") {
			GlobalClass.ClubClass.int_VerifyType = int.Parse (jsonData ["info"] ["verifyType"].ToString ());
			ClubTipsPanel.clubTipsPanel.ShowClubTipsPanel (int_desc);
		}
	}
	
	/// <summary>
	/// Closes the shared confirmation panel whatever the result. On success it requests 113, stores
	/// and shows the pool total, and writes the returned point into the current user's Lb_Donated.
	/// The user's id must be in _clubdataInfoList, since Find returns null otherwise. The member
	/// grid is not redrawn here.
	/// </summary>
	public void ContributionDoleMsg (LitJson.JsonData jsonData)
	{
		var str_ret = jsonData ["ret"].ToString ();
		var int_desc = int.Parse (jsonData ["info"] ["desc"].ToString ());
		ClubTipsPanel.clubTipsPanel.ShowClubTipsPanel (int_desc);
		ReceiveClubPanel.ReceiveClubUI.Receive_ContributionClubPanel.SetActive (false);
		if (str_ret == "1") {
			JsonEvent.SendJsonMsg (113);
			GlobalClass.ClubClass.ClubDole = jsonData ["info"] ["totalDole"].ToString ();
			ClubDolePanel.ClubDoleUI.Lb_ClubDole.text = GlobalClass.ClubClass.ClubDole;
			ClubDataInfo clubInfo = _clubdataInfoList.Find (infos => infos.id == int.Parse (GlobalClass.UserInfo.str_UserID));
			clubInfo.Lb_Donated = long.Parse (jsonData ["info"] ["point"].ToString ());
		}
	}
	
	/// <summary>
	/// Works like ContributionDoleMsg and also stores the remaining claim count, shown as "0" when
	/// it is "-1". The returned point goes into the current user's Lb_Received.
	/// </summary>
	public void ReceiveDoleMsg (LitJson.JsonData jsonData)
	{
		var str_ret = jsonData ["ret"].ToString ();
		var int_desc = int.Parse (jsonData ["info"] ["desc"].ToString ());
		ClubTipsPanel.clubTipsPanel.ShowClubTipsPanel (int_desc);
		ReceiveClubPanel.ReceiveClubUI.Receive_ContributionClubPanel.SetActive (false);
		if (str_ret == "1") {
			JsonEvent.SendJsonMsg (113);
			GlobalClass.ClubClass.ClubDole = jsonData ["info"] ["totalDole"].ToString ();
			GlobalClass.ClubClass.str_ReceiveTimes = jsonData ["info"] ["remainTimes"].ToString ();
			ClubDolePanel.ClubDoleUI.Lb_ClubDole.text = GlobalClass.ClubClass.ClubDole;
			ClubDolePanel.ClubDoleUI.Lb_ReceiveDoleTimes.text = GlobalClass.ClubClass.str_ReceiveTimes == "-1" ? "0" : GlobalClass.ClubClass.str_ReceiveTimes; 
			ClubDataInfo clubInfo = _clubdataInfoList.Find (infos => infos.id == int.Parse (GlobalClass.UserInfo.str_UserID));
			clubInfo.Lb_Received = long.Parse (jsonData ["info"] ["point"].ToString ());
		}
	}
	
	/// <summary>
	/// Handles both a position change (1013) and a leadership transfer (1031). On success it stores
	/// the new positionInfo, rebuilds the position panel and requests club info, so the member rows
	/// pick up the change.
	/// </summary>
	public void PositionsettingClubMsg (LitJson.JsonData jsonData)
	{
		var str_ret = jsonData ["ret"].ToString ();
		var int_desc = int.Parse (jsonData ["info"] ["desc"].ToString ());
		ClubTipsPanel.clubTipsPanel.ShowClubTipsPanel (int_desc);
		if (str_ret == "1") {
			GlobalClass.ClubClass.Json_PositionInfo = jsonData ["info"] ["positionInfo"];
			ShowPostionSettingPanel ();
			JsonEvent.SendJsonMsg (1001);
		}
	}
	
	/// <summary>
	/// On success, stores the new positionInfo, closes the position panel and requests club info
	/// again so the member list updates.
	/// </summary>
	public void SignOutMemberClubMsg (LitJson.JsonData jsonData)
	{
		var str_ret = jsonData ["ret"].ToString ();
		var int_desc = int.Parse (jsonData ["info"] ["desc"].ToString ());
		ClubTipsPanel.clubTipsPanel.ShowClubTipsPanel (int_desc);
		if (str_ret == "1") {
			GlobalClass.ClubClass.Json_PositionInfo = jsonData ["info"] ["positionInfo"];
			ClubUI.PostionSettingPanel.SetActive (false);
			JsonEvent.SendJsonMsg (1001);
			GlobalClass.ClubClass.ClubID = "0";
		}
	}
	
	/// <summary>
	/// Shows the tip and always requests the applicant list again, whatever ret says.
	/// </summary>
	public void MemberApplyMsg (LitJson.JsonData jsonData)
	{
		var str_ret = jsonData ["ret"].ToString ();
		var int_desc = int.Parse (jsonData ["info"] ["desc"].ToString ());
		ClubTipsPanel.clubTipsPanel.ShowClubTipsPanel (int_desc);
		JsonEvent.getInstance ().SendJsonMsg ("guildID", GlobalClass.ClubClass.ClubID, 1009);
	}

	/// <summary>
	/// On success, the notice from the reply, not the typed text, is stored and shown in both the
	/// editor and the info label before the editor closes.
	/// </summary>
	public void SetClubBulletin (LitJson.JsonData jsonData)
	{
		var str_ret = jsonData ["ret"].ToString ();
		if (str_ret == "0") {
			var desc = int.Parse (jsonData ["info"] ["desc"].ToString ());
			ClubTipsPanel.clubTipsPanel.ShowClubTipsPanel (desc);
		} else if (str_ret == "1") {
			GlobalClass.ClubClass.str_Notice = jsonData ["info"] ["notice"].ToString ();
			ClubUI.Input_ClubBulletin.value = jsonData ["info"] ["notice"].ToString ();
			ClubUI.Lb_ClubBulletin.text = jsonData ["info"] ["notice"].ToString ();
			ClubUI.ClubBulletinPanel.SetActive (false);
		}
	}

	/// <summary>
	/// After an accept or reject, success refreshes both the applicant list (1009) and club info
	/// (1001), so the badge count and the members update.
	/// </summary>
	public void ApplyListClub (LitJson.JsonData jsonData)
	{
		var str_ret = jsonData ["ret"].ToString ();
		var desc = int.Parse (jsonData ["info"] ["desc"].ToString ());
		ClubTipsPanel.clubTipsPanel.ShowClubTipsPanel (desc);
		if (str_ret == "1") {
			JsonEvent.getInstance ().SendJsonMsg ("guildID", GlobalClass.ClubClass.ClubID, 1009);
			JsonEvent.SendJsonMsg (1001);
		}
	}

	/// <summary>
	/// On success, requests club info again and closes ClubDolePanel's JurisdictionPanel.
	/// </summary>
	public void SetReceiveTimes (LitJson.JsonData jsonData)
	{
		var str_ret = jsonData ["ret"].ToString ();
		var desc = int.Parse (jsonData ["info"] ["desc"].ToString ());
		ClubTipsPanel.clubTipsPanel.ShowClubTipsPanel (desc);
		if (str_ret == "1") {
			JsonEvent.SendJsonMsg (1001);
			ClubDolePanel.ClubDoleUI.JurisdictionPanel.SetActive (false);
		}
		
	}
	#endregion

	/// <summary>
	/// Reads DescriptionAttribute text from enum members by reflection; both methods turn any
	/// exception into "UNKNOWN".
	/// </summary>
	public static class EnumUtility
	{
		/// <summary>
		/// Enum.GetName returns null, without throwing, for a value that has no named member. The
		/// catch covers arguments of the wrong kind, such as a type that is not an enum.
		/// </summary>
		private static string GetName(Type t,object v)
		{
			try
			{
				return Enum.GetName(t, v);
			}
			catch
			{
				return "UNKNOWN";
			}
		}
		
		/// <summary>
		/// Finds the field named after the member and returns its first Description, or the bare
		/// name if it has none. Example: ClubTipsEnum with 5005 yields "点数不足". An unnamed value
		/// such as 4999 makes GetName return null, GetField then throws ArgumentNullException, and
		/// the catch returns "UNKNOWN".
		/// </summary>
		public static string GetDescription(Type t,object v)
		{
			try
			{
				var info = t.GetField(GetName(t,v));
				var atts = (System.ComponentModel.DescriptionAttribute[])info.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
				return (atts.Length > 0) ? atts[0].Description : GetName(t,v);
			}
			catch
			{
				return "UNKNOWN";
			}
		}
	}

	/// <summary>
	/// Numeric result codes with display text in DescriptionAttribute, readable through
	/// EnumUtility.GetDescription. The values are explicit, so declaration order has no effect:
	/// 5090 to 5094 are declared after 5102 yet keep their own numbers. Gaps such as 5017 to 5020
	/// have no member, and GetDescription returns "UNKNOWN" for them.
	/// </summary>
	public enum ClubTipsEnum
	{
		[System.ComponentModel.Description("找不到此公会,请确认输入ID或昵称是否正确")]
		NOT_FIND_GUILD = 5001,
		[System.ComponentModel.Description("找不到此成员")]
		NOT_FIND_MEMBER  =5002,
		[System.ComponentModel.Description("成员加入失败")]
		ADD_USER_MONEY_ERROR = 5003,
		[System.ComponentModel.Description("没有此成员")]
		NOT_THIS_GUILD_MEMBER = 5004,
		[System.ComponentModel.Description("点数不足")]
		NOT_ENOUGH_MONEY = 5005,
		[System.ComponentModel.Description("未知错误...")]
		ARG_ERROR = 5006,
		[System.ComponentModel.Description("创建失败,含有非法字符")]
		HAS_ILLEGAL_WORDS = 5007,
		[System.ComponentModel.Description("公会名字太短")]
		GUILD_NAME_TOO_SHORT = 5008,
		[System.ComponentModel.Description("公会名字太长")]
		GUILD_NAME_TOO_LONG = 5009,
		[System.ComponentModel.Description("等级不够")]
		LEVEL_NOT_ENOUGH = 5010,
		[System.ComponentModel.Description("已发送申请,等待会长审核")]
		APPLY_JOIN_SUCCESS = 5011,
		[System.ComponentModel.Description("该用户已经加入公会")]
		USER_HAS_JOINED_GUILD = 5012,
		[System.ComponentModel.Description("对不起,该公会目前已禁止申请加入")]
		FORBIDDEN_JOIN = 5013,
		[System.ComponentModel.Description("公会名额已满")]
		GUILD_FULL = 5014,
		[System.ComponentModel.Description("恭喜你,加入公会成功")]
		JOIN_SUCCESS = 5015,
		[System.ComponentModel.Description("公会名称不能是纯数字")]
		GUILD_NAME_IS_DIGIT = 5016,
		[System.ComponentModel.Description("公会已经最高等级")]
		GUILD_IS_MAX_LEVEL = 5021,
		[System.ComponentModel.Description("不是此公会会长")]
		NOT_IS_THE_OWNER = 5022,
		[System.ComponentModel.Description("升级公会点数不足")]
		UPGRADE_MONEY_NOT_ENOUGH = 5023,
		[System.ComponentModel.Description("升级公会成功")]
		UPGRADE_GUILD_SUCCESS = 5024,
		[System.ComponentModel.Description("成功离开公会")]
		LEAVE_GUILD_SUCCESS = 5031,
		[System.ComponentModel.Description("会长不能退出公会")]
		OWNER_CANT_LEAVE = 5032,
		[System.ComponentModel.Description("没有申请信息")]
		NOT_APPLY_INFO = 5033,
		[System.ComponentModel.Description("您没有此权限")]
		NOT_THE_GUILD_MANAGER = 5034,
		[System.ComponentModel.Description("验证方式没有变化")]
		EQUAL_OLD_VERIFY_TYPE = 5041,
		[System.ComponentModel.Description("入会申请条件修改成功")]
		SET_GUILD_VERIFY_TYPE = 5042,
		[System.ComponentModel.Description("无法捐赠点数")]
		CANT_DONATE_POINT = 5051,
		[System.ComponentModel.Description("捐赠点数失败")]
		DONATE_POINT_ERROR = 5052,
		[System.ComponentModel.Description("捐赠点数已达限制")]
		DONATE_POINT_LIMIT = 5053,
		[System.ComponentModel.Description("捐赠成功")]
		DONATE_SUCCESS = 5054,
		[System.ComponentModel.Description("捐赠次数不足")]
		DONATE_LEFT_TIMES_NOT_ENOUGH = 5055,
		[System.ComponentModel.Description("无法领取点数")]
		CANT_RECEIVE_POINT = 5061,
		[System.ComponentModel.Description("救济金不够领取")]
		DOLE_NOT_ENOUGH = 5062,
		[System.ComponentModel.Description("剩余领取次数不足")]
		LEFT_TIMES_NOT_ENOUGH = 5063,
		[System.ComponentModel.Description("领取成功")]
		RECEIVE_SUCCESS = 5064,
		[System.ComponentModel.Description("没有公会成员信息")]
		NOT_MEMBER_INFO = 5071,
		[System.ComponentModel.Description("公会ID错误")]
		GUILD_ID_ERROR = 5072,
		[System.ComponentModel.Description("职位信息无法获取")]
		POSITION_ARG_ERROR = 5073,
		[System.ComponentModel.Description("职位没有变化")]
		EQUAL_OLD_POSITION = 5074,
		[System.ComponentModel.Description("权限不足")]
		AUTHORITY_ERROR = 5075,
		[System.ComponentModel.Description("该职位已满")]
		THIS_POSITION_FULL = 5076,
		[System.ComponentModel.Description("成功设置职位")]
		SET_POSITION_SUCCESS = 5077,
		[System.ComponentModel.Description("无法设置职位")]
		CANT_SET_POSITION = 5078,
		[System.ComponentModel.Description("成功踢出成员")]
		KICK_MEMBER_SUCCESS = 5079,
		[System.ComponentModel.Description("不存在该玩家")]
		USER_NOT_EXISTS = 5081,
		[System.ComponentModel.Description("公会名称已存在")]
		GUILD_NAME_EXISTS = 5082,
		[System.ComponentModel.Description("该玩家已加入公会")]
		USER_JOINED_GUILD = 5083,
		[System.ComponentModel.Description("申请信息不存在")]
		NOT_THIS_APPLY_INFO = 5084,
		[System.ComponentModel.Description("处理成功")]
		PROCESS_SUCCESS = 5085,
		[System.ComponentModel.Description("公告修改成功")]
		MODIFY_NOTICE_SUCCESS = 5086,
		[System.ComponentModel.Description("公会达到最高等級")]
		GUILD_NOT_MAX_LEVEL = 5087,
		[System.ComponentModel.Description("救济金领取次数设置保存成功")]
		MODIFY_POSITONS_GET_TIMES_SUCCESS = 5088,
		[System.ComponentModel.Description("设置的值高于最大次数")]
		GET_TIMES_OVER_MAX = 5089,
		[System.ComponentModel.Description("修改失败，人数将超过限制！")]
		GUILD_WILL_FULL = 5101,
		[System.ComponentModel.Description("处理完毕")]
		PROCESS_DONE= 5102,
		[System.ComponentModel.Description("请前往连环夺宝放弃点数")]
		NEED_GIVEUP_POINT = 5090,
		[System.ComponentModel.Description("邮件不存在")]
		MAIL_NOT_EXISTS = 5091,
		[System.ComponentModel.Description("未知错误。")]
		MAIL_ID_ERROR = 5092,
		[System.ComponentModel.Description("邮件为空")]
		ENPTY_MAIL_LIST = 5093,
		[System.ComponentModel.Description("成功操作")]
		OPTION_SUCCESS = 5094
	}
}
