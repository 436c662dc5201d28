/*
 * Encrypts and decrypts text with Triple DES in ECB mode with PKCS7 padding, carrying ciphertext
 * as Base64; both methods need the same key and useHashing flag to round-trip.
 */
using System;
using System.Security.Cryptography;
using System.Text;


namespace Obmedor.Core.Encryption
{
	public class TripleDesEncryption : IEncryption
	{

		public string Encrypt(string clearText,bool useHashing, string key)
		{
			byte[] keyArray;
			byte[] toEncryptArray = System.Text.Encoding.UTF8.GetBytes(clearText);
			// With hashing, MD5 turns any key string into 16 bytes, a valid two-key Triple DES
			// key; without it, the key's UTF-8 bytes must be 16 or 24 long or setting Key throws.
			if (useHashing)
			{

				using (var hashmd5 = new MD5CryptoServiceProvider())
				{
					keyArray = hashmd5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(key));
					hashmd5.Clear();
				}
			}
			else
				keyArray = System.Text.Encoding.UTF8.GetBytes(key);

			using(TripleDESCryptoServiceProvider triDesProvider = new TripleDESCryptoServiceProvider())
			{
			
				triDesProvider.Key = keyArray;
				triDesProvider.Mode = CipherMode.ECB;
				triDesProvider.Padding = PaddingMode.PKCS7;
				var cTransform = triDesProvider.CreateEncryptor();
				// PKCS7 pads to the next 8-byte block: a 5-byte input gives 8 bytes (12 Base64
				// characters), and an 8-byte input gives 16 bytes (24 characters).
				byte[] resultArray =
					cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
				triDesProvider.Clear();
				return Convert.ToBase64String(resultArray, 0, resultArray.Length);
			}
		}


		public string Decrypt(string cipherText,bool useHashing, string key)
		{
			byte[] keyArray;
			// Input that is not valid Base64 throws FormatException here.
			byte[] toEncryptArray = Convert.FromBase64String(cipherText);

			if (useHashing)
			{
				
				using (var hashmd5 = new MD5CryptoServiceProvider())
				{
					keyArray = hashmd5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(key));
					hashmd5.Clear();
				}
			}
			else
				keyArray = System.Text.Encoding.UTF8.GetBytes(key);

			using(TripleDESCryptoServiceProvider triDesProvider = new TripleDESCryptoServiceProvider())
			{
				
				triDesProvider.Key = keyArray;
				triDesProvider.Mode = CipherMode.ECB;
				triDesProvider.Padding = PaddingMode.PKCS7;
				var cTransform = triDesProvider.CreateDecryptor();
				byte[] resultArray =
					cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
				triDesProvider.Clear();
				return Encoding.UTF8.GetString(resultArray);
			}
			
		}
	}
}
