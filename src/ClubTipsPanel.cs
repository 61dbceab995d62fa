/*
 * Shows a club tip message in a popup and, when the popup is closed, runs a follow-up action
 * chosen by matching the exact text on display. In Awake the scene instance stores itself in a
 * static field, caches its root object, close button and label into the shared static ClubElement,
 * and wires the close button. Start then hides it. Callers use either ShowClubTipsPanel overload
 * to make it visible with text taken from an enum description or from a literal string.
 */
using static UIElement_Phone;
using UnityEngine;

public class ClubTipsPanel : MonoBehaviour
{
    /// <summary>
    /// ClubTipsPanel
    /// </summary>
    /// <remarks>
    /// 当前游戏 ClubTipsPanel 的引用
    /// </remarks>
    public static ClubTipsPanel clubTipsPanel;
    /// <summary>
    /// Static and shared, so it holds the objects found by whichever instance ran Awake last, and
    /// other code can reach the label and panel through the class alone.
    /// </summary>
    public static ClubElement ClubTipsUI = new ClubElement();

    void Awake()
    {
        clubTipsPanel = this;

        //查找子物体
        UIFindDeepChild();

        //方法注册
        AddUIEventListener();
    }

    void Start()
    {
        // The panel starts hidden and only becomes visible through a ShowClubTipsPanel call.
        ClubTipsUI.ClubTipsPanel.SetActive(false);
    }

    public void UIFindDeepChild()
    {
        ClubTipsUI.ClubTipsPanel = gameObject;
        ClubTipsUI.Btn_CloseClubTips = GameUtility.UItool.FindDeepChild(ClubTipsUI.ClubTipsPanel, "Btn_CloseClubTips").gameObject;
        ClubTipsUI.Lb_ClubTips = GameUtility.UItool.FindDeepChild<UILabel>(ClubTipsUI.ClubTipsPanel, "Lb_ClubTips");
    }

    /// <summary>
    /// 初始化方法注册
    /// </summary>
    public void AddUIEventListener()
    {
        UIEventListener.Get(ClubTipsUI.Btn_CloseClubTips).onClick = new UIEventListener.VoidDelegate(OnBtn_CloseClubTipsClick);
    }

    public void ShowClubTipsPanel(int desc)
    {
        ClubTipsUI.ClubTipsPanel.SetActive(true);
        // desc is read as a value of ClubPanel.ClubTipsEnum, and that value's description becomes
        // the label text the close handler later compares against.
        ClubTipsUI.Lb_ClubTips.text = ClubPanel.EnumUtility.GetDescription(typeof(ClubPanel.ClubTipsEnum), desc);
    }

    public void ShowClubTipsPanel(string str)
    {
        ClubTipsUI.ClubTipsPanel.SetActive(true);
        ClubTipsUI.Lb_ClubTips.text = str;
    }

    private void OnBtn_CloseClubTipsClick(GameObject _go)
    {
        ClubTipsUI.ClubTipsPanel.SetActive(false);

        // Follow-up actions depend only on the exact label text, so a message passed through the
        // string overload with any other wording closes the popup with no further effect.
        if (ClubTipsUI.Lb_ClubTips.text == "恭喜您！创建公会成功！")
        {
            JsonEvent.SendJsonMsg(ConstMessageDefine.MESSAGE_1001);
        }
        if (ClubTipsUI.Lb_ClubTips.text == "成功设置职位")
        {
            ClubPanel.ClubUI.PostionSettingPanel.SetActive(false);
        }

        if (ClubTipsUI.Lb_ClubTips.text == "已发送申请,等待会长审核")
        {
            ClubPanel.ClubUI.ClubPanel.SetActive(false);
        }

        if (ClubTipsUI.Lb_ClubTips.text == "成功踢出成员")
        {
            ClubPanel.ClubUI.PostionSettingPanel.SetActive(false);
        }

        if (ClubTipsUI.Lb_ClubTips.text == "处理成功")
        {
            JsonEvent.SendJsonMsg(ConstMessageDefine.MESSAGE_1001);
        }
    }
}
