// Stands in for the Google Play Games services plug-in (Prime31.PlayGameServices): it records the
// scores, saved games, achievements and saved-games screens it is sent; nothing leaves the process.
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class PlayGameServices
	{
		public static List<KeyValuePair<string, long>> Scores = new List<KeyValuePair<string, long>>();
		public static Dictionary<string, string> SavedGames = new Dictionary<string, string>();
		public static List<string> Achievements = new List<string>();
		public static int SavedGamesShown;

		static PlayGameServices()
		{
			Host.Resetting += () => { Scores.Clear(); SavedGames.Clear(); Achievements.Clear(); SavedGamesShown = 0; };
		}

		public static void submitScore(string leaderboardId, long score, string tag)
		{
			Scores.Add(new KeyValuePair<string, long>(leaderboardId, score));
		}

		public static void saveGame(string name, string data)
		{
			SavedGames[name] = data;
		}

		public static void unlockAchievement(string achievementId)
		{
			if (!Achievements.Contains(achievementId))
				Achievements.Add(achievementId);
		}

		public static void showSavedGames()
		{
			SavedGamesShown++;
		}
	}
}
