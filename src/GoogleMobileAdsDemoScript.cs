/*
 * Shows rewarded video ads, switching between Unity Ads and Vungle, and gives the reward when the
 * app resumes after an ad. ShowRewardBasedVideo picks a provider by rotationID and stores the
 * reward key in Myaddfor. It then either plays an ad, sets IwantVideoNow so Update plays one once
 * the provider has it loaded, or shows a toast. Playing an ad sets VideoOpened. On the next
 * resume, OnApplicationPause clears that flag, applies the reward for the stored key and current
 * scene, and empties the key.
 */
using System.Net;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public class GoogleMobileAdsDemoScript : MonoBehaviour {
	
	//Admob
	public static GoogleMobileAdsDemoScript mee = null;
	/// <summary>
	/// Set when an ad was asked for while online but none was loaded. Update checks it every frame
	/// and plays an ad as soon as the current provider has one.
	/// </summary>
	public static bool IwantVideoNow = false;
	/// <summary>
	/// Set whenever an ad is shown. A resume grants a reward only while this is true, and clearing
	/// it first means each shown ad pays at most once.
	/// </summary>
	public static  bool VideoOpened=false;

    /// <summary>
    /// Reward key for the pending ad. OnApplicationPause compares it with "bikeUnlock", "1000coins"
    /// and "normallevels_fail".
    /// </summary>
    string Myaddfor = string.Empty;

    #region Private Variables
    /// <summary>
    /// A value of 1 selects Unity Ads with zoneId; any other value selects Vungle.
    /// </summary>
    public static int rotationID = 1;
	public static string zoneId = "rewardedVideo"; 
    #endregion
    void Start()
    {
		// Other classes reach this instance through mee, which stays null until Start has run.
		mee=this;
		Vungle.init("YOUR_VUNGLE_APP_ID", "vungleTest", "vungleTest");
			
		}

    /// <summary>
    /// Reachability alone is not enough: an HTTP request must also succeed. It runs synchronously,
    /// so the calling frame waits for it.
    /// </summary>
    public   static bool HasInternetConnection()
    {
       
        Debug.Log("Net Check...");
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork ||
            Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            Debug.Log("Has internet... Check Authentication");
            return (checkAuthentication());
        }
        else
        {
           
            return false;    
        }
    }


    private static bool checkAuthentication()
    {
		
        WebClient client = new WebClient();
        bool result = false;
        try
        {
            // Opening the stream without an exception counts as connected. Any exception gives
            // false, and the finally block disposes the client in both cases.
            using (client.OpenRead("http://www.google.com")) {
                return true;
            }
        }
        catch (System.Exception)
        {
            return false;
        }
        finally
        {
            client.Dispose();
        }
    }

	#region Admob

    public void RequestRewardBasedVideo()
    {
    }
	#endregion


	

    #region Public functions

	#region Admob
    /// <summary>
    /// The rewarded-video entry point; addfor is kept in Myaddfor for the resume handler. Update
    /// passes the stored key again.
    /// </summary>
    public void ShowRewardBasedVideo(string addfor="null")
    {
		Myaddfor = addfor;

		Debug.Log (gameConfigs.needAdRotationVungle + "show add " + rotationID);

		ShowOptions so = new ShowOptions ();

		Debug.Log ("show add ---" + rotationID);
		if (rotationID == 1) {
			if (Advertisement.IsReady (zoneId)) {
				Debug.Log ("V1");
				Advertisement.Show (zoneId, so);

				VideoOpened = true;

				// With rotation enabled, the next request goes to Vungle; otherwise Unity Ads
				// stays selected.
				if(gameConfigs.needAdRotationVungle ) { rotationID=2; } 


				IwantVideoNow = false;


				Analytics.gua.sendEventHit ("REWARD_IU", Application.loadedLevelName, null, -1);

			} else if (HasInternetConnection ()) {

				// For a failed level the player is not kept waiting: the level replays from the
				// save point straight away and no retry is queued.
				if (addfor == "normallevels_fail") {
					startFromsavepoint ();
					IwantVideoNow = false;
					gameConfigs.mee.jarToast ("Video ad not available!");

					if (gameConfigs.needAdRotationVungle) {
						rotationID = 2;
					}
				} else {
					// Queues a retry, which Update performs with the stored key once an ad loads.
					IwantVideoNow = true;
					gameConfigs.mee.jarToast ("Video Not Ready yet, Loading now..!");	
				}
				
			} else {
				
				IwantVideoNow = false;
				gameConfigs.mee.jarToast ("Check your Internet!");
			}
		} else {

			Debug.Log ("V3");
			if (Vungle.isAdvertAvailable ()) {
				Debug.Log ("V4");
				Dictionary<string, object> options = new Dictionary<string, object> ();
				options ["incentivized"] = true;

				Vungle.playAdWithOptions (options);

				IwantVideoNow = false;
				VideoOpened = true;

				// After a Vungle ad, rotation always returns to Unity Ads, whether or not rotation
				// is enabled.
				rotationID = 1;

				Analytics.gua.sendEventHit ("REWARD_IV", Application.loadedLevelName, PlayerPrefManager.getIntVal (PlayerPrefManager.levels_Wa_Unlocked,1).ToString(), -1);
			
			} else if (HasInternetConnection ()) {
			
					if (addfor == "normallevels_fail") {
						startFromsavepoint ();
						IwantVideoNow = false;
						gameConfigs.mee.jarToast ("Video ad not available!");

					rotationID = 1;
					}else{
						IwantVideoNow = true;
						gameConfigs.mee.jarToast ("Video Not Ready yet, Loading now..!");	
					}
				
			} else {
			
				IwantVideoNow = false;
				gameConfigs.mee.jarToast ("Check your Internet!");
			}

		}
    }


    #endregion
    #endregion

	#region Admob
    void Update()
    {

		// On the Unity side the retry calls ShowRewardBasedVideo again, so rotation and analytics
		// are updated. On the Vungle side the ad is played directly, so rotationID and analytics
		// stay unchanged.
		if (rotationID == 1) {
			if (IwantVideoNow) {
				if (Advertisement.IsReady (zoneId)) {
					print ("VideoLoaded Unity received");
					ShowRewardBasedVideo (Myaddfor);
					IwantVideoNow = false;
				}
			}
		} else {
			if (IwantVideoNow) {
				if (Vungle.isAdvertAvailable ()) {
					print ("VideoLoaded Vungle received");
					Dictionary<string, object> options = new Dictionary<string, object> ();
					options ["incentivized"] = true;

					Vungle.playAdWithOptions (options);

					VideoOpened = true;
					IwantVideoNow = false;

				}
			}
		}
    }
    #endregion

	#region Admob
    #region RewardBasedVideo callback handlers

    /// <summary>
    /// Marks an ad as opened, so the next resume grants its reward.
    /// </summary>
    public void HandleRewardBasedVideoOpened(object sender, System.EventArgs args)
    {
		VideoOpened = true;
        print("HandleRewardBasedVideoOpened event received");
    }

	

	#endregion
	#endregion



	/// <summary>
	/// Runs with IsPaused false when the app returns to the foreground. Example: in MENU_BIKEMASTER
	/// with key "1000coins", 1000 coins are added once and the key is cleared.
	/// </summary>
	void OnApplicationPause(bool IsPaused){

		Debug.Log(IsPaused+" : "+ Myaddfor+ " Give rewards---- "  + Application.loadedLevelName + " " + VideoOpened);

		if ((!IsPaused) && (VideoOpened)) {
			VideoOpened = false;


            if (Application.loadedLevelName == "MENU_BIKEMASTER" && Myaddfor == "bikeUnlock")
            {
                PlayerPrefs.SetInt(PlayerPrefManager.bikeunlock_video, PlayerPrefs.GetInt(PlayerPrefManager.bikeunlock_video) + 1);
                UpgradeController_BM.mee.CheckBikeStatus_video();
            }
            else if (Application.loadedLevelName == "MENU_BIKEMASTER" && Myaddfor == "1000coins")
            {
                StoreManager.AddCoins(1000, true);
            }
            else if (Application.loadedLevelName == "Game_Main" && Myaddfor == "normallevels_fail")
            {
                startFromsavepoint();
            }


            if (Application.loadedLevelName != "MenuScene" && Application.loadedLevelName != "AllLevels")
            {
				
                VideoRewardedForcefully();
            }
		    // With the key cleared, a later resume without a new ad request matches no reward.
		    Myaddfor=string.Empty;
		}
	}

	/// <summary>
	/// Restarts the current level through the GameController's watch-video reference.
	/// </summary>
	void startFromsavepoint(){
		GameController.Instance.watchvideoRef.Replay ();
	}

	/// <summary>
	/// If an ad is still marked as opened, clears the mark. For a bike unlock in the menu scene it
	/// also increments the stored unlock count, without refreshing the bike status.
	/// </summary>
	public void VideoRewardedForcefully(){

		if (VideoOpened) {
			VideoOpened = false;

			if (Application.loadedLevelName == "MENU_BIKEMASTER" && Myaddfor == "bikeUnlock") {
				PlayerPrefs.SetInt (PlayerPrefManager.bikeunlock_video, PlayerPrefs.GetInt (PlayerPrefManager.bikeunlock_video) + 1);
				return;
			}
		}
	}

}
