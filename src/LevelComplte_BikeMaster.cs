/*
 * Runs the level-complete panel. Enabling it plays staggered tweens on the object groups and
 * scales in the stars, grants the daily challenge reward once, shows as many stars as the saved
 * rating, and after 1.5 s may open a rate or share popup. The buttons close the panel, replay, go
 * home, move on to the next level, share, invite or publish.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelComplte_BikeMaster : MonoBehaviour 
{
	public GameObject[] objectsType1 ;
	public GameObject[] objectsType2 ;
	public GameObject[] objectsType3 ;
	public GameObject[] objectsType4 ;
	public GameObject[] objectsType5 ;
	public GameObject[] objectsType6 ;
	
	public GameObject dailyChallangeObject ;
	/// <summary>
	/// Distance that groups 1, 4 and 5 slide in from: above, below and to the left.
	/// </summary>
	private float val= 200;

 	public GameObject[] star_obj;

	public Toggle canShare;

	void OnEnable()
	{
		print ("lcomplete.......");

		float delay = 0.5f;
		

		foreach ( GameObject g in objectsType1)
		{
			
			if(g != null)
				iTween.MoveFrom( g , iTween.Hash("y",g.transform.position.y + val, "time", 0.5f, "delay",0.5f));
		}
		
		foreach ( GameObject g in objectsType2)
		{
			// Each group 2 item starts 0.2 s after the last: 0.5, 0.7, 0.9 s and so on.
			iTween.ScaleFrom( g , iTween.Hash("Scale",Vector3.zero, "time", 1f, "delay",delay));
			delay+=0.2f;
		}

		// Group 3 keeps its own stagger, 0.2, 0.3, 0.4 s, separate from group 2's.
		delay = 0.2f;
		
		foreach ( GameObject g in objectsType3)
		{
			iTween.ScaleFrom( g , iTween.Hash ("Scale",Vector3.zero, "time", 0.3f, "delay",delay,
			                                   "easeType", iTween.EaseType.easeOutBack));
			delay+=0.1f;
		}
		
		foreach ( GameObject g in objectsType4)
		{
			iTween.MoveFrom( g , iTween.Hash("y",g.transform.position.y -val, "time", 0.5f, "delay",0));
		}

		foreach ( GameObject g in objectsType5)
		{
			iTween.MoveFrom( g , iTween.Hash("x",g.transform.position.x -val, "time", 0.5f, "delay",0));
		}
		// Anim2 runs just after the stars are shown below, so they scale up once they are active.
		Invoke("Anim2",0.2f);
		
		GameController.savepoint = Vector3.one;

		// Clearing both flags here means the 1000 coins are granted once per daily challenge win,
		// even if the panel is enabled again; objectsType2 needs at least 3 entries.
		if (DailyChallangePage_BM.isDailyChalLevelPlaying)
		{
			objectsType2[2].SetActive(false);
			
			dailyChallangeObject.SetActive(true);
			StoreManager.AddCoins(1000 , true);
			DailyChallangePage_BM.isDailyChalLevelPlaying = false;
		
			DailyChallengeTimer.DailyChallangeActive = false;
		}
       

		if(star_obj.Length>0){
			// The saved count, 0 to 3, turns on that many stars from the left; any other value
			// shows none, and 3 needs star_obj to hold three entries.
			if(PlayerPrefs.GetInt("LevelStars"+LevelSelection_BikeMaster.SelectedLevel,0) == 3 ){
				star_obj[0].SetActive(true);
				star_obj[1].SetActive(true);
				star_obj[2].SetActive(true);
			}else if(PlayerPrefs.GetInt("LevelStars"+LevelSelection_BikeMaster.SelectedLevel,0) == 2){
				star_obj[0].SetActive(true);
				star_obj[1].SetActive(true);
			}else if(PlayerPrefs.GetInt("LevelStars"+LevelSelection_BikeMaster.SelectedLevel,0) == 1){
				star_obj[0].SetActive(true);
			}
		}

        if (SoundManager.obj)
        {
            SoundManager.obj.stopBikeSound();
        }

        Invoke("Checkrate_sharepopup", 1.5f);
    }
    
    public void Checkrate_sharepopup()
    {
        // Rate has priority: share is checked only when rate doesn't apply, and each opens only
        // for listed levels and only while its saved flag is still 0.
        if (gameConfigs.mee && gameConfigs.mee.ratingPopupInThisLevels.Contains(LevelSelection_BikeMaster.SelectedLevel) && PlayerPrefManager.getIntVal(PlayerPrefManager.rated, 0) == 0)
        {
            Debug.Log("now ShowRate..");
            gameConfigs.C_popup = "rate";
            GameController.Instance.RatePopup.Open();
            GameController.Instance.RatePopup.AssignText(gameConfigs.mee.rateText);
        }
        else if (gameConfigs.mee && gameConfigs.mee.sharePopupInThisLevels.Contains(LevelSelection_BikeMaster.SelectedLevel) && PlayerPrefManager.getIntVal(PlayerPrefManager.shared, 0) == 0)
        {
            Debug.Log("now Showshare.." + gameConfigs.mee.shareText);
            gameConfigs.C_popup = "share";
            GameController.Instance.SharePopup.Open();
            GameController.Instance.SharePopup.AssignText(gameConfigs.mee.shareText);
        }
    }



	
	public void InviteFriends()
	{
		AdsManager.mee.InviteForLevelEditor(1);
	}

	void Anim2()
	{
		float delay=0.1f;
		foreach ( GameObject g in star_obj)
		{
			iTween.ScaleTo( g , iTween.Hash ("Scale",Vector3.one,				                                 
			                                 "time", 0.8f, "delay",delay,
			                                  "easeType", iTween.EaseType.easeOutBack));
			delay+=0.1f;
		}	


	}
	
	public void Close()
	{
		gameObject.SetActive(false);
		// Restores normal time, so closing through here also resumes a game that was paused at 0.
		Time.timeScale=1;
	}

	public void RetryLevelEditor()
	{
		LevelEditorController.isLevelCompleted=false;
		MainView.mee.gotoEditScene();
		Close();
	}

	public void Open()
	{
		gameObject.SetActive(true);	
	}
	public void Replay()
	{
		Application.LoadLevel (Application.loadedLevel);
		Invoke("Close",1);

	}
	public void GoHome()
	{

		loading.LoadTheLevel("MENU_BIKEMASTER");
		GameController.totalFails = 0;
	}
	public void NextLevel()
	{
		// Home opens on page 1 and the collected stars reset before GoHome, which also clears the
		// fail count.
		AllMenuController_BikeMaster.startwithPage =1;

		GameController.StarsCollected = 0;

		GoHome();



	}


	public void Shareit()
	{
		if (AdsManager.mee)
		{
			Debug.Log("shareit");
			if(LevelSelection_BikeMaster.SelectedLevel<=10)
			{
				Debug.Log("shareit....1");
				AdsManager.mee.ShareFBMatch3(1,string.Empty);
			}
			else
			{
				Debug.Log("shareit.....2");
				AdsManager.mee.ShareFBMatch3(1,string.Empty);
			}
		}
		
	}
	
	public void Publish()
	{
		// Passes false to LevelParser.saveToServer.
		LevelParser.mee.saveToServer(false);
	}
}
