using UnityEngine;

/// <summary>
/// The daily challenge page; isDailyChalLevelPlaying is set while its level is played.
/// </summary>
public class DailyChallangePage_BM : MonoBehaviour
{
	public static bool isDailyChalLevelPlaying;
	public Menu_BikeMaster menuScriptRef;

	public void OpenMenu()
	{
		gameObject.SetActive(false);
		menuScriptRef.Open(0);
	}
}
