using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// Sits in 0_Awake beside AndroidEvent: makes the game's resources ready, then opens the login
    /// scene; Lua reaches the socket and the scenes through it.
    /// </summary>
    public class GameManager : Manager
    {
        public static bool bInitialize = false;
        public Dictionary<string, string> downloadFilesDic = new Dictionary<string, string>();

        void Awake()
        {
            DontDestroyOnLoad(gameObject);
        }

        /// <summary>
        /// Carries on once the phone's start-up call has connected the socket.
        /// </summary>
        IEnumerator Start()
        {
            while (!SocketWork.PySocket.IsConnect())
            {
                yield return null;
            }
            CheckExtractResource();
        }

        public void InitGui()
        {
            GlobalClass.GameInfoForConfig.LuaVersion = GetLuaVersion(false);
        }

        /// <summary>
        /// The resources ship in the content path, so there is nothing to extract.
        /// </summary>
        public void CheckExtractResource()
        {
            OnResourceInited();
        }

        public void OnResourceInited()
        {
            bInitialize = true;
            InitGui();
            LoadScene(Const.SenceName.Login);
        }

        /// <summary>
        /// The game's one Lua state, made by StartLuaScript.
        /// </summary>
        public static LuaInterface.LuaState Lua;

        public void StartLuaScript()
        {
            if (Lua != null) return;
            Lua = new LuaInterface.LuaState();
            Lua.Start();
            LuaBinder.Bind(Lua);
        }

        public void LoadScene(string name)
        {
            Application.LoadLevel(name);
        }

        /// <summary>
        /// The number in a version text such as "1.0.3": its parts joined, 103.
        /// </summary>
        public int GetVersion(string version)
        {
            int number;
            int.TryParse(version.Replace(".", string.Empty), out number);
            return number;
        }

        public string GetLuaVersion(bool bUpdate)
        {
            return PlayerPrefs.GetString("LuaVersion", AndroidEvent.GetInstance().LuaVersion);
        }

        public void CloseSocket()
        {
            SocketWork.PySocket.CloseSocket(DisType.Disconnect);
        }

        public void CloseSocketByGameLoginOut()
        {
            CloseSocket();
            LoadScene(Const.SenceName.Login);
        }

        public void ReStartConectionServer()
        {
            AndroidEvent.GetInstance().StartConnect();
        }
    }
}
