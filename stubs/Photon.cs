// Stands in for the multiplayer service (Photon): a plain room inside this process. A connected
// client joins the first room of a kind that has space, or creates it with its properties; what
// a client raises waits in the other clients of that room until each calls Service(); joins and
// leaves reach them the same way. A client alone in its room sees no opponent. Host.Reset empties
// every room.
using System;
using System.Collections.Generic;

namespace Photon
{
	public class RoomClient
	{
		class Room
		{
			public string Kind;
			public int MaxPlayers;
			public object[] Properties;
			public List<RoomClient> Players = new List<RoomClient>();
		}

		static readonly List<Room> rooms = new List<Room>();
		readonly Queue<Action> pending = new Queue<Action>();
		Room room;

		static RoomClient()
		{
			UnityEngine.Host.Resetting += rooms.Clear;
		}

		public Action<byte, object[]> EventReceived;
		public Action PlayerJoined, PlayerLeft;

		public bool IsConnected { get; private set; }
		public object[] RoomProperties { get { return room == null ? null : room.Properties; } }
		public int OpponentCount { get { return room == null ? 0 : room.Players.Count - 1; } }

		public void Connect()
		{
			IsConnected = true;
		}

		public void Disconnect()
		{
			LeaveRoom(true);
			IsConnected = false;
		}

		public bool JoinOrCreateRoom(string kind, int maxPlayers, object[] properties)
		{
			if (!IsConnected)
				return false;
			LeaveRoom(true);
			room = rooms.Find(r => r.Kind == kind && r.Players.Count < r.MaxPlayers);
			if (room == null)
			{
				room = new Room { Kind = kind, MaxPlayers = maxPlayers, Properties = properties };
				rooms.Add(room);
			}
			foreach (RoomClient other in room.Players)
				other.pending.Enqueue(() => { if (other.PlayerJoined != null) other.PlayerJoined(); });
			room.Players.Add(this);
			return true;
		}

		public void LeaveRoom(bool tellOthers)
		{
			if (room == null)
				return;
			room.Players.Remove(this);
			if (room.Players.Count == 0)
				rooms.Remove(room);
			else if (tellOthers)
				foreach (RoomClient other in room.Players)
					other.pending.Enqueue(() => { if (other.PlayerLeft != null) other.PlayerLeft(); });
			room = null;
		}

		public void RaiseEvent(byte code, object[] content)
		{
			if (room == null)
				return;
			foreach (RoomClient other in room.Players)
				if (other != this)
					other.pending.Enqueue(() => { if (other.EventReceived != null) other.EventReceived(code, content); });
		}

		public void Service()
		{
			while (pending.Count > 0)
				pending.Dequeue()();
		}
	}
}
