using UnityEngine;

/// <summary>
/// Waits in a room of the selected world for an online opponent, then starts the race.
/// </summary>
public class ConnectingPlayers : MonoBehaviour
{
	public void Open()
	{
		gameObject.SetActive(true);
		DemoGUI.Instance.ResetValues();
		DemoGUI.Instance.GameInstance.JoinRace(SelectWorld_BM.selectedWorld);
	}

	void Update()
	{
		if (DemoGUI.Instance.GameInstance.CheckConnection())
		{
			gameObject.SetActive(false);
			SelectMultiPlayerWorld.StartRace();
		}
	}

	public void Close()
	{
		DemoGUI.Instance.GameInstance.OpLeaveRoom(true);
		gameObject.SetActive(false);
	}
}
