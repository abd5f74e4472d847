using UnityEngine;

/// <summary>
/// The discount offer popup.
/// </summary>
public class DiscountPop_BM : MonoBehaviour
{
	public void Close()
	{
		gameObject.SetActive(false);
	}
}
