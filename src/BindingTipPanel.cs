/*
 * Shows a notice with the bound phone number. Each time the panel opens, OnEnable copies the
 * number from global state and raises the panel's depth. The confirm button hides the notice and
 * may then open the sign-in panel.
 */
using UnityEngine;

public class BindingTipPanel : MonoBehaviour {

	public static BindingTipPanel bindingPanel;

	public UIElement_Phone.BindingTipPanelElement BindingUI =new UIElement_Phone.BindingTipPanelElement();
	
	void Awake () 
	{
		bindingPanel=this;
		BindingUI.Go_BindingPanel = gameObject;
		BindingUI.Btn_Sure=BindingUI.Go_BindingPanel.transform.Find("Btn_Sure").gameObject;
		BindingUI.Label_PhoneNum=BindingUI.Go_BindingPanel.transform.Find("Label_PhoneNum").GetComponent<UILabel>();
		UIEventListener.Get(BindingUI.Btn_Sure).onClick=OnBtn_SureClick;
	}
	
	void Start () 
	{
		BindingUI.Go_BindingPanel.SetActive(false);
	}
	
	void OnEnable()
	{
		BindingUI.Label_PhoneNum.text = GlobalClass.HallClass.str_BindingPhone;
		// Depth 9999 is set on every enable, so the notice draws above panels with a lower depth.
		BindingUI.Go_BindingPanel.GetComponent<UIPanel>().depth = 9999;
	}
	
	void OnBtn_SureClick (GameObject go)
	{
		BindingUI.Go_BindingPanel.SetActive(false);

		// The sign-in panel opens only under the same four conditions used when the binding dialog
		// closes. The Lua route passes this object as its argument.
		if (GlobalClass.HallClass.isOpenSignInPanel && !GlobalClass.UserInfo.isNewbie
		    && GlobalClass.TaskClass.str_VIPStatus.Equals("1")
		    && GlobalClass.UserInfo.str_Hall_isSignIn == "0")
		{
			if(GlobalClass.GameInfoForConfig.bUsingLuaPanel)
			{
				GameObject[] _args={this.gameObject};
				LuaFramework.Util.CallMethod("Panel_Hall_Ctrl","SigninBtnOnClick",_args);
			}
			else
			{
				GameObject.Find("UI Root").GetComponent<HallPanelController_Phone>().openSignInPanel();
			}
		}
	}
}
