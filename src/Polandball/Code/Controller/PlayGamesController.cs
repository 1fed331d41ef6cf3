using UnityEngine;

/// <summary>
/// Play Games through UnityEngine.Social: the leaderboard opens only for a signed-in player.
/// </summary>
public class PlayGamesController
{
	public void ShowLeaderboard(string leaderboardId)
	{
		if (Social.localUser.authenticated)
		{
			Social.ShowLeaderboardUI();
		}
		else
		{
			Debug.Log("Leaderboard " + leaderboardId + ": not signed in");
		}
	}
}
