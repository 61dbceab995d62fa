/*
 * On click, stores this member's ID and position ID in shared club state before opening the
 * position settings panel.
 */
using UnityEngine;

public class Btn_ClubMemberInfo : MonoBehaviour
{
	public string ID;

	//当前成员的职位ID
	public string str_PositionID;

	void OnClick ()
	{
		GlobalClass.ClubClass.str_MemberSettingID = ID;
		GlobalClass.ClubClass.str_PositionSettingID = str_PositionID;

		ClubPanel.clubPanel.ShowPostionSettingPanel ();	
	}


}
