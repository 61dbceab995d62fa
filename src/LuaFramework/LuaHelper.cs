/*
 * Looks up the GameManager component on the active scene object named GameManager.
 */
using UnityEngine;

namespace LuaFramework
{
    public static class LuaHelper
    {
        public static GameManager GetGameManager()
        {
            return GameObject.Find("GameManager").GetComponent<GameManager>();
        }
    }
}
