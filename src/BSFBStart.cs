/*
 * Start destroys this component's GameObject, so it lives only until its first frame;
 * CheckFileIsExists joins path and name with "//", logs the result and returns whether that file
 * exists.
 */
using UnityEngine;
using System.IO;


public class BSFBStart : MonoBehaviour {
	string str = "BSFB";
		#region MonoBehaviour Function
		void Awake(){
	}
		// Use this for initialization
		void Start () {
			Destroy(gameObject);
	}
		#endregion

	public void QuitGame()
	{
	}
	
		/// <summary>
		/// 检测文件是否存在
		/// </summary>
		/// <param name="path">文件路径</param>
		/// <param name="name">文件名称</param>
		static bool CheckFileIsExists(string path, string name)
		{
			FileInfo fi = new FileInfo(path + "//" + name); if (fi.Exists)
			{
				debug.Log("多开文件是否存在：" + fi.Exists);
				return true;
			}
			else
			{
				debug.Log("多开文件是否存在：" + fi.Exists);
				return false;
			}
		}
}
