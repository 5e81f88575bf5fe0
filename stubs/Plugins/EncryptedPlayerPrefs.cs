// Stand-in for the EncryptedPlayerPrefs plug-in: values over PlayerPrefs, each kept with a
// checksum; a value whose checksum does not match reads as 0.
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class EncryptedPlayerPrefs
{
	static string Checksum(string key, int value) =>
		Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(key + ":" + value)));

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
		PlayerPrefs.SetString(key + "_checksum", Checksum(key, value));
	}

	public static int GetInt(string key)
	{
		int value = PlayerPrefs.GetInt(key);
		return PlayerPrefs.GetString(key + "_checksum") == Checksum(key, value) ? value : 0;
	}

	public static void DeleteKey(string key)
	{
		PlayerPrefs.DeleteKey(key);
		PlayerPrefs.DeleteKey(key + "_checksum");
	}
}
