/*
 * Asks the user to confirm a purchase. Cancel only hides the panel. Buy hides it and sends an
 * Android payment for whichever purchase flag is set, checking score before VIP.
 */
using UnityEngine;

public class BuyTipsPanel : MonoBehaviour {
	
	/// <summary>
	/// Static so that other code can set the text and show the panel through the class. Awake
	/// assigns them, so the latest instance wins.
	/// </summary>
	public static GameObject Go_BuyTipsPanel;
	public static UILabel Label_Tips;
	public GameObject Btn_Cancle;
	public GameObject Btn_Buy;
	
	void Awake () 
	{
		Go_BuyTipsPanel = gameObject;
		Label_Tips=Go_BuyTipsPanel.transform.Find("Label_Tips").GetComponent<UILabel>();
		Btn_Buy=Go_BuyTipsPanel.transform.Find("Btn_Buy").gameObject;
		Btn_Cancle=Go_BuyTipsPanel.transform.Find("Btn_Cancle").gameObject;
		UIEventListener.Get(Btn_Buy).onClick=OnBtn_BuyClick;
		UIEventListener.Get(Btn_Cancle).onClick=OnBtn_CancleClick;

	}
	
	void Start () 
	{
		Go_BuyTipsPanel.SetActive(false);
	}
	
	void OnBtn_CancleClick(GameObject go)
	{
		Go_BuyTipsPanel.SetActive(false);
	}
	
	void OnBtn_BuyClick(GameObject go)
	{
		Go_BuyTipsPanel.SetActive(false);
		// Each flag is cleared as it is used, so one set flag yields one payment request. If
		// neither flag is set, Buy only hides the panel.
		if(GlobalClass.GameClass.isBuyScore)
		{
			GlobalClass.GameClass.isBuyScore=false;
			SendMsgForWebService.SendPayAndroid(GlobalClass.GameClass.str_ScoreIDindex,GlobalClass.UserInfo.str_UserID,GlobalClass.UserInfo.str_lastUserAccount,0);
		}
		else if(GlobalClass.GameClass.isBuyVip)
		{
			GlobalClass.GameClass.isBuyVip=false;
			SendMsgForWebService.SendPayAndroid(GlobalClass.TaskClass.str_VIPID,GlobalClass.UserInfo.str_UserID,GlobalClass.UserInfo.str_lastUserAccount,0);
		}
	}
}
