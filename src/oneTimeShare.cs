using UnityEngine;

/// <summary>
/// The share popup GameController opens once after levels 4 and 12.
/// </summary>
public class oneTimeShare : MonoBehaviour
{
	public void Open()
	{
		gameObject.SetActive(true);
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}
}
