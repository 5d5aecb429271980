using UnityEngine;

/// <summary>
/// The endless mode's high scores on the platform's leaderboard. Without a signed-in player the game's own
/// leaderboard canvas shows the score instead.
/// </summary>
public class LeaderboardManager : MonoBehaviour
{
    private static LeaderboardManager s_instance;
    public static LeaderboardManager Instance
    {
        get { return s_instance; }
    }

    public string leaderboardID = "endless_high_score";

    void Awake()
    {
        s_instance = this;
    }

    public void SubmitScoreToGPGS(int score)
    {
        Social.ReportScore(score, leaderboardID, success => { });
    }

    public void ShowGPGSLeaderboard()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowLeaderboardUI();
        }
        else
        {
            LeaderboardCanvas.Instance.Show();
        }
    }
}
