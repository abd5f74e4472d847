using UnityEngine;

/// <summary>
/// Game-wide events: the multiplayer race results and result-screen requests that DemoGUI receives,
/// and the language table update (languageSetup listens). Each Notify raises its event when anything listens.
/// </summary>
public class GameConfigs2015 : MonoBehaviour
{
	public delegate void GameEvent();
	public static event GameEvent MultiPlayerWonEvent;
	public static event GameEvent MultiPlayerFailEvent;
	public static event GameEvent GoHomeEvent;
	public static event GameEvent GotRematchEvent;
	public static event GameEvent UpdateLangXMLEvent;

	public static int langNum;

	public static void NotifyMultiPlayerWon()
	{
		if (MultiPlayerWonEvent != null)
			MultiPlayerWonEvent();
	}

	public static void NotifyMultiPlayerFail()
	{
		if (MultiPlayerFailEvent != null)
			MultiPlayerFailEvent();
	}

	public static void NotifyGoHome()
	{
		if (GoHomeEvent != null)
			GoHomeEvent();
	}

	public static void NotifyGotRematch()
	{
		if (GotRematchEvent != null)
			GotRematchEvent();
	}
}
