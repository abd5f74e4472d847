using UnityEngine;

/// <summary>
/// The daily bonus: due once a calendar day, PlayerPrefManager.dailyCTime holds the day last paid.
/// </summary>
public static class RCCoins
{
	public static int CheckDailyCoins()
	{
		if (PlayerPrefManager.getStrVal(PlayerPrefManager.dailyCTime) == System.DateTime.Today.ToString("yyyyMMdd"))
		{
			return 0;
		}
		return PlayerPrefManager.getIntVal(PlayerPrefManager.dailyCoins, 50);
	}
}
