/*
 * Each test enters a level through the menu, holds touch inputs for some seconds of game time,
 * then checks the bike's position, the saved PlayerPrefs, GameController's statics, what the
 * score, saved game and analytics services received, and which page is shown. Ride sets the
 * unlocked level count, which becomes the selected level, and copies the fixed level scores, so
 * edits to levelscores stay in one test. Several checks come right after the input and others only
 * after a further Host.Run, because the result pages open with a delay.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// Riding a level of world 1: throttle to the finish, crashes, checkpoints, the result pages, exit and pause.
public class RideTests
{
	// From the splash and the menu into the highest open level of world 1 (world, tile, play).
	static void Ride(int unlocked)
	{
		World.Fresh();
		// The highest open level is the one played: SelectedLevel equals this count.
		PlayerPrefs.SetInt("levelsUnlocked_WA", unlocked);
		GameController.savepoint = Vector3.one;
		// A clone, so a test that edits levelscores leaves fixedscores unchanged.
		GameController.levelscores = (int[])GameController.fixedscores.Clone();
		World.Load("Splash", "MENU_BIKEMASTER");
		Tap("MenuPlayButton");
		Tap("World1Button");
		Host.Run(1);
		Tap("PlayButton");
		// The upgrade page comes between the level page and the ride.
		Tap("UpgradePlayButton");
		Host.Run(3);
		Assert.Equal("Game_Main", Application.loadedLevelName);
		Assert.Equal(unlocked, LevelSelection_BikeMaster.SelectedLevel);
	}

	static void Tap(string name) { Host.Tap(Host.Find(name)); }
	static bool Shown(string name) { return Host.Find(name).activeInHierarchy; }
	static string Text(string name) { return Host.Find(name).GetComponent<Text>().text; }
	static void Throttle(float seconds) { Host.Hold(Host.Find("ForwardInput"), seconds); }

	[Fact]
	public void ThrottleDrivesTheBikeToTheFinishAndScoresTheLevel()
	{
		Ride(3);
		// Level 3 scores 2000, so the total goes from 5000 to 7000 and the coins rise by the same
		// 2000.
		PlayerPrefs.SetInt("totalScore_BM", 5000);
		PlayerPrefs.SetInt("LevelStars3", 2);
		int coins = StoreManager.GetCoins();
		Throttle(3);
		Assert.True(RBike.obj.transform.position.x > 45);
		Assert.True(GameController.isLevelCompleted);
		// Finishing level 3 opens level 4 under both unlock keys.
		Assert.Equal(4, PlayerPrefs.GetInt("levelsUnlocked_WA"));
		Assert.Equal(4, PlayerPrefs.GetInt("levelsUnlocked_BM"));
		Assert.Equal(7000, PlayerPrefs.GetInt("totalScore_BM"));
		Assert.Equal(coins + 2000, StoreManager.GetCoins());
		Assert.Equal(2, PlayerPrefs.GetInt("LevelStars3"));
		Assert.Equal("2000", Text("ScoreText"));
		Assert.Equal("7000", Text("TotalScoreText"));
		// The leaderboard receives the new total of 7000, and the analytics event names level 3 as
		// its action.
		Assert.Contains(new System.Collections.Generic.KeyValuePair<string, long>(GSConfig.LeaderBoardID, 7000), Prime31.PlayGameServices.Scores);
		Assert.Contains(GoogleAnalytics.Events, e => e.category == "InLevelcomplete" && e.action == "3");
		Host.Run(2);
		Assert.True(Shown("LevelComplete"));
	}

	[Fact]
	public void DailyChallengeWinPaysAThousandAndUnlocksNothing()
	{
		World.Fresh();
		// One of 30 levels, by day of the year: day 45 gives 44 % 30 + 1 = 15. Unlocking up to it
		// makes it playable.
		int level = (System.DateTime.Now.DayOfYear - 1) % 30 + 1;
		PlayerPrefs.SetInt("levelsUnlocked_WA", level);
		World.Load("Splash", "MENU_BIKEMASTER");
		Tap("DailyChallengeButton");
		Tap("DailyChallengePlayButton");
		Host.Run(3);
		Assert.Equal(level, LevelSelection_BikeMaster.SelectedLevel);
		// Expected coins are the balance now plus the level's score; the reward of 1000 is added
		// on top of that.
		int coins = StoreManager.GetCoins() + GameController.levelscores[level - 1];
		Throttle(7);
		Host.Run(1);
		Assert.True(Shown("DailyChallengeReward"));
		Assert.Equal("1000", Text("RewardText"));
		Assert.Equal(coins + 1000, StoreManager.GetCoins());
		// The challenge leaves the unlocked count where it was.
		Assert.Equal(level, PlayerPrefs.GetInt("levelsUnlocked_WA"));

		// The countdown's last hour: its minutes run on to the end.
		foreach (var (field, value) in new (string, object)[] { ("hou", 1), ("min", 1), ("sec", 1.5f) })
			typeof(LevelParser).GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(LevelParser.mee, value);
		// The three countdown fields are private, so they are set by reflection on
		// LevelParser.mee.
		Host.Run(1);
		Assert.Equal("0:60:59", LevelParser.displaytimer.text);
	}

	[Fact]
	public void LevelsPastTheTwentyFirstCompleteAndSaveEveryLevelsStars()
	{
		Ride(25);
		PlayerPrefs.SetInt("LevelStars25", 3);
		Throttle(7);
		Assert.Equal(26, PlayerPrefs.GetInt("levelsUnlocked_WA"));
		// The stars string holds 31 comma-separated entries; entry 25 holds the 3 saved for level
		// 25.
		Assert.Equal(31, GSConfig.tstars.Split(',').Length);
		Assert.Equal("3", GSConfig.tstars.Split(',')[25]);
		Assert.Contains(GSConfig.tstars, Prime31.PlayGameServices.SavedGames[GSConfig.SavedGameName]);
		// This achievement is granted for finishing level 25.
		Assert.Contains("achievement_20_levels", Prime31.PlayGameServices.Achievements);
		Host.Run(2);
		Assert.True(Shown("LevelComplete"));
	}

	[Fact]
	public void CrashFailsTheLevelOnceWithAPenaltyClampedAtHalf()
	{
		Ride(1);
		// The score lands on 500, half of the 1000 level 1 starts with in the checkpoint test,
		// though the penalty starts from 550.
		GameController.levelscores[0] = 550;
		// Leaning back spins the bike over until the rider's body meets the ground.
		Host.Hold(Host.Find("LeftLean"), 2.2f);
		// The crash is noted at once, but the fail page opens only after the 2.5 second wait.
		Assert.True(Menu_BikeMaster.goingtoFail);
		Assert.False(Shown("LevelFail"));
		Host.Run(2.5f);
		Assert.True(Shown("LevelFail"));
		Assert.False(Shown("PauseButton"));
		Assert.Equal(500, GameController.levelscores[0]);
		Assert.Equal(1, GameController.totalFails);
		// A second fail notice for the same run leaves the count at 1.
		GameController.NotifyLevelFail();
		Assert.Equal(1, GameController.totalFails);
		Tap("FailReplayButton");
		Host.Run(1);
		// Replaying clears both fail flags.
		Assert.Equal(0, GameController.CameInfailCount);
		Assert.False(Menu_BikeMaster.goingtoFail);
	}

	[Fact]
	public void FailAfterACheckpointOffersAVideoThatRestartsThere()
	{
		Ride(1);
		GoogleMobileAdsDemoScript.rotationID = 1;
		Throttle(0.8f);
		// 0.8 seconds of throttle carries the bike past the checkpoint at x 20, which becomes the
		// savepoint.
		Assert.Equal(new Vector3(20, 0, 0), GameController.savepoint);
		// Leaving by the back key's exit fails the level.
		Tap("PauseButton");
		Host.Back();
		Tap("ExitYesButton");
		Host.Run(2.5f);
		Assert.True(Shown("WatchVideo"));
		Assert.False(Shown("LevelFail"));
		// With a checkpoint reached, the exit offers a video in place of the fail page, and
		// neither the score nor the fail count changes.
		Assert.Equal(1000, GameController.levelscores[0]);
		Assert.Equal(0, GameController.totalFails);
		Tap("WatchVideoButton");
		Assert.Contains("rewardedVideo", Advertisement.Shown);
		// The pause and resume stand for the app losing and regaining focus while the video plays.
		Host.Pause();
		Host.Resume();
		Host.Run(0.5f);
		// The bike comes back at the checkpoint with time running, and from there it can still
		// finish.
		Assert.Equal(new Vector3(20, 0, 0), RBike.obj.transform.parent.position);
		Assert.Equal(1f, Time.timeScale);
		Throttle(2);
		Assert.True(GameController.isLevelCompleted);
	}

	[Fact]
	public void LevelCompletePageShowsSavedStarsAndOffersRateBeforeShare()
	{
		Ride(3);
		// Level 3 is added to the levels that offer the share popup.
		gameConfigs.mee.sharePopupInThisLevels.Add(3);
		PlayerPrefs.SetInt("LevelStars3", 2);
		Throttle(3);
		Host.Run(0.5f);
		// The two stars saved for level 3 are the ones shown.
		Assert.True(Shown("Star2"));
		Assert.False(Shown("Star3"));
		Assert.False(Shown("RateUs"));
		// The rate popup opens only after 2 seconds in all, and comes before the share popup.
		Host.Run(1.5f);
		Assert.True(Shown("RateUs"));
		Assert.False(Shown("Share"));
		Assert.Equal("rate", gameConfigs.C_popup);
		Tap("RateButton");
		// After rating, checking the popups again brings up the share popup.
		GameController.Instance.lvlCompleteScriptRef.Checkrate_sharepopup();
		Assert.True(Shown("Share"));
		Tap("LevelCompleteHomeButton");
		Host.Run(3);
		Assert.Equal("MENU_BIKEMASTER", Application.loadedLevelName);
	}

	[Fact]
	public void InGameExitCountsAsAFail()
	{
		Ride(2);
		Host.Back();
		Assert.True(Shown("ExitPop"));
		Tap("ExitYesButton");
		Assert.False(Shown("ExitPop"));
		Assert.True(Shown("LevelFail"));
		// The exit applies the same fail penalty to level 2's score.
		Assert.Equal(1400, GameController.levelscores[1]);
	}

	[Fact]
	public void AppPauseOpensPauseOnlyInAnUnfinishedLevel()
	{
		Ride(1);
		Host.Pause();
		Assert.True(Shown("Pause"));
		Throttle(1);
		// While paused, the throttle leaves the bike at x 0.
		Assert.Equal(0f, RBike.obj.transform.position.x);
		Host.Resume();
		Tap("ResumeButton");
		Assert.False(Shown("Pause"));
		Throttle(3);
		Assert.True(GameController.isLevelCompleted);
		// Once the level is complete, pausing the app no longer opens the pause page.
		Host.Pause();
		Assert.False(Shown("Pause"));
	}

	[Fact]
	public void BouncePadLaunchesTheBikeWithoutStoppingTime()
	{
		Ride(1);
		// One second of backward input, then 1.5 seconds more: the bike moves upward while time
		// runs at normal speed.
		Host.Hold(Host.Find("BackwardInput"), 1);
		Host.Run(1.5f);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(RBike.obj.GetComponent<Rigidbody2D>().velocity.y > 0);
	}
}
