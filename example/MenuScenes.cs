/*
 * Registers four scenes: "Splash", then "Menu" and "MENU_BIKEMASTER", which share one builder,
 * then "Loading". The splash builds the level parser with its timer and GUITexture popups, the
 * language setup, and the game configs holding every world 1 and multiplayer level prefab. It also
 * adds the online and ad handlers. The menu builds the controller and each page as a component on
 * its own object under it. It sets the pages' references to one another and adds the buttons that
 * call page methods, with every page starting inactive except the main menu. LevelPrefab is public
 * so that the game scene builds its world 2 levels the same way.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static SceneParts;

// The splash (with the objects that live through the whole run), the main menu and the loading scene.
public static class MenuScenes
{
	public static void Register()
	{
		Host.RegisterScene("Splash", BuildSplash);
		Host.RegisterScene("Menu", BuildMenu);
		Host.RegisterScene("MENU_BIKEMASTER", BuildMenu);
		Host.RegisterScene("Loading", BuildLoading);
	}

	/// <summary>
	/// Makes the page's object, inactive unless active is true, and returns the component added to
	/// it.
	/// </summary>
	static T Page<T>(string name, Transform parent, bool active = false) where T : Component
	{
		return Make(name, parent, active).AddComponent<T>();
	}

	/// <summary>
	/// An orthographicSize of 5 shows 10 world units of height.
	/// </summary>
	static void Camera2D()
	{
		GameObject cam = Make("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		Camera c = cam.AddComponent<Camera>();
		c.orthographic = true;
		c.orthographicSize = 5;
	}

	// A level prefab: ground, a checkpoint halfway, looping scenery and, finishX ahead of the start, the finish line;
	// padX other than 0 puts a bounce pad there. The stand-in has no gravity, so a bike the pad launches does not
	// come down: level 1 has its pad behind the start (reversing reaches it), off the way to the finish.
	public static GameObject LevelPrefab(string name, float finishX, float padX = 0)
	{
		// The ground is centred at finishX / 2 and scaled finishX + 40. For finishX 40, a unit box
		// covers x -20 to 60, reaching 20 past the start and the finish.
		GameObject level = Host.Prefab(name);
		GameObject ground = Make("Ground", level.transform);
		ground.transform.position = new Vector3(finishX / 2, -1, 0);
		ground.transform.localScale = new Vector3(finishX + 40, 1, 1);
		ground.AddComponent<BoxCollider2D>();
		GameObject finish = Make("LevelFinish", level.transform);
		// The finish is a 1 by 10 trigger at (finishX, 1); positions here are world positions set
		// after parenting.
		finish.transform.position = new Vector3(finishX, 1, 0);
		finish.transform.localScale = new Vector3(1, 10, 1);
		finish.AddComponent<BoxCollider2D>().isTrigger = true;
		finish.AddComponent<LevelFinishTrigger>();
		// The checkpoint sits halfway, at finishX / 2.
		Trigger("Checkpoint", level.transform, finishX / 2).AddComponent<triggercheck>();
		// padX 0 means no pad, so a pad can never be placed at exactly x 0.
		if (padX != 0)
		{
			GameObject pad = Make("BouncePad", level.transform);
			GameObject body = Make("PadBody", pad.transform);
			// The pad's body and its trigger share x padX; the body sits at y -0.5 with a
			// Rigidbody2D and Bounceobj.
			body.transform.position = new Vector3(padX, -0.5f, 0);
			body.AddComponent<Rigidbody2D>();
			body.AddComponent<Bounceobj>();
			Trigger("PadTrigger", pad.transform, padX).AddComponent<Checktriggeraction>();
		}

		// Scenery: an endless strip of eight pieces, a lift and a swinging jar.
		LoopTrack loop = Make("LoopTrack", level.transform).AddComponent<LoopTrack>();
		loop.Objects = new Transform[8];
		for (int i = 0; i < 8; i++)
		{
			loop.Objects[i] = Make("Track" + (i + 1), loop.transform).transform;
			// The same spacing as the legacy level: Track1 at -400 and Track2 at -400 + 160.35 =
			// -239.65, all at y -6 and z 5.
			loop.Objects[i].position = new Vector3(-400f + 160.35f * i, -6, 5);
		}
		AnimObject lift = Make("AnimObject", level.transform).AddComponent<AnimObject>();
		// The lift and the jar both sit above the checkpoint, at x finishX / 2 and z 5.
		lift.transform.position = new Vector3(finishX / 2, -3, 5);
		lift._animationType = AnimObject.AnimType.movement;
		lift.direction = AnimObject.Direction.y;
		lift.Value = 2;
		lift._time = 1;
		RopeJarAnimScript jar = Make("RopeJar", level.transform).AddComponent<RopeJarAnimScript>();
		jar.transform.position = new Vector3(finishX / 2, 5, 5);
		jar.axis = "z";
		return level;
	}

	// A trigger across the track at x.
	static GameObject Trigger(string name, Transform level, float x)
	{
		GameObject go = Make(name, level);
		go.transform.position = new Vector3(x, 0, 0);
		// With a unit collider, a scale of 1 by 10 gives a trigger 10 units tall, centred on y 0.
		go.transform.localScale = new Vector3(1, 10, 1);
		go.AddComponent<BoxCollider2D>().isTrigger = true;
		return go;
	}

	static void BuildSplash()
	{
		Camera2D();
		GameObject premenu = Make("Premenu");
		premenu.AddComponent<AudioSource>();
		premenu.AddComponent<Premenu>();
		// The title is an empty SpriteRenderer at the origin.
		Make("Title").AddComponent<SpriteRenderer>();

		// LevelParser keeps its own object through every load: the timer and its popups live under it.
		GameObject parserGo = Make("LevelParser");
		LevelParser parser = parserGo.AddComponent<LevelParser>();
		// The timer and the loading screen are children of the parser's object, so they go
		// wherever that object goes.
		Make("CountDowntimer", parserGo.transform).AddComponent<GUIText>();
		parser.loadingscreen = Make("LoadingScreen", parserGo.transform);
		// GUITextures at a viewport point, pixelInset centred on it; the update popup waits below the screen.
		GUITexture Gui(string name, float x, float y, float w, float h)
		{
			GameObject g = Make(name, parserGo.transform);
			g.transform.position = new Vector3(x, y, 0);
			GUITexture t = g.AddComponent<GUITexture>();
			// Centred inset: a 700 by 300 popup spans -350 to 350 and -150 to 150 pixels around
			// its anchor.
			t.pixelInset = new Rect(-w / 2, -h / 2, w, h);
			return t;
		}
		// Viewport y values of -1 to -0.45 place all of these below the visible 0 to 1 range.
		parser.preloaderScreen = Gui("PreloaderScreen", 0.5f, -1, 1280, 720);
		parser.UpdatePopup = Gui("UpdatePopup", 0.5f, -0.45f, 700, 300);
		parser.updateBtn = Gui("UpdateButton", 0.4f, -0.48f, 200, 60);
		parser.CloseBtn = Gui("UpdateCloseButton", 0.7f, -0.65f, 80, 80);
		parser.publishpopup = Gui("PublishPopupGui", 0.5f, -1, 600, 300);
		parser.publishpopupokbtn = Gui("PublishOkGui", 0.5f, -1, 200, 60);
		parser.spublishStyle = new GUIStyle();
		// Four empty skybox materials fill the parser's skybox slots.
		parser.skybox = new Material[] { new Material(), new Material(), new Material(), new Material() };

		languageSetup lang = Make("languageSetup").AddComponent<languageSetup>();
		// Resources.Load gives null if nothing named calibrib is found; then all three language
		// fonts and the button font are null.
		Font font = Resources.Load("calibrib") as Font;
		lang.LanguageFonts = new Font[] { font, font, font };
		lang.buttonsFont = font;
		lang.DisableThings = new List<GameObject>();

		gameConfigs configs = Make("gameConfigs").AddComponent<gameConfigs>();
		configs.level_container = Make("LevelContainer", configs.transform);
		Levls_obj levels = configs.level_container.AddComponent<Levls_obj>();
		levels.Levelsdata = new GameObject[30];
		// Thirty world 1 levels: level i+1 has finishX 40 + 5i, from 40 for W1Level1 to 185 for
		// W1Level30, and only W1Level1 gets a pad, at x -10.
		for (int i = 0; i < 30; i++)
			levels.Levelsdata[i] = LevelPrefab("W1Level" + (i + 1), 40 + 5 * i, i == 0 ? -10 : 0);
		levels.MultiPlayerWorldList = new MultiPlayerPackage[3];
		// Three packages numbered from world 3 (p + 3), each holding three levels with finishX 60,
		// 80 and 100 and their own skybox; p 0, i 1 gives MPWorld3Level2 at 80.
		for (int p = 0; p < 3; p++)
		{
			levels.MultiPlayerWorldList[p] = new MultiPlayerPackage { Levels = new MultiPlayerWorlds[3] };
			for (int i = 0; i < 3; i++)
				levels.MultiPlayerWorldList[p].Levels[i] = new MultiPlayerWorlds { Level = LevelPrefab("MPWorld" + (p + 3) + "Level" + (i + 1), 60 + 20 * i), SkyBox = new Material() };
		}
		Make("PlayFabHandler").AddComponent<PlayFabHandler>();
		// Ads and PlayFab are added to the splash, and the menu and game scenes add their own Ads
		// object as well.
		Make("Ads").AddComponent<GoogleMobileAdsDemoScript>();
		MultiplayerObjects.AddToSplash();
	}

	static void BuildMenu()
	{
		Camera2D();
		AllMenuController_BikeMaster menu = Make("MenuController").AddComponent<AllMenuController_BikeMaster>();
		Transform ui = menu.transform;
		// The exit page refers to the menu controller, and its popup is made inactive.
		ExitPageImage exit = Make("ExitPage").AddComponent<ExitPageImage>();
		exit.menuScriptRef = menu;
		exit.editorExitPop = Make("ExitPop", exit.transform, false);
		GameObject title = Make("Title", ui, false);
		title.AddComponent<SpriteRenderer>();
		title.AddComponent<setLanguageImg>().imgName = "";
		menu.titleObjs = new[] { title };
		menu.objectsType1 = new GameObject[0];
		menu.objectsType2 = new GameObject[0];
		menu.objectsType3 = new GameObject[0];

		// Only the main menu is made active; every other page starts inactive.
		Menu_BikeMaster main = Page<Menu_BikeMaster>("MainMenu", ui, true);
		main.top_bg = Make("TopBar", ui, false);
		SelectWorld_BM world = Page<SelectWorld_BM>("WorldSelection", ui);
		LevelSelection_BikeMaster lvl = Page<LevelSelection_BikeMaster>("LevelSelection", ui);
		UpgradePage_BikeMaster upgrade = Page<UpgradePage_BikeMaster>("UpgradePage", ui);
		upgrade.gameObject.AddComponent<UpgradeController_BM>();
		Settings_BikeMaster settings = Page<Settings_BikeMaster>("Settings", ui);
		DailyChallangePage_BM daily = Page<DailyChallangePage_BM>("DailyChallenge", ui);
		main.worldSelectionRef = world;
		// World selection, settings and daily challenge point back to main, while world selection
		// and upgrade both point to level selection.
		world.menuScriptRef = settings.menuScriptRef = daily.menuScriptRef = main;
		world.lvlScriptRef = upgrade.lvlScriptRef = lvl;

		menu.menuScriptRef = main;
		menu.selectWorldRef = world;
		menu.lvlScriptRef = lvl;
		menu.upgradeScriptRef = upgrade;
		menu.settingsScriptRef = settings;
		menu.dailyChallangeRef = daily;
		menu.storepageScriptRef = Page<StorePage_BM>("Store", ui);
		menu.rateScriptRef = Page<RateUs_BM>("RateUs", ui);
		menu.rateScriptRef.msgText = Txt("RateText", menu.rateScriptRef.transform);
		menu.shareRef = Page<Share_BM>("Share", ui);
		menu.shareRef.msgText = Txt("ShareText", menu.shareRef.transform);
		menu.dailyBonusRef = Page<DailyBonus_BM>("DailyBonus", ui);
		menu.dailyBonusRef.rewardTxt = Txt("RewardText", menu.dailyBonusRef.transform);
		menu.discountRef = Page<DiscountPop_BM>("Discount", ui);
		menu.moreRacingRef = Page<moreRacingGames_BM>("MoreRacingGames", ui);
		menu.loginScriptRef = Page<logInPage_BM>("LogIn", ui);
		menu.profileScriptRef = Page<Profile_BM>("Profile", ui);
		menu.userLevelsRef = Page<UserLevels_BM>("UserLevels", ui);
		menu.createdLvlsRef = Page<CreatedLevels_BM>("CreatedLevels", ui);
		menu.createNewLvlRef = Page<CreateNewLevel_BM>("CreateNewLevel", ui);
		menu.downloadLevelRef = Page<DownloadLevels_BM>("DownloadLevels", ui);
		menu.multiplayerWorldSelectRef = Page<SelectMultiPlayerWorld>("MultiplayerWorlds", ui);
		menu.connectingPlayersRef = Page<ConnectingPlayers>("ConnectingPlayers", ui);
		// The eight page objects that the controller keeps in pagePops, in this order.
		menu.pagePops = new[] { main.gameObject, world.gameObject, lvl.gameObject, upgrade.gameObject, settings.gameObject, daily.gameObject, menu.userLevelsRef.gameObject, menu.multiplayerWorldSelectRef.gameObject };

		// Buttons of the menu, its pages and popups.
		Label("play", Btn("MenuPlayButton", main.transform, main.OpenLevelSelection));
		Label("store", Btn("StoreButton", main.transform, menu.OpenStore));
		Btn("MoreGamesButton", main.transform, Make("MoreGames", main.transform).AddComponent<Moregamesbtn>().MoreGames);
		LikeUs_BM like = Page<LikeUs_BM>("LikeUs", ui);
		like.menuScriptRef = main;
		like.objectsType1 = like.objectsType2 = like.objectsType3 = new GameObject[0];
		Btn("LikeUsButton", main.transform, like.Open);
		// The menu's buttons to pages that have no opener of their own: as a scene's button, they show the
		// page and, for a full page, hide the menu.
		Button Opens(string button, Component page, bool full)
		{
			// With full true the main menu is hidden and the page shown. So Settings and Daily
			// Challenge replace the menu, while Profile, LogIn, Discount and More Racing Games
			// open over it.
			return Btn(button, main.transform, () => { main.gameObject.SetActive(!full); page.gameObject.SetActive(true); });
		}
		Label("settings", Opens("SettingsButton", settings, true));
		Opens("DailyChallengeButton", daily, true);
		Opens("ProfileButton", menu.profileScriptRef, false);
		Opens("LogInButton", menu.loginScriptRef, false);
		Opens("DiscountButton", menu.discountRef, false);
		Opens("MoreRacingGamesButton", menu.moreRacingRef, false);
		Btn("LikeButton", like.transform, like.LikeUs);
		Btn("LikeUsBackButton", like.transform, like.OpenMenu);
		// Each world button passes its world number, 1 or 2, to SelectWorld.
		Btn("World1Button", world.transform, () => world.SelectWorld(1));
		Btn("World2Button", world.transform, () => world.SelectWorld(2));
		// No listener is added to the multiplayer button here.
		menu.multiplayerButton = Make("MultiplayerButton", world.transform).AddComponent<Button>();
		menu.comingSoonTxt = Make("ComingSoon", world.transform);
		Btn("WorldBackButton", world.transform, world.OpenMenu);
		Btn("UpgradePlayButton", upgrade.transform, upgrade.Play);
		Btn("UpgradeBackButton", upgrade.transform, upgrade.OpenLvlSelection);
		// The lambda reads the static mee only when clicked, after the Ads object added near the
		// end of this builder exists; the string names the reward.
		Btn("UpgradeVideoButton", upgrade.transform, () => GoogleMobileAdsDemoScript.mee.ShowRewardBasedVideo("bikeUnlock"));
		Btn("SettingsBackButton", settings.transform, settings.OpenMenu);
		Btn("DailyChallengeBackButton", daily.transform, daily.OpenMenu);
		Btn("DailyChallengePlayButton", daily.transform, daily.Play);
		Btn("StoreCloseButton", menu.storepageScriptRef.transform, menu.storepageScriptRef.Close);
		Btn("StoreVideoButton", menu.storepageScriptRef.transform, () => GoogleMobileAdsDemoScript.mee.ShowRewardBasedVideo("1000coins"));
		Btn("RateButton", menu.rateScriptRef.transform, menu.rateScriptRef.RateNow);
		Btn("RateCloseButton", menu.rateScriptRef.transform, menu.rateScriptRef.Close);
		Btn("ShareButton", menu.shareRef.transform, menu.shareRef.ShareNow);
		Btn("ShareCloseButton", menu.shareRef.transform, menu.shareRef.Close);
		Btn("ClaimButton", menu.dailyBonusRef.transform, menu.dailyBonusRef.Claim);
		Btn("DiscountCloseButton", menu.discountRef.transform, menu.discountRef.Close);
		Btn("MoreRacingGamesCloseButton", menu.moreRacingRef.transform, menu.moreRacingRef.Close);
		Btn("LogInCloseButton", menu.loginScriptRef.transform, menu.loginScriptRef.Close);
		Btn("ProfileCloseButton", menu.profileScriptRef.transform, menu.profileScriptRef.Close);

		// User levels: the page's popup leads to the created, new and downloaded levels.
		UserLevels_BM user = menu.userLevelsRef;
		user.selectWorldRef = world;
		user.userLevelsPop = Make("UserLevelsPop", user.transform, false);
		CreatedLevels_BM created = menu.createdLvlsRef;
		CreateNewLevel_BM createNew = menu.createNewLvlRef;
		DownloadLevels_BM download = menu.downloadLevelRef;
		// The created, new and downloaded pages all return to the same UserLevels_BM.
		created.userLevelsRef = createNew.userLevelsRef = download.userLevelsRef = user;
		created.listParent = Make("CreatedLevelsList", created.transform);
		// The created-level icon is made inactive; its button calls OpenLevel on the prevCreated
		// attached to the same object.
		created.refObj = Make("CreatedLevelIcon", created.transform, false);
		prevCreated createdIcon = created.refObj.AddComponent<prevCreated>();
		createdIcon.levelCodeText = Txt("Code", created.refObj.transform);
		created.refObj.AddComponent<Button>().onClick.AddListener(createdIcon.OpenLevel);
		download.levelCodeText = Txt("LevelCodeText", download.transform);
		// The user-levels page opens from the world selection page.
		Btn("UserLevelsButton", world.transform, user.Open);
		Btn("CreatedLevelsButton", user.userLevelsPop.transform, created.Open);
		Btn("CreateNewLevelButton", user.userLevelsPop.transform, createNew.Open);
		Btn("DownloadLevelsButton", user.userLevelsPop.transform, download.Open);
		Btn("UserLevelsBackButton", user.userLevelsPop.transform, user.OpenWorldSelection);
		Btn("CreatedLevelsBackButton", created.transform, created.Back);
		Btn("CreateLevelButton", createNew.transform, createNew.CreateLevel);
		Btn("CreateNewLevelBackButton", createNew.transform, createNew.Back);
		Btn("PlayCodeButton", download.transform, download.PlayByCode);
		Btn("DownloadLevelsBackButton", download.transform, download.Back);

		// Level selection: the page turns itself on and off (objs); the tiles ride on the carousel's slider.
		lvl.menuScriptRef = main;
		lvl.upgradeScriptRef = upgrade;
		lvl.worldSelectionRef = world;
		lvl.rateScriptRef = menu.rateScriptRef;
		// objs holds the page's own object.
		lvl.objs = new[] { lvl.gameObject };
		// objectsType1 holds the top and bottom bars and the unlock-all button, which calls
		// StoreLevlsunlock.
		lvl.objectsType1 = new[] { Make("LevelTopBar", lvl.transform), Make("LevelBottomBar", lvl.transform), Btn("UnlockAllButton", lvl.transform, lvl.StoreLevlsunlock).gameObject };
		lvl.objectsType2 = lvl.objectsType3 = new GameObject[0];
		lvl.title = Make("LevelTitle", lvl.transform).AddComponent<Image>();
		lvl.titleImgs = new Sprite[2];
		Btn("PlayButton", lvl.transform, lvl.OpenUpgrade);
		Btn("LevelBackButton", lvl.transform, lvl.OpenWorldSelection);

		SliderControllerNew carousel = Make("Carousel", lvl.transform).AddComponent<SliderControllerNew>();
		carousel.Slider = Make("Slider", carousel.transform);
		// Centre hangs from the carousel rather than from Slider, so moving Slider leaves it in
		// place as each tile's objToCheck.
		Transform centre = Make("Centre", carousel.transform).transform;
		LevelButtonsCreator_BM creator = Make("LevelButtons", carousel.Slider.transform).AddComponent<LevelButtonsCreator_BM>();
		creator.sliderScriptRef = carousel;
		lvl.levelButtonsCreatorRef = creator;
		// Twenty world 1 and seven world 2 skin slots, all left empty.
		creator.themsSkins = new Sprite[20];
		creator.themsSkins_W2 = new Sprite[7];
		GameObject tile = Make("Tile", creator.transform);
		// The single tile template lives under LevelButtons on the slider; its 4 by 4 BoxCollider
		// takes hits.
		tile.AddComponent<BoxCollider>().size = new Vector3(4, 4, 1);
		LevelSObject tileScript = tile.AddComponent<LevelSObject>();
		tileScript.objToCheck = centre;
		tileScript.sliderControlerRef = carousel;
		tileScript.levelsBtnCreatorRef = creator;
		tileScript.skin = tile.AddComponent<SpriteRenderer>();
		tileScript.lvlNumber = Make("Number", tile.transform).AddComponent<TextMesh>();
		tileScript.lvlNumber.text = "1";
		tileScript.Lockimage = Make("Lock", tile.transform);
		// Each tile has a number text, a lock object and three star objects.
		tileScript.star_image = new[] { Make("Star1", tile.transform), Make("Star2", tile.transform), Make("Star3", tile.transform) };
		creator.tile = tile;

		// The downloaded-levels list (SliderControlHorizontal) and its icon template.
		SliderControlHorizontal list = Make("DownloadedLevelsList", menu.downloadLevelRef.transform).AddComponent<SliderControlHorizontal>();
		list.sliderpage = Make("DownloadedLevelsPage", list.transform);
		list.dummyobj = Make("NoDownloadedLevels", list.transform);
		list._scroller = Make("DownloadedLevelsScroll", list.transform).AddComponent<Scrollbar>();
		// Six sprite slots and twenty colour slots, all left at defaults.
		list.aa = new Sprite[6];
		list.myColor = new Color[20];
		list.refObj = Make("DownloadedLevelIcon", list.transform, false);
		prevDonloaded icon = list.refObj.AddComponent<prevDonloaded>();
		// The downloaded-level icon template is inactive; clicking it calls PlayLevel, and its
		// Image and code text are set on prevDonloaded.
		list.refObj.AddComponent<Button>().onClick.AddListener(icon.PlayLevel);
		icon.myLvlGui = list.refObj.AddComponent<Image>();
		icon.downloadlvlcodetext = Txt("Code", list.refObj.transform);

		Make("Ads").AddComponent<GoogleMobileAdsDemoScript>();
		// The multiplayer parts are added last, once the menu controller is fully wired.
		MultiplayerObjects.AddToMenu(menu);
	}

	// A button's label in the chosen language: the table's key, the size it is laid out for.
	static void Label(string key, Button button)
	{
		// The label's name capitalises the key's first letter, so "play" gives PlayLabel; an empty
		// key would throw on key[0].
		GameObject label = Make(char.ToUpper(key[0]) + key.Substring(1) + "Label", button.transform, false);
		label.AddComponent<Text>();
		setLanguageText text = label.AddComponent<setLanguageText>();
		text.txtAttribute = key;
		text.txtFontSize = 40;
		// Made inactive, given its components and settings, then activated, so setLanguageText
		// already has txtAttribute and txtFontSize when the object turns on.
		label.SetActive(true);
	}

	static void BuildLoading()
	{
		Camera2D();
		LoadingPage page = Make("LoadingPage").AddComponent<LoadingPage>();
		page.Fact_text = Txt("FactText", page.transform);
		// The loading page gets an empty facts list and a single fact text.
		page.allFacts = new GameObject[0];
		// A serialized private field, set as the scene file would.
		typeof(LoadingPage).GetField("_ProgressBarSlider", BindingFlags.NonPublic | BindingFlags.Instance)
			.SetValue(page, Make("ProgressBar", page.transform).AddComponent<Image>());
	}
}
