/*
 * Edits one count shown in Lb_Times with plus and minus buttons. Each result is written into
 * GlobalClass.ClubClass.str_Receive_Times under this row's index key. A tap changes the count by
 * one, and holding a button repeats the change every 0.1 seconds until release. The count stays
 * between 0 and ClubClass.MaxSetTimes, and taps also cap it at 300.
 */
using UnityEngine;

public class JurisdictionInfo : MonoBehaviour
{
	
	public GameObject Btn_Add;
	public GameObject Btn_Minus;
	public UILabel Lb_Times;
	public string index;

	// Use this for initialization
	void Start ()
	{
		Btn_Add = transform.Find ("Btn_Add").gameObject;
		Btn_Minus = transform.Find ("Btn_Minus").gameObject;
		Lb_Times  = transform.Find ("Lb_Times").GetComponent<UILabel> ();

		UIEventListener listener = UIEventListener.Get (Btn_Add);
		listener.onClick = new UIEventListener.VoidDelegate (OnBtn_AddClick);
		listener.onPress = new UIEventListener.BoolDelegate (OnBtn_AddPress);
    
		listener = UIEventListener.Get (Btn_Minus);
		listener.onClick = new UIEventListener.VoidDelegate (OnBtn_MinusClick);
		listener.onPress = new UIEventListener.BoolDelegate (OnBtn_MinusPress);
	}

	void OnBtn_AddPress (GameObject go, bool state)
	{
		if (state) {
			// The first repeat comes after 0.1 s, then every 0.1 s; release cancels it by method
			// name.
			InvokeRepeating ("InvokeAddPress", 0.1f, 0.1f);
		} else {
			CancelInvoke ("InvokeAddPress");
		}
	}

	void InvokeAddPress ()
	{
		// Held presses check only MaxSetTimes, not the 300 cap used by a tap; for example, with a
		// maximum of 500 a hold can reach 500.
		if (int.Parse (Lb_Times.text) < int.Parse (GlobalClass.ClubClass.MaxSetTimes)) {
			Lb_Times.text = (int.Parse (Lb_Times.text) + 1).ToString ();
		}
		// The entry is written even when the limit blocks the change.
		GlobalClass.ClubClass.str_Receive_Times [index] = Lb_Times.text;
	}

	void OnBtn_MinusPress (GameObject go, bool state)
	{
		if (state) {
			InvokeRepeating ("InvokeMinusPress", 0.1f, 0.1f);
		} else {
			CancelInvoke ("InvokeMinusPress");
		}
	}

	void InvokeMinusPress ()
	{
		// Only values of 1 or more are decremented, so the floor is 0.
		if (int.Parse (Lb_Times.text) >= 1) {
			Lb_Times.text = (int.Parse (Lb_Times.text) - 1).ToString ();
		}
		GlobalClass.ClubClass.str_Receive_Times [index] = Lb_Times.text;
	}

	void OnBtn_AddClick (GameObject go)
	{
		if (int.Parse (Lb_Times.text) < 300 && int.Parse (Lb_Times.text) < int.Parse (GlobalClass.ClubClass.MaxSetTimes)) {
			Lb_Times.text = (int.Parse (Lb_Times.text) + 1).ToString ();
		}
		GlobalClass.ClubClass.str_Receive_Times [index] = Lb_Times.text;
	}

	void OnBtn_MinusClick (GameObject go)
	{
		if (int.Parse (Lb_Times.text) >= 1) {
			Lb_Times.text = (int.Parse (Lb_Times.text) - 1).ToString ();
		}
		GlobalClass.ClubClass.str_Receive_Times [index] = Lb_Times.text; 
	}
	
}
