/*
 * Handles a click on one entry of a paged challenge list. It turns the page and slot into an
 * absolute row and stores that row's ID in shared state. It then destroys the current list buttons
 * and requests a panel switch chosen from the button type and the row's fifth column.
 */
using UnityEngine;

public class Arena_ChallengeController_Phone : MonoBehaviour
{
	public int int_type;
	public int int_index;
	public string passwordFlag;
	public int listIndex;
	
	void OnClick ()
	{
		// With eight entries per page, page 2 slot 3 gives row 2*8+3 = 19.
		GlobalClass.StoneClass.int_listindex = GlobalClass.StoneClass.int_currentPage * 8 + int_index; //获取每一个列表的排名序列
		GlobalClass.StoneClass.str_loginID = GlobalClass.StoneClass.str_listData [GlobalClass.StoneClass.int_listindex] [0]; //获得要挑战的id    
		for (int i = 0; i < StoneController_Phone.ButtonList.Count; i++) {
			Destroy (StoneController_Phone.ButtonList [i]);
		}
		// The list is cleared after its objects are destroyed, so it keeps no references to
		// destroyed buttons.
		StoneController_Phone.ButtonList.Clear ();
		listIndex = GlobalClass.StoneClass.int_listindex;
		passwordFlag = GlobalClass.StoneClass.str_listData [GlobalClass.StoneClass.int_listindex] [4];

		print ("type:" + int_type + " index:" + int_index + " int_listindex:" + GlobalClass.StoneClass.int_listindex + "__listData" + GlobalClass.StoneClass.str_listData [GlobalClass.StoneClass.int_listindex] [4]);
		
		if (int_type == 1) {
			debug.Log ("ggg:" + GlobalClass.StoneClass.str_listData [GlobalClass.StoneClass.int_listindex] [4]);
			// A fifth column of "1" selects panel 3 and "0" selects panel 4; any other value
			// leaves the panel and the change flag untouched.
			if (GlobalClass.StoneClass.str_listData [GlobalClass.StoneClass.int_listindex] [4] == "1") { //这个地方是判断人机的
				GlobalClass.StoneClass.int_panelID = 3;
				GlobalClass.StoneClass.ischangePanel = true;
			} else if (GlobalClass.StoneClass.str_listData [GlobalClass.StoneClass.int_listindex] [4] == "0") {
				GlobalClass.StoneClass.int_panelID = 4;
				GlobalClass.StoneClass.ischangePanel = true;
			}
		} else if (int_type == 2) {
			// Type 2 goes to panel 6 whatever the row's columns hold; types other than 1 and 2
			// request no switch.
			GlobalClass.StoneClass.int_panelID = 6;
			GlobalClass.StoneClass.ischangePanel = true;
		}
	}
}
