using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Daily bonus popup: shown once a run while the bonus is due; claiming pays it for the day.
/// </summary>
public class DailyBonus_BM : MonoBehaviour
{
	public static bool dailyBonusOpened;
	public Text rewardTxt;

	public void Open()
	{
		dailyBonusOpened = true;
		gameObject.SetActive(true);
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}

	public void Claim()
	{
		StoreManager.AddCoins(RCCoins.CheckDailyCoins(), true);
		PlayerPrefManager.setStrVal(PlayerPrefManager.dailyCTime, System.DateTime.Today.ToString("yyyyMMdd"));
		Close();
	}
}
