/*
 * Stores the chosen score package's ID from row int_index of str_listData2, plus its price and
 * money amount, in shared state. It then marks a score purchase and opens the payment choice
 * panel.
 */
using UnityEngine;

public class BuyScoreController_Phone : MonoBehaviour
{
	public int int_index;

	public string str_prices;

	public string str_PropsId;

	//对应钻石的价钱，传递给支付控制类
	public string str_Money;
	void OnClick ()
	{
		int i = this.int_index;

		GlobalClass.GameClass.str_ScoreIDindex = GlobalClass.GameClass.str_listData2 [i] [0];


		GlobalClass.GameClass.str_ScoreIDprices = str_prices;


		GlobalClass.GameClass.str_RealMoney = str_Money;

		GlobalClass.GameClass.isBuyScore = true;

		PayChoicePanel.PayChoiceUI.PayChoicePanel.SetActive (true);

	}
}
