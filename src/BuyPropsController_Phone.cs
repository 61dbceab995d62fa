/*
 * Handles a props buy button. It copies the quantity, the price and the prop ID from row int_index
 * of GlobalClass.GameClass.str_listData into shared state. It then either sends a purchase request
 * with code 152 or, when showPanel is set, opens a Panel_PurchaseHorn window. That window is set
 * up from the displayed total score and mType.
 */
using UnityEngine;

public class BuyPropsController_Phone : MonoBehaviour
{
	public int int_index;
	public int int_Account;
	public string str_PropsId;
	public double double_PropsPrie;

	public bool showPanel;
	public string mType;
	void OnClick ()
	{
		int i = this.int_index;
		GlobalClass.GameClass.int_Accountindex = this.int_Account;
		GlobalClass.GameClass.double_PropsPrices = this.double_PropsPrie;
		GlobalClass.GameClass.str_PropsIDindex = GlobalClass.GameClass.str_listData [i] [0];//将要购买道具的ID传递过过去

		if (!this.showPanel) {
			JsonEvent.getInstance ().SendJsonMsg ("PropsID", "Account", GlobalClass.GameClass.str_PropsIDindex, GlobalClass.GameClass.int_Accountindex.ToString (), 152);
			// needUpdate is set only when the static game panel instance exists, so a missing
			// panel causes no null reference.
			if (GamePanelController_Phone.gamepanelcontroller != null) {
				GamePanelController_Phone.gamepanelcontroller.needUpdate = true;
			}	
		} else {
			Client.UIScript.UIBaseWindow wnd = UIMgr.GetInstance ().StartWindow (new Client.UIScript.Intent (typeof(Win_Common)));
			Panel_PurchaseHorn p = wnd.GetUIPanel<Panel_PurchaseHorn> (
				SkinConfig.getInstance ().GetDiceGameSkinPath () + "Common/");
			
			//配置数据，并显示面板
			p.setTotalAmount(int.Parse (PropsPanel.PropsUI.Label_Props_TotalScore.text));
			// mType "1" shows the loudspeaker image and "2" the luck card; any other value sets no
			// image.
			if(mType == "1")
			{
				p.setImg(Panel_PurchaseHorn.goodsType.LoudSpeaker);
			}
			if(mType == "2")
			{
				p.setImg(Panel_PurchaseHorn.goodsType.LuckCard);
			}
			p.Show();
			// Depth 8001 is applied after Show so the panel draws above panels of lower depth.
			p.View.GetComponent<UIPanel>().depth = 8001;
			
		}

	}
}
