/*
 * Runs play of editor and user-made levels. Two static events, raised only by NotifyLevelFail and
 * NotifyLevelComplete, reach this component's handlers, which it subscribes in OnEnable and
 * removes in OnDisable. On failure the handler shows the fail panel or returns to the edit scene.
 * On completion it stores the score, opens the complete panel and plays end effects at the finish
 * position saved by NotifyLevelComplete. Flags held here and in ExitPageImage record the outcome
 * and are reset on enable. Public methods handle the back, home, publish and continue buttons.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class LevelEditorController : MonoBehaviour
{
    public LevelFail_BikeMaster lvlFialScriptRef;
    public LevelComplte_BikeMaster lvlCompleteScriptRef;
    public Pause_BikeMaster pauseScriptRef;
    public publishPop_BM publishScriptRef;
	public oneTimeShare onetimeRef;
    /// <summary>
    /// Set in Start, so it refers to the most recently started controller.
    /// </summary>
    public static LevelEditorController instance;
    public GameObject GameOver;
	public Text[] summaryTxts;
	int flips;
	int LvlScore;
	/// <summary>
	/// X offsets subtracted from the finish position to spread the end effects; showLevelCompAnim
	/// reads only the first three.
	/// </summary>
	float[] zpos = new float[]{3f,1.5f,0f,3f,1.5f,0f};

    public delegate void LevelFail();
    public delegate void LevelComplete();

    public static event LevelFail levelFailEvent;
    public static event LevelComplete levelCompleteEvent;
   public static  int TotalScore = 0;
	public static int[] fixedscores = new int[]{1000,1500,2000,2500,3000,3500,4000,4500,5000,5500,6000,6500,7000,7500,8000,8500,9000,9500,10000,10500,11000,11500,12000,12500,13000,13500,14000,14500,15000,15500};
	 public static int[] levelscores = new int[]{1000,1500,2000,2500,3000,3500,4000,4500,5000,5500,6000,6500,7000,7500,8000,8500,9000,9500,10000,10500,11000,11500,12000,12500,13000,13500,14000,14500,15000,15500};
	public static int starsCollected = 0;
	public static Vector3 savepoint =Vector3.one;
	public static bool isLevelCompleted  = false;
	/// <summary>
	/// Written by NotifyLevelComplete before the event fires, and read later by showLevelCompAnim.
	/// </summary>
	static  Vector3 lcEffectsPos = Vector3.zero;

    void Start()
    {
        instance = this;
		gameConfigs.mee.runActions (gameConfigs.INGAME_page,LevelSelection_BikeMaster.SelectedLevel,SelectWorld_BM.selectedWorld);
	}

    void OnApplicationPause()
    {
        // Once the level has failed or completed, the result panel stays up instead of the pause
        // panel opening.
        if (isLevelCompleted || ExitPageImage.isLevelFailed) { return; }
        if (pauseScriptRef) { pauseScriptRef.Open(); }
    }

    void OnEnable()
    {
        levelFailEvent += levelFailed;
        levelCompleteEvent += levelCompleted;
        // These flags are static and outlive scene loads, so each enable resets them to start play
        // afresh.
        isLevelCompleted = false;
        ExitPageImage.isLevelCompleted = false;
        ExitPageImage.isLevelFailed = false;
    }
    void OnDisable()
    {
        levelFailEvent -= levelFailed;
        levelCompleteEvent -= levelCompleted;
    }
    void levelFailed()
    {
        // In tutorial help mode, once Helpcount reaches 8 a failure is ignored entirely: no sound,
        // no panel and no failed flag.
        if (Tutorialhelp.Obj && Tutorialhelp.HelpMode)
        {
            if(Tutorialhelp.Helpcount >= 8)
            { return; }
        }
        Debug.Log("-- level failed");
        // Outside the LEVEL_USERS scene a failure clears the bike and returns to editing instead
        // of opening the fail panel.
        if (Application.loadedLevelName != "LEVEL_USERS")
        {
            RBike.obj.ClearBikeSet();
            MainView.mee.gotoEditScene();
        }
        else
        {
            lvlFialScriptRef.Open();
        }
        if (SoundManager.obj) {
            SoundManager.obj.StopBgM();
            SoundManager.obj.PlaySource1Clip (1, 0.5f);
            SoundManager.obj.stopBikeSound ();
        }
        // Invoke finds the method by its name string, so renaming failRunActions silently stops
        // these actions.
        Invoke ("failRunActions", gameConfigs.LfAdDelay);
        // NotifyLevelComplete checks this flag, so the finish trigger cannot complete a level that
        // has already failed.
        ExitPageImage.isLevelFailed = true;
    }
	void failRunActions()
	{
		gameConfigs.mee.runActions (gameConfigs.LEVELFAIL_page,LevelSelection_BikeMaster.SelectedLevel,SelectWorld_BM.selectedWorld);
		Debug.Log ("level fail____leveleditorcontroller");
	}
   void levelCompleted() {
		Debug.Log("editor complete.... "+SliderControlVertical.levelboardopened);
		// Progress advances only when the level board was opened and this level is the furthest
		// played. With a stored count of 3, level 3 moves to 4 and is saved; level 2 changes
		// nothing. Clearing the board flag stops a second advance.
		if(SliderControlVertical.currentlevel_editor >= PlayerPrefManager.getIntVal(PlayerPrefManager.Editor_levelsplayed,1) && SliderControlVertical.levelboardopened)
		{
			SliderControlVertical.currentlevel_editor++;
			PlayerPrefManager.setIntVal(PlayerPrefManager.Editor_levelsplayed,SliderControlVertical.currentlevel_editor);
			SliderControlVertical.levelboardopened = false;
		}
		
		// In LEVEL_USERS DisplaySummary sets LvlScore, which is then added to the stored total.
		if(Application.loadedLevelName == "LEVEL_USERS")
		{
			DisplaySummary();
		}
		// Outside LEVEL_USERS, LvlScore keeps its last value, which is 0 unless DisplaySummary ran
		// earlier on this instance.
		TotalScore = PlayerPrefManager.getIntVal(PlayerPrefManager.totalScore,0);
		TotalScore = TotalScore + LvlScore;
		PlayerPrefManager.setIntVal (PlayerPrefManager.totalScore, TotalScore);
		
        if (SoundManager.obj) {
            SoundManager.obj.StopBgM();
            SoundManager.obj.PlaySource1Clip (0, 1f);
        }
        // The panel opens 1.5 s later so the celebration effects play first.
        lvlCompleteScriptRef.Invoke ("Open", 1.5f);
       StartCoroutine(showLevelCompAnim());

        if (SoundManager.obj) {
            SoundManager.obj.PlaySource3Clip (0, 0.0f, " no char sound");
        }
		// After this, the finish trigger and OnApplicationPause treat the level as finished.
		StopCamera ();
		Debug.Log ("--- totalLevelUnlocked" + PlayerPrefManager.getIntVal (PlayerPrefManager.levelsUnlocked, 1));
		Invoke ("RunActionsLC", gameConfigs.LcAdDelay);
		// Only a completion in the LevelEditor scene is saved to the server.
		if ( Application.loadedLevelName == "LevelEditor" && LevelParser.mee) {
			LevelParser.mee.saveToServer (true);
		}
		if(!DailyChallangePage_BM.isDailyChalLevelPlaying)
		{
			GSConfig.CheckAchievments ();
		}
    }
	void RunActionsLC()
	{
		if (gameConfigs.mee) {
			gameConfigs.mee.runActions (gameConfigs.LEVELCOMPLETE_page, LevelSelection_BikeMaster.SelectedLevel, SelectWorld_BM.selectedWorld);
		}
		Debug.Log ("levelcomplete ads...... lec");
	}
	void DisplaySummary()
	{
		// The integer form of Random.Range excludes its upper bound, so the score is 100 to 499.
		// The total shown is read before levelCompleted stores it, so it matches the saved value.
		LvlScore = Random.Range(100,500);
		summaryTxts[0].text = ""+LvlScore;
		summaryTxts[1].text = "0";
		summaryTxts[2].text = ""+(PlayerPrefManager.getIntVal(PlayerPrefManager.totalScore, 0) + LvlScore);
	}
	void StopCamera()
	{
		isLevelCompleted = true;
		ExitPageImage.isLevelCompleted = true;
	}

    public static void NotifyLevelFail()
    {
        Debug.Log("Notifying level fail.. in level editor " + Application.loadedLevelName);
        levelFailEvent();
    }
    public static void NotifyLevelComplete(Vector3 position)
    {
        // The position is stored before the event fires because the handler starts the coroutine
        // that reads it.
        if (ExitPageImage.isLevelFailed) { Debug.Log("already failed"); return; } 
        
		lcEffectsPos = position;
        Debug.Log("pos to celebrate");
        levelCompleteEvent();
    }

    
	IEnumerator showLevelCompAnim()
	{
		// With zpos[0] = 3, the first effect sits 3 units left of and 3 units above the finish.
		GameObject eff = (GameObject)Instantiate (GameEffectsControler.instance.particleSystems [0]);
			eff.transform.position = lcEffectsPos - new Vector3(zpos[0],-3f,0f);
		int i =0;
		// Three effects follow 0.5 s apart, at x offsets of 3, 1.5 and 0 to the left of the
		// finish.
		while(i<3)
		{
			eff = (GameObject)Instantiate (GameEffectsControler.instance.EndParticleEffects [i]);
			eff.transform.position =  lcEffectsPos - new Vector3(zpos[i],0,0f);
			yield return new WaitForSeconds (0.5f);
			i+=1;
		}
	}

	public void moreGames(){
		gameConfigs.moreGames ();
	}
    public void GoHome() {
        loading.LoadTheLevel("MENU_BIKEMASTER");
    }
	public void CheckBack()
	{
		// Back presses are ignored while the loading screen is showing.
		if(LevelParser.mee && LevelParser.mee.loadingscreen.activeSelf)
		{ return;} 
		ExitPageImage.obj.editorExitPop.SetActive(true);
	}
	public void ShowPublish(string code)
	{
		publishScriptRef.Open ();
		publishScriptRef.ShowPublishedCode (code);
	}
	public void Continue_UserLevel() {
		// Set before the load so that the menu scene reads it when it opens.
		AllMenuController_BikeMaster.startwithPage = 2;
		loading.LoadTheLevel ("MENU_BIKEMASTER");
	}
}
