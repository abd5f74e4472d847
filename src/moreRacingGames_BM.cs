using UnityEngine;

/// <summary>
/// The more-racing-games popup.
/// </summary>
public class moreRacingGames_BM : MonoBehaviour
{
	public void Close()
	{
		gameObject.SetActive(false);
	}
}
