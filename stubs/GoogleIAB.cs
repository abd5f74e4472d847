// Stands in for the Google Play billing plug-in (GoogleIAB): a purchase answers unpaid through
// purchaseFailedEvent; only a test's own call to AnswerNextPurchasePaid() makes the next purchase
// answer paid through purchaseSucceededEvent.
using System;
using UnityEngine;

public static class GoogleIAB
{
	public static event Action<string> purchaseSucceededEvent;
	public static event Action<string, string> purchaseFailedEvent;
	static bool nextPaid;

	static GoogleIAB()
	{
		Host.Resetting += () => { nextPaid = false; };
	}

	public static void purchaseProduct(string sku)
	{
		bool paid = nextPaid;
		nextPaid = false;
		Debug.Log("GoogleIAB purchase " + sku + (paid ? ": paid" : ": unpaid"));
		if (paid)
		{
			purchaseSucceededEvent?.Invoke(sku);
		}
		else
		{
			purchaseFailedEvent?.Invoke(sku, "unpaid");
		}
	}

	public static void AnswerNextPurchasePaid()
	{
		nextPaid = true;
	}
}
