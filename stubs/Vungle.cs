// Stands in for the Vungle ads plug-in: once initialised, an ad is available unless NoAdvert says
// none is loaded; playing an available one records its options in Played.
using System.Collections.Generic;
using UnityEngine;

public static class Vungle
{
	public static bool NoAdvert;
	public static string AppId;
	public static List<Dictionary<string, object>> Played = new List<Dictionary<string, object>>();

	static Vungle()
	{
		Host.Resetting += () => { NoAdvert = false; AppId = null; Played.Clear(); };
	}

	public static void init(string androidAppId, string iosAppId, string winAppId)
	{
		AppId = androidAppId;
	}

	public static bool isAdvertAvailable()
	{
		return AppId != null && !NoAdvert;
	}

	public static void playAdWithOptions(Dictionary<string, object> options)
	{
		if (isAdvertAvailable())
		{
			Played.Add(options);
			Debug.Log("Vungle plays an ad");
		}
	}
}
