/*
 * Asks for the password of a room whose number, name and owner are passed to Show. It sends a join
 * request with the room number, the user id and an MD5 hash of the password. The password input is
 * cut to six characters as it changes, and empty-password and progress messages appear in the
 * shared dialog box.
 */
using System;
using Client.UIScript;
using LitJson;
using UnityEngine;

namespace DiceGame
{
	class Panel_JoinRoom : Client.UIScript.UIPanel
	{
		public class UIInfo
		{
			public UIItem Label_RoomNum;
			public UIItem Label_RoomName;
			public UIItem Label_OwnerName;
			public UIItem RoomWP;
		}

		struct Button
		{
			public const string EnterBtn = "EnterBtn";
			public const string CloseBtn = "CloseBtn";
		}

		private UIInfo uiInfo = new UIInfo();

		public Panel_JoinRoom(UIBaseWindow window, string path = "")
			: base(window, path)
		{
			View.AssignAssetsInChildren(uiInfo);
			View.SetOnClickListener(btn =>
			{
				switch (btn.name)
				{
					case Button.EnterBtn:
						this.EnterBtnHandler();
						break;
					case Button.CloseBtn:
						this.CloseBtnHandler();
						break;
				}
			});
			uiInfo.RoomWP.Input.onChange.Add(new EventDelegate(InputRoomWPChange));

			LanguageMgr.GetInstance().SetLabelValueInPanel(this.View.transform);
		}

		public void Show(string roomName, string roomNum, string ownerName)
		{
			base.Show();

			uiInfo.Label_RoomNum.text = roomNum;
			uiInfo.Label_RoomName.text = roomName;
			uiInfo.Label_OwnerName.text = ownerName;

			// Each time the panel opens, the password input is reset to standard text with no
			// validation.
			uiInfo.RoomWP.Content.GetComponent<UIInput>().inputType = UIInput.InputType.Standard;
			uiInfo.RoomWP.Content.GetComponent<UIInput>().validation = UIInput.Validation.None;   
		}

		void EnterBtnHandler()
		{
			UnityEngine.Debug.Log("EnterBtnHandler");
			Panel_DialogBox panel_DialogBox = Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
			string roomNum = uiInfo.Label_RoomNum.label.text;
			string passWord = uiInfo.RoomWP.InputValue;
			if (string.IsNullOrEmpty(passWord))
			{
				// Messages exist only for the two Chinese language types; with any other
				// LanguageType no dialog text is set.
				if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
				{
					panel_DialogBox.SetTipsPanel(null, "密码不能为空");
				}
				else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
				{
					panel_DialogBox.SetTipsPanel(null, "密碼不能為空");
				}
			}
			else
			{
				if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
				{
					panel_DialogBox.SetTipsPanel(null, "\n\n正在进入房间...");
				}
				else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
				{
					panel_DialogBox.SetTipsPanel(null, "\n\n正在進入房間...");
				}
				// The room number is read back from the label filled in Show, and the password
				// travels only as its MD5 hash.
				JsonEvent.getInstance().SendJsonMsg("rid", "id", "passwd", roomNum, GlobalClass.UserInfo.str_UserID, ToMD5.Encrypt(passWord), (int)CMD.JoinRoom);
			}
		}
		void CloseBtnHandler()
		{
			Hide();
		}
		void InputRoomWPChange()
		{
			string str = UIInput.current.value;
			// Example: typing "1234567" leaves "123456"; empty values and values of six characters
			// or fewer are untouched.
			if (!String.IsNullOrEmpty(str) && str.Length > 6)
			{
				UIInput.current.value = str.Substring(0, 6);
			}
		}
	}
}
