/*
 * Keeps the coin balance in player prefs (0 when unset); a negative AddCoins amount subtracts.
 */
using UnityEngine;

/// <summary>
/// The coin balance, kept under PlayerPrefManager.totalCoinsHave.
/// </summary>
public static class StoreManager
{
	public static void AddCoins(int coins, bool showToast)
	{
		PlayerPrefManager.setIntVal(PlayerPrefManager.totalCoinsHave, GetCoins() + coins);
		Debug.Log("coins +" + coins + " = " + GetCoins());
		// Without a gameConfigs instance no toast shows, but the coins are still saved.
		if (showToast && gameConfigs.mee)
		{
			gameConfigs.mee.jarToast("+" + coins + " coins");
		}
	}

	public static int GetCoins()
	{
		return PlayerPrefManager.getIntVal(PlayerPrefManager.totalCoinsHave, 0);
	}
}
