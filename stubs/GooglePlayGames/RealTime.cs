// Stand-in for the Google Play Games plugin: real-time multiplayer rooms, in this process.
// A quick game or an invitation puts the local listener in a room with the participant that the
// host brought (RemotePlayer.Join); messages go to the other participants' listeners.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public interface RealTimeMultiplayerListener
	{
		void OnRoomSetupProgress(float percent);
		void OnRoomConnected(bool success);
		void OnLeftRoom();
		void OnParticipantLeft(Participant participant);
		void OnPeersConnected(string[] participantIds);
		void OnPeersDisconnected(string[] participantIds);
		void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data);
	}

	public class Participant
	{
		public string ParticipantId;
		public string DisplayName;
	}

	public class RealTimeMultiplayerClient
	{
		internal readonly Dictionary<string, RealTimeMultiplayerListener> room = new Dictionary<string, RealTimeMultiplayerListener>();
		internal RemotePlayer waitingRemote;
		string LocalId { get { return PlayGamesPlatform.Instance.localUser.id; } }

		public void CreateQuickGame(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener)
		{
			if (!PlayGamesPlatform.Instance.localUser.authenticated) { listener.OnRoomConnected(false); return; }
			room.Clear();
			room[LocalId] = listener;
			listener.OnRoomSetupProgress(20f);
			if (waitingRemote != null) waitingRemote.Join();
		}

		public void CreateWithInvitationScreen(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener)
		{
			CreateQuickGame(minOpponents, maxOpponents, variant, listener);
		}

		public void SendMessageToAll(bool reliable, byte[] data) { Send(LocalId, reliable, data); }
		public void LeaveRoom() { Leave(LocalId); }

		internal void Send(string sender, bool reliable, byte[] data)
		{
			if (!room.ContainsKey(sender)) return;
			foreach (var p in room.ToList()) if (p.Key != sender) p.Value.OnRealTimeMessageReceived(reliable, sender, (byte[])data.Clone());
		}

		internal void Leave(string leaver)
		{
			if (!room.TryGetValue(leaver, out RealTimeMultiplayerListener listener)) return;
			room.Remove(leaver);
			listener.OnLeftRoom();
			foreach (var p in room.ToList()) p.Value.OnPeersDisconnected(new[] { leaver });
		}
	}

	/// <summary>Host side: the other participant of the room, with its own listener.</summary>
	public class RemotePlayer
	{
		public readonly string Id;
		readonly RealTimeMultiplayerListener listener;
		RealTimeMultiplayerClient Client { get { return PlayGamesPlatform.Instance.RealTime; } }

		public RemotePlayer(string id, RealTimeMultiplayerListener listener) { Id = id; this.listener = listener; }

		/// <summary>Joins the local player's room, or waits for one.</summary>
		public void Join()
		{
			Client.waitingRemote = this;
			if (Client.room.Count == 0) return;
			Client.waitingRemote = null;
			Client.room[Id] = listener;
			foreach (var p in Client.room.ToList()) p.Value.OnRoomConnected(true);
		}

		public void SendMessageToAll(bool reliable, byte[] data) { Client.Send(Id, reliable, data); }
		public void LeaveRoom() { Client.Leave(Id); }
	}
}
