using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's own leaderboard panel: the player's high score. Closing it leads to the asteroid end modal.
/// </summary>
public class LeaderboardCanvas : MonoBehaviour
{
    private static LeaderboardCanvas s_instance;
    public static LeaderboardCanvas Instance
    {
        get { return s_instance; }
    }

    public GameObject leaderboardObj;
    public Text highScoreText;

    void Awake()
    {
        s_instance = this;
    }

    public void Show()
    {
        highScoreText.text = PuttPuttWorld.Instance.GetCurrenHighScore().ToString();
        leaderboardObj.SetActive(true);
    }

    public void Close()
    {
        leaderboardObj.SetActive(false);
        if (!UIMain.Instance.asteroidEndModal.gameObject.activeSelf)
        {
            UIMain.Instance.asteroidEndModal.Show();
        }
    }
}
