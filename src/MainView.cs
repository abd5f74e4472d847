using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The editor's two modes: building the level, and a test ride from the start on a clone of
/// bikePrefab (the scene's bike rig, kept inactive).
/// </summary>
public class MainView : MonoBehaviour
{
	public static MainView mee;
	public static bool nowinTestMode;
	public static List<GameObject> allobjs = new List<GameObject>();
	public delegate void ModeChanged();
	public static event ModeChanged IsTestingModeEvent;
	public static event ModeChanged IsEditorModeEvent;
	public GameObject bikePrefab;
	GameObject bike;

	void Awake()
	{
		mee = this;
	}
	void Start()
	{
		nowinTestMode = false;
		// A parsed level (one opened for editing, or played) gets its objects once its scene is up.
		if (prevCreated.lvledit || Application.loadedLevelName == "LEVEL_USERS")
		{
			LevelParser.loadMyObjectsAfterSceneLoad();
		}
		else
		{
			GameObject.Find("LevelComplete_End").transform.position = GameObject.Find("Endpoint" + Menu.lvldistance).transform.position;
		}
	}
	public void TestRide()
	{
		ExitPageImage.isLevelFailed = false;
		bike = Instantiate(bikePrefab);
		bike.SetActive(true);
		nowinTestMode = true;
		if (IsTestingModeEvent != null)
		{
			IsTestingModeEvent();
		}
	}
	public void gotoEditScene()
	{
		Destroy(RBike.obj.UICamera.gameObject);
		Destroy(bike);
		nowinTestMode = false;
		if (IsEditorModeEvent != null)
		{
			IsEditorModeEvent();
		}
	}
	/// <summary>
	/// After a save the editor goes on with that level: later saves write over it.
	/// </summary>
	public void checkLevels()
	{
		prevCreated.overwriteLevelName = LevelParser._FileName;
		prevCreated.lvledit = true;
	}
}
