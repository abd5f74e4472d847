using UnityEngine;

/// <summary>
/// The settings page.
/// </summary>
public class Settings_BikeMaster : MonoBehaviour
{
	public Menu_BikeMaster menuScriptRef;

	public void OpenMenu()
	{
		gameObject.SetActive(false);
		menuScriptRef.Open(0);
	}
}
