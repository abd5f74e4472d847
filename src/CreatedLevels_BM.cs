using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lists the player's created levels (PlayerPrefs "createulevels"), one prevCreated icon each.
/// </summary>
public class CreatedLevels_BM : MonoBehaviour
{
	public UserLevels_BM userLevelsRef;
	public GameObject refObj, listParent;
	List<GameObject> icons = new List<GameObject>();

	void OnEnable()
	{
		// Codes are joined by '_'; under 2 characters the list holds none.
		if (PlayerPrefs.GetString("createulevels").Length < 2)
		{
			return;
		}
		foreach (string code in PlayerPrefs.GetString("createulevels").Split('_'))
		{
			GameObject icon = Instantiate(refObj);
			icon.SetActive(true);
			icon.transform.SetParent(listParent.transform);
			icon.name = "Created" + icons.Count;
			icon.GetComponent<prevCreated>().levelName = code;
			icons.Add(icon);
		}
	}
	void OnDisable()
	{
		foreach (GameObject icon in icons)
		{
			Destroy(icon);
		}
		icons.Clear();
	}
	public void Open()
	{
		userLevelsRef.Close();
		gameObject.SetActive(true);
	}
	public void Back()
	{
		gameObject.SetActive(false);
		userLevelsRef.Open();
	}
}
