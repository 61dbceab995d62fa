/*
 * Main dice-game window: it sets its UI path under the skin's Main/ folder and, on each resume,
 * shows Panel_Main, taking a guide path when a PlayerPrefs key is empty.
 */
using UnityEngine;
using Client.UIScript;

namespace DiceGame
{
    public class Win_Main : UIBaseWindow
    {
        public Win_Main() { }

        public override void OnCreate(string winName)
        {
            base.OnCreate(winName);

            WinUIPath = SkinConfig.getInstance().GetDiceGameSkinPath() + "Main/";            
        }

        public override void OnResume()
        {
            base.OnResume();
            // Room owners check the Panel_Guid key and everyone else checks the Panel_Main key.
            // PlayerPrefs.GetString returns an empty string for a missing key, so a missing key
            // takes the guide path.
            if (GlobalClass.DiceGameClass.isRoomOwner)
            {
                string guidInfo = PlayerPrefs.GetString("Panel_Guid");
                if (string.IsNullOrEmpty(guidInfo))
                {
                    GetUIPanel<Panel_Main>(string.Empty).Show();

                    GetUIPanel<Panel_Guid>(SkinConfig.getInstance().GetDiceGameSkinPath()+"Common/").Show();
                }
                else
                {
                    ShowMainPanel();
                }
            }
            else
            {
                string guidInfo = PlayerPrefs.GetString("Panel_Main");
                if (string.IsNullOrEmpty(guidInfo))
                {
                    GetUIPanel<Panel_Main>(string.Empty).ShowGuid();
                }
                else
                {
                    ShowMainPanel();
                }
            }
        }

        public void ShowMainPanel()
        {
            GetUIPanel<Panel_Main>(string.Empty).Show();
        }     
    }
}
