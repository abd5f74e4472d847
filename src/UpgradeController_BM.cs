using UnityEngine;

/// <summary>
/// Bike upgrades: every videosPerBike rewarded videos counted in PP bikeunlock_video unlock the next bike.
/// </summary>
public class UpgradeController_BM : MonoBehaviour
{
	public static UpgradeController_BM mee;
	public int videosPerBike = 3;
	public int totalBikes = 5;

	void Awake()
	{
		mee = this;
	}

	public void CheckBikeStatus_video()
	{
		int views = PlayerPrefManager.getIntVal(PlayerPrefManager.bikeunlock_video, 0);
		int bikes = PlayerPrefManager.getIntVal(PlayerPrefManager.bikesUnlocked);
		if (views >= videosPerBike && bikes < totalBikes)
		{
			PlayerPrefManager.setIntVal(PlayerPrefManager.bikesUnlocked, bikes + 1);
			PlayerPrefManager.setIntVal(PlayerPrefManager.bikeunlock_video, 0);
			Debug.Log("bike " + (bikes + 1) + " unlocked by videos");
		}
	}
}
