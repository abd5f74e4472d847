using UnityEngine;

/// <summary>
/// Keeps the room client of online races and turns the opponent's messages into game events. It
/// also drives the opponent's bike (tag "Opponent") towards the finish: at full throttle when the
/// opponent is the AI, else at the throttle the opponent last sent.
/// </summary>
public class DemoGUI : MonoBehaviour
{
	public static DemoGUI Instance;
	public Sprite[] Profiles;
	public Sprite OpponentProfileImg;
	public string OpponentName;
	public bool IsDisconnectShown;
	public MultiplayerGame GameInstance;
	public float OpponentSpeed = 10f;
	float opponentThrottle;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
		GameInstance = new MultiplayerGame();
		GameInstance.EventReceived = OnEvent;
		GameInstance.PlayerJoined = GameInstance.SendProfile;
		GameInstance.PlayerLeft = OpponentLeft;
	}

	void Update()
	{
		GameInstance.Service();
	}

	void FixedUpdate()
	{
		if (!Menu_BikeMaster.IsMultiPlayer || !MoveCamera.Gamestarted)
			return;
		GameObject opponent = GameObject.FindWithTag("Opponent");
		if (opponent == null)
			return;
		// It stops once the race is decided.
		float throttle = GameController.isLevelCompleted ? 0 : Menu_BikeMaster.Is_Ai ? 1 : opponentThrottle;
		Vector2 way = BikeUpgrade.Instance.FinalPosition - opponent.transform.position;
		way.Normalize();
		opponent.GetComponent<Rigidbody2D>().velocity = way * OpponentSpeed * throttle;
	}

	void OnEvent(byte code, object[] data)
	{
		Debug.Log("multiplayer message " + code);
		switch (code)
		{
		case MultiplayerGame.PlayerStatus:
			// The opponent's win is this player's loss, and the other way round.
			if ((bool)data[0])
				GameConfigs2015.NotifyMultiPlayerFail();
			else
				GameConfigs2015.NotifyMultiPlayerWon();
			break;
		case MultiplayerGame.RematchRequest:
			GameConfigs2015.NotifyGotRematch();
			break;
		case MultiplayerGame.RematchAccepted:
			SelectMultiPlayerWorld.StartRace();
			break;
		case MultiplayerGame.RematchDeclined:
			gameConfigs.mee.jarToast("Player declined the rematch...!");
			break;
		case MultiplayerGame.BikeControl:
			opponentThrottle = (float)data[1];
			break;
		case MultiplayerGame.RegeneratePosition:
			GameObject opponent = GameObject.FindWithTag("Opponent");
			if (opponent)
			{
				opponent.transform.position = new Vector3((float)data[0], (float)data[1] + 2, opponent.transform.position.z);
				opponent.transform.rotation = Quaternion.identity;
			}
			break;
		case MultiplayerGame.Profile:
			OpponentName = (string)data[0];
			PlayerPrefs.SetInt("OpponentIndex", (int)data[1]);
			break;
		}
	}

	void OpponentLeft()
	{
		if (!IsDisconnectShown)
		{
			IsDisconnectShown = true;
			gameConfigs.mee.jarToast("Player left...!");
		}
		GameConfigs2015.NotifyGoHome();
	}

	public void ResetValues()
	{
		OpponentName = string.Empty;
		OpponentProfileImg = null;
		IsDisconnectShown = false;
		opponentThrottle = 0;
	}
}
