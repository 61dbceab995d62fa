/*
 * Records the VIP ID and price in shared state and flags a VIP purchase before opening the payment
 * choice panel.
 */
using UnityEngine;

public class BuyVIPController_Phone : MonoBehaviour
{
	public string str_VIPId;
	public string str_VIPPrice;
	
	void OnClick ()
	{
		GlobalClass.TaskClass.str_VIPID = str_VIPId;
		debug.Log ("VIPID__" + str_VIPId);
		
		GlobalClass.GameClass.isBuyVip = true;

		GlobalClass.TaskClass.str_VIP_Price = str_VIPPrice;

		PayChoicePanel.PayChoiceUI.PayChoicePanel.SetActive (true);

	}
}
