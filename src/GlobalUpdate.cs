using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Runs queued actions on the main thread, one every 0.1 s, oldest first.
/// </summary>
public class GlobalUpdate : MonoBehaviour {

	// Use this for initialization
	void Start () {
        InvokeRepeating("getUIUpdate",0f,0.1f);
	}

    /// <summary>
    /// Static queue; AddForUIRun adds to it from any thread under the lock the removal here takes.
    /// </summary>
    public static List<System.Action> getForUIRun = new List<Action>();

    public static void AddForUIRun(System.Action action)
    {
        lock (getForUIRun) getForUIRun.Add(action);
    }


    public static void InstantiateGo(UnityEngine.Object obj)
    {
        DontDestroyOnLoad(UnityEngine.Object.Instantiate(obj)); 
    }

    private void getUIUpdate()
    {
        lock (getForUIRun)
        if (getForUIRun.Count > 0)
        {
            // A throwing or null action is logged and still removed, so one bad entry never blocks
            // the queue.
            if (getForUIRun[0] != null)
                try
                {
                    getForUIRun[0].Invoke();
                }
                catch
                {
                    debug.Log("GlobalUpdate处理错误 跳出循环");
                }
            else
                debug.LogError("此消息为null");

            getForUIRun.RemoveAt(0);
        }      
    }
}
