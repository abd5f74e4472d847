using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A downloaded level's icon; its tap plays that level by its code.
/// </summary>
public class prevDonloaded : MonoBehaviour
{
	public string levelName;
	public string username;
	public Image myLvlGui;
	public Text downloadlvlcodetext;

	void Start()
	{
		downloadlvlcodetext.text = levelName;
	}
	public void PlayLevel()
	{
		LevelParser.mee.getLevelDataAt(levelName, false);
	}
}
