using UnityEngine;

/// <summary>
/// The pause page: Open stops the bike and the clock; closing it (or leaving the scene) resumes.
/// </summary>
public class Pause_BikeMaster : MonoBehaviour
{
	public void Open()
	{
		gameObject.SetActive(true);
		BikeUpgrade.IsGamePaused = true;
		Time.timeScale = 0;
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}

	void OnDisable()
	{
		BikeUpgrade.IsGamePaused = false;
		Time.timeScale = 1;
	}
}
