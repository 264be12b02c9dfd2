// Replacement for PlayerPrefsX (the PlayerPrefs extension): an int array kept in PlayerPrefs under its key.
using System;
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool SetIntArray(string key, int[] intArray)
	{
		PlayerPrefs.SetString(key, string.Join(",", intArray));
		return true;
	}

	public static int[] GetIntArray(string key)
	{
		string stored = PlayerPrefs.GetString(key);
		return stored == "" ? new int[0] : Array.ConvertAll(stored.Split(','), int.Parse);
	}
}
