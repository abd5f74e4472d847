using UnityEngine;

/// <summary>
/// Opens the loading scene, whose LoadingPage then loads the given scene.
/// </summary>
public static class loading
{
	public static void LoadTheLevel(string level)
	{
		Debug.Log("loading " + level);
		LoadingPage.leveltoload = level;
		Application.LoadLevel("Loading");
	}
}
