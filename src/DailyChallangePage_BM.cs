using UnityEngine;

/// <summary>
/// The daily challenge page; isDailyChalLevelPlaying is set while its level is played.
/// </summary>
public class DailyChallangePage_BM : MonoBehaviour
{
	public static bool isDailyChalLevelPlaying;
	public Menu_BikeMaster menuScriptRef;

	public void OpenMenu()
	{
		gameObject.SetActive(false);
		menuScriptRef.Open(0);
	}

	/// <summary>
	/// Plays the day's level of world 1 (day of the year, counted round the world's levels); it pays
	/// 1000 coins and unlocks nothing, and LevelParser starts the 24-hour countdown.
	/// </summary>
	public void Play()
	{
		isDailyChalLevelPlaying = true;
		LevelParser.dialychallenge = true;
		SelectWorld_BM.selectedWorld = 1;
		LevelSelection_BikeMaster.SelectedLevel = (System.DateTime.Now.DayOfYear - 1) % LevelButtonsCreator_BM.total_W1 + 1;
		Debug.Log("daily challenge level " + LevelSelection_BikeMaster.SelectedLevel);
		LevelsManager.levelToLoad = LevelSelection_BikeMaster.SelectedLevel - 1;
		loading.LoadTheLevel("Game_Main");
	}
}
