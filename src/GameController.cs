/*
 * Runs one level's end of play. While enabled it subscribes to static level-fail and
 * level-complete events and to the multiplayer won and failed events, and each handler returns
 * early once the level is resolved. A single-player win turns the level's current score into total
 * score and coins, unlocks the next level, saves best stars and plays effects. A single-player
 * fail lowers that level's score instead. Multiplayer outcomes go to MultiPlayerFinish, and static
 * fields carry state across scenes while Start and OnEnable reset the per-attempt parts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class GameController : MonoBehaviour
{
	public LevelFail_BikeMaster levelFailRef;
	public LevelComplte_BikeMaster lvlCompleteScriptRef;
	public Pause_BikeMaster pauseScriptRef;
	public SkipLevel_BM skipLvlRef;
	public oneTimeShare ShareLevelUnlockRef;
	public RateUs_BM RatePopup;
	public Share_BM SharePopup;
	
	public MultiPlayerFinish multiPlayerFinishRef;
	
	public watchVideo_bikemaster watchvideoRef;
	
	public Text[] summaryTxts;
	
	/// <summary>
	/// Base score per level, indexed by level number minus one, so there are 30 levels; levelscores
	/// starts with the same values and is the array that fails lower and a win restores.
	/// </summary>
	public static int[] fixedscores = new int[30] {1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000, 5500, 6000, 6500, 7000, 7500, 8000, 8500, 9000, 9500, 10000, 10500, 11000, 11500, 12000, 12500, 13000, 13500, 14000, 14500, 15000, 15500} ;
	public static int[] levelscores = new int[30] {1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000, 5500, 6000, 6500, 7000, 7500, 8000, 8500, 9000, 9500, 10000, 10500, 11000, 11500, 12000, 12500, 13000, 13500, 14000, 14500, 15000, 15500} ;
	
	/// <summary>
	/// Read back from the totalScore preference on each single-player win, then written back after
	/// the level score is added.
	/// </summary>
	public static int TotalScore = 0;


	public static int starsCollected=0;
	/// <summary>
	/// Vector3.one means no checkpoint; any other value makes the first fail open the watch-video
	/// page instead of the fail page.
	/// </summary>
	public static Vector3 savepoint=Vector3.one;
	public static int StarsCollected=0;
	/// <summary>
	/// Counts fails across levels, survives scene loads and wraps back to 0 on reaching 15; GoHome
	/// also clears it.
	/// </summary>
	public static int totalFails = 0;
	/// <summary>
	/// Lets levelFailed act once per attempt; Start resets it to 0.
	/// </summary>
	public static int CameInfailCount = 0;
	/// <summary>
	/// Shown as the second summary line; UnlockNextLevel sets it to "1000" on a daily-challenge
	/// win, otherwise it stays "0" from Start.
	/// </summary>
	public static string WonedReward = "0";
	/// <summary>
	/// LvlScore holds the score of the last win, for DisplaySummary to show.
	/// </summary>
	int flips ,LvlScore;
	
	
	public static bool isLevelCompleted=false;
	
	public static GameController Instance;
	
	public delegate void LevelFail();
	public static event LevelFail levelFailEvent;
	
	public delegate void LevelComplete();
	public static event LevelComplete levelCompleteEvent;

	/// <summary>
	/// Celebration anchor set by NotifyLevelComplete, 6 units below the reported position.
	/// </summary>
	private static Vector3 lcEffectsPos=Vector3.zero ;

	/// <summary>
	/// X offsets subtracted from lcEffectsPos for the end effects; showLevelCompAnim reads the
	/// first three.
	/// </summary>
	private float[] zpos=new float[6]{3f,1.5f,0f,3f,1.5f,0f};

	void Start ()
	{
        gameConfigs.C_popup = "null";
        StarsCollected=0;
		WonedReward = "0";
		Instance = this;
		CameInfailCount=0;

        gameConfigs.mee.runActions(gameConfigs.INGAME_page, LevelSelection_BikeMaster.SelectedLevel, SelectWorld_BM.selectedWorld);
		
		if(!Menu_BikeMaster.IsMultiPlayer)
		{
			Analytics.gua.sendEventHit("InLevel",LevelSelection_BikeMaster.SelectedLevel.ToString(),SelectWorld_BM.selectedWorld.ToString(),0);
			Debug.Log("InLevel"+ LevelSelection_BikeMaster.SelectedLevel);
		}
		else
		{
			Analytics.gua.sendEventHit("InLevelM",LevelSelection_BikeMaster.SelectedLevel.ToString(),SelectWorld_BM.selectedWorld.ToString(),0);
			Debug.Log("InLevelM"+ LevelSelection_BikeMaster.SelectedLevel);
		}
	}

	void aa()
	{
		print("aas");
	}

	void OnApplicationPause() {
		// Opens the pause page only when the app pauses mid-way through a single-player level;
		// finished, failed or multiplayer games are left alone.
		if (!isLevelCompleted && !ExitPageImage.isLevelFailed && !Menu_BikeMaster.IsMultiPlayer)
		{
			if(pauseScriptRef)
				pauseScriptRef.Open();
		}
	}
	
	void OnEnable()
	{
		// Removing these in OnDisable keeps the static events from calling a disabled controller;
		// lower-case levelFailed handles single-player fails, while LevelFailed handles
		// multiplayer losses.
		levelFailEvent += ( levelFailed );
		levelCompleteEvent += ( levelCompleted );
		GameConfigs2015.MultiPlayerWonEvent += (levelCompleted );
		GameConfigs2015.MultiPlayerFailEvent += (LevelFailed );

		isLevelCompleted = false;
		ExitPageImage.isLevelCompleted=false;
		ExitPageImage.isLevelFailed=false;
	}
	
	void OnDisable()
	{
		levelFailEvent -= ( levelFailed );
		levelCompleteEvent -= ( levelCompleted );
		GameConfigs2015.MultiPlayerWonEvent -= (levelCompleted );
		GameConfigs2015.MultiPlayerFailEvent -= (LevelFailed );
	}

	
	public void levelFailed()
	{
		Debug.Log(CameInfailCount + " -- level failed " + LevelSelection_BikeMaster.SelectedLevel);
		// Only the first fail notice of an attempt is handled; later ones return here.
		if(CameInfailCount != 0)
			return;
		CameInfailCount ++;
		// With a checkpoint stored, the player gets the watch-video page, and the sounds, score
		// penalty and fail count below are skipped.
		if(savepoint!=Vector3.one)
		{
			watchvideoRef.gameObject.SetActive(true);
			return;
		}

		if (levelFailRef)
			levelFailRef.gameObject.SetActive (true);
		
		if(SoundManager.obj)
		{
			SoundManager.obj.StopBgM();
			
			SoundManager.obj.PlaySource1Clip(1,0.5f);   
			SoundManager.obj.PlaySource1Clip(2,2);    
			SoundManager.obj.stopBikeSound();
		}
		// Invoke finds the method by its name string, so renaming failRunActions breaks this
		// delayed call without a compile error.
		Invoke("failRunActions",gameConfigs.LfAdDelay);
		// Each fail lowers this level's score by 100, clamped between half and all of its fixed
		// score; for level 3 (fixed 2000), ten fails take it to 1000 and later fails keep it
		// there.
		levelscores[LevelSelection_BikeMaster.SelectedLevel - 1] -= 100;
		levelscores[LevelSelection_BikeMaster.SelectedLevel - 1] = Mathf.Clamp (levelscores [LevelSelection_BikeMaster.SelectedLevel - 1],
		            fixedscores[LevelSelection_BikeMaster.SelectedLevel - 1]/2,
		            fixedscores[LevelSelection_BikeMaster.SelectedLevel - 1]);

		ExitPageImage.isLevelFailed = true;
		totalFails ++;
		if(totalFails >= 15){
			totalFails = 0;
		}
	}
	
	void failRunActions ()
	{
            Debug.Log("level fail____gamecontroller");
        gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page, LevelSelection_BikeMaster.SelectedLevel, SelectWorld_BM.selectedWorld);
    }
	
	public void LevelFailed()
	{
		Debug.Log("completed "+isLevelCompleted);
		// A level already resolved through StopCamera ignores this multiplayer loss.
		if(isLevelCompleted)
			return;
		
		if(SoundManager.obj)
		{
			SoundManager.obj.StopBgM();
			SoundManager.obj.stopBikeSound();
			SoundManager.obj.PlaySource1Clip(0,1.0f);    
		}
		if(SoundManager.obj)
		{
			SoundManager.obj.PlaySource3Clip(0,0f," no char sound");  
		}

		// StopCamera marks the level resolved, which makes later complete or fail calls return
		// early.
		StopCamera ();
		MultiPlayerFinish (false);
		if(!Menu_BikeMaster.IsMultiPlayer)
		{
			Analytics.gua.sendEventHit("InLevelfail",LevelSelection_BikeMaster.SelectedLevel.ToString(),SelectWorld_BM.selectedWorld.ToString(),0);
			Debug.Log("InLevel"+ LevelSelection_BikeMaster.SelectedLevel);
		}
	}
	
	public void levelCompleted()
	{
		if(isLevelCompleted)
			return;
		
		if(SoundManager.obj)
		{
			SoundManager.obj.StopBgM();
			
			SoundManager.obj.PlaySource1Clip(0,1.0f);    
		}
		if(SoundManager.obj)
		{
			SoundManager.obj.PlaySource3Clip(0,0f," no char sound");  
		}
		
		StopCamera ();
		if(!Menu_BikeMaster.IsMultiPlayer)
		{
			Analytics.gua.sendEventHit("InLevelcomplete",LevelSelection_BikeMaster.SelectedLevel.ToString(),SelectWorld_BM.selectedWorld.ToString(),0);
			Debug.Log("InLevel"+ LevelSelection_BikeMaster.SelectedLevel);
		}
		if(Menu_BikeMaster.IsMultiPlayer)
		{
			// Only a live opponent gets the network finish message, so AI matches skip it; the
			// return also skips single-player scoring and the delayed RunActionsLC.
			if(!Menu_BikeMaster.Is_Ai)
			{
			DemoGUI.Instance.GameInstance.SendPlayerStatus(true);
			}
			MultiPlayerFinish(true);
			Analytics.gua.sendEventHit("InLevelcompleteM",LevelSelection_BikeMaster.SelectedLevel.ToString(),SelectWorld_BM.selectedWorld.ToString(),0);
			return;
		}
		else
		{
			Debug.Log("lvcompleted......");
			// The earned score is the level's current, possibly fail-reduced value, and the entry
			// is then restored for the next attempt; level 3 after two fails earns 1800 and goes
			// back to 2000.
			LvlScore = levelscores [LevelSelection_BikeMaster.SelectedLevel - 1];
			levelscores [LevelSelection_BikeMaster.SelectedLevel - 1]=fixedscores[LevelSelection_BikeMaster.SelectedLevel-1];
			// The stored total is re-read, increased and saved before DisplaySummary runs, so the
			// summary's third line already includes this win.
			TotalScore = PlayerPrefManager.getIntVal(PlayerPrefManager.totalScore, 0);
			TotalScore += LvlScore;
			PlayerPrefManager.setIntVal (PlayerPrefManager.totalScore,TotalScore);
			// The 1.5 s delay lets the effects start before the complete page opens.
			lvlCompleteScriptRef.Invoke("Open",1.5f);
			ExitPageImage.sharepopOpened = false;

			string lastunlock=PlayerPrefs.GetString (PlayerPrefManager.AllbikesDone,"false");
			// On levels 4 and 12, a share-to-unlock popup opens after 2 s unless the AllbikesDone
			// preference reads "true".
			if(LevelSelection_BikeMaster.SelectedLevel ==4  || LevelSelection_BikeMaster.SelectedLevel ==12)
			{
			if(PlayerPrefs.GetString (PlayerPrefManager.AllbikesDone) != "true")
			{	
				ShareLevelUnlockRef.Invoke ("Open", 2);
			}
			}


			// UnlockNextLevel runs before DisplaySummary because it may set WonedReward. It also
			// runs before the star list is sized because, for worlds 1 and 2, it may change
			// totalLevelsInGame.
			UnlockNextLevel ();
			StartCoroutine(showLevelCompAnim());
			Debug.Log("--- totalLevelUnlocked"+PlayerPrefManager.getIntVal(PlayerPrefManager.levelsUnlocked,1));
			DisplaySummary();
			MonoBehaviour.print("giving level for stars "+LevelSelection_BikeMaster.SelectedLevel);
			MonoBehaviour.print(PlayerPrefs.GetInt ("LevelStars"+LevelSelection_BikeMaster.SelectedLevel,0)+" : "+StarsCollected);
			// Stars are saved only when they match or beat the stored best, so a weaker replay
			// keeps the old count.
			if(PlayerPrefs.GetInt ("LevelStars"+LevelSelection_BikeMaster.SelectedLevel,0)<= StarsCollected)
			{
				PlayerPrefs.SetInt ("LevelStars"+LevelSelection_BikeMaster.SelectedLevel,StarsCollected);
			}
			// One zero per level plus the unused entry 0; the loop starts at 1, so tstars gets every
			// level's star value after the leading "0".
			var starcopy=new System.Collections.Generic.List<int>();
			
			starcopy.Add(0);
			starcopy.Add(0);
			starcopy.Add(0);
			starcopy.Add(0);
			starcopy.Add(0);
			starcopy.Add(0);
			starcopy.Add(0);
			starcopy.Add(0);
			starcopy.Add(0);
			starcopy.Add(0);
			starcopy.Add(0);
			starcopy.Add(0);
			starcopy.Add(0);
			starcopy.Add(0);
			starcopy.Add(0);
			starcopy.Add(0);
			starcopy.Add(0);
			starcopy.Add(0);
			starcopy.Add(0);
			starcopy.Add(0);
			starcopy.Add(0);
			// With at least 20 levels, the list ends with totalLevelsInGame + 1 entries (31 for 30
			// levels, so index 30 is valid); with fewer levels it keeps its 21 entries.
			while(starcopy.Count<=LevelButtonsCreator_BM.totalLevelsInGame)
				starcopy.Add(0);
			GSConfig.stardata=starcopy;
			GSConfig.stardata[LevelSelection_BikeMaster.SelectedLevel] = PlayerPrefs.GetInt ("LevelStars"+LevelSelection_BikeMaster.SelectedLevel);
			GSConfig.tstars="0";
			MonoBehaviour.print(GSConfig.stardata.Count+" cnt...");
			if(GSConfig.stardata.Count>0)
			{
				for(int i=1;i<GSConfig.stardata.Count;i++)
				{
					// Builds a comma-separated string of Count values; in a 30-level game where
					// only levels 1 and 2 hold 3 and 2 stars, it reads "0,3,2,0,…,0" with 31
					// values.
					GSConfig.tstars+=","+PlayerPrefs.GetInt ("LevelStars"+i,0);
				}
			}
			MonoBehaviour.print("tot stars "+GSConfig.tstars);
			MonoBehaviour.print("Oncomplete : "+PlayerPrefs.GetInt ("LevelStars"+LevelSelection_BikeMaster.SelectedLevel));
			GSConfig.SaveMyDataSavedGames();
		}


		if(SoundManager.obj)
		{
			SoundManager.obj.stopBikeSound();
		}

		// Only single-player wins reach this line; the complete-page actions run by name after
		// gameConfigs.LcAdDelay.
		Invoke ("RunActionsLC",gameConfigs.LcAdDelay);

		// Achievements are checked for ordinary levels but not for daily-challenge ones.
		if(!DailyChallangePage_BM.isDailyChalLevelPlaying)
		{
			GSConfig.CheckAchievments();
		}
	}
	
	/// <summary>
	/// Raises the stored unlocked-level count for the current world after a win. Worlds 1 and 2
	/// read their own key and set totalLevelsInGame to that world's size; other worlds read the
	/// shared key. The count grows by one only when the finished level is the highest unlocked, a
	/// later level exists and no daily challenge is running: with 5 unlocked, level 5 won and 20
	/// levels, it becomes 6. The shared key is always written, and worlds 1 and 2 also write their
	/// own key.
	/// </summary>
	public void UnlockNextLevel()
	{
		int unlockedlevels ;
		if(SelectWorld_BM.selectedWorld == 1)
		{
			unlockedlevels  = PlayerPrefManager.getIntVal (PlayerPrefManager.levels_Wa_Unlocked, 1);
			LevelButtonsCreator_BM.totalLevelsInGame = LevelButtonsCreator_BM.total_W1;
			GSConfig.SaveMyDataSavedGames();
		}
		else if(SelectWorld_BM.selectedWorld == 2)
		{
			unlockedlevels  = PlayerPrefManager.getIntVal (PlayerPrefManager.levels_Wb_Unlocked, 1);
			LevelButtonsCreator_BM.totalLevelsInGame = LevelButtonsCreator_BM.total_W2;
		}
		else
		{
			unlockedlevels = PlayerPrefManager.getIntVal (PlayerPrefManager.levelsUnlocked, 1);
		}
		if (unlockedlevels == LevelSelection_BikeMaster.SelectedLevel && unlockedlevels < LevelButtonsCreator_BM.totalLevelsInGame && !DailyChallangePage_BM.isDailyChalLevelPlaying)
		{
			unlockedlevels ++;
		}
        Debug.Log("lvl unlocked" + unlockedlevels);
		PlayerPrefManager.setIntVal (PlayerPrefManager.levelsUnlocked, unlockedlevels);
		if(SelectWorld_BM.selectedWorld == 1)
		{
			PlayerPrefManager.setIntVal (PlayerPrefManager.levels_Wa_Unlocked, unlockedlevels);
		}
		else if(SelectWorld_BM.selectedWorld == 2)
		{
			PlayerPrefManager.setIntVal (PlayerPrefManager.levels_Wb_Unlocked, unlockedlevels);
		}

		if(DailyChallangePage_BM.isDailyChalLevelPlaying)
		{
			WonedReward="1000";
		}
	}
	
	/// <summary>
	/// Called by name through Invoke from levelCompleted; the page actions are skipped when
	/// gameConfigs.mee is missing.
	/// </summary>
	void RunActionsLC ()
	{
		if (gameConfigs.mee)
			gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page, LevelSelection_BikeMaster.SelectedLevel, SelectWorld_BM.selectedWorld);
        Debug.Log("level fail____gamecontroller");
	}
	
	
	/// <summary>
	/// Fills three summary texts (level score, reward, stored total), so summaryTxts needs at least
	/// three entries, then adds the level score as coins and submits the scores.
	/// </summary>
	void DisplaySummary()
	{
		summaryTxts[0].text=string.Empty + LvlScore;
		summaryTxts[1].text=string.Empty + WonedReward;
		summaryTxts[2].text=string.Empty + PlayerPrefManager.getIntVal(PlayerPrefManager.totalScore, 0);

		// The clamp changes only the value submitted below; the saved totalScore preference stays
		// as written in levelCompleted.
		TotalScore = Mathf.Clamp (TotalScore, 0, 100090);
		
		StoreManager.AddCoins(LvlScore, false);

		Prime31.PlayGameServices.submitScore (GSConfig.LeaderBoardID, TotalScore, string.Empty);
		GSConfig.PushLeaderBoardScore (PlayerPrefManager.getIntVal(PlayerPrefManager.totalCoinsHave,1));
	}
	
	/// <summary>
	/// Marks the level resolved both here and on ExitPageImage; the outcome handlers check this
	/// flag to ignore repeat calls.
	/// </summary>
	void StopCamera() 
	{
		isLevelCompleted=true;
		ExitPageImage.isLevelCompleted=true;
	}
	
	/// <summary>
	/// Static entry point for reporting a fail; the report is dropped once the level is resolved.
	/// </summary>
	public static void NotifyLevelFail()
	{

		Debug.Log("Notifying level fail..");
		if(!isLevelCompleted)
			levelFailEvent();
	}
	
	/// <summary>
	/// Stores where the celebration plays, then raises the event; the resolved check happens in
	/// levelCompleted, not here.
	/// </summary>
	public static void NotifyLevelComplete(Vector3 position)
	{
		lcEffectsPos=position+new Vector3(0,-6,0);
		Debug.Log("pos to celebrate");

		levelCompleteEvent ();
	}

	/// <summary>
	/// Turns on one effect and spawns another 3 units left of and 3 up from the anchor. It then
	/// spawns three end effects at 3, 1.5 and 0 units left of the anchor, half a second apart.
	/// </summary>
	IEnumerator showLevelCompAnim()
	{
		GameEffectsControler.instance.particleSystems[1].SetActive(true);
		GameObject eff=(GameObject)Instantiate(GameEffectsControler.instance.particleSystems[0]);
		eff.transform.position=lcEffectsPos-new Vector3(zpos[0],-3,0);
		for(int i=0;i<3;i++)
		{
			eff=(GameObject)Instantiate(GameEffectsControler.instance.EndParticleEffects[i]);
			eff.transform.position=lcEffectsPos-new Vector3(zpos[i],0,0);
			yield return new WaitForSeconds(0.5f);
		}
	}

	#region Public_Methods

	public void moreGames ()
	{
		gameConfigs.moreGames ();		
	}
	
	/// <summary>
	/// Loads the menu scene and clears the fail counter.
	/// </summary>
	public void GoHome ()
	{
		loading.LoadTheLevel ("MENU_BIKEMASTER");
        totalFails = 0;
        
    }
	
	/// <summary>
	/// Opens the multiplayer result screen for both wins and losses.
	/// </summary>
	public void MultiPlayerFinish(bool isWin)
	{
		multiPlayerFinishRef.Open(isWin);
	}
	#endregion
}
