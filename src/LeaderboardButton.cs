/*
 * Asks the play-games controller to show a leaderboard when the button is clicked.
 */
using UnityEngine;
using Polandball.Code.Controller;

public class LeaderboardButton : MonoBehaviour {
    public void OnClick()
    {
        ManagerController.Instance.GetPlayGamesController().ShowLeaderboard("YOUR_LEADERBOARD_ID");
    }
}
