using UnityEngine;

/// <summary>
/// Opened in place of the fail page when the run has a checkpoint: a rewarded video, then Replay
/// restarts the level, and RBike starts it at the checkpoint.
/// </summary>
public class watchVideo_bikemaster : MonoBehaviour
{
	public void WatchVideo()
	{
		GoogleMobileAdsDemoScript.mee.ShowRewardBasedVideo("normallevels_fail");
	}

	public void Replay()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
}
