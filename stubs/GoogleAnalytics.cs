// Stands in for the Google Analytics plug-in behind Analytics.gua: it records each event hit it is
// sent (tracking id, category, action, label, value); nothing leaves the process.
using System.Collections.Generic;
using UnityEngine;

public static class GoogleAnalytics
{
	public class EventHit
	{
		public string trackingId, category, action, label;
		public long value;
	}

	public static List<EventHit> Events = new List<EventHit>();

	static GoogleAnalytics()
	{
		Host.Resetting += () => Events.Clear();
	}

	public static void LogEvent(string trackingId, string category, string action, string label, long value)
	{
		Events.Add(new EventHit { trackingId = trackingId, category = category, action = action, label = label, value = value });
	}
}
