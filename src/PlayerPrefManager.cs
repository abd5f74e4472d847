/*
 * Holds the preference key names used across the game and wraps PlayerPrefs and PlayerPrefsX in
 * static get and set helpers that callers pass these names to. Apart from the key strings the
 * class keeps no state, and its Start does nothing.
 */
using UnityEngine;

public class PlayerPrefManager : MonoBehaviour
{

	public static string levelsUnlocked = "levelsUnlocked_BM";
	public static string levels_Wa_Unlocked = "levelsUnlocked_WA";
	public static string levels_Wb_Unlocked = "levelsUnlocked_WB";

	public static string bikeunlock_video = "bikeunlock_video";
	public static string bikesUnlocked = "bikesUnlocked_BM";
	public static string shirtsUnlocked = "shirtsUnlocked_BM";
	public static string pantsUnlocked = "pantsUnlocked_BM";
	public static string helmetsUnlocked = "helmetsUnlocked_BM";
	public static string totalPacksUnlocked = "totalPacksUnlocked_BM";
	public static string totalCoinsHave = "totalCoins_BM";
	public static string musicKEY = "musicKey_BM";
	public static string soundsKey = "soundsKey_BM";
	public static string authenticationAsked = "authenticationAsked";
	public static string rated = "rated_BM";
	public static string liked = "liked_BM";
	public static string shared = "shared_BM";
	public static string levelCash = "levelCashWin_BM";
	public static string bikesAlreadyUnlocked = "bikesAlreadyUnlocked_BM";
	public static string dailyCTime = "dailyCTime_BM";

	public static string dailyCoins = "RDailyCoins";
	public static string totalScore = "totalScore_BM";

	public static string Last_UserName = "lastusername";
    public static string Editor_levelsplayed = "Editor_levelsplayed";

	public static string AllbikesDone = "AllbikesDone";
	/// <summary>
	/// Holds the same prefix that GameController joins to a level number with a literal
	/// "LevelStars" string.
	/// </summary>
	public static string LevelStars="LevelStars";
	public static string Levels_created = "Levels_created";
    public void Start ()
	{
	}
	
	public static void setIntVal (string key, int val)
	{
		
		PlayerPrefs.SetInt (key,val);
	}
	
	/// <summary>
	/// When a caller gives no default, a missing key reads as 1, not 0, which suits counts such as
	/// unlocked levels.
	/// </summary>
	public static int getIntVal (string key,int defaultVal=1)
	{

		return PlayerPrefs.GetInt (key,defaultVal);
	}
	
	public static bool hasKey (string key)
	{
		
		return PlayerPrefs.HasKey (key);
	}

	/// <summary>
	/// Stores a whole int array under one key through PlayerPrefsX; getIntArrayVal reads it back
	/// under the same key.
	/// </summary>
	public static void setIntArrayVal (string key, int []values)
	{
		
		PlayerPrefsX.SetIntArray (key,values);
	}
	
	/// <summary>
	/// defVal and defSize pass straight to PlayerPrefsX.GetIntArray, which decides what a missing
	/// key returns.
	/// </summary>
	public static int[] getIntArrayVal (string key,int defVal=0,int defSize = 0)
	{
		
		return PlayerPrefsX.GetIntArray (key,defVal,defSize);
	}

	public static void setStrVal (string key,string val)
	{
		PlayerPrefs.SetString (key, val);
	}
	/// <summary>
	/// A missing key returns defaultVal, an empty string unless the caller gives another.
	/// </summary>
	public static string getStrVal (string key,string defaultVal="")
	{
		return PlayerPrefs.GetString(key,defaultVal);
	}
}
