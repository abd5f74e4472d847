using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The rate-us popup; rating opens the store page and is remembered.
/// </summary>
public class RateUs_BM : MonoBehaviour
{
	public Text msgText;

	public void Open()
	{
		gameObject.SetActive(true);
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}

	public void AssignText(string msg)
	{
		msgText.text = msg;
	}

	public void RateNow()
	{
		PlayerPrefManager.setIntVal(PlayerPrefManager.rated, 1);
		Application.OpenURL("http://games.example/apps/rate.php");
		Close();
	}
}
