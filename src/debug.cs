/*
 * Routes messages to Unity's console. When ShowLog is on, each message is also prefixed and added
 * to an on-screen text list, built on first use from the showDebugForWin resource and wrapped in a
 * color tag such as [FF0000]...[-] for errors.
 */
using UnityEngine;

//debug脚本
public class debug{
    
	/// <summary>
	/// Off by default, so messages go straight to Debug until ShowLog is set.
	/// </summary>
	static bool showLog=false;
	public static bool ShowLog
	{
		set{
			showLog=value;
			if(showLog && s_Instance==null)
			{
				GlobalUpdate.InstantiateGo(Resources.Load("showDebugForWin"));
				s_Instance=GameObject.Find("Chat Area").GetComponent<UITextList>();
			}
			if(s_Instance)
			{
				// Setting ShowLog either way shows or hides the list's grandparent object,
				// provided the list exists.
				s_Instance.transform.parent.parent.gameObject.SetActive(value);
			}
		}
		get{return showLog;}
	}
	
	public static void Log(object _str)
	{
		if(showLog)
		{
			Debug.Log("Log__:"+_str);
			ShowLogForWindows(_str,"000000");
		}
		else
			Debug.Log(_str);
	}
	public static void LogError(object _str)
	{
		if (showLog)
		{
			Debug.LogError("LogErro___:"+_str);
			ShowLogForWindows(_str,"FF0000");
		}
		else
			Debug.LogError(_str);
	}
	public static void LogWarning(object _str)
	{
		if(showLog)
		{
			Debug.Log("LogWarning___:"+_str);
			ShowLogForWindows(_str,"0000FF");
		}
		else
			Debug.LogWarning(_str);
	}
	
	private static UITextList s_Instance;
	
	private static void ShowLogForWindows(object _str,string color)
	{
		if (s_Instance == null)
		{
			GlobalUpdate.InstantiateGo(Resources.Load("showDebugForWin"));
			s_Instance = GameObject.Find("Chat Area").GetComponent<UITextList>();
		}
		s_Instance.Add( "["+color+"]"+_str.ToString()+"[-]\n");
	}
}
