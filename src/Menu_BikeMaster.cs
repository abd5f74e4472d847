/*
 * The main menu page: Open pops it in with a delayed scale tween, and OpenLevelSelection hides it
 * and opens world selection.
 */
using UnityEngine;

/// <summary>
/// The main menu page.
/// </summary>
public class Menu_BikeMaster : MonoBehaviour
{
	public static bool IsMultiPlayer;
	public static bool Is_Ai;
	public static bool goingtoFail;
	public static Menu_BikeMaster instance;

	public GameObject top_bg;
	public GameObject MyLevel_prefab;
	public SelectWorld_BM worldSelectionRef;

	void Awake()
	{
		instance = this;
	}

	public void Open(float delay)
	{
		gameObject.SetActive(true);
		// Stops any running tween first, so reopening mid-animation does not stack two scale
		// animations.
		iTween.Stop(gameObject);
		iTween.ScaleFrom(gameObject, iTween.Hash("Scale", Vector3.zero, "time", 0.5f, "delay", delay, "easeType", iTween.EaseType.easeOutBack));
	}

	public void OpenLevelSelection()
	{
		gameObject.SetActive(false);
		worldSelectionRef.Open();
	}
}
