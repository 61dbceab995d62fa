/*
 * Drives one row of the locally saved video list, with play, upload and delete buttons. Saved
 * video keys live in one '&'-separated string, stored under the last user's account plus
 * "MyVedioKey". Delete asks for confirmation, removes this row's key from that string, saves it,
 * destroys the row and re-lays out the grid. Upload opens the upload panel with the record's data
 * and a default title built from summed values. Play hands the record to shared state unless a
 * video is already playing.
 */
using UnityEngine;
using LitJson;

public class MyVedioInfo : MonoBehaviour
{
	public int int_index;
	public string str_VedioDate;
	public string str_DataKey;

	public GameObject Btn_PlayVedio;
	public GameObject Btn_Delete;
	public GameObject Btn_UpLoading;

	public GamePanelController_Phone gamePanelController;

	void Awake ()
	{
		Btn_PlayVedio = transform.Find ("Btn_PlayVedio").gameObject;
		Btn_Delete = transform.Find ("Btn_Delete").gameObject;
		Btn_UpLoading = transform.Find ("Btn_UpLoading").gameObject; 

		UIEventListener.Get (Btn_PlayVedio).onClick 
			= new UIEventListener.VoidDelegate (OnBtn_PlayVedioClick);
		UIEventListener.Get (Btn_UpLoading).onClick 
			= new UIEventListener.VoidDelegate (OnBtn_UpLoadingClick);
		UIEventListener.Get (Btn_Delete).onClick 
			= new UIEventListener.VoidDelegate (OnBtn_DeleteClick);

		// The controller is found through the object named "UI Root"; the upload handler opens its
		// panel.
		gamePanelController = GameObject.Find ("UI Root").GetComponent<GamePanelController_Phone> ();
	}

	void OnBtn_DeleteClick (GameObject go)
	{
		TipsPanel.tipsPanel.SetTipsPanel (
				(object)TipsPanel.TipsEnum.ID2010, 100f,
				TipsPanel.TipsStyle.Style_2, "是否删除此视频？", 
				new CallBack (OnBtn_DeleteClickCallBack), null, null);
	}

	void OnBtn_DeleteClickCallBack ()
	{
	
		// RemoveEmptyEntries drops blanks, so a stored "a&b&" splits into the two keys a and b.
		string[] data = SaveDate.GetString (GlobalClass.UserInfo.str_lastUserAccount + "MyVedioKey").Split (new char[]{'&'}, System.StringSplitOptions.RemoveEmptyEntries);	
		string newData = string.Empty;

		foreach (string s in data) {
		
			// Every entry equal to str_DataKey is dropped, duplicates included. The rebuilt string
			// keeps a trailing '&', so keys a, b, c minus b give "a&c&".
			if (s != str_DataKey) {
			
				newData += s + "&"; 
			}
		}
		GlobalClass.GameClass.str_Game_VedioKey = newData;
		
		SaveDate.SetString (GlobalClass.UserInfo.str_lastUserAccount + "MyVedioKey", GlobalClass.GameClass.str_Game_VedioKey);
	
	
		// repositionNow asks the grid to re-lay out its children once this row is gone.
		GameObject.Destroy (gameObject);
		(VedioPanel.vedioPanel.VedioUI.MyVedioPanel).GetComponent<UIGrid> ().repositionNow = true;
	}

	void OnBtn_UpLoadingClick (GameObject go)
	{
		gamePanelController.UpLoadingUI.Go_UpLoadingPanel.SetActive (true);
		// The upload data is the record with every '%' turned into '&'.
		GlobalClass.GameClass.str_Game_UpDataBy102 = str_VedioDate.Replace ('%', '&');
		// The fifteenth '%' field holds ';'-separated entries, and the fourth comma value of each
		// is summed: "x,x,x,5;x,x,x,7" gives "获得12". Shorter records or non-numeric values throw.
		string[] str_DateArray = str_VedioDate.Split (new char[]{'%'});
		string[] Input_str = str_DateArray [14].Split (new char[] { ';' },
		                                               System.StringSplitOptions.RemoveEmptyEntries);

		int int_TotalCP = 0;
		for (int i = 0; i < Input_str.Length; i++) {
			string[] Ss = Input_str [i].Split (new char[] { ',' },
			                                   System.StringSplitOptions.RemoveEmptyEntries);
			int_TotalCP += int.Parse (Ss [3]);
		}
		GamePanelController_Phone.gamepanelcontroller.UpLoadingUI.Input_VedioTitle.value = "获得" + int_TotalCP;
	}

	void OnBtn_PlayVedioClick (GameObject go)
	{
		debug.Log ("播放视频111");
		// isShowPlay is the guard shared with PublicVedioInfo: while it is set, a play click only
		// shows the "视频播放中" tip.
		if (!GlobalClass.GameClass.isShowPlay) {	
			GlobalClass.GameClass.str_MyVedioData = str_VedioDate;
			debug.Log ("播放视频222");
			GlobalClass.GameClass.isShowPlay = true;
			GlobalClass.GameClass.isPlayMyVedio = true;
			VedioPanel.vedioPanel.VedioUI.Btn_CloseVedio.GetComponent<UIButton> ().isEnabled = false;
			VedioPanel.vedioPanel.VedioUI.Label_ShareVedioByPeople.gameObject.SetActive (true);
			VedioPanel.vedioPanel.VedioUI.Label_ShareVedioByPeople.text = GlobalClass.UserInfo.str_UserNickname;
    	
		} else {
			TipsPanel.tipsPanel.SetTipsPanel (
				(object)TipsPanel.TipsEnum.ID2010, 1f,
				TipsPanel.TipsStyle.Style_0, "视频播放中", null, null, null);
		}

	}
}
