/*
 * On click, stores this toggle's position ID in shared club state as the selected position.
 */
using UnityEngine;

public class Tg_PositionSetting : MonoBehaviour
{
	public string positionID;

	void OnClick ()
	{
		GlobalClass.ClubClass.str_PositionID = positionID;
	}
}
