// Stand-in for the PlayerPrefsX plug-in: int arrays kept in PlayerPrefs.
using System;
using UnityEngine;

public class PlayerPrefsX
{
	public static bool SetIntArray (string key, int[] intArray)
	{
		PlayerPrefs.SetString (key, string.Join (",", intArray));
		return true;
	}

	public static int[] GetIntArray (string key)
	{
		string value = PlayerPrefs.GetString (key);
		return value == "" ? new int[0] : Array.ConvertAll (value.Split (','), int.Parse);
	}
}
