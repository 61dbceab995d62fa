/*
 * Runs the nickname-change panel: it opens on two click events, fetches name suggestions and the
 * change cost from the server, submits the chosen name and applies the server's replies. Awake
 * stores the widgets in the static UI struct and registers for five event IDs. HandleEvent sends
 * the click events to OnEnter and passes the three server replies to OnBack, which branches on the
 * message ID. Suggested names are buffered in newNames and handed out one per dice click, so the
 * server is asked again only when the buffer is empty. While a rename request is pending,
 * Lb_showName is disabled, and that flag blocks the dice and suggestion buttons.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using static UIElement_LoginSence;


public class GetNamePanel : MonoBehaviour,IEventListener {
	/// <summary>
	/// Amount subtracted from the hall score after a successful rename; the NickCost reply is the
	/// only place that sets it, and it sets it to 0.
	/// </summary>
	private int cost;
	/// <summary>
	/// Shared by every instance and by static methods such as Recommend; Awake must have filled it
	/// before OnEnter or any handler runs.
	/// </summary>
	public static UIGetName UI;
	/// <summary>
	/// Buffer of unused server suggestions, consumed from the end by useNewName.
	/// </summary>
	private List<string> newNames = new List<string>();
	/// <summary>
	/// Only a taken name shorter than this gets the "1" and "a" variants offered as alternatives.
	/// </summary>
	private int maxNameSize = 12;

	void Awake() {	
		UI.Panel = gameObject;
		UI.Lb_oldName = GameUtility.UItool.FindDeepChild<UILabel>(UI.Panel,"Lb_oldName");
		UI.Lb_showName = GameUtility.UItool.FindDeepChild<UILabel>(UI.Panel,"Lb_showNameLabel");
		UI.Btn_Roll = GameUtility.UItool.FindDeepChild(UI.Panel,"Btn_Roll").gameObject;
		UI.Btn_Ok = GameUtility.UItool.FindDeepChild(UI.Panel,"Btn_Ok").gameObject;
		UI.Btn_recommend1 = GameUtility.UItool.FindDeepChild(UI.Panel,"Btn_recommend1").gameObject;
		UI.Btn_recommend2 = GameUtility.UItool.FindDeepChild(UI.Panel,"Btn_recommend2").gameObject;

		UIEventListener.Get(UI.Btn_Roll).onClick = OnBtn_RollClick;
		UIEventListener.Get(UI.Btn_Ok).onClick = OnBtn_OkClick;
		UIEventListener.Get(UI.Btn_recommend1).onClick = OnBtn_recommend1;
		UIEventListener.Get(UI.Btn_recommend2).onClick = OnBtn_recommend2;
		// The panel starts hidden; OnEnter shows it.
		UI.Panel.SetActive(false);

		// Listeners are added here in Awake, before the panel hides itself, so the open events
		// still reach it while it is inactive.
		RegisterListen();
	}
	void OnDestroy()
	{
		RemoveListen();
	}
	public void RegisterListen()
	{
		Singleton<EventMgr>.Instance.AddListener(this, ((int)EventSendID.GetName).ToString());
		Singleton<EventMgr>.Instance.AddListener(this, ((int)EventSendID.ModyfyName).ToString());
		Singleton<EventMgr>.Instance.AddListener(this, ((int)EventSendID.NickCost).ToString());
		Singleton<EventMgr>.Instance.AddListener(this, ((int)EventSendID.Event_NameClick).ToString());
		Singleton<EventMgr>.Instance.AddListener(this, ((int)EventSendID.Event_NewNameClick).ToString());
	}
	public void RemoveListen()
	{
		if (Singleton<EventMgr>.HaveInstance())
		{
			Singleton<EventMgr>.Instance.RemoveListener(this, ((int)EventSendID.GetName).ToString());
			Singleton<EventMgr>.Instance.RemoveListener(this, ((int)EventSendID.ModyfyName).ToString());
			Singleton<EventMgr>.Instance.RemoveListener(this, ((int)EventSendID.NickCost).ToString());
			Singleton<EventMgr>.Instance.RemoveListener(this, ((int)EventSendID.Event_NameClick).ToString());
			Singleton<EventMgr>.Instance.RemoveListener(this, ((int)EventSendID.Event_NewNameClick).ToString());
		}
	}
	public bool HandleEvent(string eventName, object eventData1 = null, object eventData2 = null, object eventData3 = null)
	{
		// The two click events return before the cast below; only the three server reply IDs reach
		// it, and their first payload is a MessageStruct.
		if (eventName == ((int)EventSendID.Event_NameClick).ToString())
		{
			OnEnter();
			return false;
		}
		if (eventName == ((int)EventSendID.Event_NewNameClick).ToString())
		{
			OnEnter();
			// For the new-name click, the close button that OnEnter just showed is hidden again,
			// so the panel cannot be dismissed.
			disableClose();
			return false;
		}
		SocketClass.MessageStruct mss = (SocketClass.MessageStruct)eventData1;//全部返回包
		if (eventName == ((int)EventSendID.GetName).ToString() || // 昵称推荐form
			eventName == ((int)EventSendID.ModyfyName).ToString() ||
			eventName == ((int)EventSendID.NickCost).ToString())
		{
			// The reply bytes are turned into a string and parsed as JSON in OnBack; the hall
			// panel is looked up by name so its labels can be updated after a rename.
			OnBack(mss.MainID, ComClass.ByteToString(mss.Data), GameObject.Find("HallPanel").transform);
		}
		return false;
	}


	public void OnEnter()
	{
		UI.Lb_oldName.text = GlobalClass.UserInfo.str_UserNickname;
		// The cost request's reply comes back as NickCost and goes through HandleEvent into
		// OnBack.
		JsonEvent.getInstance().SendJsonMsg("userid", GlobalClass.UserInfo.str_UserID, (int)EventSendID.NickCost);//取得费用
		Recommend(false);
		// Re-enables the name label in case an earlier request left it disabled, which would
		// otherwise keep the buttons locked.
		UI.Lb_showName.enabled = true;
		UI.Panel.SetActive(true);
		GameUtility.UItool.FindDeepChild(UI.Panel,"Btn_CloseRegister").gameObject.SetActive(true);
		gameObject.SetActive(true);
	}
	public void disableClose()
	{
		GameUtility.UItool.FindDeepChild(UI.Panel,"Btn_CloseRegister").gameObject.SetActive(false);
	}
	/// <summary>
	/// Static so it can be used from any handler; it works only through the static UI struct.
	/// </summary>
	static void Recommend(bool show)
	{
		GameUtility.UItool.FindDeepChild(UI.Panel,"recommend").gameObject.SetActive(show);
		UI.Btn_recommend1.SetActive(show);
		UI.Btn_recommend2.SetActive(show);

	}

	//***********************  按钮回调函数  **********************************//

	//----------------------  骰子  ------------------------//
	public void OnBtn_RollClick(GameObject go)
	{
		// A disabled label means a rename request is in flight, so clicks are ignored.
		if (!UI.Lb_showName.enabled)
		{
			return;
		}
		Recommend(false);

		// With an empty buffer a GetName request is sent and OnBack shows the first name from its
		// reply; otherwise the next buffered name is shown without a request.
		if (0 == newNames.Count)
		{
			JsonEvent.SendJsonMsg((int)EventSendID.GetName);//取得昵称
		}
		else
		{
			useNewName();
		}
	}
	private void useNewName ()
	{
		// Needs at least one name; takes the last one, so ["A","B","C"] shows "C" and leaves
		// ["A","B"].
		UI.Lb_showName.text = newNames[newNames.Count-1];
		newNames.RemoveAt(newNames.Count-1);
	}

	// --------------------  OK  ----------------------- //
	public void OnBtn_OkClick(GameObject go)
	{
		// Locks the dice and suggestion buttons until the ModyfyName reply re-enables the label.
		UI.Lb_showName.enabled = false;
		// Re-enables the label after 5 seconds if no reply has done so; Invoke finds the method by
		// its name string, so renaming showNameEnabled breaks this.
		Invoke("showNameEnabled",5.0f);
		JsonEvent.getInstance().SendJsonMsg("userid","nickname",GlobalClass.UserInfo.str_UserID,UI.Lb_showName.text,(int)EventSendID.ModyfyName);//修改昵称
	}
	private void showNameEnabled ()
	{
		UI.Lb_showName.enabled = true;
	}

	public void OnBack(int mainId, string data, Transform hallPanel)
	{
		// When bUsingLuaPanel is set, all three replies are dropped here, including suggestion
		// lists.
		if (GlobalClass.GameInfoForConfig.bUsingLuaPanel)
		{
			return;
		}
		JsonData mainData = JsonMapper.ToObject(data);
		if (mainId == (int)EventSendID.GetName)//昵称推薦
		{
			if (mainData["ret"].ToString() == "1")
			{
				JsonData getNames = mainData["info"]["nickname"];
				// New names are appended to whatever is still buffered, and the last one added is
				// shown.
				for (int i = 0; i < getNames.Count; i++)
				{
					newNames.Add(getNames[i].ToString());
				}
				useNewName();				
			}
			else
			{
				TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 1.0f, 0, "获取名称失败", null, null, null);
			}
		}
		else if (mainId == (int)EventSendID.ModyfyName)//改nick
		{
			// Re-enabled whatever the outcome, so the user can try again after a failure.
			UI.Lb_showName.enabled = true;
			if (mainData["ret"].ToString() == "1")
			{
				GlobalClass.UserInfo.str_UserNickname = UI.Lb_showName.text;
				UI.Lb_oldName.text = GlobalClass.UserInfo.str_UserNickname;
				hallPanel.FindChild("Label_Nickname").GetComponent<UILabel>().text = GlobalClass.UserInfo.str_UserNickname;

				// Score is kept as a string, so it is parsed, reduced and written back: "500" with
				// cost 0 stays "500"; Int32.Parse needs a numeric string.
				GlobalClass.UserInfo.str_Hall_totalScore = ( System.Int32.Parse(GlobalClass.UserInfo.str_Hall_totalScore) - cost ).ToString();
				hallPanel.FindChild("Label_Point").GetComponent<UILabel>().text = GlobalClass.UserInfo.str_Hall_totalScore;

				// Fetches the cost again, hides the hall's change-nick button, clears both
				// nickname flags, closes this panel and asks the Lua hall controller to refresh.
				JsonEvent.getInstance().SendJsonMsg("userid",GlobalClass.UserInfo.str_UserID,(int)EventSendID.NickCost);//取得费用
				GameObject nickBtn = hallPanel.FindChild("Btn_ChangeNick").gameObject;
				nickBtn.SetActive(false);
				GlobalClass.HallClass.isShowNick = false;
				GlobalClass.HallClass.need_Modify_NickName = false;
				UI.Panel.SetActive(false);
				LuaFramework.Util.CallMethod("Panel_Hall_Ctrl", "Refresh");

			}
			else
			{
				JsonData reason = mainData["info"]["reasonType"];
				// The failure code comes from info.reasonType; codes not listed below show no tip.
				switch ((int)reason)
				{					
					case 103://昵称已被使用
						TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 1.0f, 0, "昵称已被使用", null, null, null);
						// For a taken name "Tiger" (5 characters) the buttons offer "Tiger1" and
						// "Tigera"; a 12-character name gets no alternatives.
						if (UI.Lb_showName.text.Length<maxNameSize)
						{
							GameUtility.UItool.FindDeepChild<UILabel>(UI.Btn_recommend1, "Label").text = UI.Lb_showName.text+"1";
							GameUtility.UItool.FindDeepChild<UILabel>(UI.Btn_recommend2, "Label").text = UI.Lb_showName.text+"a";
							Recommend(true);
						}
						break;
					case 101://昵称中有非法字符
						TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 1.0f, 0, "昵称中有非法字符", null, null, null);
						break;
					case 102://昵称已被修改次数
						TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 1.0f, 0, "剩余修改次数不足", null, null, null);
						break;
					case 104://点数不够
						TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 1.0f, 0, "修改昵称的点数不够", null, null, null);
						break;
					case 105://昵称至少要2个字
						TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 1.0f, 0, "昵称至少要2个字", null, null, null);
						break;
					case 106://名字最长16个字符
						TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 1.0f, 0, "名字最长16个字符", null, null, null);
						break;
					default:
						break;
				}
			}
		}
		else if (mainId == (int)EventSendID.NickCost)
		{
			// Cleared first, so the label stays empty unless the reply reports success.
			GameUtility.UItool.FindDeepChild<UILabel>(UI.Panel, "needPoint").text = string.Empty;
			if (mainData["ret"].ToString() == "1")
			{
				JsonData mainInfo = mainData["info"];
				string TelephoneNickName = mainInfo["isRegByMobile"].ToString();		//是否手机号码注册的
				string ChangeTimes = mainInfo["changeTimes"].ToString();				//修改次数

				// On every successful reply the cost becomes 0 and the label reads "免费修改".
				cost= 0;
				GameUtility.UItool.FindDeepChild<UILabel>(UI.Panel, "needPoint").text = "免费修改";
			}
		}
	}
	// --------------------  Cancel  --------------------------//
	public void OnBtn_CancelClick(GameObject go)
	{
		UI.Panel.SetActive(false);
	}
	// -------------------------------   推荐昵称  --------------------
	void OnBtn_recommend1(GameObject go)
	{
		if (!UI.Lb_showName.enabled)
		{
			return;
		}
		// Copies the button's suggested text into the name label and hides the suggestions;
		// ignored while a rename is pending.
		UI.Lb_showName.text = GameUtility.UItool.FindDeepChild<UILabel>(UI.Btn_recommend1, "Label").text;
		Recommend(false);
	}
	void OnBtn_recommend2 (GameObject go)
	{
		if (!UI.Lb_showName.enabled)
		{
			return;
		}
		UI.Lb_showName.text = GameUtility.UItool.FindDeepChild<UILabel>(UI.Btn_recommend2, "Label").text;
		Recommend(false);
	}
}
