/*
 * Runs the dice game lobby. It shows the player's points and offers room creation, the
 * private-room join panel, help, the shop, the bank, the club panel and a return to the hall. Show
 * asks the server for the current points. Replies reach HandleEvent for the commands subscribed in
 * RegisterListen: GetPoint replies are parsed as '%'-separated text, and all other replies as JSON
 * dispatched by their code. Successful create and reconnect replies write room and player state
 * into the shared GlobalClass.DiceGameClass and UserInfo, which later windows read, and a
 * reconnect opens the main game window directly.
 */
using System;
using System.Linq;
using UnityEngine;
using Client.UIScript;
using LitJson;

namespace DiceGame
{
	public class Panel_Login : Client.UIScript.UIPanel
	{
		public class UIInfo
		{
			public UIItem InputAllPoints;
			public GameObject AddBtn;
            public GameObject Btn_MyBank;
            public GameObject Btn_ClubDole;
		}

		public class EventMsg
		{
			public const string GetRoomNumber = "GetRoomNumber";
		}

		/// <summary>
		/// Values are compared with the clicked object's name; an object with any other name does
		/// nothing.
		/// </summary>
		struct Button
		{
			public const string CreateRoomBtn = "CreateRoomBtn";
			public const string JoinRoomBtn = "JoinRoomBtn";
			public const string HelpBtn = "HelpBtn";
			public const string BackBtn = "BackBtn";
			public const string AddBtn = "AddBtn";
            public const string Btn_MyBank = "Btn_MyBank";
            public const string Btn_ClubDole = "Btn_ClubDole";
        }

		private UIInfo uiInfo = new UIInfo();
		public Panel_Login(UIBaseWindow window, string path = "")
			: base(window, path)
		{
			View.AssignAssetsInChildren(uiInfo);
			View.SetOnClickListener((go) =>
			{
				switch (go.name)
				{
					case Button.CreateRoomBtn:
						CreateRoomBtnHandler();
						break;
					case Button.JoinRoomBtn:
						JoinRoomBtnHandler();
						break;
					case Button.HelpBtn:
						HelpBtnHandler();
						break;
					case Button.BackBtn:
						BackBtnHandler();
						break;
					case Button.AddBtn:
						AddBtnHandler();
						break;
                    case Button.Btn_MyBank:
                        // Opens the bank as a new window and goes straight to its draw-money
                        // panel.
                        Win_Bank win_Bank = (Win_Bank)UIMgr.GetInstance().AddNewWindow(new Intent(typeof(Win_Bank)));
                        win_Bank.ShowDrawMoneyPanel();
                        break;
                    case Button.Btn_ClubDole:
                        CubeDoleBtnHandler();
                        break;
                }
			});

            // Starts with whatever hall total is already stored; the GetPoint reply requested in
            // Show later overwrites it.
            SetPlayerScore(GlobalClass.UserInfo.str_Hall_totalScore);

            // The shop, bank and club buttons are shown only when the matching SDKType flags are
            // set.
            uiInfo.AddBtn.SetActive(GlobalClass.SDKType.bShowShop);
            uiInfo.Btn_MyBank.SetActive(GlobalClass.SDKType.bShowBank2);
            uiInfo.Btn_ClubDole.SetActive(GlobalClass.SDKType.bShowClub2);
        }
		public override void Show()
		{
			base.Show();
			// Refreshes the points each time the lobby is shown; CreateRoomMsg later uses the
			// stored total as the owner's points.
			JsonEvent.SendJsonMsg((int)CMD.GetPoint);
		}
		protected override void RegisterListen()
		{
			EventMgr.Instance.AddListener(this, ((int)CMD.CreateRoom).ToString());
			EventMgr.Instance.AddListener(this, ((int)CMD.QuitGame).ToString()); 
			EventMgr.Instance.AddListener(this, ((int)CMD.GetPoint).ToString());
			EventMgr.Instance.AddListener(this, ((int)CMD.ReLink).ToString());
		}
		protected override void RemoveListen()
		{
			// Removal is skipped when no EventMgr instance exists.
			if (EventMgr.HaveInstance())
			{
				EventMgr.Instance.RemoveListener(this, ((int)CMD.CreateRoom).ToString());
				EventMgr.Instance.RemoveListener(this, ((int)CMD.QuitGame).ToString());
				EventMgr.Instance.RemoveListener(this, ((int)CMD.GetPoint).ToString());
				EventMgr.Instance.RemoveListener(this, ((int)CMD.ReLink).ToString());
			}
		}
		public override bool HandleEvent(string eventName, object eventData1 = null, object eventData2 = null, object eventData3 = null)
		{
			SocketClass.MessageStruct messageStruct = (SocketClass.MessageStruct)eventData1;
			string s = ComClass.ByteToString(messageStruct.Data);
			UnityEngine.Debug.Log(GetType().Name + ": " + s);

			if (eventName == ((int)CMD.GetPoint).ToString())
			{
				// A GetPoint reply without '%' is ignored and returns true, leaving the score
				// unchanged.
				if (!s.Contains("%"))
				{
					return true;
				}

				// Empty fields are dropped before indexing, so the points are the third non-empty
				// field: "a%%b%1200" splits into a, b and 1200, which gives 1200.
				string[] splitData = s.Split(new char[] { '%' }, StringSplitOptions.RemoveEmptyEntries);
				GlobalClass.UserInfo.str_Hall_totalScore = splitData[2];

                // The same value updates the club panel's point label, the stored hall total and
                // this panel's display.
                ClubDolePanel.ClubDoleUI.Lb_MyPoint.text = splitData[2];
                SetPlayerScore(splitData[2]);

                return false;
			}
			
			// Every other subscribed command carries JSON whose numeric code field selects the
			// handler.
			JsonData jsonData = JsonMapper.ToObject(s);
			int code = int.Parse(jsonData["code"].ToString());
			switch (code)
			{
				case (int)CMD.CreateRoom:
					CreateRoomMsg(jsonData);
					break;
				case (int)CMD.QuitGame:
					QuitGameMsg(jsonData);
					break;
				case (int)CMD.ReLink:
                    RelinkDiceGame(messageStruct.Data);
					break;

			}
			return false;
		}

		void CreateRoomBtnHandler()
		{
			UnityEngine.Debug.Log("CreateRoomBtnHandler");
			// Only the user id is sent; the room number and the room settings come back in the
			// reply.
			JsonEvent.getInstance().SendJsonMsg("id", GlobalClass.UserInfo.str_UserID.ToString(), (int)CMD.CreateRoom);
		}
		void CreateRoomMsg(JsonData jsonData)
		{
			String ret = jsonData["ret"].ToString();
			string desc = null;
			if (ret == "1")
			{
				// The reply's pwd field becomes the stored room number.
				string RoomNum = jsonData["info"]["pwd"].ToString();
				GlobalClass.DiceGameClass.RoomNum = RoomNum;
				GlobalClass.DiceGameClass.RoomName = jsonData["info"]["roomName"].ToString();

				string RoomScore = jsonData["info"]["betP"].ToString();
				GlobalClass.DiceGameClass.RoomScore = int.Parse(RoomScore);

				string GuaranteePoint = jsonData["info"]["protectPoint"].ToString();
				GlobalClass.DiceGameClass.GuaranteePoint = int.Parse(GuaranteePoint);
				GlobalClass.DiceGameClass.isRoomOwner = true; 
				// The owner's points come from the stored hall total, not from the reply, so they
				// are only as current as the last GetPoint reply.
				GlobalClass.DiceGameClass.ownerPoint = long.Parse(GlobalClass.UserInfo.str_Hall_totalScore);
				UnityEngine.Debug.Log("Owner point: ++++++++++++++++++++++++=: " + GlobalClass.DiceGameClass.ownerPoint);

				Window.GetUIPanel<Panel_RoomPassWord>(string.Empty).Show();

				string waitTime = jsonData["info"]["waitTime"].ToString();
				GlobalClass.DiceGameClass.waitTime = int.Parse(waitTime);

				string autoTime = jsonData["info"]["autoTime"].ToString();
				GlobalClass.DiceGameClass.autoTime = int.Parse(autoTime);
				UnityEngine.Debug.Log(RoomNum + " userID: " + GlobalClass.UserInfo.str_UserID + "waitTime: " + GlobalClass.DiceGameClass.waitTime + " autotime: " + GlobalClass.DiceGameClass.autoTime);
			}
			else if (ret == "0")
			{
				// On failure, desc and reasonType are read from the top level of the reply, not
				// from info as in the success case; DiceGameController turns the reason code into
				// display text.
				desc = jsonData["desc"].ToString();
				String reasonType = jsonData["reasonType"].ToString();
				String reasonStr = DiceGameController.Instance.GetDescription(reasonType);
				Panel_DialogBox panel_DialogBox = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
				panel_DialogBox.SetTipsPanel(null, reasonStr);
			}
		}
		void GetRoomData()
		{
			Window.GetUIPanel<Panel_RoomPassWord>(string.Empty).Show();
		}
		void JoinRoomBtnHandler()
		{
			UnityEngine.Debug.Log("JoinRoomBtnHandler");
			Window.GetUIPanel<Panel_JoinPrivateRoom>(string.Empty).Show();
		}
		void HelpBtnHandler()
		{
			Window.GetUIPanel<Panel_Help>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Main/").Show();
		}
		void BackBtnHandler()
		{
			Panel_DialogBox panel_DialogBox = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
			// QuitGame runs only as the dialog's callback, after the player confirms.
			panel_DialogBox.SetTipsPanel(null, "确定退回到游戏大厅?", 0, AlertType.OK_Cancel, QuitGame);
		}
		void QuitGame(object obj)
		{
			UnityEngine.Debug.Log("Quit Game");
			// An unset room number is sent as an empty string.
			string roomNum = string.IsNullOrEmpty(GlobalClass.DiceGameClass.RoomNum) ? string.Empty : GlobalClass.DiceGameClass.RoomNum;
			JsonEvent.getInstance().SendJsonMsg("rid", "userid", roomNum, GlobalClass.UserInfo.str_UserID, (int)CMD.QuitGame);
		}
		void QuitGameMsg(JsonData jsonData)
		{
			String ret = jsonData["ret"].ToString();
			string desc = null;
			if (ret == "1")
			{
				// After the server accepts, leaving the game is handed to DiceGameController.
				DiceGameController.Instance.QuitGame();
            }
			else if (ret == "0")
			{
				desc = jsonData["desc"].ToString();
				Panel_DialogBox panel_DialogBox = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
				panel_DialogBox.SetTipsPanel(null, desc);
			}
		}

		void RelinkDiceGame(byte[] Data)
		{
			string s = ComClass.ByteToString(Data);
			UnityEngine.Debug.Log("断线重连! " + s);
			JsonData jsonData = JsonMapper.ToObject(s);
			int code = int.Parse(jsonData["code"].ToString());

			// State is restored only when the reparsed code equals ReLinkSendMsg; other codes, and
			// ret values other than "1" and "0", do nothing beyond logging.
			if (code == (int)CMD.ReLinkSendMsg)
			{
				string ret = jsonData["ret"].ToString();
				if (ret == "1")
				{
					string pwd = jsonData["info"]["pwd"].ToString();
					GlobalClass.DiceGameClass.RoomNum = pwd;

					string betP = jsonData["info"]["betP"].ToString();
					GlobalClass.DiceGameClass.RoomScore = long.Parse(betP);

					string protectPoint = jsonData["info"]["protectPoint"].ToString();
					GlobalClass.DiceGameClass.GuaranteePoint = int.Parse(protectPoint);

					string waitTime = jsonData["info"]["waitTime"].ToString();
					GlobalClass.DiceGameClass.waitTime = int.Parse(waitTime);

					string autoTime = jsonData["info"]["autoTime"].ToString();
					GlobalClass.DiceGameClass.autoTime = int.Parse(autoTime);

					string oLeftTime = jsonData["info"]["oLeftTime"].ToString();
					GlobalClass.DiceGameClass.ownerLeftTime = int.Parse(oLeftTime);

					string cLeftTime = jsonData["info"]["cLeftTime"].ToString();
					GlobalClass.DiceGameClass.opponentLeftTime = int.Parse(cLeftTime);

					string isOwner = jsonData["info"]["isOwner"].ToString();
					// isOwner decides which side is the local player: "1" takes the owner's id,
					// name and points, and any other value takes the challenger's.
					if (isOwner == "1")
					{
						GlobalClass.DiceGameClass.isRoomOwner = true;
					}
					else
					{
						GlobalClass.DiceGameClass.isRoomOwner = false;
					}

					string oName = jsonData["info"]["oName"].ToString();
					GlobalClass.DiceGameClass.ownerPlayerName = oName;

					string cName = jsonData["info"]["cName"].ToString();
					GlobalClass.DiceGameClass.opponentPlayerName = cName;

					string owner = jsonData["info"]["owner"].ToString();
					string challenger = jsonData["info"]["challenger"].ToString();
					// A positive challenger id marks the opponent as joined; otherwise the flag
					// keeps its previous value.
					if (int.Parse(challenger) > 0)
					{
						GlobalClass.DiceGameClass.opponentIsJoin = true;
					}
					if (isOwner == "1")
					{
						GlobalClass.UserInfo.str_UserID = owner;
						GlobalClass.UserInfo.str_UserNickname = oName;
					}
					else
					{
						GlobalClass.UserInfo.str_UserID = challenger;
						GlobalClass.UserInfo.str_UserNickname = cName;
					}

					string oAuto = jsonData["info"]["oAuto"].ToString();
					GlobalClass.DiceGameClass.ownerPlayerDeposit =  oAuto;

					string cAuto = jsonData["info"]["cAuto"].ToString();
					GlobalClass.DiceGameClass.opponentPlayerDeposit = cAuto;

					string oReady = jsonData["info"]["oReady"].ToString();
					GlobalClass.DiceGameClass.ownerIsReady = oReady;

					string cReady = jsonData["info"]["cReady"].ToString();
					GlobalClass.DiceGameClass.opponentIsReady = cReady;


					string oBid = jsonData["info"]["oBid"].ToString();
					// A bid packs count and face as count*10+face: "35" gives face 5 and count 3,
					// and "123" gives face 3 and count 12.
					int ownerPlayerCallDiceStr = int.Parse(oBid);
					int ownerPlayerCallDiceNumber = ownerPlayerCallDiceStr % 10;
					int ownerPlayerCallDiceCount = ownerPlayerCallDiceStr / 10;
					GlobalClass.DiceGameClass.ownerPlayerCallDiceNumber = ownerPlayerCallDiceNumber;
					GlobalClass.DiceGameClass.ownerPlayerCallDiceCount = ownerPlayerCallDiceCount;

					string cBid = jsonData["info"]["cBid"].ToString();
					int OpponentPlayerCallDiceStr = int.Parse(cBid);
					int OpponentPlayerCallDiceNumber = OpponentPlayerCallDiceStr % 10;
					int OpponentPlayerCallDiceCount = OpponentPlayerCallDiceStr / 10;
					GlobalClass.DiceGameClass.opponentPlayerCallDiceCount = OpponentPlayerCallDiceCount;
					GlobalClass.DiceGameClass.opponentPlayerCallDiceNumber = OpponentPlayerCallDiceNumber;

					string oPoint = jsonData["info"]["oPoint"].ToString();
					GlobalClass.DiceGameClass.ownerPoint = long.Parse(oPoint);

					string cPoint = jsonData["info"]["cPoint"].ToString();
					GlobalClass.DiceGameClass.opponentPoint =  long.Parse(cPoint);

					if (isOwner == "1")
					{
						GlobalClass.UserInfo.str_Hall_totalScore = oPoint;
					}
					else
					{
						GlobalClass.UserInfo.str_Hall_totalScore = cPoint;
					}

					string isRunning = jsonData["info"]["isRunning"].ToString();
					// Any value other than "0" counts as running.
					if (isRunning == "0")
					{
						GlobalClass.DiceGameClass.isRunning = false;
					} 
					else
					{
						GlobalClass.DiceGameClass.isRunning = true;
					}

					// diceContent holds ten '-'-separated values. The first five go to the local
					// player's array (ownerPlayerDice for an owner, opponentPlayerDice for a
					// challenger) and the last five to the other side. For example,
					// "1-2-3-4-5-6-6-6-6-6" as owner gives owner dice 1 to 5 and opponent dice all
					// 6. An empty string leaves both arrays as they were.
					string diceContent = jsonData["info"]["diceContent"].ToString();
					if (!String.IsNullOrEmpty(diceContent))
					{
						string[] dieceNum = diceContent.Split(new char[] { '-' });
						if (GlobalClass.DiceGameClass.isRoomOwner)
						{
							GlobalClass.DiceGameClass.ownerPlayerDice = new int[5];
							for (int i = 0; i < 5; i++)
							{
								GlobalClass.DiceGameClass.ownerPlayerDice[i] = int.Parse(dieceNum[i]);
							}

							GlobalClass.DiceGameClass.opponentPlayerDice = new int[5];
							for (int i = 5; i < 10; i++)
							{
								GlobalClass.DiceGameClass.opponentPlayerDice[i - 5] = int.Parse(dieceNum[i]);
							}
						}
						else
						{
							GlobalClass.DiceGameClass.opponentPlayerDice = new int[5];
							for (int i = 0; i < 5; i++)
							{
								GlobalClass.DiceGameClass.opponentPlayerDice[i] = int.Parse(dieceNum[i]);
							}

							GlobalClass.DiceGameClass.ownerPlayerDice = new int[5];
							for (int i = 5; i < 10; i++)
							{
								GlobalClass.DiceGameClass.ownerPlayerDice[i - 5] = int.Parse(dieceNum[i]);
							}
						}
					}

					string oCanBid = jsonData["info"]["oCanBid"].ToString();
					// The can-bid flags are only set to true here and are never cleared.
					if (oCanBid == "1")
					{
						GlobalClass.DiceGameClass.ownerCanBid = true;
					}
					string cCanBid = jsonData["info"]["cCanBid"].ToString();
					if (cCanBid == "1")
					{
						GlobalClass.DiceGameClass.opponentCanBid = true;
					}
					UnityEngine.Debug.Log("RelinkSendMsg,pwd: " + pwd + " betP: " + betP
						+ " isOwner: " + isOwner + " cName: " + cName);

                    // A reconnect skips the lobby and opens the main game window with the restored
                    // state.
                    UIMgr.GetInstance().StartWindow(new Intent(typeof(Win_Main)));
				}
				else if (ret == "0")
				{
					UnityEngine.Debug.Log(jsonData["info"]["desc"].ToString());
				}
			}
		}
		void AddBtnHandler()
		{
			Window.GetUIPanel<Panel_PropShop>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/").Show();
        }

        private void CubeDoleBtnHandler() 
        {
            UnityEngine.Debug.Log("CubeDoleBtnHandler");
            // A club result of zero or less is treated as not being in a guild, so only a prompt
            // to join one is shown.
            if (int.Parse(GlobalClass.ClubClass.str_ClubMsgRet) <= 0)
            {
                Panel_DialogBox panel_DialogBox = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
                panel_DialogBox.SetTipsPanel(null, "请先加入公会");
                return;
            }

            // Sets the club panel's depth from UIMgr's UpDateCurrentLayerNum before showing it.
            ClubDolePanel.clubDolePanel.GetComponent<UIPanel>().depth = UIMgr.GetInstance().UpDateCurrentLayerNum();

            JsonEvent.SendJsonMsg((int)CMD.GetPoint);
            // The panel opens with the points currently displayed; the GetPoint reply requested
            // just before updates the club label when it arrives.
            ClubDolePanel.clubDolePanel.ShowClubDolePanel(uiInfo.InputAllPoints.text);
        }

        void SetPlayerScore(string score)
		{
			uiInfo.InputAllPoints.text = score;
		}
    }
}
