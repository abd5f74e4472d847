using UnityEngine;

/// <summary>
/// The user-levels page: created levels, a new level, downloaded levels.
/// </summary>
public class UserLevels_BM : MonoBehaviour
{
	public GameObject userLevelsPop;
	public SelectWorld_BM selectWorldRef;

	public void Open()
	{
		selectWorldRef.gameObject.SetActive(false);
		gameObject.SetActive(true);
		userLevelsPop.SetActive(true);
	}
	public void Close()
	{
		userLevelsPop.SetActive(false);
	}
	public void OpenWorldSelection()
	{
		Close();
		selectWorldRef.Open();
	}
}
