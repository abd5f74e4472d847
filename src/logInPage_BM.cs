using UnityEngine;

/// <summary>
/// The sign-in popup.
/// </summary>
public class logInPage_BM : MonoBehaviour
{
	public void Close()
	{
		gameObject.SetActive(false);
	}
}
