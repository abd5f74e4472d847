using UnityEngine;

/// <summary>
/// The player profile popup.
/// </summary>
public class Profile_BM : MonoBehaviour
{
	public void Close()
	{
		gameObject.SetActive(false);
	}
}
