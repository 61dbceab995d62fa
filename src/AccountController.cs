/*
 * Keeps a purchase quantity, starting at 1, in step between this object's label and the
 * BuyPropsController_Phone on the sibling "Btn_BuyProps_Score", so that button's buy click uses
 * the chosen count.
 */
using UnityEngine;

public class AccountController : MonoBehaviour
{
	//物体当前的值
	int i;
	UILabel this_label;
	Transform _transform;

	void Awake ()
	{
		i = 1;
		this_label = transform.GetComponent<UILabel> ();
		_transform = transform.parent.Find ("Btn_BuyProps_Score");
		_transform.GetComponent<BuyPropsController_Phone> ().int_Account = i;
	}

	public void AddAccount ()
	{
		if (i > 0) {
			i ++;
			this_label.text = i.ToString ();

			_transform.GetComponent<BuyPropsController_Phone> ().int_Account = i;
		}
	}

	public void MinusAccount ()
	{
		// The floor of 1 means the quantity never reaches zero.
		if (i > 1) {
			i --;
			this_label.text = i.ToString ();
			_transform.GetComponent<BuyPropsController_Phone> ().int_Account = i;
		}
	}
}
