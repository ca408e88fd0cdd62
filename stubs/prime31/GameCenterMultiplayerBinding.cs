// Stand-in for the prime31 GameCenter plugin's GameCenterMultiplayerBinding (matchmaking and
// messages between the two players). The matchmaker finds nobody and messages go nowhere; every
// call is recorded and every message kept, for the host to read. The host plays the peer through
// prime31.GameCenterMultiplayerManager (its events, and receiveMessage).
using System.Collections.Generic;

public static class GameCenterMultiplayerBinding
{
	public class Message
	{
		public string gameObjectName;
		public string methodName;
		public string param;
		public bool reliably;
	}

	// Host's handles: each call made, e.g. "showMatchmakerWithMinMaxPlayers(2,2)", "disconnectFromMatch()".
	public static List<string> calls = new List<string>();
	// Each message sent to the peers, in order.
	public static List<Message> messages = new List<Message>();

	// Shows no matchmaker: nobody is found unless the host raises the manager's events.
	public static void showMatchmakerWithMinMaxPlayers(int minPlayers, int maxPlayers)
	{
		calls.Add("showMatchmakerWithMinMaxPlayers(" + minPlayers + "," + maxPlayers + ")");
	}

	// The peer would call methodName on its object named gameObjectName with param.
	public static void sendMessageToAllPeers(string gameObjectName, string methodName, string param, bool reliably)
	{
		messages.Add(new Message { gameObjectName = gameObjectName, methodName = methodName, param = param, reliably = reliably });
	}

	public static void disconnectFromMatch()
	{
		calls.Add("disconnectFromMatch()");
	}

	public static void cancelProgrammaticMatchRequest()
	{
		calls.Add("cancelProgrammaticMatchRequest()");
	}
}
