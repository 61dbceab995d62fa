using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// Paths of the game's data and calls into its Lua scripts.
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// Where updated files are kept, ending in '/'.
        /// </summary>
        public static string DataPath
        {
            get { return Application.persistentDataPath + "/"; }
        }

        /// <summary>
        /// The files shipped with the game, ending in '/'.
        /// </summary>
        public static string AppContentPath()
        {
            return Application.streamingAssetsPath + "/";
        }

        /// <summary>
        /// Calls the global Lua function module.func with the arguments; logs and returns null when no
        /// loaded script defines it.
        /// </summary>
        public static object[] CallMethod(string module, string func, params object[] args)
        {
            object[] results = GameManager.Lua == null ? null : GameManager.Lua.Call(module + "." + func, args);
            if (results == null) debug.LogWarning("Lua function not found: " + module + "." + func);
            return results;
        }
    }
}
