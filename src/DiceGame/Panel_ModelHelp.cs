/*
 * Shows fixed help text about the game mode. The title and content labels are filled once in the
 * constructor, and the close button hides the panel.
 */
using Client.UIScript;
using UnityEngine;

namespace DiceGame
{
	class Panel_ModelHelp : Client.UIScript.UIPanel
	{
		public class UIInfo
		{
			public UIItem Label_Title;
			public UIItem Label_Content;
		}

		struct Button
		{
			public const string CloseBtn = "CloseBtn";
		}

		private UIInfo uiInfo = new UIInfo();
        private string title = "模式说明";
        /// <summary>
        /// The content ends with two newlines, which leaves blank space under the mode description.
        /// </summary>
        private string content = "传统模式：每局由房主决定当局点数是多少，1不可当其它骰子使用。"  + "\n\n";




        public Panel_ModelHelp(UIBaseWindow window, string path = "")
			: base(window, path)
		{
			View.AssignAssetsInChildren(uiInfo);
			uiInfo.Label_Title.text = title;
			uiInfo.Label_Content.text = content;
			View.SetOnClickListener((btn) =>
			{
				switch (btn.name)
				{
					case Button.CloseBtn:
						this.Hide();
						break;
				}
			});

			LanguageMgr.GetInstance().SetLabelValueInPanel(this.View.transform);
		}
	}
}
