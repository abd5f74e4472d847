using UnityEngine;

/// <summary>
/// Game analytics: gua sends the game's event hits to the analytics plug-in under its tracking id.
/// </summary>
public class Analytics
{
	public static GuaTracker gua = new GuaTracker("UA-00000000-1");

	public class GuaTracker
	{
		string trackingId;

		public GuaTracker(string id)
		{
			trackingId = id;
		}

		public void sendEventHit(string category, string action, string label, int value)
		{
			Debug.Log("event hit " + category + " " + action + " " + label + " " + value);
			GoogleAnalytics.LogEvent(trackingId, category, action, label, value);
		}
	}
}
