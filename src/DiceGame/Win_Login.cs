/*
 * Window that loads its UI from the dice skin's Login folder and shows the room list panel
 * whenever it resumes.
 */
using Client.UIScript;
using UnityEngine;

namespace DiceGame
{
    public class Win_Login : UIBaseWindow
    {
        public Win_Login()
            : base()
        {
        }

        /// <summary>
        /// 窗口创建时运行，只会运行一次
        /// </summary>
        /// <param name="winName"></param>
        public override void OnCreate(string winName)
        {
            base.OnCreate(winName);

            WinUIPath = SkinConfig.getInstance().GetDiceGameSkinPath() + "Login/";
        }

        public override void OnResume()
        {
            base.OnResume();

            GetUIPanel<Panel_RoomList>().Show();
        }
    }
}
