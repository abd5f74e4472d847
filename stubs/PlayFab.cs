// Stands in for the PlayFab client SDK (the game's level backend): player data and statistics kept
// by player and key in this process and in a file, answered through the caller's callbacks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace PlayFab
{
	public static class PlayFabClient
	{
		/// The backend that every player folder on this machine reaches; tests name a file of their own.
		public static string DataFile = Path.Combine(Path.GetTempPath(), "playfab-standin.json");
		static Dictionary<string, string> store;

		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void ClearOnReset() { UnityEngine.Host.Resetting += Clear; }

		static Dictionary<string, string> Store
		{
			get
			{
				if (store == null)
					store = File.Exists(DataFile)
						? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(DataFile))
						: new Dictionary<string, string>();
				return store;
			}
		}

		static void Save()
		{
			File.WriteAllText(DataFile, JsonSerializer.Serialize(store));
		}

		public static void SetData(string playerId, string[] keys, string[] values, Action done)
		{
			for (int i = 0; i < keys.Length; i++)
				Store["data/" + playerId + "/" + keys[i]] = values[i];
			Save();
			done?.Invoke();
		}

		/// Answers the stored value, or null when the player has none under that key.
		public static void GetData(string playerId, string key, Action<string> result)
		{
			string value;
			Store.TryGetValue("data/" + playerId + "/" + key, out value);
			result(value);
		}

		public static void SetStatistics(string playerId, string[] names, int[] values, Action done)
		{
			for (int i = 0; i < names.Length; i++)
				Store["stat/" + playerId + "/" + names[i]] = values[i].ToString();
			Save();
			done?.Invoke();
		}

		/// Forgets everything, in memory and in the file.
		public static void Clear()
		{
			store = new Dictionary<string, string>();
			File.Delete(DataFile);
		}
	}
}
