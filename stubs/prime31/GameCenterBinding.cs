// Stand-in for the prime31 GameCenter plugin's GameCenterBinding (sign-in and leaderboards).
// Sign-in is refused, so there is no player and no score to fetch.
public static class GameCenterBinding
{
	// No player is signed in: no alias.
	public static string playerAlias()
	{
		return null;
	}

	// Nobody is signed in, so no scores come back.
	public static void retrieveScoresForPlayerId(string playerId, string leaderboardId)
	{
	}
}
