using UnityEngine;
using System.Xml;
using PlayFab;

/// <summary>
/// The game's side of the level backend: levels stored by code, the created count, the played list.
/// A level's code starts with its creator's name (LevelParser.randomIDGenerator).
/// </summary>
public class PlayFabHandler : MonoBehaviour
{
	public static PlayFabHandler Instance;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
		// Six characters, as LevelParser.getLevelDataAt puts a local code's '#' at index 6.
		if (!PlayerPrefs.HasKey("playfabuserName"))
		{
			PlayerPrefs.SetString("playfabuserName", Random.Range(100000, 1000000).ToString());
		}
	}
	string PlayerName
	{
		get { return PlayerPrefs.GetString("playfabuserName"); }
	}
	public void SetPlayerData(string[] keys, string[] values)
	{
		PlayFabClient.SetData(PlayerName, keys, values, LevelParser.mee.funtoRunAfterSavetoPlayfab);
	}
	public void GetULevelData(string code, string playFabId, string keys)
	{
		PlayFabClient.GetData(code.Split('#')[0], code, OnLevelData);
	}
	void OnLevelData(string xml)
	{
		XmlDocument level = null;
		if (xml != null)
		{
			level = new XmlDocument();
			level.LoadXml(xml);
		}
		LevelParser.mee.Onelevel = level;
		LevelParser.mee.parseOneLevelReady = true;
	}
	public void SetPlayerStatistics(string[] names, string[] values)
	{
		PlayFabClient.SetStatistics(PlayerName, names, System.Array.ConvertAll(values, int.Parse), null);
	}
	public void setUserPlayedDataToCloud(string code)
	{
		PlayFabClient.SetData(PlayerName, new string[] { "iplayedtheselevels" }, new string[] { PlayerPrefs.GetString("iplayedtheselevels") }, null);
	}
}
