using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Google Play Games: saved games (stars and unlocked levels), achievements and leaderboards.
/// </summary>
public class GSConfig
{
	public static List<int> stardata = new List<int>();
	// "0,L1,L2,..": the stars of each level, built by GameController.
	public static string tstars = "0";
	public static string LeaderBoardID = "leaderboard_total_score";
	public static string CoinsLeaderBoardID = "leaderboard_total_coins";
	public static string SavedGameName = "progress";
	// An achievement is unlocked once this many levels of world 1 are unlocked.
	public static int[] achievementLevels = { 5, 10, 20, 30 };
	public static string[] achievementIDs = { "achievement_5_levels", "achievement_10_levels", "achievement_20_levels", "achievement_30_levels" };

	public static void ShowSavedGames()
	{
		Prime31.PlayGameServices.showSavedGames();
	}

	public static void SaveMyDataSavedGames()
	{
		string data = tstars + ";" + PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wa_Unlocked, 1) + ";" + PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wb_Unlocked, 1);
		Debug.Log("saved game " + data);
		Prime31.PlayGameServices.saveGame(SavedGameName, data);
	}

	public static void CheckAchievments()
	{
		int unlocked = PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wa_Unlocked, 1);
		for (int i = 0; i < achievementLevels.Length; i++)
		{
			if (unlocked >= achievementLevels[i])
				Prime31.PlayGameServices.unlockAchievement(achievementIDs[i]);
		}
	}

	public static void PushLeaderBoardScore(int score)
	{
		Prime31.PlayGameServices.submitScore(CoinsLeaderBoardID, score, string.Empty);
	}
}
