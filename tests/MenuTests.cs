/*
 * Tests drive the main menu from the splash with a chosen number of world-1 levels unlocked.
 * OpenWorld taps through the main menu into a world and runs one second so the page can change.
 * Tiles reads the level buttons, where isLock is 0 for open and 1 for locked. The tests check lock
 * and star state, popups, the back-key order and the way through the loading page into Game_Main.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The main menu: worlds, level tiles, popups and the back key, and the way into a level.
public class MenuTests
{
	// From the splash (the persistent objects) into the main menu, with worldA levels of world 1 open.
	static void Menu(int worldA)
	{
		World.Fresh();
		PlayerPrefs.SetInt("levelsUnlocked_WA", worldA);
		World.Load("Splash", "MENU_BIKEMASTER");
	}

	static void Tap(string name) { Host.Tap(Host.Find(name)); }
	static bool Shown(string name) { return Host.Find(name).activeSelf; }
	static List<LevelSObject> Tiles { get { return LevelButtonsCreator_BM.mee.lvlButtons; } }

	static void OpenWorld(int world)
	{
		Tap("MenuPlayButton");
		Tap("World" + world + "Button");
		Host.Run(1);
	}

	[Fact]
	public void World1TilesLockAndShowStarsFromSavedData()
	{
		Menu(3);
		// Star keys count from 1, so LevelStars3 belongs to Tiles[2]; 2 stars turn on
		// star_image[1] but not star_image[2].
		PlayerPrefs.SetInt("LevelStars3", 2);
		OpenWorld(1);
		Assert.Equal(30, Tiles.Count);
		Assert.Equal("30", Tiles[29].lvlNumber.text);
		for (int i = 0; i < 30; i++)
			Assert.Equal(i < 3 ? 0 : 1, Tiles[i].isLock);
		// With 3 levels open, the selection starts on level 3.
		Assert.Equal(3, LevelSelection_BikeMaster.SelectedLevel);
		Assert.Equal(-10, Host.Find("Slider").transform.position.x, 3);
		Assert.True(Tiles[2].star_image[1].activeSelf);
		Assert.False(Tiles[2].star_image[2].activeSelf);
		Assert.False(Tiles[2].Lockimage.activeSelf);
		Assert.True(Tiles[3].Lockimage.activeSelf);
	}

	[Fact]
	public void BackClosesThePopupBeforeThePage()
	{
		Menu(3);
		OpenWorld(1);
		Assert.True(Shown("DailyBonus"));
		Host.Back();
		Assert.False(Shown("DailyBonus"));
		Assert.True(Shown("LevelSelection"));
		Host.Back();
		Assert.False(Shown("LevelSelection"));
		Assert.True(Shown("WorldSelection"));
		Host.Back();
		Assert.False(Shown("WorldSelection"));
		Assert.True(Shown("MainMenu"));
	}

	[Fact]
	public void PickedLevelIsBuiltInTheGameAfterTheLoadingPage()
	{
		Menu(3);
		OpenWorld(1);
		// Tiles[1] is level 2; LevelsManager later takes the zero-based index 1.
		Host.Tap(Tiles[1].gameObject);
		Host.Run(1);
		Assert.Equal(2, LevelSelection_BikeMaster.SelectedLevel);
		Tap("PlayButton");
		Assert.True(Shown("UpgradePage"));
		Assert.Equal("W1Level2(Clone)", Menu_BikeMaster.instance.MyLevel_prefab.name);
		// Fact 0 is chosen so the text on the loading page is known.
		LoadingPage.FactNum = 0;
		Tap("UpgradePlayButton");
		Host.Frame();
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.StartsWith("It is possible", Host.Find("FactText").GetComponent<Text>().text);
		Host.Run(2.5f);
		Assert.Equal("Game_Main", Application.loadedLevelName);
		Assert.Equal(1, LevelsManager.levelToLoad);
		Assert.Equal("W1Level2(Clone)", LevelsManager.gob.name);
		Assert.True(LevelsManager.gob.activeInHierarchy);
	}

	[Fact]
	public void LockedTileOpensNothing()
	{
		Menu(3);
		OpenWorld(1);
		// Tiles[4] is level 5, which is locked: it is selected, but Play opens nothing and loads
		// no prefab.
		Host.Tap(Tiles[4].gameObject);
		Host.Run(1);
		Assert.Equal(5, LevelSelection_BikeMaster.SelectedLevel);
		Tap("PlayButton");
		Assert.False(Shown("UpgradePage"));
		Assert.True(Shown("LevelSelection"));
		Assert.Null(Menu_BikeMaster.instance.MyLevel_prefab);
	}

	[Fact]
	public void TitleSlidesInThenTheMenuInterstitialShows()
	{
		Menu(1);
		Host.Run(1);
		Assert.True(Shown("Title"));
		Assert.DoesNotContain(gameConfigs.MENU_page, Advertisement.Shown);
		// The interstitial is absent after 1 s and shown once 12 s have passed.
		Host.Run(11);
		Assert.Contains(gameConfigs.MENU_page, Advertisement.Shown);
	}

	[Fact]
	public void DailyBonusIsPaidOnceAndTheOpeningIsCounted()
	{
		Menu(1);
		Assert.True(Shown("DailyBonus"));
		Assert.Equal("50", Host.Find("RewardText").GetComponent<Text>().text);
		Assert.Equal(1, PlayerPrefs.GetInt("openingtime"));
		Tap("ClaimButton");
		Assert.False(Shown("DailyBonus"));
		Assert.Equal(50, StoreManager.GetCoins());
		// After the claim the daily check reports 0, so the bonus is not paid again.
		Assert.Equal(0, RCCoins.CheckDailyCoins());
	}

	[Fact]
	public void RatingPopupOnAListedLevelUntilRated()
	{
		Menu(3);
		// Selecting level 3 brings up the rating popup on opening the world; once rated_BM is 1 it
		// stays hidden.
		LevelSelection_BikeMaster.SelectedLevel = 3;
		OpenWorld(1);
		Assert.True(Shown("RateUs"));
		Assert.Equal("Rate to support", Host.Find("RateText").GetComponent<Text>().text);
		Tap("RateButton");
		Assert.Equal(1, PlayerPrefs.GetInt("rated_BM"));
		Assert.False(Shown("RateUs"));
		Tap("LevelBackButton");
		Tap("World1Button");
		Assert.False(Shown("RateUs"));
	}
}
