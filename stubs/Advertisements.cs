// Stands in for the Unity Ads plug-in (UnityEngine.Advertisements): a video is ready unless NoVideo
// says none is loaded; showing a ready one records its placement in Shown.
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public class ShowOptions
	{
	}

	public static class Advertisement
	{
		public static bool NoVideo;
		public static List<string> Shown = new List<string>();

		static Advertisement()
		{
			Host.Resetting += () => { NoVideo = false; Shown.Clear(); };
		}

		public static bool IsReady(string placementId)
		{
			return !NoVideo;
		}

		public static void Show(string placementId, ShowOptions options)
		{
			if (IsReady(placementId))
			{
				Shown.Add(placementId);
				Debug.Log("Unity Ads shows " + placementId);
			}
		}
	}
}
