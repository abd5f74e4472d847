using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The editor's level board; a level's pop-up shows its code and creator.
/// </summary>
public class SliderControlVertical : MonoBehaviour
{
	public static SliderControlVertical mee;
	public static bool levelboardopened;
	public static int currentlevel_editor;
	public GameObject levelPop;
	public Text levelCodeText, playerNameText;

	void Awake()
	{
		mee = this;
	}
	public void Openpoplevel(string levelcode)
	{
		levelPop.SetActive(true);
		levelCodeText.text = levelcode;
		playerNameText.text = Menu._playername;
	}
}
