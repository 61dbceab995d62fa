/*
 * A UI window whose panel assets come from the "Common/" folder under the dice game skin path.
 */
using UnityEngine;
using Client.UIScript;

internal class Win_Common : UIBaseWindow
{
    public override void OnCreate(string winName)
    {
        base.OnCreate(winName);

        WinUIPath = SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/";
    }
}
