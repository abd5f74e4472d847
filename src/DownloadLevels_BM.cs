using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The downloaded levels (SliderControlHorizontal's list) and playing a level by its typed code.
/// </summary>
public class DownloadLevels_BM : MonoBehaviour
{
	public UserLevels_BM userLevelsRef;
	public Text levelCodeText;

	public void Open()
	{
		userLevelsRef.Close();
		gameObject.SetActive(true);
		SliderControlHorizontal.mee.setDownloadedItems();
	}
	public void Back()
	{
		gameObject.SetActive(false);
		userLevelsRef.Open();
	}
	public void PlayByCode()
	{
		LevelParser.mee.getLevelDataAt(levelCodeText.text, false);
	}
}
