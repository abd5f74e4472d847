using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A created level's icon; its tap opens that level in the editor, to be saved over.
/// </summary>
public class prevCreated : MonoBehaviour
{
	public static bool lvledit;
	public static string overwriteLevelName;
	public string levelName;
	public Text levelCodeText;

	void Start()
	{
		levelCodeText.text = levelName;
	}
	public void OpenLevel()
	{
		lvledit = true;
		overwriteLevelName = levelName;
		// A local level is asked for without its '#', which getLevelDataAt puts back.
		LevelParser.mee.getLevelDataAt(levelName.Replace("#", string.Empty), true);
	}
}
