/*
 * Encrypts and decrypts strings with AES (Rijndael) in ECB mode with PKCS7 padding. The UTF-8
 * bytes of the key string serve as the key, and ciphertext travels as Base64. Decrypt undoes
 * Encrypt only when given the same key.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace EncryptClass
{
	public class AESEncryptClass
	{
		/// <summary>   
		/// AES加密算法    
		/// </summary>    
		/// <param name="toEncrypt" >明文字符串</param>    
		/// <returns> 密文字符串</returns>    
		public static string Encrypt(string toEncrypt,string key)   
        {   
            // The key's UTF-8 byte length must be 16, 24 or 32, or assigning Key throws.
            byte[] keyArray = UTF8Encoding.UTF8.GetBytes(key);    
            byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(toEncrypt);    
                
             RijndaelManaged rDel = new RijndaelManaged();    
            rDel.Key = keyArray;    
            // ECB uses no IV, so the same plaintext and key always give the same Base64 output.
            rDel.Mode = CipherMode.ECB;    
            rDel.Padding = PaddingMode.PKCS7;    
                
            ICryptoTransform cTransform = rDel.CreateEncryptor();    
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            
            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }

        public static string Decrypt(string toDecrypt,string key)  
        {  
            // Empty input returns an empty string without touching the key; null input throws on
            // Length.
            if (toDecrypt.Length == 0)
            {  
                return string.Empty;  
            }
            byte[] keyArray = UTF8Encoding.UTF8.GetBytes(key);
            // Text that is not valid Base64 throws a FormatException here, and a wrong key can
            // make TransformFinalBlock throw on the padding check.
            byte[] toEncryptArray = Convert.FromBase64String(toDecrypt);  
              
            RijndaelManaged rDel = new RijndaelManaged(); 
            rDel.Key = keyArray;  
            rDel.Mode = CipherMode.ECB;  
            rDel.Padding = PaddingMode.PKCS7;  
              
            ICryptoTransform cTransform = rDel.CreateDecryptor();  
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);  
            return UTF8Encoding.UTF8.GetString(resultArray); 
        }
	}
	
}
