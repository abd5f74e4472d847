/*
 * Registers two scene builders, "LevelEditor" and "LEVEL_USERS", that share one Build routine and
 * differ only by its editor flag. Build lays out the camera, end markers, ground, effects and
 * sound. It then adds the controller and its pages, wiring each page's buttons to methods on the
 * components it has just added, and builds the bike through GameScene.BuildBike. For user levels
 * it adds a Continue button and stops. For the editor it goes on to hide the bike for test rides
 * and to build the publish popup, themes list, leapfrogging backdrops and the inventory bar with
 * its sub-type strip.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static SceneParts;

// The level editor ("LevelEditor") and the play scene of user levels ("LEVEL_USERS").
public static class EditorScenes
{
	/// <summary>
	/// Both names map to the same builder; the flag passed in is what separates the editor from the
	/// play scene of user levels.
	/// </summary>
	public static void Register()
	{
		Host.RegisterScene("LevelEditor", () => Build(true));
		Host.RegisterScene("LEVEL_USERS", () => Build(false));
	}

	/// <summary>
	/// Asks Host for count prefabs named name plus an index from 0. For example,
	/// Prefabs("EndEffect", 3) fills the array with EndEffect0, EndEffect1 and EndEffect2, in that
	/// order.
	/// </summary>
	static GameObject[] Prefabs(string name, int count)
	{
		GameObject[] list = new GameObject[count];
		for (int i = 0; i < count; i++)
			list[i] = Host.Prefab(name + i);
		return list;
	}

	/// <summary>
	/// With editor true the whole scene is built; with false it returns early, after the shared
	/// part and a Continue button.
	/// </summary>
	static void Build(bool editor)
	{
		GameObject cam = Make("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>().orthographic = true;
		cam.AddComponent<SmoothFollowCs>();
		// Only the user-level play scene gets MoveCamera; in the editor the camera has
		// SmoothFollowCs alone.
		if (!editor)
			cam.AddComponent<MoveCamera>();

		// The end markers, 15 units apart; the finish line is moved onto the level's one.
		for (int i = 1; i <= 10; i++)
			Make("Endpoint" + i).transform.position = new Vector3(15 * i, 0, 0);
		// Scaled to 200 about x 70, a unit-sized box reaches from x -30 to 170, past the last end
		// marker at x 150.
		GameObject ground = Make("Ground");
		ground.transform.position = new Vector3(70, -4.7f, 0);
		ground.transform.localScale = new Vector3(200, 1, 1);
		ground.AddComponent<BoxCollider2D>();
		GameObject end = Make("LevelComplete_End");
		// A 1 by 40 trigger; isEditor is set true in both scenes built here.
		end.AddComponent<BoxCollider2D>().size = new Vector2(1, 40);
		end.GetComponent<BoxCollider2D>().isTrigger = true;
		end.AddComponent<LevelFinishTrigger>().isEditor = true;

		GameEffectsControler fx = Make("GameEffects").AddComponent<GameEffectsControler>();
		fx.particleSystems = Prefabs("LevelCompleteEffect", 2);
		fx.EndParticleEffects = Prefabs("EndEffect", 3);
		GameObject sound = Make("Soundmanager");
		sound.AddComponent<AudioSource>();
		// Sounds gets five clips with no data, so indices 0 to 4 all find an entry.
		sound.AddComponent<Leveleditorsound>().Sounds = new AudioClip[] { new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip() };

		// The controller and its pages.
		LevelEditorController ctl = Make("LevelEditorController").AddComponent<LevelEditorController>();
		// The pages are parented under the controller's own transform, so its object is the root
		// of this interface.
		Transform ui = ctl.transform;
		ctl.summaryTxts = new[] { Txt("ScoreText", ui), Txt("BonusText", ui), Txt("TotalText", ui) };
		LevelComplte_BikeMaster complete = Make("LevelComplete", ui, false).AddComponent<LevelComplte_BikeMaster>();
		// Groups this scene has nothing for get empty arrays, not null.
		complete.objectsType1 = complete.objectsType2 = complete.objectsType3 = new GameObject[0];
		complete.objectsType4 = complete.objectsType5 = complete.objectsType6 = complete.star_obj = new GameObject[0];
		complete.dailyChallangeObject = Make("DailyChallengeDone", complete.transform, false);
		Btn("HomeButton", complete.transform, complete.GoHome);
		LevelFail_BikeMaster fail = Make("LevelFail", ui, false).AddComponent<LevelFail_BikeMaster>();
		fail.objectsType1 = fail.objectsType2 = fail.objectsType3 = new GameObject[0];
		// The fail page's PauseBtn is a plain object under ui, with no listener added here.
		fail.PauseBtn = Make("PauseButton", ui);
		Btn("ReplayButton", fail.transform, fail.Replay);
		Btn("FailHomeButton", fail.transform, fail.GoHome);
		ctl.pauseScriptRef = Make("Pause", ui, false).AddComponent<Pause_BikeMaster>();
		Btn("ResumeButton", ctl.pauseScriptRef.transform, ctl.pauseScriptRef.Close);
		ctl.lvlCompleteScriptRef = complete;
		ctl.lvlFialScriptRef = fail;
		// ExitPage sits at the scene root rather than under ui, and its home button calls the
		// controller's GoHome.
		ExitPageImage exit = Make("ExitPage").AddComponent<ExitPageImage>();
		exit.editorExitPop = Make("EditorExitPop", exit.transform, false);
		Btn("ExitHomeButton", exit.editorExitPop.transform, ctl.GoHome);
		Btn("MoreGamesButton", ui, ctl.moreGames);

		// The bike's controls camera then looks where the main camera does.
		RBike bike = GameScene.BuildBike(new Vector3(0, -3.7f, 0));
		MainView view = Make("MainView").AddComponent<MainView>();
		if (!editor)
		{
			Btn("ContinueButton", complete.transform, ctl.Continue_UserLevel);
			return;
		}

		// The editor: the bike waits for a test ride, the level is built from the inventory.
		view.bikePrefab = bike.transform.parent.gameObject;
		view.bikePrefab.SetActive(false);
		Btn("RideButton", ui, view.TestRide);
		ctl.publishScriptRef = Make("PublishPopup", ui, false).AddComponent<publishPop_BM>();
		ctl.publishScriptRef.codeText = Txt("PublishedCode", ctl.publishScriptRef.transform);
		Btn("PublishedOkButton", ctl.publishScriptRef.transform, ctl.publishScriptRef.Close);
		Btn("PublishButton", complete.transform, complete.Publish);
		Btn("RetryButton", complete.transform, complete.RetryLevelEditor);
		ThemesList themes = Make("ThemesList", ui, false).AddComponent<ThemesList>();
		Btn("ThemesButton", ui, themes.Open);
		Btn("ThemesCloseButton", themes.transform, themes.Close);
		Make("RTControllers");
		GameObject controls = Make("Playarecontrols");
		Make("AccelerateControl", controls.transform).AddComponent<GUITexture>();
		Make("BrakeControl", controls.transform).AddComponent<GUITexture>();
		Make("conformationPage");
		// Two backdrops 91 apart that leapfrog as the camera passes their triggers.
		ScenarioCamTrigger scenarios = Make("Scenarios").AddComponent<ScenarioCamTrigger>();
		scenarios.scenario1 = Make("scenario");
		scenarios.scenario2 = Make("scenario2");
		scenarios.scenario2.transform.position = new Vector3(91, 0, 20);
		scenarios.scenario1.transform.position = new Vector3(0, 0, 20);
		scenarios.scenario1Trigger = Make("scenarioTrigger", scenarios.scenario1.transform);
		scenarios.scenario1Trigger.transform.localPosition = new Vector3(50, 0, 0);
		scenarios.scenario2Trigger = Make("scenario2Trigger", scenarios.scenario2.transform);
		scenarios.scenario2Trigger.transform.localPosition = new Vector3(50, 0, 0);

		// The inventory bar (one tile, cloned per object) and the sub-type strip (one tile and its clone).
		Inventory inventory = Make("Inventory").AddComponent<Inventory>();
		InventoryList list = Make("InventoryList", ui).AddComponent<InventoryList>();
		list.inventoryScript = inventory;
		// The bar sits at local y 540; the scrollbar and the tile below are its children.
		list.ListObject = Make("InventoryBar", list.transform);
		list.ListObject.transform.localPosition = new Vector3(0, 540, 0);
		list.ListButton = Make("InventoryButton", list.transform);
		list.ListButton2 = Btn("InventoryArrowButton", list.transform, list.ShowInventoryList).gameObject;
		list.arrowBtn = Make("InventoryArrow", list.ListButton2.transform);
		list.Bg2 = Make("InventoryBackground", list.transform);
		list.ObjectHintText = Make("ObjectHint", list.transform, false);
		list._scrollBar = Make("InventoryScroll", list.ListObject.transform).AddComponent<Scrollbar>();
		InventoryObjTypeList types = Make("SubTypeList", ui).AddComponent<InventoryObjTypeList>();
		types.ListObject = Make("SubTypeStrip", types.transform);
		// One entry per name in InventoryList.objectNames, each with two empty sprite slots.
		types.ObjImagesArr = new InventoryObjTypeList.INVObjTypes[InventoryList.objectNames.Length];
		for (int i = 0; i < types.ObjImagesArr.Length; i++)
			types.ObjImagesArr[i] = new InventoryObjTypeList.INVObjTypes { ObjImages = new Sprite[2] };

		// The single inventory tile is also items[0]; its button calls OpenSubTypes on the
		// InventoryObjectBase attached to the same object.
		list.gob = Make("InventoryTile", list.ListObject.transform).AddComponent<Image>();
		list.items = new List<Image> { list.gob };
		InventoryObjectBase tile = list.gob.gameObject.AddComponent<InventoryObjectBase>();
		tile.InvSubObjList = types.ListObject;
		tile.InvObjTypeListRef = types;
		list.gob.gameObject.AddComponent<Button>().onClick.AddListener(tile.OpenSubTypes);
		// The single sub-type tile is types.items[0]; its InventoryObject refers back to the
		// inventory, the list and the base tile, and its button calls selectObject.
		types.gob = Make("SubTypeTile", types.ListObject.transform).AddComponent<Image>();
		types.items = new List<Image> { types.gob };
		InventoryObject sub = types.gob.gameObject.AddComponent<InventoryObject>();
		sub.inventoryRef = inventory;
		sub.inventoryListRef = list;
		sub.inventoryObjBaseRef = tile;
		types.gob.gameObject.AddComponent<Button>().onClick.AddListener(sub.selectObject);
	}
}
