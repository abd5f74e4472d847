using UnityEngine;

/// <summary>
/// The page between level selection and the race; its play button starts the selected level.
/// </summary>
public class UpgradePage_BikeMaster : MonoBehaviour
{
	public LevelSelection_BikeMaster lvlScriptRef;

	public void Open()
	{
		gameObject.SetActive(true);
	}

	public void OpenLvlSelection()
	{
		gameObject.SetActive(false);
		lvlScriptRef.Open();
	}

	public void Play()
	{
		LevelsManager.levelToLoad = LevelSelection_BikeMaster.SelectedLevel - 1;
		loading.LoadTheLevel("Game_Main");
	}
}
