// Replaces the PlayerPrefsX plug-in (arrays in PlayerPrefs). Own code, written from the game's calls:
// an int array is kept in PlayerPrefs as one string, its numbers joined by '|'.
using System;
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool SetIntArray(string key, int[] intArray)
	{
		PlayerPrefs.SetString(key, string.Join("|", intArray));
		return true;
	}

	// A missing key gives defaultSize entries of defaultValue.
	public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
	{
		if (!PlayerPrefs.HasKey(key))
		{
			int[] d = new int[defaultSize];
			for (int i = 0; i < defaultSize; i++)
				d[i] = defaultValue;
			return d;
		}
		string s = PlayerPrefs.GetString(key);
		if (s.Length == 0)
			return new int[0];
		return Array.ConvertAll(s.Split('|'), int.Parse);
	}
}
