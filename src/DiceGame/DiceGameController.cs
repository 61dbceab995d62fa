using System.Collections.Generic;
using Client.UIScript;
using UnityEngine;

namespace DiceGame
{
    /// <summary>
    /// The DiceGame scene's controller: opens the lobby window, turns the server's reason codes
    /// into text and leaves for the hall.
    /// </summary>
    public class DiceGameController : MonoBehaviour
    {
        public static DiceGameController Instance;

        private static readonly Dictionary<string, string> descriptions = new Dictionary<string, string>
        {
            { "4001", "房间不存在" },
            { "4002", "房间已满" },
            { "4003", "房间密码错误" },
            { "4004", "点数不足" },
            { "4005", "房间名字已存在" },
            { "4006", "您已在房间中" },
            { "4007", "不能加入自己的房间" },
        };

        void Awake()
        {
            Instance = this;
        }

        void Start()
        {
            UIMgr.GetInstance().StartWindow(new Intent(typeof(Win_Login))).GetUIPanel<Panel_Login>().Show();
        }

        // The scene's windows stop with it, however it is left (a drop too), so the room list's
        // refresh and the panels' listeners end.
        void OnDestroy()
        {
            UIMgr.GetInstance().DestroyAllWindow();
        }

        public string GetDescription(string reasonType)
        {
            string desc;
            return descriptions.TryGetValue(reasonType, out desc) ? desc : "未知错误" + reasonType;
        }

        public void QuitGame()
        {
            UIMgr.GetInstance().DestroyAllWindow();
            Application.LoadLevel("2_Hall");
        }
    }
}
