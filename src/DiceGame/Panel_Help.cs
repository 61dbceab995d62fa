/*
 * Shows a scrollable panel with a title and text, filled with the dice game's rules by default.
 * The constructor sets up the scroll view once. Show() supplies the fixed rule text and passes it
 * to Show(title, content), which accepts any other text as well.
 */
using UnityEngine;


namespace DiceGame
{
    using Client.UIScript;
    public class Panel_Help : UIPanel
    {
        private Panel_Help.UIInfo uiInfo = new Panel_Help.UIInfo();

        private struct Button
        {
            public const string CloseBtn = "CloseBtn";
        }

        public Panel_Help(UIBaseWindow window, string path = "")
            : base(window, path)
        {

            View.AssignAssetsInChildren(this.uiInfo);

            View.SetOnClickListener((btn) =>
            {
                switch (btn.name)
                {
                    case Button.CloseBtn:
                        CloseBtnHandler();
                        break;
                }
            });

            // Gives the scroll content a depth of 10 and shows scroll bars only when text
            // overflows. The label grows in height to fit its text, so the scroll range follows
            // the content.
            SetChildPanelDepth(uiInfo.ConentPanel, 10);
            uiInfo.ConentPanel.GetComponent<UIScrollView>().showScrollBars = UIScrollView.ShowCondition.OnlyIfNeeded;

            uiInfo.Content.label.overflowMethod = UILabel.Overflow.ResizeHeight;

            LanguageMgr.GetInstance().SetLabelValueInPanel(View.transform);
        }

        public override void Show()
        {
            string title = "游戏规则";
            string content = "(1)开始游戏时，各参加者需要摇骰，然后自己看骰盅里面的骰子，不让其他人看到。\r\n\n"
                + "(2)由房主先喊出“X个Y”。下一位参加者喊出新的骰子数目和点数，X必须大于或等于上一次叫喊的，但如果X与上一位的相同的话，Y的点数必须大于上一位；如果X大于上一位的，Y的点数无须大于上一位。\r\n\n"
                + "(3)每一位玩家叫喊新的骰子数目和点数，直至有玩家开骰上一位叫骰者，清点所有玩家叫喊过的“Y点”的骰子。如果Y点骰子数目等于或大于上一位玩家叫喊过的X，即开骰玩家输，反之则赢，结算游戏点数后，游戏重新开始。\r\n\n"
                + "(4)一点不可以代替其他点数。\r\n\n";

            Show(title, content);
        }

        public void Show(string title, string content)
        {
            base.Show();
            // Resets the scroll bar to 0 on every show so a reopened panel does not keep its old
            // scroll position.
            View.transform.FindChild("Control - Simple Vertical Scroll Bar").GetComponent<UIScrollBar>().value = 0;
            uiInfo.Title.text = title;
            uiInfo.Content.text = content;
        }

        void CloseBtnHandler()
        {
            Hide();
        }

        public class UIInfo
        {
            public UIItem Title;
            public UIItem Content;
            public GameObject ConentPanel;
        }
    }
}
