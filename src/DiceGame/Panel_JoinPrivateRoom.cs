/*
 * Lets a player type or paste a private room number, sends a join request for it, and on a
 * successful reply fills the shared GlobalClass.DiceGameClass room state and opens the main game
 * window. Clicks are routed by object name. The reply reaches HandleEvent after RegisterListen
 * subscribes to the JoinPrivateRoom command. A failure appears as a tip under the input, and the
 * tip is hidden again when the input changes or the panel is shown.
 */
using LitJson;
using UnityEngine;
using Client.UIScript;

namespace DiceGame
{
	public class Panel_JoinPrivateRoom : Client.UIScript.UIPanel
	{
		public class UIInfo
		{
			public GameObject Input;
		}

		public class EventMsg
		{
			public const string JoinPrivateRoom = "JoinPrivateRoom";
		}

		struct Button
		{
			public const string EnterBtn = "EnterBtn";
			public const string PasteBtn = "PasteBtn";
			public const string CloseBtn = "CloseBtn";
		}

		private UIInfo uiInfo = new UIInfo();
		public Panel_JoinPrivateRoom(UIBaseWindow window, string path = "")
			: base(window, path)
		{
			View.AssignAssetsInChildren(uiInfo);

			// Clicks are routed by comparing the clicked object's name with the Button constants;
			// any other name is ignored.
			View.SetOnClickListener((btn) =>
			{
				switch (btn.name)
				{
					case Button.CloseBtn:
						this.CloseBtnHandler();
						break;
					case Button.PasteBtn:
						this.PasteBtnHandler();
						break;
					case Button.EnterBtn:
						this.EnterBtnHandler();
						break;
				}
			});

			EventDelegate myEventDelegate = new EventDelegate(OnInputChange);
			uiInfo.Input.GetComponent<UIInput>().onChange.Add(myEventDelegate);
		}
		public override void Show()
		{
			base.Show();

			ShowErrorTip(false);
			// The input is cleared on every Show, so a number typed during an earlier visit is not
			// kept.
			uiInfo.Input.GetComponent<UIInput>().value = string.Empty;
		}
		protected override void RegisterListen()
		{
			EventMgr.Instance.AddListener(this, ((int)CMD.JoinPrivateRoom).ToString());
		}
		protected override void RemoveListen()
		{
			if (EventMgr.HaveInstance())
			{
				EventMgr.Instance.RemoveListener(this, ((int)CMD.JoinPrivateRoom).ToString());
			}
		}
		public override bool HandleEvent(string eventName, object eventData1 = null, object eventData2 = null, object eventData3 = null)
		{
			// Replies that arrive while the panel is hidden are dropped; every path through this
			// method returns false.
			if (!IsShow)
				return false;

			SocketClass.MessageStruct messageStruct = (SocketClass.MessageStruct)eventData1;
			string s = ComClass.ByteToString(messageStruct.Data);
			UnityEngine.Debug.Log(GetType().Name + ": " + s);

			JsonData jsonData = JsonMapper.ToObject(s);
			int code = int.Parse(jsonData["code"].ToString());
			switch (code)
			{
				case (int)CMD.JoinPrivateRoom:
					JoinPrivateRoomMsg(jsonData);
					break;
			}
			return false;
		}
		void CloseBtnHandler()
		{
			Hide();
		}
		void PasteBtnHandler()
		{
			UnityEngine.Debug.Log("PasteBtnHandler");
			PluginsSDK.ExecutePluginsEvent(PluginsSDK.PluginsEvent.GETTEXT, string.Empty);
		}
		/// <summary>
		/// Writes the room number into the input and submits at once, so the RoomNum later stored
		/// by JoinPrivateRoomMsg is this value.
		/// </summary>
		public void PastRoomNum(string roomNum)
		{
			uiInfo.Input.GetComponent<UIInput>().value = roomNum;
			EnterBtnHandler();
		}
		void EnterBtnHandler()
		{
			string roomNum = uiInfo.Input.GetComponent<UIInput>().value;
			if (string.IsNullOrEmpty(roomNum))
			{
				ShowErrorTip(true, "房间密码不能为空!");
			}
			else
			{
				// Sends the room number and user id with the JoinPrivateRoom command; the server's
				// answer is handled by JoinPrivateRoomMsg.
				JsonEvent.getInstance().SendJsonMsg("rid", "id", roomNum, GlobalClass.UserInfo.str_UserID, (int)CMD.JoinPrivateRoom);
			}
		}

		void JoinPrivateRoomMsg(JsonData jsonData)
		{
			string ret = jsonData["ret"].ToString();
			string desc = null;
			// Only ret "1" and "0" are acted on; any other value leaves the panel and the shared
			// state unchanged.
			if (ret == "1")
			{
				GlobalClass.DiceGameClass.ownerPlayerName = jsonData["info"]["oname"].ToString();
				GlobalClass.DiceGameClass.RoomScore = long.Parse(jsonData["info"]["betP"].ToString());
				GlobalClass.UserInfo.str_Hall_totalScore = jsonData["info"]["cPoint"].ToString();
				// cPoint belongs to the joining player, who is the non-owner here, so the same
				// value becomes both the hall total and opponentPoint.
				GlobalClass.DiceGameClass.opponentPoint = long.Parse(GlobalClass.UserInfo.str_Hall_totalScore);
				GlobalClass.DiceGameClass.ownerPoint = long.Parse(jsonData["info"]["oPoint"].ToString());
				GlobalClass.DiceGameClass.GuaranteePoint = int.Parse(jsonData["info"]["protectPoint"].ToString());
				// The room number comes from the input, not the reply, so the input must still
				// hold the submitted value when the reply arrives.
				GlobalClass.DiceGameClass.RoomNum = uiInfo.Input.GetComponent<UIInput>().value;
				GlobalClass.DiceGameClass.opponentIsJoin = true;
				GlobalClass.DiceGameClass.isRoomOwner = false;
				GlobalClass.DiceGameClass.waitTime = int.Parse(jsonData["info"]["waitTime"].ToString());
				GlobalClass.DiceGameClass.autoTime = int.Parse(jsonData["info"]["autoTime"].ToString());
				GlobalClass.DiceGameClass.RoomName = jsonData["info"]["roomName"].ToString();
				UIMgr.GetInstance().StartWindow(new Intent(typeof(Win_Main)));
			}
			else if (ret == "0")
			{
				desc = jsonData["info"]["desc"].ToString();
				string reasonType = jsonData["info"]["reasonType"].ToString();
				string reasonStr = DiceGameController.Instance.GetDescription(reasonType);
				ShowErrorTip(true, reasonStr);
			}
		}

		void PastDataToInput()
		{

		}

		void OnInputChange()
		{
			ShowErrorTip(false);
		}
		void ShowErrorTip(bool bShow, string tips = null)
		{
			// Looks up the Tips child under the input on each call; a null tips argument only
			// toggles visibility and keeps the previous label text.
			GameObject go = uiInfo.Input.transform.FindChild("Tips").gameObject;
			go.SetActive(bShow);

			if (tips != null)
			{
				go.transform.FindChild("Label").GetComponent<UILabel>().text = tips;
			}
		}
	}
}
