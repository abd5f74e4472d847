using UnityEngine;

/// <summary>
/// World selection: worlds 1 and 2 are single-player; 3 to 5 are the multiplayer packages.
/// </summary>
public class SelectWorld_BM : MonoBehaviour
{
	public static int selectedWorld = 1;

	public Menu_BikeMaster menuScriptRef;
	public LevelSelection_BikeMaster lvlScriptRef;

	public void Open()
	{
		gameObject.SetActive(true);
	}

	public void OpenMenu()
	{
		gameObject.SetActive(false);
		menuScriptRef.Open(0);
	}

	public void SelectWorld(int world)
	{
		selectedWorld = world;
		Menu_BikeMaster.IsMultiPlayer = false;
		gameObject.SetActive(false);
		lvlScriptRef.Open();
	}
}
