using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

[Serializable]
public class md5functions : MonoBehaviour
{
	// Lowercase hex MD5 of the text's UTF-8 bytes, the same as PHP's md5() on the score server.
	public static string Md5Sum(string strToEncrypt)
	{
		byte[] hashBytes = MD5.HashData(Encoding.UTF8.GetBytes(strToEncrypt));

		return Convert.ToHexString(hashBytes).ToLowerInvariant();
	}
}
