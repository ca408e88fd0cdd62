// Stand-in for the prime31 GameCenter plugin's GameCenterBinding (sign-in and leaderboards).
// The plugin's own sign-in is refused, so there is no alias and no score comes back; Unity's
// Social stand-in keeps the reports.
public static class GameCenterBinding
{
	// No player is signed in: no alias.
	public static string playerAlias()
	{
		return null;
	}

	// Nothing answers from the plugin, so no scores come back.
	public static void retrieveScoresForPlayerId(string playerId, string leaderboardId)
	{
	}
}
