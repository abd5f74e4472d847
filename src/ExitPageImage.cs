using UnityEngine;

/// <summary>
/// The back key. In the menu it steps back through the pages, in the editor it opens the editor's
/// exit popup, and in a running level it shows the exit page that IngameExit_BM answers.
/// </summary>
public class ExitPageImage : MonoBehaviour
{
	public static bool isLevelFailed;
	public static bool isLevelCompleted;
	public static bool sharepopOpened;
	public static ExitPageImage obj;

	public delegate void BackPressed();
	public static event BackPressed BackPressedEvent;

	public GameObject editorExitPop;
	public GameObject exitPop;
	public AllMenuController_BikeMaster menuScriptRef;

	void Awake()
	{
		obj = this;
	}

	void Update()
	{
		if (!Input.GetKeyDown(KeyCode.Escape))
		{
			return;
		}
		if (BackPressedEvent != null)
		{
			BackPressedEvent();
		}
		if (menuScriptRef)
		{
			menuScriptRef.CheckBack();
		}
		else if (LevelEditorController.instance)
		{
			LevelEditorController.instance.CheckBack();
		}
		else if (!isLevelFailed && !isLevelCompleted && !exitPop.activeSelf)
		{
			exitPop.SetActive(true);
			gameConfigs.ismoreGamesShowing = !gameConfigs.ismoreGamesShowing;
		}
	}

	public void Hide()
	{
		exitPop.SetActive(false);
	}
}
