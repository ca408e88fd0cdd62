// Stand-in for the prime31 GameCenter plugin's GameCenterMultiplayerManager: the events the game
// listens to during matchmaking and a match. Nothing raises them by itself: the host plays the
// matchmaker and the peer with the raise... methods, and delivers a peer's message with
// receiveMessage, as the plugin does (SendMessage to the named object).
using System;
using UnityEngine;

namespace prime31
{
	public static class GameCenterMultiplayerManager
	{
		public static event Action<int> matchmakerFoundMatch;
		public static event Action matchmakerCancelled;
		public static event Action<string> findMatchFailed;
		public static event Action<string> playerConnected;
		public static event Action<string> playerDisconnected;
		public static event Action<string> playerConnectionFailed;

		// Host's handles.
		public static void raiseMatchmakerFoundMatch(int expectedPlayerCount)
		{
			if (matchmakerFoundMatch != null) matchmakerFoundMatch(expectedPlayerCount);
		}

		public static void raiseMatchmakerCancelled()
		{
			if (matchmakerCancelled != null) matchmakerCancelled();
		}

		public static void raiseFindMatchFailed(string error)
		{
			if (findMatchFailed != null) findMatchFailed(error);
		}

		public static void raisePlayerConnected(string playerId)
		{
			if (playerConnected != null) playerConnected(playerId);
		}

		public static void raisePlayerDisconnected(string playerId)
		{
			if (playerDisconnected != null) playerDisconnected(playerId);
		}

		public static void raisePlayerConnectionFailed(string error)
		{
			if (playerConnectionFailed != null) playerConnectionFailed(error);
		}

		// A message from the peer: methodName is sent to the active object named gameObjectName.
		// A message sent with no param arrives as "", as a native string would.
		public static void receiveMessage(string gameObjectName, string methodName, string param)
		{
			GameObject go = GameObject.Find(gameObjectName);
			if (go == null)
			{
				Debug.LogError("GameCenterMultiplayerManager: no object named " + gameObjectName);
				return;
			}
			go.SendMessage(methodName, param ?? "");
		}
	}
}
