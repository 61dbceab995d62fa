/*
 * A dialog with a title, content, an optional tip line and up to three buttons. ShowContent sets
 * tip visibility and shows the panel. It then relabels any buttons given a name, picks the visible
 * buttons by btnStyle, stores the three callbacks, and sets the title and content last. The
 * constructor sends clicks to handlers by button name. The centre button runs its callback and
 * then hides the panel, while the left and right buttons run their callbacks and leave it open.
 */
using Client.UIScript;
using UnityEngine;

internal class Panel_FangChenMi : Client.UIScript.UIPanel
{
    #region UI info

    public class UIInfo
    {
        public UIItem Label_Title;
        public UIItem Label_Content;
        public UIItem Label_Tips;
        public GameObject Btn_Left;
        public GameObject Btn_Right;
        public GameObject Btn_Sure;
    }

    private struct Button
    {
        public const string Btn_Sure = "Btn_Sure";
        public const string Btn_Left = "Btn_Left";
        public const string Btn_Right = "Btn_Right";
    }

    #endregion

    /// <summary>
    /// All three callbacks are replaced on every ShowContent call, including with null, so
    /// callbacks from an earlier dialog never carry over.
    /// </summary>
    private Callback _leftCallback;
    private Callback _rightCallback;
    private Callback _centerCallback;

    private int leftTime = 5;

    private UIInfo uiInfo = new UIInfo();
    public Panel_FangChenMi(UIBaseWindow window, string path = "")
        : base(window, path)
    {
        GameObjectExtend.AssignAssetsInChildren<UIInfo>(this.View, uiInfo);
        GameObjectExtend.SetOnClickListener(this.View, delegate(GameObject btn)
        {
            switch (btn.name)
            {
                case Button.Btn_Sure:
                    if (_centerCallback != null)
                    {
                        _centerCallback();
                    }

                    // Only the centre button closes the panel here; a left or right callback has
                    // to hide it itself if that is wanted.
                    Hide();

                    break;
                case Button.Btn_Left:
                    if (_leftCallback != null)
                    {
                        _leftCallback();
                    }

                    break;
                case Button.Btn_Right:
                    if (_rightCallback != null)
                    {
                        _rightCallback();
                    }
                    break;
                default:
                    break;
            }
        });

        // Applies localized texts to the labels under the view once, at construction.
        LanguageMgr.GetInstance().SetLabelValueInPanel(View.transform);
    }

    public void ShowContent(string title, string content, bool showTip, int btnStyle = 0, string leftBtnName = null, string centerBtnName = null, string rightBtnName = null, Callback leftCallback = null, Callback centerCallback = null, Callback rightCallback = null)
    {
        // Tip visibility is set before Show, so the panel appears with the right tip state.
        uiInfo.Label_Tips.Content.SetActive(showTip);
        Show();

        if (leftBtnName != null)
        {
            // Each button's caption sits under a differently named child ("Label_3", "Labe_l",
            // "Label_2"), and these names must match the view; a null name keeps the current
            // caption.
            uiInfo.Btn_Left.transform.FindChild("Label_3").GetComponent<UILabel>().text = leftBtnName;
        }
        if (centerBtnName != null)
        {
            uiInfo.Btn_Sure.transform.FindChild("Labe_l").GetComponent<UILabel>().text = centerBtnName;
        }
        if (rightBtnName != null)
        {
            uiInfo.Btn_Right.transform.FindChild("Label_2").GetComponent<UILabel>().text = rightBtnName;
        }
        // Style 0 hides all buttons, 1 shows only the centre, 2 shows left and right; any other
        // value leaves the visibility from the previous call.
        if (btnStyle == 0)
        {// 不显示按钮
            uiInfo.Btn_Left.SetActive(false);
            uiInfo.Btn_Right.SetActive(false);
            uiInfo.Btn_Sure.SetActive(false);
        }
        else if (btnStyle == 1)
        {// 显示中间按钮
            uiInfo.Btn_Left.SetActive(false);
            uiInfo.Btn_Right.SetActive(false);
            uiInfo.Btn_Sure.SetActive(true);
        }
        else if (btnStyle == 2)
        {// 显示左右按钮
            uiInfo.Btn_Left.SetActive(true);
            uiInfo.Btn_Right.SetActive(true);
            uiInfo.Btn_Sure.SetActive(false);
        }
        _leftCallback = leftCallback;
        _rightCallback = rightCallback;
        _centerCallback = centerCallback;

        // 标题和内容的赋值应该在这调用其它赋值的代码之后进行，避免Show()前应用了setXXX()方法
        uiInfo.Label_Title.text = title;
        uiInfo.Label_Content.text = content;
    }

    /// <summary>
    /// Changes only the tip text; whether it shows is decided by showTip in ShowContent.
    /// </summary>
    public void SetLabel_Tips(string tips)
    {
        uiInfo.Label_Tips.text = tips;
    }
}
