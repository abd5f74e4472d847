/*
 * Runs the menu scene's startup and back-button handling. Start resets several gameplay statics,
 * may open the daily bonus and uses the static startwithPage to choose which page appears first,
 * then resets it to 0. The static counters outlive scene loads. OpenCount is also saved to
 * PlayerPrefs, while OpenMyCount only counts Starts in the current run. CheckBack first asks
 * CheckAllPops to close one open popup, and only when none is open does it step back from the
 * current page.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AllMenuController_BikeMaster : MonoBehaviour {

	public static string Gamestate_str="menupage";
	public static int OpenCount=1;
	/// <summary>
	/// Static and never saved, so it counts how many times this Start has run since launch.
	/// </summary>
	public static int OpenMyCount=1;

	/// <summary>
	/// Chooses the first page: 0 opens the Menu_BikeMaster page, 1 has that page call
	/// OpenLevelSelection, 2 opens the UserLevels_BM page, and 3 activates pagePops[7].
	/// </summary>
	public static int startwithPage;
	/// <summary>
	/// Read at fixed positions: 0 must hold Menu_BikeMaster and 6 must hold UserLevels_BM, so page
	/// 3 needs at least eight entries.
	/// </summary>
	public GameObject[] pagePops;

	public StorePage_BM storepageScriptRef;
	public LevelSelection_BikeMaster lvlScriptRef;
	public Menu_BikeMaster menuScriptRef;
	public RateUs_BM rateScriptRef;
	public Share_BM shareRef;
	public Settings_BikeMaster settingsScriptRef;
	public DailyChallangePage_BM dailyChallangeRef;
	public UpgradePage_BikeMaster upgradeScriptRef;
	public SelectWorld_BM selectWorldRef;
	public DailyBonus_BM dailyBonusRef;
	public DiscountPop_BM discountRef;
	public moreRacingGames_BM moreRacingRef;

	public UserLevels_BM userLevelsRef;
	public CreatedLevels_BM createdLvlsRef;
	public CreateNewLevel_BM createNewLvlRef;
	public DownloadLevels_BM downloadLevelRef;
	public SelectMultiPlayerWorld multiplayerWorldSelectRef;
	public ConnectingPlayers connectingPlayersRef;
	public logInPage_BM loginScriptRef;
	public Profile_BM profileScriptRef;
	public Button multiplayerButton;
	public GameObject comingSoonTxt;

	public GameObject[] objectsType1,objectsType2,objectsType3,titleObjs;

	private float delayy=2;
	private float moveValue=100;


	void Start () {
		MainView.nowinTestMode=false;
		prevCreated.lvledit=false;
		BodyTriggerCs.EditorlevelComplete=false;
		BodyTriggerCs.Islevelcompleted=false;
		Leveltarget.isreset=true;
		triggercheck.savepos=Vector3.zero;

		Debug.Log("slected level"+LevelSelection_BikeMaster.SelectedLevel);
		if(gameConfigs.mee)
		{
			// The count is reloaded from PlayerPrefs only when gameConfigs.mee exists; otherwise
			// the static value left by the previous Start is incremented and saved.
			OpenCount=PlayerPrefs.GetInt("openingtime",0);

			print(OpenCount+"-------- oc");
			// The bonus can appear on every other launch. A saved count of 0 passes and 1 is then
			// saved, so the next launch reads an odd count and skips it.
			if(OpenCount%2==0 && RCCoins.CheckDailyCoins()>0 && !DailyBonus_BM.dailyBonusOpened)
			{
				dailyBonusRef.Open();
				dailyBonusRef.rewardTxt.text=string.Empty+RCCoins.CheckDailyCoins()+string.Empty;
			}
		}
		if(startwithPage==0)
		{
			delayy=5;
			// The menu opens after 2.5 seconds while cameraStartUp animates the title.
			pagePops[startwithPage].SetActive(true);
			pagePops[startwithPage].GetComponent<Menu_BikeMaster>().Open(2.5f);
			StartCoroutine(cameraStartUp());
		}
		else if(startwithPage==1)
		{
			delayy=0;
			// The menu page is activated only so its component can schedule OpenLevelSelection 0.2
			// seconds later, then it is deactivated again.
			pagePops[0].SetActive(true);
			pagePops[0].GetComponent<Menu_BikeMaster>().Invoke("OpenLevelSelection",0.2f);
			pagePops[0].SetActive(false);
			titleObjs[0].SetActive(true);
		}
		else if(startwithPage==2)
		{
			delayy=0;
			pagePops[0].SetActive(true);
			pagePops[6].SetActive(true);
			pagePops[6].GetComponent<UserLevels_BM>().Invoke("Open",0.2f);

			pagePops[0].SetActive(false);
			titleObjs[0].SetActive(true);

		}
		else if(startwithPage==3)
		{
			delayy=0;
			pagePops[0].SetActive(true);
			pagePops[7].SetActive(true);

			pagePops[0].SetActive(false);
			titleObjs[0].SetActive(true);
		}
		// Scales each objectsType3 object down from three times its size over 0.5 seconds, after
		// one second, which is the argument minus one.
		Open(2);

		// Reset so that a later load of this scene starts on the menu unless startwithPage is set
		// again.
		startwithPage=0;
		GameController.savepoint=Vector3.one;
		DailyChallangePage_BM.isDailyChalLevelPlaying=false;




		if(multiplayerButton)
		{
			multiplayerButton.interactable=gameConfigs.isMultiPlayerFunRequire;
		}
		if(comingSoonTxt)
		{
			comingSoonTxt.SetActive(!gameConfigs.isMultiPlayerFunRequire);
		}

		if(ExitPageImage.obj)
		{
			ExitPageImage.obj.editorExitPop.SetActive(false);
		}
		print("show..."+OpenMyCount);
		// OpenMyCount starts at 1 and is incremented below, so ShowSavedGames runs only on the
		// first Start of the run.
		if(OpenMyCount==1)
		{
			print("show...");
			GSConfig.ShowSavedGames();
		}
		OpenCount++;
		PlayerPrefs.SetInt("openingtime",OpenCount);
		OpenMyCount++;
	}
	void runActions ()
	{
		gameConfigs.mee.runActions(	gameConfigs.MENU_page, 0, SelectWorld_BM.selectedWorld );

		Debug.Log("level fail____allmenu" );

	}
	/// <summary>
	/// After 0.1 seconds the title is shown and slides in from an offset of -250, -150, taking 0.8
	/// seconds after a 1 second delay. Three seconds later runActions is scheduled 8 seconds out,
	/// about 11.1 seconds after the coroutine began.
	/// </summary>
	IEnumerator cameraStartUp()
	{
		yield return new WaitForSeconds(0.1f);
		titleObjs[0].SetActive(true);
		iTween.MoveFrom(titleObjs[0],iTween.Hash("x",-250,"y",-150,"time",0.8f,"delay",1f,"easeType",iTween.EaseType.easeInOutElastic));
		yield return new WaitForSeconds(3);
		Invoke("runActions",8);
	}
	/// <summary>
	/// iTween.Stop cancels tweens already running on each object, so a repeated Open restarts the
	/// scale-in instead of stacking it.
	/// </summary>
	void Open(float _delay=1)
	{
		foreach(GameObject _obj in objectsType3)
		{
			iTween.Stop(_obj);
			iTween.ScaleFrom(_obj,iTween.Hash("Scale",Vector3.one*3,"time",0.5f,"delay",_delay-1,"easeType",iTween.EaseType.easeInOutSine));
		}
	}



	public void OpenStore()
	{
		storepageScriptRef.Open();
	}

	/// <summary>
	/// Popups come first: if CheckAllPops handled one, the press ends there. Otherwise only the
	/// first active page in this order gets its back action.
	/// </summary>
	public void CheckBack()
	{
		Debug.Log(" -- CheckBack ");
		if(CheckAllPops())
			return;
		Debug.Log(" --  " +CheckAllPops());
		if(lvlScriptRef.gameObject.activeSelf)
		{
			lvlScriptRef.OpenWorldSelection();
		}
		else if(settingsScriptRef.gameObject.activeSelf)
		{
			settingsScriptRef.OpenMenu();
		}
		else if(upgradeScriptRef.gameObject.activeSelf)
		{
			upgradeScriptRef.OpenLvlSelection();
		}
		else if(dailyChallangeRef.gameObject.activeSelf)
		{
			dailyChallangeRef.OpenMenu();
		}
		else if(userLevelsRef.userLevelsPop.activeSelf)
		{
			userLevelsRef.OpenWorldSelection();
		}
		else if(createdLvlsRef.gameObject.activeSelf)
		{
			createdLvlsRef.Back();
		}
		else if(createNewLvlRef.gameObject.activeSelf)
		{
			createNewLvlRef.Back();
		} 
		else if(downloadLevelRef.gameObject.activeSelf)
		{
			downloadLevelRef.Back();
		}
		else if(multiplayerWorldSelectRef.gameObject.activeSelf)
		{
			multiplayerWorldSelectRef.OpenWoldSelection();
		}
	}
	
	/// <summary>
	/// Handles only the first active popup in this fixed order and returns true. World selection
	/// returns to the menu instead of closing. While LevelParser's loading screen is shown it
	/// returns true without acting, which swallows the press.
	/// </summary>
	public bool CheckAllPops()
	{
		if(storepageScriptRef.gameObject.activeSelf)
		{
			storepageScriptRef.Close();
			return true;
		}
		else if(rateScriptRef.gameObject.activeSelf)
		{
			rateScriptRef.Close();
			return true;
		} 
		else if(shareRef.gameObject.activeSelf)
		{
			shareRef.Close();
			return true;
		}
		else if(dailyBonusRef.gameObject.activeSelf)
		{
			dailyBonusRef.Close();
			return true;
		}
		else if(moreRacingRef.gameObject.activeSelf)
		{
			moreRacingRef.Close();
			return true;
		}
		else if(discountRef.gameObject.activeSelf)
		{
			discountRef.Close();
			return true;
		}
		else if(loginScriptRef.gameObject.activeSelf)
		{
			loginScriptRef.Close();
			return true;
		}
		else if(profileScriptRef.gameObject.activeSelf)
		{
			profileScriptRef.Close();
			return true;
		}
		else if(selectWorldRef.gameObject.activeSelf)
		{	
			selectWorldRef.OpenMenu();
			return true;
		}
		else if(LevelParser.mee && LevelParser.mee.loadingscreen.activeSelf)
		{	
			return true;
		}
		return false;
	}
}
