/*
 * Stores PlayerPrefs values as AES-encrypted Base64 strings, each encrypted with a key derived
 * from its own pref name by CalculateKey; ints and floats are saved as their string form and
 * parsed back. A missing pref reads as empty text, so GetInt and GetFloat throw while parsing
 * unless HasKey is checked first.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

//数据加密
public class SaveDate{
	
	
	public static void SetString(string key,string value)
	{
		string strKey = CalculateKey(key);
		PlayerPrefs.SetString(key,AES.EncryptBase64(value,strKey));
	}
	public static void SetInt(string key,int value)
	{
		string keyValue = CalculateKey(key);
		PlayerPrefs.SetString(key,AES.EncryptBase64(Convert.ToString(value),keyValue));
	}
	public static void SetFloat(string key,float value)
	{
		string keyValue = CalculateKey(key);
		PlayerPrefs.SetString (key, AES.EncryptBase64 (Convert.ToString (value), keyValue));
	}
	
	public static string GetString(string key)
	{
		string strKey = CalculateKey(key);
		return AES.DecryptBase64(PlayerPrefs.GetString(key),strKey);

	}
	public static int GetInt(string key)
	{
		string keyValue = CalculateKey(key);
		return int.Parse(AES.DecryptBase64(PlayerPrefs.GetString(key),keyValue));
	}
	public static float GetFloat(string key)
	{
		string keyValue = CalculateKey(key);
		return float.Parse(AES.DecryptBase64(PlayerPrefs.GetString(key),keyValue));
	}
	
	//检测文件是否存在
	public static bool HasKey(string key)
	{
		return PlayerPrefs.HasKey(key) && GetString(key).Length!=0;
	}
	
	//删除单个文件
	public static void DeleteKey(string key)
	{
		PlayerPrefs.DeleteKey(key);
	}
	//删除所有文件
	public static void DeleteAll()
	{
		PlayerPrefs.DeleteAll();
	}
	
	
	public static string CalculateKey(string key)
	{
		// Short names repeat from their start as they grow: "abcde" becomes "abcdeabcdeabcdea"; an
		// empty name throws on key[0].
		if(key.Length < 16)
		{
			int keyLenth = key.Length;
			for(int i =0;i<(16-keyLenth);i++)
			{
				key+=key[i];
			}
		}
		string sValue = null;
		string[] sValue2 = new string[16];
		// Matches one character other than a dot, so dots are skipped and the first 16 remaining
		// characters form the key; fewer than 16 makes the index throw.
		Regex reg=new Regex("[^.]{1}");
		if(reg.IsMatch(key))
		{
			for(int i = 0 ;i < 16;i ++)
			{
				sValue2[i] =reg.Matches(key)[i].Value;
				sValue+=Convert.ToString(Convert.ToChar(sValue2[i]));
			}
		}
		return sValue;
	}
	
	
}
