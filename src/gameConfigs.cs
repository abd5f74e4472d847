using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Advertisements;

/// <summary>
/// Persistent settings of the game: ad pages and delays, the rate/share levels and the level
/// prefabs (level_container).
/// </summary>
public class gameConfigs : MonoBehaviour
{
	public const string MENU_page = "menu";
	public const string INGAME_page = "ingame";
	public const string LEVELFAIL_page = "levelfail";
	public const string LEVELCOMPLETE_page = "levelcomplete";

	public static gameConfigs mee;
	public static float LfAdDelay = 1.5f;
	public static float LcAdDelay = 2f;
	public static float LfAdDelayActive = 2f;
	public static bool ismoreGamesShowing;
	public static bool needAdRotationVungle = true;
	public static bool isMultiPlayerFunRequire = true;
	public static string C_popup = "null";

	public List<int> ratingPopupInThisLevels = new List<int>{3, 8, 15};
	public List<int> sharePopupInThisLevels = new List<int>{5, 10, 20};
	public string rateText = "Enjoying the game? Rate us!";
	public string shareText = "Share the game with your friends!";
	public GameObject level_container;

	void Awake()
	{
		mee = this;
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Shows the interstitial of the page, when the ad service has one ready.
	/// </summary>
	public void runActions(string page, int level, int world)
	{
		Debug.Log("runActions " + page + " level " + level + " world " + world);
		if (Advertisement.IsReady(page))
		{
			Advertisement.Show(page, new ShowOptions());
		}
	}

	public void jarToast(string msg)
	{
		Debug.Log("Toast: " + msg);
	}

	public void showAsyncLoader()
	{
		Debug.Log("Loader: " + LoadingPage.leveltoload);
	}

	public static void moreGames()
	{
		Application.OpenURL("http://games.example/apps/moregames/");
	}
}
