using UnityEngine;

/// <summary>
/// Starts a new level in the editor, with the sky and length set on this page.
/// </summary>
public class CreateNewLevel_BM : MonoBehaviour
{
	public UserLevels_BM userLevelsRef;
	public int skyboxnumber;
	public int lvldistance = 1;

	public void Open()
	{
		userLevelsRef.Close();
		gameObject.SetActive(true);
	}
	public void Back()
	{
		gameObject.SetActive(false);
		userLevelsRef.Open();
	}
	public void CreateLevel()
	{
		prevCreated.lvledit = false;
		Menu.skyboxnumber = skyboxnumber;
		Menu.lvldistance = lvldistance;
		loading.LoadTheLevel("LevelEditor");
	}
}
