/*
 * Encrypts and decrypts with Rijndael in ECB mode with PKCS7 padding, using the UTF-8 bytes of the
 * key string directly as the key. The string methods convert text to UTF-8 and carry the
 * ciphertext as Base64. Rijndael accepts 16, 24 or 32 key bytes, so a 16-character ASCII key gives
 * a 128-bit key and other lengths make the Key setter throw.
 */
using System;
using System.Text;
using System.Security.Cryptography;

public class AES {

	/// <summary>
	/// AES加密(无向量)
	/// </summary>
	/// <param name="toEncrypt">需要加密字符串</param>
	/// <param name="key">加密密钥，与解密密钥一致</param>
	/// <returns>加密后的字符串</returns>
	public static string EncryptBase64(string toEncrypt,string key)
	{
		byte[] toEncryptArray = Encoding.UTF8.GetBytes(toEncrypt);
		// PKCS7 always adds padding: 5 input bytes become one 16-byte block, and exactly 16 bytes
		// become 32.
		byte[] resultArray = Encrypt (toEncryptArray, key);
		return Convert.ToBase64String(resultArray,0,resultArray.Length);
	}
	public static byte[] Encrypt(byte[] toEncryptArray, string key)
	{

		byte[] keyArray = Encoding.UTF8.GetBytes(key);
		RijndaelManaged rDel = new RijndaelManaged();
		rDel.Key = keyArray;
		rDel.Mode = CipherMode.ECB;
		rDel.Padding = PaddingMode.PKCS7;

		ICryptoTransform cTransform = rDel.CreateEncryptor();
		byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
		return resultArray;
	}
	/// <summary>
	/// AES解密(无向量)
	/// </summary>
	/// <param name="toDecrypt">需要解密字符串</param>
	/// <param name="key">解密密钥，与加密密钥一致</param>
	/// <returns>解密后的字符串</returns>
	public static string DecryptBase64(string toDecrypt , string key)
	{
		// An empty string returns empty text without reaching the cipher.
		if(toDecrypt.Length==0)
			return string.Empty;

		byte[] toEncryptArray = Convert.FromBase64String(toDecrypt);
		return Encoding.UTF8.GetString (Decrypt(toEncryptArray,key));

	}
	public static byte[] Decrypt(byte[] toEncryptArray, string key)
	{
		// Empty input returns null instead of an array, so byte-level callers must check for it.
		if(toEncryptArray.Length == 0)
			return null;
		byte[] keyArray = Encoding.UTF8.GetBytes(key);
		RijndaelManaged rDel = new RijndaelManaged();
		rDel.Key = keyArray;
		rDel.Mode = CipherMode.ECB;
		rDel.Padding = PaddingMode.PKCS7;

		ICryptoTransform cTransform = rDel.CreateDecryptor();
		byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
		return resultArray;
	}
}
