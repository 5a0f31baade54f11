using UnityEngine;
using System.Globalization;

/// <summary>
/// Saved counters kept in PlayerPrefs as text encrypted with DES, so they cannot be read or edited
/// by hand. A key never saved, or a value that does not decrypt, reads 0.
/// </summary>
public static class SecurePlayerPrefs
{
	private const string password = "pb-counters";
	private static readonly IEncryption encryption = new DESEncryption ();

	public static void SetInt (string key, int value)
	{
		PlayerPrefs.SetString (key, encryption.Encrypt (value.ToString (CultureInfo.InvariantCulture), password));
	}

	public static int GetInt (string key)
	{
		int value;
		return int.TryParse (Decrypt (key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
	}

	public static void SetFloat (string key, float value)
	{
		PlayerPrefs.SetString (key, encryption.Encrypt (value.ToString ("R", CultureInfo.InvariantCulture), password));
	}

	public static float GetFloat (string key)
	{
		float value;
		return float.TryParse (Decrypt (key), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0f;
	}

	private static string Decrypt (string key)
	{
		string plainText;
		encryption.TryDecrypt (PlayerPrefs.GetString (key), password, out plainText);
		return plainText;
	}
}
