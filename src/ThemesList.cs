using UnityEngine;

/// <summary>
/// The editor's theme list; the inventory strips hide while it is open.
/// </summary>
public class ThemesList : MonoBehaviour
{
	public delegate void isThemesOpen();
	public static event isThemesOpen isThemesOpenEvent;

	public void Open()
	{
		gameObject.SetActive(true);
		if (isThemesOpenEvent != null)
		{
			isThemesOpenEvent();
		}
	}
	public void Close()
	{
		gameObject.SetActive(false);
	}
}
