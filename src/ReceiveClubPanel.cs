/*
 * Confirmation panel for club contribution actions. In Awake it caches its close button, confirm
 * button and message label into a static ClubElement, and Start hides it. Confirm picks the
 * request from the label text and the shared int_ReceiveType. The exact upgrade question sends
 * message 1006 with the club id. Any other text sends 1011 with an amount for type 0, or 1012 with
 * getAll "0" or "1" for types 1 and 2. Confirm does not hide the panel; only the close button
 * does.
 */
using DiceGame;
using UnityEngine;
using static UIElement_Phone;

public class ReceiveClubPanel : MonoBehaviour {
    /// <summary>
    /// ReceiveClubPanel
    /// </summary>
    /// <remarks>
    /// 当前游戏 ReceiveClubPanel 的引用
    /// </remarks>
    public static ReceiveClubPanel receiveClubPanel;

    /// <summary>
    /// A separate static ClubElement from the one in ClubTipsPanel; each is filled only with the
    /// fields its own panel looks up.
    /// </summary>
    public static ClubElement ReceiveClubUI = new ClubElement();

    void Awake()
    {
        receiveClubPanel = this;

        //查找子物体
        UIFindDeepChild();

        //方法注册
        AddUIEventListener();
    }

    // Use this for initialization
    void Start()
    {
        ReceiveClubUI.Receive_ContributionClubPanel.SetActive(false);
    }

    public void UIFindDeepChild()
    {
        ReceiveClubUI.Receive_ContributionClubPanel = gameObject;
        ReceiveClubUI.Btn_CloseReceive_Contribution = GameUtility.UItool.FindDeepChild(ReceiveClubUI.Receive_ContributionClubPanel, "Btn_CloseReceive_Contribution").gameObject;
        ReceiveClubUI.Btn_Receive_Contribution = GameUtility.UItool.FindDeepChild(ReceiveClubUI.Receive_ContributionClubPanel, "Btn_Receive_Contribution").gameObject;
        ReceiveClubUI.Lb_Receive_Contribution = GameUtility.UItool.FindDeepChild<UILabel>(ReceiveClubUI.Receive_ContributionClubPanel, "Lb_Receive_Contribution");
    }

    /// <summary>
    /// 初始化方法注册
    /// </summary>
    public void AddUIEventListener()
    {
        UIEventListener.Get(ReceiveClubUI.Btn_CloseReceive_Contribution).onClick = new UIEventListener.VoidDelegate(OnBtn_CloseReceive_ContributionClick);
        UIEventListener.Get(ReceiveClubUI.Btn_Receive_Contribution).onClick = new UIEventListener.VoidDelegate(OnBtn_Receive_ContributionClick);
    }


    private void OnBtn_CloseReceive_ContributionClick(GameObject _go)
    {
        ReceiveClubUI.Receive_ContributionClubPanel.SetActive(false);
    }

    private void OnBtn_Receive_ContributionClick(GameObject _go)
    {
        // An exact text match; any other wording falls through to the int_ReceiveType branches.
        if (ReceiveClubUI.Lb_Receive_Contribution.text == "确定升级吗？")
        {
            JsonEvent.getInstance().SendJsonMsg("guildID", GlobalClass.ClubClass.ClubID, (int)DiceMessage.MESSAGE_1006);
        }else
        {
            // int_ReceiveType is set elsewhere (ReceiveClubNewPanel stores 1 or 2); any value
            // other than 0, 1 or 2 sends nothing.
            switch (GlobalClass.ClubClass.int_ReceiveType)
            {
                case 0:
                    // The amount is sent as the raw text of ClubDolePanel's contribution label,
                    // with no parsing.
                    JsonEvent.getInstance().SendJsonMsg("guildID", "point", GlobalClass.ClubClass.ClubID, ClubDolePanel.ClubDoleUI.Lb_Contribution.text, (int)DiceMessage.MESSAGE_1011);
                    break;
                case 1:
                    JsonEvent.getInstance().SendJsonMsg("guildID", "getAll", GlobalClass.ClubClass.ClubID, "0", (int)DiceMessage.MESSAGE_1012);
                    break;
                case 2:
                    JsonEvent.getInstance().SendJsonMsg("guildID", "getAll", GlobalClass.ClubClass.ClubID, "1", (int)DiceMessage.MESSAGE_1012);
                    break;
                default:
                    break;
            }
        }
    }
}
