/*
 * A small panel that shows itself and puts a message in its content label.
 */
using LitJson;
using Client.UIScript;
using UnityEngine;
using DiceGame;

internal class Panel_SysMsg : Client.UIScript.UIPanel
{
    public class UIInfo
    {
        public UIItem Label_Content;
    }

    private UIInfo uiInfo = new UIInfo();

    public Panel_SysMsg(UIBaseWindow window, string path = "")
        : base(window, path)
    {
        GameObjectExtend.AssignAssetsInChildren<UIInfo>(View, uiInfo);
    }

    public void Show(string message, Color color, float showTime)
    {
        Show();
        uiInfo.Label_Content.label.text = message;
    }
}
