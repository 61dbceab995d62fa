/*
 * Shows one guild application row. Start picks its look from Validate: 0 shows the reject and
 * accept buttons and the join toggle. 1 and 2 hide them and show a passed or rejected label, and
 * other values leave the prefab as it is. Both buttons send the club ID, applyID and an agree flag
 * with message code 1015. The toggle only copies its state into isToggle.
 */
using UnityEngine;

public class Btn_ApplicantionInfo : MonoBehaviour
{
	public string applyID;
	public int Validate;

	public bool isToggle;

	GameObject Btn_No;
	GameObject Btn_Yes;
	public UIToggle Tg_Join;
	UILabel Lb_Tips;

	int isAgree;

	void Awake ()
	{
		// Children are found in Awake so the fields are set before Start reads them.
		Btn_No = gameObject.transform.Find ("Btn_No").gameObject;
		Btn_Yes = gameObject.transform.Find ("Btn_Yes").gameObject;

		Lb_Tips = gameObject.transform.Find ("Lb_Tips").GetComponent<UILabel> ();

		// The public Tg_Join is always overwritten here by the child named "Tg_Join".
		Tg_Join = gameObject.transform.Find ("Tg_Join").GetComponent<UIToggle> ();
		UIEventListener.Get (Btn_No).onClick 
			= new UIEventListener.VoidDelegate (OnBtn_NoClick);
		UIEventListener.Get (Btn_Yes).onClick 
			= new UIEventListener.VoidDelegate (OnBtn_YesClick);
		UIEventListener.Get (Tg_Join.gameObject).onClick 
			= new UIEventListener.VoidDelegate (OnTg_JoinClick);
	}

	// Use this for initialization
	void Start ()
	{
		switch (Validate) {
		case 0:
			Btn_No.SetActive (true);
			Btn_Yes.SetActive (true);
			Tg_Join.gameObject.SetActive (true);
			Lb_Tips.gameObject.SetActive (false);
			break;
		case 1:
			Btn_No.SetActive (false);
			Btn_Yes.SetActive (false);
			Tg_Join.gameObject.SetActive (false);
			Lb_Tips.gameObject.SetActive (true);
			Lb_Tips.text = "已通过";
			break;
		case 2:
			Btn_No.SetActive (false);
			Btn_Yes.SetActive (false);
			Tg_Join.gameObject.SetActive (false);
			Lb_Tips.gameObject.SetActive (true);
			Lb_Tips.text = "已拒绝";
			break;
		}
	}

	void OnTg_JoinClick (GameObject go)
	{
		if (Tg_Join.value == true) {
			isToggle = true;

		} else {
			isToggle = false;
		}
	}

	void OnBtn_YesClick (GameObject go)
	{
		//通过
		isAgree = 1;
		// isAgree is 1 for accept and 0 in the reject handler, and it is sent as a string.
		JsonEvent.getInstance ().SendJsonMsg ("guildID", 
			"applyID", "isAgree", GlobalClass.ClubClass.ClubID, applyID, isAgree.ToString (), 1015);
	}

	void OnBtn_NoClick (GameObject go)
	{
		//拒绝
		isAgree = 0;
		JsonEvent.getInstance ().SendJsonMsg ("guildID", 
			"applyID", "isAgree", GlobalClass.ClubClass.ClubID, applyID, isAgree.ToString (), 1015);
	}
}
