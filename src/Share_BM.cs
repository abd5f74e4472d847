using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The share popup; sharing opens the share page and is remembered.
/// </summary>
public class Share_BM : MonoBehaviour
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

	public void ShareNow()
	{
		PlayerPrefManager.setIntVal(PlayerPrefManager.shared, 1);
		Application.OpenURL("http://games.example/apps/moregames/share.php");
		Close();
	}
}
