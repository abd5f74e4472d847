using UnityEngine;

/// <summary>
/// The room client of an online race (DemoGUI.GameInstance). Each call sends one message to the
/// opponent in the same room; DemoGUI handles the messages that arrive.
/// </summary>
public class MultiplayerGame : Photon.RoomClient
{
	public const byte PlayerStatus = 1, RematchRequest = 2, RematchAccepted = 3, RematchDeclined = 4;
	public const byte BikeControl = 5, RegeneratePosition = 6, Profile = 7;

	/// <summary>
	/// Joins a two-player room of the world, or opens one with a level of that world picked at
	/// random; both players race the room's level.
	/// </summary>
	public void JoinRace(int world)
	{
		Connect();
		JoinOrCreateRoom("world" + world, 2, new object[] { SelectMultiPlayerWorld.RandomLevel(world) });
		LevelsManager.levelToLoad = (int)RoomProperties[0];
		SendProfile();
	}

	public void SendProfile()
	{
		RaiseEvent(Profile, new object[] { AdsManager.myName, PlayerPrefs.GetInt("PlayerIndex") });
	}

	public void SendPlayerStatus(bool won)
	{
		RaiseEvent(PlayerStatus, new object[] { won });
	}

	public void OpLeaveRoom(bool tellOpponent)
	{
		LeaveRoom(tellOpponent);
	}

	public bool CheckConnection()
	{
		return IsConnected && OpponentCount > 0;
	}

	public void SendRematchRequest()
	{
		RaiseEvent(RematchRequest, null);
	}

	public void DeclinedRematchRequest()
	{
		RaiseEvent(RematchDeclined, null);
	}

	public void AcceptedRematchRequest()
	{
		RaiseEvent(RematchAccepted, null);
		SelectMultiPlayerWorld.StartRace();
	}

	public void SendRegeneratePosition()
	{
		RaiseEvent(RegeneratePosition, new object[] { RBike.obj.SafePointPos_MultiPlayer.x, RBike.obj.SafePointPos_MultiPlayer.y });
	}

	public void SendBikeControl(float h, float v)
	{
		RaiseEvent(BikeControl, new object[] { h, v });
	}
}
