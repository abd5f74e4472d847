using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tells the player the code under which their level was published.
/// </summary>
public class publishPop_BM : MonoBehaviour
{
	public Text codeText;

	public void Open()
	{
		gameObject.SetActive(true);
	}
	public void Close()
	{
		gameObject.SetActive(false);
	}
	public void ShowPublishedCode(string code)
	{
		codeText.text = code;
	}
}
