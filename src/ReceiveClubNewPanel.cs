/*
 * Panel for claiming club contribution points. In Awake the scene instance registers itself
 * statically, caches its buttons and labels into a shared static ClubReceiveElement and wires
 * three buttons; Start hides it. Each time it is enabled, OnEnable fills the single, total and
 * count labels from GlobalClass.ClubClass.str_ReceiveTimes. The two claim buttons record
 * int_ReceiveType (1 for single, 2 for all), send message 1012 with a getAll flag of "0" or "1",
 * and hide the panel.
 */
using DiceGame;
using UnityEngine;
using static UIElement_Phone;

public class ReceiveClubNewPanel : MonoBehaviour {
    /// <summary>
    /// ReceiveClubNewPanel
    /// </summary>
    /// <remarks>
    /// 当前游戏 ReceiveClubNewPanel 的引用
    /// </remarks>
    public static ReceiveClubNewPanel receiveClubPanel;

    public static ClubReceiveElement ReceiveClubUI = new ClubReceiveElement();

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
        // Hidden after Awake has already cached everything, so the static references stay usable
        // while the panel is inactive.
        receiveClubPanel.gameObject.SetActive(false);
    }

    void OnEnable()
    {
        // A null count leaves all three labels as they were.
        if (GlobalClass.ClubClass.str_ReceiveTimes != null)
        {
            // A count of "-1" is shown and handled as 0.
            string times = (GlobalClass.ClubClass.str_ReceiveTimes == "-1" ? "0" : GlobalClass.ClubClass.str_ReceiveTimes);

            if (times == "0")
            {
                ReceiveClubUI.Lb_OnceNum_Contribution.text = "0";
                ReceiveClubUI.Lb_TotalNum_Contribution.text = "0";
            }
            else
            {
                ReceiveClubUI.Lb_OnceNum_Contribution.text = "5000";
                // Total is 5000 times the count: "3" shows 5000 per claim and 15000 in total.
                // int.Parse throws on non-numeric text.
                ReceiveClubUI.Lb_TotalNum_Contribution.text = string.Empty + 5000 * int.Parse(times);
            }

            ReceiveClubUI.Lb_times_Contribution.text = times;
        }
    }

    public void UIFindDeepChild()
    {
        ReceiveClubUI.ReceivePanel = gameObject;
        ReceiveClubUI.Btn_ReceiveAll_Contribution = GameUtility.UItool.FindDeepChild(ReceiveClubUI.ReceivePanel, "Btn_ReceiveAll_Contribution").gameObject;
        ReceiveClubUI.Btn_Receive_Contribution = GameUtility.UItool.FindDeepChild(ReceiveClubUI.ReceivePanel, "Btn_Receive_Contribution").gameObject;
        ReceiveClubUI.Btn_Close = GameUtility.UItool.FindDeepChild(ReceiveClubUI.ReceivePanel, "Btn_ClosePanel").gameObject;

        // The two amount labels are children named "Label" under their named objects, while the
        // count label is found directly by name.
        GameObject t_obj = GameUtility.UItool.FindDeepChild(ReceiveClubUI.ReceivePanel, "Lb_OnceNum_Contribution").gameObject;
        ReceiveClubUI.Lb_OnceNum_Contribution = GameUtility.UItool.FindDeepChild<UILabel>(t_obj, "Label");

        t_obj = GameUtility.UItool.FindDeepChild(ReceiveClubUI.ReceivePanel, "Lb_TotalNum_Contribution").gameObject;
        ReceiveClubUI.Lb_TotalNum_Contribution = GameUtility.UItool.FindDeepChild<UILabel>(t_obj, "Label");

        ReceiveClubUI.Lb_times_Contribution = GameUtility.UItool.FindDeepChild<UILabel>(ReceiveClubUI.ReceivePanel, "Lb_times_Contribution");
    }

    /// <summary>
    /// 初始化方法注册
    /// </summary>
    public void AddUIEventListener()
    {
        UIEventListener.Get(ReceiveClubUI.Btn_ReceiveAll_Contribution).onClick = new UIEventListener.VoidDelegate(OnBtn_ReceiveAll_Contribution_ContributionClick);
        UIEventListener.Get(ReceiveClubUI.Btn_Receive_Contribution).onClick = new UIEventListener.VoidDelegate(OnBtn_Receive_ContributionClick);
        UIEventListener.Get(ReceiveClubUI.Btn_Close).onClick = new UIEventListener.VoidDelegate(OnBtn_CloseClick);
    }


    private void OnBtn_ReceiveAll_Contribution_ContributionClick(GameObject _go)
    {
        // int_ReceiveType is saved before sending, and ReceiveClubPanel reads it to send the
        // matching 1012 request (2 with flag "1").
        GlobalClass.ClubClass.int_ReceiveType = 2;
        JsonEvent.getInstance().SendJsonMsg("guildID", "getAll", GlobalClass.ClubClass.ClubID, "1", (int)DiceMessage.MESSAGE_1012);
        receiveClubPanel.gameObject.SetActive(false);
    }

    private void OnBtn_Receive_ContributionClick(GameObject _go)
    {
        // Type 1 pairs with getAll "0", the single-claim request.
        GlobalClass.ClubClass.int_ReceiveType = 1;
        JsonEvent.getInstance().SendJsonMsg("guildID", "getAll", GlobalClass.ClubClass.ClubID, "0", (int)DiceMessage.MESSAGE_1012);
        receiveClubPanel.gameObject.SetActive(false);
    }

    private void OnBtn_CloseClick(GameObject _go)
    {
        receiveClubPanel.gameObject.SetActive(false);
    }

}
