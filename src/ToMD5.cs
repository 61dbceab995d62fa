/*
 * Hashes a string with MD5 and returns the digest as 32 lowercase hex characters; null or empty
 * input is returned unchanged.
 */
using UnityEngine;
using System.Text;
using System.Security.Cryptography;

//加密解密
public class ToMD5{
	#region   密码加密
	/// <summary>
	///  用MD5进行加密密码
	/// </summary>
	/// <param name="strPwd">密码</param>
	/// <returns>返回MD5加密后的密码</returns>
	public static string Encrypt( string  strPwd)
	{
		if(string.IsNullOrEmpty(strPwd))
			return strPwd;
		MD5 md5 =new MD5CryptoServiceProvider();
		byte[] originalBytes = ASCIIEncoding.Default.GetBytes(strPwd);
		byte[] encodedBytes = md5.ComputeHash(originalBytes);
		//中间清理内存
		md5.Clear();
		string  strResult="";
		for (int i=0;i<encodedBytes.Length;i++)
		{
			// The "x" format drops the leading zero, so PadLeft turns 10 into "0a" rather than
			// "a".
			strResult+=encodedBytes[i].ToString("x").PadLeft(2, '0');
		}
		return strResult;
	}

	#endregion
}
