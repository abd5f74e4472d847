/*
 * Registers "Level1" and builds it from plain GameObjects placed by world position. It makes the
 * main camera and an intro camera that follows four waypoints, then GUITexture controls, the pause
 * screen and the help textures. After these come the 3D fail screen, the level target and the
 * looping track with its animated scenery. The fail screen's two scripts are added disabled, and
 * each component gets its references right after it is added.
 */
using UnityEngine;

// The older GUITexture level scenes ("Level1": the number after "Level" picks hints and timer).
public static class LegacyScenes
{
	public static void Register()
	{
		Host.RegisterScene("Level1", BuildLevel);
	}

	/// <summary>
	/// Sets the parent first and the world position second, so a child ends up exactly at position
	/// whatever its parent's placement.
	/// </summary>
	static GameObject Make(string name, Vector3 position, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.position = position;
		return go;
	}

	// A GUITexture at a viewport point, pixelInset (0,0,w,h).
	static GameObject Gui(string name, float x, float y, float w, float h, Transform parent = null)
	{
		GameObject go = Make(name, new Vector3(x, y, 0), parent);
		// With an inset starting at (0, 0), the texture grows right and up from its anchor, not
		// around it.
		go.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, w, h);
		return go;
	}

	static void BuildLevel()
	{
		GameObject main = Make("Main Camera", new Vector3(0, 0, -10));
		main.tag = "MainCamera";
		Camera mainCam = main.AddComponent<Camera>();

		// The intro camera starts at its first waypoint and, not looping, hands over at its last:
		// with radius 0 each waypoint is reached exactly.
		Transform[] waypoints = new Transform[4];
		// A rectangle from (0, 2) through (3, 2) and (3, 4) to (0, 4), all at z -10 like the main
		// camera.
		Vector3[] points = { new Vector3(0, 2, -10), new Vector3(3, 2, -10), new Vector3(3, 4, -10), new Vector3(0, 4, -10) };
		for (int i = 0; i < 4; i++)
			waypoints[i] = Make("Waypoint" + i, points[i]).transform;
		GameObject cam2 = Make("Cam2", points[0]);
		cam2.tag = "Cam2";
		cam2.AddComponent<Camera>();
		Introcam intro = cam2.AddComponent<Introcam>();
		intro.waypoints = waypoints;
		intro.waypointRadius = 0;

		Transform controls = Make("Controls", Vector3.zero).transform;
		// Accelerate (0.88) and brake (0.76) sit in the bottom right, and the leans (0.02, 0.14)
		// in the bottom left; Skip sits near the top with no parent.
		Gui("Accelerate", 0.88f, 0.02f, 128, 128, controls);
		Gui("Brake", 0.76f, 0.02f, 128, 128, controls);
		Gui("LeanLeft", 0.02f, 0.02f, 128, 128, controls);
		Gui("LeanRight", 0.14f, 0.02f, 128, 128, controls);
		Gui("Skip", 0.45f, 0.88f, 160, 64);

		// Buttons wait off screen (x 1.5) until their screen tweens them in.
		Gui("LevelReplay", 1.5f, 0.35f, 120, 96);
		Gui("LevelHome", 1.5f, 0.5f, 120, 96);
		Transform pausesetup = Make("Pausesetup", Vector3.zero).transform;
		// The pause background and box start fully transparent, with alpha 0.
		Gui("Pausebg", 0, 0, 1280, 720, pausesetup).GetComponent<GUITexture>().color = new Color(0, 0, 0, 0);
		Gui("Pausebox", 0.25f, 0.3f, 640, 300, pausesetup).GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0);
		Gui("Pausecontinue", 1.5f, 0.55f, 560, 90, pausesetup);
		Gui("Pausehome", 1.5f, 0.35f, 120, 96, pausesetup);
		Gui("Pausereplay", 1.5f, 0.35f, 120, 96, pausesetup);
		Gui("Pausesound", 1.5f, 0.35f, 120, 96, pausesetup);
		Gui("Pausemoregames", 1.5f, 0.35f, 120, 96, pausesetup).AddComponent<Moregamesanim>();
		Make("Playerpos", new Vector3(-20, 0, 0));

		Transform hints = Make("Helptextures", Vector3.zero).transform;
		foreach (string hint in new[] { "Accelhelp", "Brakehelp", "Righthelp", "Lefthelp", "Boosthelp" })
			Gui(hint, 0.3f, -1.5f, 500, 120, hints);

		// The fail screen: 3D buttons in front of the main camera, grown from nothing when it opens.
		GameObject fail = Make("Levelfail", Vector3.zero);
		GameObject pauseBtn = Make("PauseButton", Vector3.zero);
		LevelFail_BikeMaster failBM = fail.AddComponent<LevelFail_BikeMaster>();
		failBM.objectsType1 = new GameObject[0];
		failBM.objectsType2 = new GameObject[0];
		failBM.objectsType3 = new GameObject[0];
		failBM.PauseBtn = pauseBtn;
		// LevelFail_BikeMaster gets empty groups and the pause button, and is added disabled
		// alongside Levelfail.
		failBM.enabled = false;
		Levelfail levelfail = fail.AddComponent<Levelfail>();
		levelfail.enabled = false;
		levelfail.Titleobj = Make("LevelfailTitle", new Vector3(0, 6, 0), fail.transform);
		levelfail.Bg = Make("LevelfailBg", new Vector3(0, 0, 1), fail.transform);
		levelfail.Home = Make("Home", new Vector3(0, 4, 0), fail.transform);
		levelfail.Replay = Make("Levelreplay", new Vector3(0, -6, 0), fail.transform);
		levelfail.Moregames = Make("Moregames", new Vector3(0, -4, 0), fail.transform);
		foreach (GameObject button in new[] { levelfail.Home, levelfail.Replay, levelfail.Moregames })
		{
			button.transform.localScale = new Vector3(0, 0, 1);
			// The BoxCollider lets each button be hit through targetCamera; scale (0, 0, 1) keeps
			// it invisible until it is grown.
			button.AddComponent<BoxCollider>();
		}
		levelfail.targetCamera = mainCam;
		levelfail.levelFail_BMRef = failBM;
		levelfail.pauseBtn = pauseBtn;

		GameObject target = Make("Leveltarget", Vector3.zero);
		target.AddComponent<AudioSource>();
		Leveltarget leveltarget = target.AddComponent<Leveltarget>();
		leveltarget.Pausesetup = pausesetup;
		// The level's target values: a score of 100 and a target time of 120.
		leveltarget.Score = 100;
		leveltarget.Targettime = 120;

		// Scenery: an endless strip of eight track pieces, a swinging jar.
		LoopTrack loop = Make("LoopTrack", Vector3.zero).AddComponent<LoopTrack>();
		loop.Objects = new Transform[8];
		for (int i = 0; i < 8; i++)
			loop.Objects[i] = Make("Track" + (i + 1), new Vector3(-400f + 160.35f * i, -6, 5)).transform;

		AnimObject lift = Make("AnimObject", new Vector3(10, -3, 0)).AddComponent<AnimObject>();
		// The lift moves along y by a Value of 2 with a _time of 1.
		lift._animationType = AnimObject.AnimType.movement;
		lift.direction = AnimObject.Direction.y;
		lift.Value = 2;
		lift._time = 1;
		RopeJarAnimScript jar = Make("RopeJar", new Vector3(20, 3, 0)).AddComponent<RopeJarAnimScript>();
		jar.axis = "z";

		GameObject info = Make("InfoText", new Vector3(2, 6, 0));
		// The info text is a TextMesh in world space, driven by InfoText.
		info.AddComponent<TextMesh>().text = "Hold on!";
		info.AddComponent<InfoText>();
	}
}
