using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The language table (texts, fonts, sprites, Arabic shaping), rewarded videos and the unlock-all purchase.
public class LanguageAdsTests
{
	// The splash with its persistent languageSetup, the language stored as chosen, and three fonts told apart.
	static languageSetup Splash(string language)
	{
		World.Fresh();
		PlayerPrefs.SetString("selectedLanguage", language);
		World.Load("Splash");
		languageSetup lang = languageSetup.langObj;
		lang.LanguageFonts = new[] { new Font(), new Font(), new Font() };
		lang.buttonsFont = new Font();
		return lang;
	}

	// A scene object with the component C, its fields set before it wakes, as a scene file would.
	static C Make<G, C>(string name, Action<C> set) where G : Component where C : Component
	{
		GameObject go = new GameObject(name);
		go.AddComponent<G>();
		go.SetActive(false);
		C c = go.AddComponent<C>();
		set(c);
		go.SetActive(true);
		Host.Frame();
		return c;
	}

	// The menu's label of a table key (its button's text).
	static Text Label(string name)
	{
		Host.LoadScene("MENU_BIKEMASTER");
		Host.Run(0.2f);
		return Host.Find(name).GetComponent<Text>();
	}

	static GoogleMobileAdsDemoScript Menu(int worldA = 1)
	{
		World.Fresh();
		PlayerPrefs.SetInt("levelsUnlocked_WA", worldA);
		World.Load("Splash", "MENU_BIKEMASTER");
		// Online: the stand-in answers the connection check on this machine.
		Host.InternetReachable = true;
		WebServer.Serve();
		return GoogleMobileAdsDemoScript.mee;
	}

	static void Tap(string name) { Host.Tap(Host.Find(name)); }

	static void BackFromVideo()
	{
		Host.Pause();
		Host.Resume();
	}

	[Fact]
	public void StoredLanguageSetsTextsAndFontsThenFrenchIsChosen()
	{
		languageSetup lang = Splash("german");
		Text settings = Label("SettingsLabel");
		Assert.Equal("Einstellungen", settings.text);
		// Column 8: the later-column font; longer than the English "Settings": 40 * 8 / 13 + 5.
		Assert.Same(lang.LanguageFonts[2], settings.font);
		Assert.Equal(29, settings.fontSize);
		lang.setLanguage("French");
		Assert.Equal(1, languageSetup.CurrentlangIndex);
		Assert.Equal("Paramètres", settings.text);
		Assert.Same(lang.LanguageFonts[1], settings.font);
		Assert.Equal(37, settings.fontSize);
	}

	[Fact]
	public void LanguageWithoutAColumnFallsBackToEnglishAndUnknownChoiceKeepsTexts()
	{
		languageSetup lang = Splash("chinesesimplified");
		Assert.Equal("english", PlayerPrefs.GetString("selectedLanguage"));
		Assert.Equal("Tap\nto\nride", lang.getNsetText("HowTo"));
		Assert.Equal("", lang.getNsetText("nosuchkey"));
		Text play = Label("PlayLabel");
		Assert.Equal("Play", play.text);
		lang.setLanguage("klingon");
		Assert.Equal("Play", play.text);
		Assert.Equal("Play", lang.getNsetText("play"));
	}

	[Fact]
	public void SpriteFollowsTheLanguageFolder()
	{
		languageSetup lang = Splash("english");
		Host.LoadScene("MENU_BIKEMASTER");
		Host.Run(0.2f);
		SpriteRenderer title = Host.Find("Title").GetComponent<SpriteRenderer>();
		Sprite english = title.sprite;
		Assert.Equal("Title", english.name);
		lang.setLanguage("german");
		Assert.Equal("german/", lang.resLoadPath);
		// The German art, not the English sprite kept.
		Assert.Equal("Title", title.sprite.name);
		Assert.NotSame(english, title.sprite);
		Assert.Same(Resources.Load<Sprite>("german/Title"), title.sprite);
		// A change made while the title is hidden shows when it comes back.
		title.gameObject.SetActive(false);
		lang.setLanguage("english");
		title.gameObject.SetActive(true);
		Assert.Same(english, title.sprite);
	}

	[Fact]
	public void ArabicIsShapedIntoDisplayOrder()
	{
		languageSetup lang = Splash("arabic");
		// alef lam feh alef yeh-hamza zain, joined and turned for display
		Assert.Equal("\uFEB0\uFE8B\uFE8E\uFED4\uFEDF\uFE8D", lang.getTxtFromXml("winner"));
		Fix3dTextCS mesh = Make<TextMesh, Fix3dTextCS>("Greeting", f => f.text = "\u0633\u0644\u0627\u0645 12");
		// seen initial, lam-alef final, meem isolated; the digits kept in order as Arabic-Indic
		Assert.Equal("\u0661\u0662 \uFEE1\uFEFC\uFEB3", mesh.GetComponent<TextMesh>().text);
		SetArabicTextExample latin = Make<Text, SetArabicTextExample>("Sample", s => s.text = "abc");
		Assert.EndsWith("correctly as:\nabc", latin.GetComponent<Text>().text);
	}

	[Fact]
	public void CoinsVideoPaysOnceOnResume()
	{
		GoogleMobileAdsDemoScript ads = Menu();
		int coins = StoreManager.GetCoins();
		ads.ShowRewardBasedVideo("1000coins");
		Assert.Contains("rewardedVideo", Advertisement.Shown);
		Assert.Equal(2, GoogleMobileAdsDemoScript.rotationID);
		BackFromVideo();
		Assert.Equal(coins + 1000, StoreManager.GetCoins());
		Assert.False(GoogleMobileAdsDemoScript.VideoOpened);
		BackFromVideo();
		Assert.Equal(coins + 1000, StoreManager.GetCoins());
	}

	[Fact]
	public void OfflineWithoutVideoAsksForInternet()
	{
		GoogleMobileAdsDemoScript ads = Menu();
		Host.InternetReachable = false;
		Advertisement.NoVideo = true;
		int coins = StoreManager.GetCoins();
		Assert.Contains("Toast: Check your Internet!", World.Log(() => ads.ShowRewardBasedVideo("1000coins")));
		Assert.False(GoogleMobileAdsDemoScript.IwantVideoNow);
		Host.Run(0.2f);
		BackFromVideo();
		Assert.Empty(Advertisement.Shown);
		Assert.Equal(coins, StoreManager.GetCoins());
	}

	[Fact]
	public void VideoShownLaterByUpdateStillPays()
	{
		GoogleMobileAdsDemoScript ads = Menu();
		Advertisement.NoVideo = true;
		int coins = StoreManager.GetCoins();
		Assert.Contains("Toast: Video Not Ready yet", World.Log(() => ads.ShowRewardBasedVideo("1000coins")));
		Host.Run(0.2f);
		Assert.Empty(Advertisement.Shown);
		Advertisement.NoVideo = false;
		Host.Frame();
		Assert.Contains("rewardedVideo", Advertisement.Shown);
		BackFromVideo();
		Assert.Equal(coins + 1000, StoreManager.GetCoins());
	}

	[Fact]
	public void EveryThirdBikeVideoUnlocksABike()
	{
		GoogleMobileAdsDemoScript ads = Menu();
		Tap("MenuPlayButton");
		Tap("World1Button");
		Host.Run(1);
		Tap("PlayButton");
		for (int i = 1; i <= 3; i++)
		{
			Assert.Equal(1, PlayerPrefs.GetInt("bikesUnlocked_BM", 1));
			ads.ShowRewardBasedVideo("bikeUnlock");
			BackFromVideo();
		}
		// Unity Ads, then Vungle, then Unity Ads again.
		Assert.Equal(2, Advertisement.Shown.Count);
		Assert.Single(Vungle.Played);
		Assert.Equal(2, PlayerPrefs.GetInt("bikesUnlocked_BM"));
		Assert.Equal(0, PlayerPrefs.GetInt("bikeunlock_video"));
	}

	[Fact]
	public void UnlockAllPurchaseUnlocksOnlyWhenPaid()
	{
		Menu();
		Tap("MenuPlayButton");
		Tap("World1Button");
		Host.Run(1);
		Tap("UnlockAllButton");
		Assert.Equal(1, PlayerPrefs.GetInt("levelsUnlocked_WA"));
		Assert.True(Host.Find("UnlockAllButton").activeSelf);
		Assert.Equal(1, LevelButtonsCreator_BM.mee.lvlButtons[1].isLock);
		GoogleIAB.AnswerNextPurchasePaid();
		Tap("UnlockAllButton");
		Assert.Equal(30, PlayerPrefs.GetInt("levelsUnlocked_WA"));
		Assert.Equal(15, PlayerPrefs.GetInt("levelsUnlocked_WB"));
		Assert.False(Host.Find("UnlockAllButton").activeSelf);
		Assert.Equal(0, LevelButtonsCreator_BM.mee.lvlButtons[29].isLock);
	}
}
