using UnityEngine;

/// <summary>
/// The store's products; listens to the billing plug-in and hands out what a paid purchase buys.
/// </summary>
public static class InAppPurchaseManager
{
	// Index 6 unlocks all levels.
	public static string[] allSkus = {"bm_pack_1","bm_pack_2","bm_pack_3","bm_pack_4","bm_pack_5","bm_pack_6","bm_unlock_all_levels"};

	static InAppPurchaseManager()
	{
		GoogleIAB.purchaseSucceededEvent += purchaseSucceeded;
		GoogleIAB.purchaseFailedEvent += purchaseFailed;
	}

	static void purchaseSucceeded(string sku)
	{
		Debug.Log("purchase succeeded " + sku);
		if (sku == allSkus[6])
		{
			LevelSelection_BikeMaster.mee.unlockalllevels();
		}
	}

	static void purchaseFailed(string sku, string error)
	{
		Debug.Log("purchase failed " + sku + " : " + error);
	}
}
