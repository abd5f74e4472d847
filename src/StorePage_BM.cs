using UnityEngine;

/// <summary>
/// The coin store popup.
/// </summary>
public class StorePage_BM : MonoBehaviour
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
