/*
 * A dialog with title, content and up to three buttons, driven by ShowContent. The constructor
 * sends clicks by button name. The centre button runs its callback and hides the panel, and the
 * left and right buttons only run theirs. WaitTime counts down in a time label and hides the panel
 * once the count passes zero.
 */
using Client.UIScript;
using UnityEngine;

internal class Panel_SystemTitle : Client.UIScript.UIPanel
{
    #region UI info

    public class UIInfo
    {
        public UIItem Label_Title;
        public UIItem Label_Content;
        public UIItem Label_Time;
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

    private Callback _leftCallback;
    private Callback _rightCallback;
    private Callback _centerCallback;

    /// <summary>
    /// Starts at 5, and only WaitTime changes it.
    /// </summary>
    private int leftTime = 5;

    private UIInfo uiInfo = new UIInfo();
    public Panel_SystemTitle(UIBaseWindow window, string path = "")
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

                    // Only the centre button hides the panel; the left and right handlers leave it
                    // open.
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
    }

    public void ShowContent(string title, string content, int btnStyle = 0, string leftBtnName = null, string centerBtnName = null, string rightBtnName = null, Callback leftCallback = null, Callback centerCallback = null, Callback rightCallback = null)
    {
        // Shows first, then relabels buttons, sets their visibility and stores the callbacks.
        Show();
        if (leftBtnName != null)
        {
            // All three buttons keep their caption under a child named "Label"; a null name keeps
            // the current caption.
            uiInfo.Btn_Left.transform.FindChild("Label").GetComponent<UILabel>().text = leftBtnName;
        }
        if (centerBtnName != null)
        {
            uiInfo.Btn_Sure.transform.FindChild("Label").GetComponent<UILabel>().text = centerBtnName;
        }
        if (rightBtnName != null)
        {
            uiInfo.Btn_Right.transform.FindChild("Label").GetComponent<UILabel>().text = rightBtnName;
        }
        // Style 0 hides all buttons, 1 shows only the centre, 2 shows left and right; other values
        // leave the previous visibility.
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
        // Replaced on every call, so a null argument clears the earlier callback.
        _leftCallback = leftCallback;
        _rightCallback = rightCallback;
        _centerCallback = centerCallback;

        // 标题和内容的赋值应该在这调用其它赋值的代码之后进行，避免Show()前应用了setXXX()方法
        uiInfo.Label_Title.text = title;
        uiInfo.Label_Content.text = content;
    }

    /// <summary>
    /// Each call shows the current count and then decrements it: starting at 5, six calls show 5,
    /// 4, 3, 2, 1, 0, and the sixth call takes the count to -1 and closes the panel.
    /// </summary>
    private void WaitTime()
    {
        debug.Log(leftTime);
        uiInfo.Label_Time.text = leftTime + "秒后关闭";
        leftTime--;
        // Hides the panel and cancels every timer registered under the name "WaitTime", which
        // stops further calls.
        if (leftTime == -1)
        {
            this.Hide();
            Singleton<TimerMgr>.Instance.CancelAll("WaitTime");
        }
    }
}
