/*
 * Drives two kinds of list buttons, told apart by GameObject name. The activity-claim button sets
 * its look at start from string flags and sends its activity ID with code 177 on click. The
 * bulletin button requests its bulletin with code 179 unless
 * HallPanelController_Phone.LabelBulletinDictionary already holds that ID. In that case it puts
 * the ID in shared task state and flags it for display.
 */
using UnityEngine;
using LitJson;

public class Btn_Activity_Bulletin : MonoBehaviour
{
	public string str_Activity_ID;
	public string str_Activity_isTopID;
	public string str_Activity_isReceiveID;
	public string str_Activity_HasReceiveID;
	public string str_Bulletin_ID;
	public bool isSendBulletinMsg;

	public int int_ToggleID;

	void Start ()
	{
		if (this.name == "Btn_ReceiveActivity") { //领取活动的id
			if (this.str_Activity_isTopID == "1") { //是否置顶id
				transform.Find ("Sprite_Hot").gameObject.SetActive (true);
				transform.Find ("Sprite_Hot2").gameObject.SetActive (true);
			
				// Raising the render queue on the shared material affects every renderer that uses
				// that material.
				transform.Find ("Sprite_Hot").GetComponent<Renderer> ().sharedMaterial.renderQueue = 3100;
			}
		
			if (this.str_Activity_HasReceiveID == "1") { //是否领取过id
				GetComponent<UIButton> ().isEnabled = false;
				transform.GetComponent<UIButton> ().disabledSprite = "Task_ylq_04";
				transform.Find ("Background").GetComponent<UISprite> ().spriteName = "Task_ylq_04";
			}
		
			// A receive flag of "0" disables the button even when the activity was never claimed.
			if (this.str_Activity_isReceiveID == "0") {
				GetComponent<UIButton> ().isEnabled = false;
			}
		}
	}

	void OnClick ()
	{
		if (this.name == "Btn_ReceiveActivity" 
			&& this.str_Activity_ID != string.Empty) {

			debug.Log ("活动ID————" + this.str_Activity_ID);

			JsonEvent.getInstance ().SendJsonMsg (
				"KEY", str_Activity_ID,
				177);

			
		}

		if (this.name == "Button" && this.str_Bulletin_ID != string.Empty) 
		{
			// Only IDs missing from the dictionary are requested; IDs already there are handed
			// over through shared state.
			if(!(HallPanelController_Phone.LabelBulletinDictionary.ContainsKey(this.str_Bulletin_ID)))
			{
				debug.Log("公告————" + str_Bulletin_ID);
				JsonEvent.getInstance().SendJsonMsg (
					"KEY", str_Bulletin_ID,
					179);
			}
			else
			{
				GlobalClass.TaskClass.str_InputBulletinID = str_Bulletin_ID;
				GlobalClass.TaskClass.isShowBulletinInfo = true;
			}
		}
	
	}
}
