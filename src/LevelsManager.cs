using UnityEngine;
using System;

/// <summary>
/// Builds the chosen level in Awake from SelectWorld_BM.selectedWorld and levelToLoad, and sets
/// sky, fog and ambient colour to match.
/// </summary>
public class LevelsManager : MonoBehaviour {
    // This is used to load appropriate level based on player select.
    public GameObject[] Level_obj;
	public Material[] WorldSky;
	public Color[] WorldSkyColor;
	public GameObject[] levels,levels_w2;
	public MultiPlayerPackage[] MultiPlayerWorldList;
    public static GameObject gob;
	public Color[] themeFogColor;
	public static int levelToLoad = 1;
	void Awake () {
		print("GOT NO: a d "+RenderSettings.ambientSkyColor);
		Level_obj [0].SetActive(false);
		Level_obj [1].SetActive(false);
		Debug.Log ("--- "+SelectWorld_BM.selectedWorld);
		switch(SelectWorld_BM.selectedWorld)
		{
			case 1://Customised levels
			print ("GOT NO:" + levelToLoad);
			
			// A level prefab held by the menu is detached and taken over here, and the menu's
			// reference is cleared so it is not reused.
			if (Menu_BikeMaster.instance.MyLevel_prefab != null) {
				Menu_BikeMaster.instance.MyLevel_prefab.transform.parent = null;
				gob = Menu_BikeMaster.instance.MyLevel_prefab;
				Menu_BikeMaster.instance.MyLevel_prefab = null;
			}
			else
			{
				gob = Instantiate (gameConfigs.mee.level_container.GetComponent<Levls_obj> ().Levelsdata [levelToLoad]);
			}
			gob.SetActive (true);
			// choose what skybox to be used based on current level.
			if (levelToLoad % 2 == 0) {
				RenderSettings.fog = true;
				RenderSettings.skybox = WorldSky [0];
				RenderSettings.fogColor = WorldSkyColor [0];
			} else {
				RenderSettings.fog = true;
				RenderSettings.skybox = WorldSky [1];
				RenderSettings.fogColor = WorldSkyColor [1];
			}
			if (levelToLoad == 1)
			{
					RenderSettings.fog = true;
					RenderSettings.skybox = WorldSky [0];
					RenderSettings.fogColor = WorldSkyColor [0];
			}
			if (levelToLoad == 2)
			{
					RenderSettings.fog = true;
					RenderSettings.skybox = WorldSky [1];
					RenderSettings.fogColor = WorldSkyColor [1];
			}
			/// load appropriate level environment.
			Level_obj [0].SetActive (true);
			RenderSettings.ambientSkyColor = new Vector4 (0.735f, 0.664f, 0.535f, 1);// this is used to fix some issue related to coloring, dont remove
			break;
			case 2://In house made levels-world2
			print ("GOT NO:" + levelToLoad);
			print ("SC:b " + levels_w2 [levelToLoad]);
			// World 2 sets only the skybox; fog and ambient colour keep whatever RenderSettings
			// held before.
			gob = Instantiate (levels_w2 [levelToLoad]) as GameObject;
		   
			// load appropriate level environment.
			RenderSettings.skybox = WorldSky [1];
			Level_obj [1].SetActive (true);
			break;
			case 3:
			// Worlds 3 to 5 map to multiplayer packages 0 to 2; levelToLoad must be a valid index
			// into that package's Levels.
			gob = Instantiate (gameConfigs.mee.level_container.GetComponent<Levls_obj> ().MultiPlayerWorldList[0].Levels [levelToLoad].Level);
			RenderSettings.skybox = gameConfigs.mee.level_container.GetComponent<Levls_obj> ().MultiPlayerWorldList[0].Levels [levelToLoad].SkyBox;
			Level_obj [0].SetActive (true);
			// The ambient colour is given in 0 to 255 units divided by 255, so 249/255 is about
			// 0.976.
			RenderSettings.ambientSkyColor = new Vector4 (249.0f / 255.0f, 227.0f / 255.0f, 185.0f / 255.0f, 1);// this is used to fix some issue related to coloring, dont remove
			break;
			case 4:
			gob = Instantiate (gameConfigs.mee.level_container.GetComponent<Levls_obj> ().MultiPlayerWorldList[1].Levels [levelToLoad].Level);
			RenderSettings.skybox = gameConfigs.mee.level_container.GetComponent<Levls_obj> ().MultiPlayerWorldList[1].Levels [levelToLoad].SkyBox;
			Level_obj [0].SetActive (true);
			RenderSettings.ambientSkyColor = new Vector4 (249.0f / 255.0f, 227.0f / 255.0f, 185.0f / 255.0f, 1);// this is used to fix some issue related to coloring, dont remove
			break;
			case 5:
			gob = Instantiate (gameConfigs.mee.level_container.GetComponent<Levls_obj> ().MultiPlayerWorldList[2].Levels [levelToLoad].Level);
			RenderSettings.skybox = gameConfigs.mee.level_container.GetComponent<Levls_obj> ().MultiPlayerWorldList[2].Levels [levelToLoad].SkyBox;
			Level_obj [0].SetActive (true);
			RenderSettings.ambientSkyColor = new Vector4 (249.0f / 255.0f, 227.0f / 255.0f, 185.0f / 255.0f, 1);// this is used to fix some issue related to coloring, dont remove
			break;
		}
	}
	/// <summary>
	/// Runs after Awake has assigned gob, so the finish trigger can be found inside the built
	/// level.
	/// </summary>
	void Start()
	{
		Debug.Log("Hello.............................................");
		if (Menu_BikeMaster.IsMultiPlayer) {
			BikeUpgrade.Instance.FinalPosition = gob.GetComponentInChildren<LevelFinishTrigger> ().transform.position;
			// Race distance only counts the x axis, e.g. start x 10 and finish x 510 gives 500.
			BikeUpgrade.Instance.distance = Mathf.Abs (BikeUpgrade.Instance.StartPosition.x - BikeUpgrade.Instance.FinalPosition.x);
			Debug.Log (" multiplayer Distance is " + BikeUpgrade.Instance.distance);
		}
	}
	public static string GetThemeFrmLvl(int lvl)
	{
		string theme=string.Empty;
		return theme;
	}
}
[System.Serializable] 
public class MultiPlayerWorlds
{
	public GameObject Level;
	public Material SkyBox;

}
[System.Serializable] 
public class MultiPlayerPackage
{
	public MultiPlayerWorlds[] Levels;
}
