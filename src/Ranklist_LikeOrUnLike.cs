/*
 * Gives one rank-list row like and dislike buttons. A like adds 10 to the shown score and a
 * dislike subtracts 10, and the "+10" or "-10" flashes for one second. The click sends the user ID
 * and type "1" or "0" with code 171, then disables both of this row's buttons. A shared counter in
 * GlobalClass.Ranklist counts votes across all rows. From the third vote on, every button in
 * GamePanelController_Phone.Btn_MyLikeOrUnLikeList is disabled.
 */
using UnityEngine;
using System.Collections;

public class Ranklist_LikeOrUnLike : MonoBehaviour
{
	GameObject Go_Btn_Like;
	GameObject Go_Btn_UnLike;
	UILabel Go_ChangeCP;
	UILabel Go_UserCP;

	public string str_UserID;
	public string str_UserCP;

	// Use this for initialization
	void Start ()
	{
		Go_Btn_Like = transform.Find ("Btn_Like").gameObject;
		Go_Btn_UnLike = transform.Find ("Btn_UnLike").gameObject;
		Go_ChangeCP = transform.Find ("Label_ChangeCP").GetComponent<UILabel> ();
		Go_UserCP = transform.Find ("Label_UserCP").GetComponent<UILabel> ();

		UIEventListener.Get (Go_Btn_Like).onClick 
			= new UIEventListener.VoidDelegate (OnBtn_LikeClick);
		UIEventListener.Get (Go_Btn_UnLike).onClick 
			= new UIEventListener.VoidDelegate (OnBtn_UnLikeClick);
	}
	
	//赞
	void OnBtn_LikeClick (GameObject _go)
	{
		GlobalClass.Ranklist.int_MyLikeOrUnLikeTime++;
		
		Go_ChangeCP.text = "+10";
		Go_ChangeCP.gameObject.SetActive (true);

		// The score label must hold an integer, since int.Parse throws before the message is sent;
		// "120" becomes "130".
		Go_UserCP.text = (int.Parse (Go_UserCP.text) + 10).ToString ();
		
		debug.Log ("赞————玩家ID" + str_UserID);
		JsonEvent.getInstance ().SendJsonMsg (
			"UserID", "Type", str_UserID, "1",
			171);
		
		// Disabling both buttons limits each row to one vote.
		Go_Btn_Like.GetComponent<UIButton> ().isEnabled = false;
		Go_Btn_UnLike.GetComponent<UIButton> ().isEnabled = false;
		StartCoroutine ("ChangeCP");
		
		// Once the shared count reaches 3, the loop disables every listed button, including those
		// on rows not yet voted on.
		if (GlobalClass.Ranklist.int_MyLikeOrUnLikeTime >= 3) {
			foreach (GameObject Go_Btn_LikeOrUnLike in GamePanelController_Phone.Btn_MyLikeOrUnLikeList) {
				Go_Btn_LikeOrUnLike.GetComponent<UIButton> ().isEnabled = false;
			}
		}
	}
	//踩
	void OnBtn_UnLikeClick (GameObject _go)
	{
		GlobalClass.Ranklist.int_MyLikeOrUnLikeTime++;

		Go_ChangeCP.text = "-10";
		Go_ChangeCP.gameObject.SetActive (true);
		Go_UserCP.text = (int.Parse (Go_UserCP.text) - 10).ToString ();
		debug.Log ("踩————玩家ID" + str_UserID);
		JsonEvent.getInstance ().SendJsonMsg (
			"UserID", "Type", str_UserID, "0",
			171);
		
		
		
		Go_Btn_Like.GetComponent<UIButton> ().isEnabled = false;
		Go_Btn_UnLike.GetComponent<UIButton> ().isEnabled = false;
		StartCoroutine ("ChangeCP");

		if (GlobalClass.Ranklist.int_MyLikeOrUnLikeTime >= 3) {
			foreach (GameObject Go_Btn_LikeOrUnLike in GamePanelController_Phone.Btn_MyLikeOrUnLikeList) {
				Go_Btn_LikeOrUnLike.GetComponent<UIButton> ().isEnabled = false;
			}
		}
	}

	/// <summary>
	/// Hides the change label one second after a vote; it is started by name, so
	/// StopCoroutine("ChangeCP") can cancel it.
	/// </summary>
	IEnumerator ChangeCP ()
	{
		yield return new WaitForSeconds (1f);
		Go_ChangeCP.gameObject.SetActive (false);
	}
}
