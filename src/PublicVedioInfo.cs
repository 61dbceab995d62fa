/*
 * Plays a shared video. When nothing is playing, it sets the shared isShowPlay guard, shows the
 * sharer's name, disables the close button and requests the video by ID with message code 183.
 * Otherwise it shows a "视频播放中" tip.
 */
using UnityEngine;

public class PublicVedioInfo : MonoBehaviour
{
	public string str_VedioID;

	public GameObject Btn_PlayVedio;

	public string str_VedioSharer;

	public GamePanelController_Phone gamePanelController;

	void Awake ()
	{
		Btn_PlayVedio = transform.Find ("Btn_PlayVedio").gameObject;
		UIEventListener.Get (Btn_PlayVedio).onClick 
			= new UIEventListener.VoidDelegate (OnBtn_PlayVedioClick);

	}


	void Start ()
	{
		gamePanelController = GameObject.Find ("UI Root").GetComponent<GamePanelController_Phone> ();; 
	}

	void OnBtn_PlayVedioClick (GameObject go)
	{
		debug.Log (
			"播放视频OnBtn_PlayVedioClick1111111111");
		if (!GlobalClass.GameClass.isShowPlay) {
		
			debug.Log (
				"播放视频OnBtn_PlayVedioClick222222222");
			// The guard is set before the request is sent, so further clicks while the video loads
			// only show the tip.
			GlobalClass.GameClass.isShowPlay = true;

			VedioPanel.vedioPanel.VedioUI.Label_ShareVedioByPeople.gameObject.SetActive (true);
			VedioPanel.vedioPanel.VedioUI.Label_ShareVedioByPeople.text = str_VedioSharer;

			VedioPanel.vedioPanel.VedioUI.Btn_CloseVedio.GetComponent<UIButton> ().isEnabled = false;
			JsonEvent.getInstance ().SendJsonMsg (
				"VedioID", str_VedioID,
				183);
		} else {
			TipsPanel.tipsPanel.SetTipsPanel (
				(object)TipsPanel.TipsEnum.ID2010, 1f,
				TipsPanel.TipsStyle.Style_0, "视频播放中", null, null, null);
		}
    
	}
}
