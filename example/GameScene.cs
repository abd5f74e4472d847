/*
 * Registers "Game_Main" and builds it in order: the bike, a camera placed at a fixed offset from
 * the bike's body, the levels manager with the world 2 levels, sounds, effects, the game
 * controller's pages and HUD, the exit page, first-run hints and ads. BuildBike is public and is
 * also called by the editor scenes. It assembles the bike's body, wheels, animated rider and
 * ragdoll, and registers the controls prefab. Level, effect and controls prefabs are kept in
 * static fields through Asset or a null check, so later builds reuse them until they are
 * destroyed. Each page is parented under the controller and wired to its buttons as it is made.
 */
using UnityEngine;
using UnityEngine.UI;
using static SceneParts;

// The play scene "Game_Main" and the bike rig that RBike reads (also built by the editor scenes).
public static class GameScene
{
	// The camera settles this far above and behind the bike's body (SmoothFollowCs height, distance).
	static readonly Vector3 CameraOffset = new Vector3(0, 3, -12);
	/// <summary>
	/// Static caches outliving one Build call: effectPrefabs slot 0 holds FinishBurst and slots 1
	/// to 3 the fireworks; world2Levels has one slot per world 2 level.
	/// </summary>
	static GameObject[] effectPrefabs = new GameObject[4], world2Levels = new GameObject[15];
	static GameObject controlsPrefab;

	public static void Register()
	{
		Host.RegisterScene("Game_Main", Build);
	}

	/// <summary>
	/// Creates a child of parent at local (x, y, 0).
	/// </summary>
	static GameObject Child(string name, Transform parent, float x, float y)
	{
		GameObject go = Make(name, parent);
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	// An asset made once per run (Host.Reset destroys it, then it is made again).
	static GameObject Asset(GameObject[] cache, int i, System.Func<GameObject> make)
	{
		// Unity's == reports a destroyed object as null, so a slot whose object Host.Reset
		// destroyed is filled again by make.
		if (cache[i] == null)
			cache[i] = make();
		return cache[i];
	}

	static void Build()
	{
		RBike bike = BuildBike(Vector3.zero);
		GameObject cam = Make("Main Camera");
		cam.tag = "MainCamera";
		// BuildBike(Vector3.zero) returns the RBike on the body, which sits at (0, 0.7, 0), so the
		// camera starts at (0, 3.7, -12).
		cam.transform.position = bike.transform.position + CameraOffset;
		cam.AddComponent<Camera>().orthographic = true;
		cam.AddComponent<SmoothFollowCs>();
		cam.AddComponent<MoveCamera>();

		LevelsManager levels = Make("LevelsManager").AddComponent<LevelsManager>();
		// Index 0 is world 1 and index 1 is world 2; WorldSky and WorldSkyColor follow the same
		// order.
		levels.Level_obj = new[] { Make("World1Scenery", null, false), Make("World2Scenery", null, false) };
		levels.WorldSky = new[] { new Material(), new Material() };
		levels.WorldSkyColor = new[] { Color.white, Color.gray };
		levels.levels_w2 = new GameObject[15];
		for (int i = 0; i < 15; i++)
		{
			// n is the copy the lambda reads. Level n+1 gets finishX 45 + 5n, from 45 for W2Level1
			// to 45 + 70 = 115 for W2Level15.
			int n = i;
			levels.levels_w2[i] = Asset(world2Levels, i, () => MenuScenes.LevelPrefab("W2Level" + (n + 1), 45 + 5 * n));
		}

		SoundManager sound = Make("SoundManager").AddComponent<SoundManager>();
		// Five AudioSources share one object, and each clip array is read on its own; for example,
		// Source1Clips[1] is the clip named fail.
		sound.BgMusic = sound.gameObject.AddComponent<AudioSource>();
		sound.BgMusic.clip = new AudioClip { name = "music" };
		sound.Source1 = sound.gameObject.AddComponent<AudioSource>();
		sound.Source2 = sound.gameObject.AddComponent<AudioSource>();
		sound.Source3 = sound.gameObject.AddComponent<AudioSource>();
		sound.BikeSource = sound.gameObject.AddComponent<AudioSource>();
		sound.Source1Clips = new[] { new AudioClip { name = "win" }, new AudioClip { name = "fail" }, new AudioClip { name = "failmusic" } };
		sound.Source2Clips = new[] { new AudioClip { name = "bump" }, new AudioClip { name = "crash" } };
		sound.Source3Clips = new[] { new AudioClip { name = "cheer" } };
		sound.BikeClips = new[] { new AudioClip { name = "idle" }, new AudioClip { name = "riding" } };

		GameEffectsControler fx = Make("GameEffects").AddComponent<GameEffectsControler>();
		// particleSystems[0] is the cached FinishBurst prefab, while particleSystems[1] is a
		// Confetti child made anew on each build.
		fx.particleSystems = new[] { Asset(effectPrefabs, 0, () => Host.Prefab("FinishBurst")), Make("Confetti", fx.transform, false) };
		fx.EndParticleEffects = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			int n = i;
			// Fireworks fill slots 1 to 3, after FinishBurst in slot 0; i 0 puts Firework1 in slot
			// 1.
			fx.EndParticleEffects[i] = Asset(effectPrefabs, i + 1, () => Host.Prefab("Firework" + (n + 1)));
		}

		// The controller, its pages (hidden until opened) and the HUD.
		GameController gc = Make("GameController").AddComponent<GameController>();
		Transform ui = gc.transform;
		Pause_BikeMaster pause = Make("Pause", ui, false).AddComponent<Pause_BikeMaster>();
		Btn("ResumeButton", pause.transform, pause.Close);
		gc.pauseScriptRef = pause;
		// The HUD pause button is kept so the fail page can take it as PauseBtn further down.
		GameObject pauseButton = Btn("PauseButton", ui, pause.Open).gameObject;

		LevelComplte_BikeMaster complete = Make("LevelComplete", ui, false).AddComponent<LevelComplte_BikeMaster>();
		Transform lc = complete.transform;
		gc.summaryTxts = new[] { Txt("ScoreText", lc), Txt("RewardText", lc), Txt("TotalScoreText", lc) };
		complete.objectsType1 = new[] { Make("LevelCompleteTitle", lc) };
		// The summary texts live on the complete page and also form its objectsType2 group, so
		// both references point to the same three objects.
		complete.objectsType2 = new[] { gc.summaryTxts[0].gameObject, gc.summaryTxts[1].gameObject, gc.summaryTxts[2].gameObject };
		complete.objectsType3 = new[] { Btn("NextLevelButton", lc, complete.NextLevel).gameObject, Btn("LevelCompleteReplayButton", lc, complete.Replay).gameObject,
			Btn("LevelCompleteHomeButton", lc, complete.GoHome).gameObject };
		// Groups with nothing to show get empty arrays rather than null.
		complete.objectsType4 = complete.objectsType5 = complete.objectsType6 = new GameObject[0];
		Btn("ShareItButton", lc, complete.Shareit);
		complete.dailyChallangeObject = Make("DailyChallengeReward", lc, false);
		complete.star_obj = new[] { Make("Star1", lc, false), Make("Star2", lc, false), Make("Star3", lc, false) };
		complete.canShare = Make("CanShare", lc).AddComponent<Toggle>();
		gc.lvlCompleteScriptRef = complete;

		LevelFail_BikeMaster fail = Make("LevelFail", ui, false).AddComponent<LevelFail_BikeMaster>();
		fail.objectsType1 = new[] { Make("LevelFailTitle", fail.transform) };
		fail.objectsType2 = new[] { Btn("FailReplayButton", fail.transform, fail.Replay).gameObject, Btn("FailHomeButton", fail.transform, fail.GoHome).gameObject };
		fail.objectsType3 = new GameObject[0];
		// The fail page shares the HUD's pause button; no second one is made.
		fail.PauseBtn = pauseButton;
		gc.levelFailRef = fail;

		watchVideo_bikemaster video = Make("WatchVideo", ui, false).AddComponent<watchVideo_bikemaster>();
		Btn("WatchVideoButton", video.transform, video.WatchVideo);
		gc.watchvideoRef = video;
		gc.skipLvlRef = Make("SkipLevel", ui, false).AddComponent<SkipLevel_BM>();
		gc.ShareLevelUnlockRef = Make("OneTimeShare", ui, false).AddComponent<oneTimeShare>();
		// The one-time share page gets only a close button here.
		Btn("OneTimeShareCloseButton", gc.ShareLevelUnlockRef.transform, gc.ShareLevelUnlockRef.Close);
		gc.RatePopup = Make("RateUs", ui, false).AddComponent<RateUs_BM>();
		gc.RatePopup.msgText = Txt("RateText", gc.RatePopup.transform);
		Btn("RateButton", gc.RatePopup.transform, gc.RatePopup.RateNow);
		Btn("RateCloseButton", gc.RatePopup.transform, gc.RatePopup.Close);
		gc.SharePopup = Make("Share", ui, false).AddComponent<Share_BM>();
		gc.SharePopup.msgText = Txt("ShareText", gc.SharePopup.transform);
		Btn("ShareButton", gc.SharePopup.transform, gc.SharePopup.ShareNow);
		Btn("ShareCloseButton", gc.SharePopup.transform, gc.SharePopup.Close);

		// The back key's exit page.
		ExitPageImage exit = Make("ExitPage").AddComponent<ExitPageImage>();
		exit.exitPop = Make("ExitPop", exit.transform, false);
		// The yes and no buttons call IngameExit_BM, which refers back to the exit page.
		IngameExit_BM exitButtons = exit.exitPop.AddComponent<IngameExit_BM>();
		exitButtons.exitPgeScriptRef = exit;
		Btn("ExitYesButton", exit.exitPop.transform, exitButtons.ExitYes);
		Btn("ExitNoButton", exit.exitPop.transform, exitButtons.ExitNo);

		// The first run's control hints, on the camera's view; a tap on them hides them.
		Help help = Make("Help", cam.transform).AddComponent<Help>();
		// Help is a child of the camera at local z 1, so it moves with the view; its 18 by 10 box
		// catches the tap.
		help.transform.localPosition = new Vector3(0, 0, 1);
		help.gameObject.AddComponent<BoxCollider>().size = new Vector3(18, 10, 1);
		// Hints share the row y -3: forward at x 6 and backward at x 3.5, left lean at -6 and
		// right lean at -3.5.
		help.forwardbtn = Hint("ForwardHint", help.transform, 6, -3);
		help.backwardbtn = Hint("BackwardHint", help.transform, 3.5f, -3);
		help.leftlean = Hint("LeftLeanHint", help.transform, -6, -3);
		help.rightlean = Hint("RightLeanHint", help.transform, -3.5f, -3);

		Make("Ads").AddComponent<GoogleMobileAdsDemoScript>();
		// The multiplayer parts are added last, once gc is fully wired.
		MultiplayerObjects.AddToGame(gc);
	}

	/// <summary>
	/// A sprite at local (x, y) with an Arrow sprite one unit above it; returns the hint's
	/// transform.
	/// </summary>
	static Transform Hint(string name, Transform parent, float x, float y)
	{
		GameObject hint = Child(name, parent, x, y);
		hint.AddComponent<SpriteRenderer>();
		Child(name + "Arrow", hint.transform, 0, 1).AddComponent<SpriteRenderer>();
		return hint.transform;
	}

	// The bike (parent at position): body with RBike, two wheels, the rider (animated and ragdoll),
	// the crash collider; the "UICamera(Controls)" prefab that RBike instantiates is registered too.
	public static RBike BuildBike(Vector3 position)
	{
		// Bike is the parent handed to RBike as BikeParent; the body sits 0.7 above it, and every
		// other part hangs off the body.
		GameObject set = Make("Bike");
		set.transform.position = position;
		set.AddComponent<BikeUpgrade>();
		GameObject bodyGo = Child("BikeBody", set.transform, 0, 0.7f);
		bodyGo.AddComponent<Rigidbody2D>();
		// The first joint added becomes backwheeljoint and the second frontwheeljoint.
		WheelJoint2D backJoint = bodyGo.AddComponent<WheelJoint2D>(), frontJoint = bodyGo.AddComponent<WheelJoint2D>();
		RBike bike = bodyGo.AddComponent<RBike>();
		bike.BikeParent = set;
		bike.backwheeljoint = backJoint;
		bike.frontwheeljoint = frontJoint;
		bike.COM = Child("COM", bodyGo.transform, 0, -0.2f).transform;
		// Wheels sit one unit either side of the body's centre and 0.5 below it, each with a
		// circle collider of radius 0.5 and its own Rigidbody2D.
		bike.backwheel = Wheel("BackWheel", bodyGo.transform, -1);
		bike.frontwheel = Wheel("FrontWheel", bodyGo.transform, 1);
		bike.FSuspension = Child("FrontSuspension", bodyGo.transform, 1, -0.5f);
		bike.BWheelRod = Child("BackWheelRod", bodyGo.transform, -0.5f, -0.3f);
		// The 2D collision box is 2.4 by 0.6; Bike3DCollider is a kinematic 3D box of the same
		// width.
		Child("BikeCollisionBody", bodyGo.transform, 0, 0).AddComponent<BoxCollider2D>().size = new Vector2(2.4f, 0.6f);
		bike.bike3d_col = Child("Bike3DCollider", bodyGo.transform, 0, 0);
		bike.bike3d_col.AddComponent<Rigidbody>().isKinematic = true;
		bike.bike3d_col.AddComponent<BoxCollider>().size = new Vector3(2.4f, 1, 1);

		// The animated rider, whose body trigger crashes the bike on the ground or an obstacle.
		bike.AnChar = Child("Rider", bodyGo.transform, 0, 0.9f);
		bike.AnChar.AddComponent<CharController>();
		GameObject riderBody = Child("RiderBody", bike.AnChar.transform, 0, 0);
		BoxCollider2D trigger = riderBody.AddComponent<BoxCollider2D>();
		trigger.size = new Vector2(0.6f, 0.8f);
		trigger.isTrigger = true;
		riderBody.AddComponent<BodyTriggerCs>();
		// The animated rider's helmet, jacket and pant sit at y 0.5, 0.1 and -0.3.
		bike.anim_helmet = Child("Helmet", bike.AnChar.transform, 0, 0.5f).AddComponent<SkinnedMeshRenderer>();
		bike.anim_jacket = Child("Jacket", bike.AnChar.transform, 0, 0.1f).AddComponent<SkinnedMeshRenderer>();
		bike.anim_pant = Child("Pant", bike.AnChar.transform, 0, -0.3f).AddComponent<SkinnedMeshRenderer>();

		// The ragdoll that takes over in a crash.
		bike.PhChar = Child("RiderRagdoll", bodyGo.transform, 0, 0.9f);
		// Hips001 is the ragdoll's root Rigidbody; the four limbs are hinged children of it.
		bike.Hipp = Child("Hips001", bike.PhChar.transform, 0, 0);
		bike.Hipp.AddComponent<Rigidbody>();
		bike.rightLeg = Limb("RightLeg", bike.Hipp.transform);
		bike.leftleg = Limb("LeftLeg", bike.Hipp.transform);
		bike.righthand = Limb("RightHand", bike.Hipp.transform);
		bike.lefthand = Limb("LeftHand", bike.Hipp.transform);
		// The ragdoll's clothes use the same offsets as the animated rider's.
		bike.ragdoll_helmet = Child("RagdollHelmet", bike.Hipp.transform, 0, 0.5f).AddComponent<SkinnedMeshRenderer>();
		bike.ragdoll_jacket = Child("RagdollJacket", bike.Hipp.transform, 0, 0.1f).AddComponent<SkinnedMeshRenderer>();
		bike.ragdoll_pant = Child("RagdollPant", bike.Hipp.transform, 0, -0.3f).AddComponent<SkinnedMeshRenderer>();

		// The controls prefab is built once per static lifetime, but it is registered again under
		// the same name on every call.
		if (controlsPrefab == null)
			controlsPrefab = Controls();
		Host.RegisterResource("UICamera(Controls)", controlsPrefab);
		return bike;
	}

	static Rigidbody2D Wheel(string name, Transform body, float x)
	{
		GameObject wheel = Child(name, body, x, -0.5f);
		wheel.AddComponent<CircleCollider2D>().radius = 0.5f;
		return wheel.AddComponent<Rigidbody2D>();
	}

	static GameObject Limb(string name, Transform hips)
	{
		// Each limb sits at the hips' origin; no connected body is set on its HingeJoint here.
		GameObject limb = Child(name, hips, 0, 0);
		limb.AddComponent<HingeJoint>();
		return limb;
	}

	// The controls camera, away from the level (z -100), with the controls in front of it; the
	// joystick knob rests at x -6 (RBike.JoyStickFunction).
	static GameObject Controls()
	{
		GameObject controls = Host.Prefab("UICamera(Controls)");
		controls.transform.position = new Vector3(0, 0, -100);
		controls.AddComponent<Camera>().orthographic = true;
		// At local z 10 the controls are at world z -90, in front of the camera at -100, which
		// looks along +z; each has a 2 by 2 BoxCollider.
		Control("ForwardInput", controls.transform, 7, -3);
		Control("BackwardInput", controls.transform, 4.5f, -3);
		Control("LeftLean", controls.transform, -4.5f, -3);
		Control("RightLean", controls.transform, -2, -3);
		Control("LeanJoyStick", controls.transform, -6, 0);
		return controls;
	}

	static void Control(string name, Transform controls, float x, float y)
	{
		GameObject control = Make(name, controls);
		control.transform.localPosition = new Vector3(x, y, 10);
		control.AddComponent<BoxCollider>().size = new Vector3(2, 2, 1);
	}
}
