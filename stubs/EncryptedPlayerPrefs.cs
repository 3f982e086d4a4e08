// Stand-in for the EncryptedPlayerPrefs plug-in: each value is kept inside PlayerPrefs as
// "value|check", the check made from the key, the value and the keys. Without the keys, on a
// failed check (a value edited by hand) or when the value does not parse as the type asked, a
// read gives the default.
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class EncryptedPlayerPrefs
{
	public static string[] keys;

	static string Check (string key, string value)
	{
		return Convert.ToHexString (SHA256.HashData (Encoding.UTF8.GetBytes (key + "|" + value + "|" + string.Join ("|", keys))), 0, 8);
	}

	public static void SetString (string key, string value)
	{
		if (keys != null) {
			PlayerPrefs.SetString (key, value + "|" + Check (key, value));
		}
	}

	public static string GetString (string key, string defaultValue)
	{
		string stored = PlayerPrefs.GetString (key, "");
		int split = stored.LastIndexOf ('|');
		if (keys == null || split < 0 || stored.Substring (split + 1) != Check (key, stored.Substring (0, split))) {
			return defaultValue;
		}
		return stored.Substring (0, split);
	}

	public static void SetInt (string key, int value)
	{
		SetString (key, value.ToString (CultureInfo.InvariantCulture));
	}

	public static int GetInt (string key, int defaultValue)
	{
		int value;
		return int.TryParse (GetString (key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
	}

	public static void SetFloat (string key, float value)
	{
		SetString (key, value.ToString ("R", CultureInfo.InvariantCulture));
	}

	public static float GetFloat (string key, float defaultValue)
	{
		float value;
		return float.TryParse (GetString (key, null), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
	}
}
