using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The endless round on the asteroid: a clock that clocks on the course add to, a score for each ball sunk
/// times a multiplier that grows with each sink in a row and falls back to 1 when a putt stops short,
/// warning sounds as time runs out, and at the end the high score saved and the asteroid end modal.
/// </summary>
public class EndlessModeManager : MonoBehaviour
{
    private static EndlessModeManager s_instance;
    public static EndlessModeManager Instance
    {
        get { return s_instance; }
    }

    public float roundTime = 60f;
    public float warningTime = 10f;
    public Text clockText;
    public Text scoreText;
    public ClockObstacle[] clocks;

    public float timeLeft;
    public int score;
    public int multiplier = 1;
    public bool running;
    bool warned;
    bool putting;

    void Awake()
    {
        s_instance = this;
    }

    void OnEnable()
    {
        PuttControls.OnBallHit += BallHit;
        PuttControls.OnBallStop += BallStopped;
        WorldRotater.BackButtonGamePressed += StopRound;
    }

    void OnDisable()
    {
        PuttControls.OnBallHit -= BallHit;
        PuttControls.OnBallStop -= BallStopped;
        WorldRotater.BackButtonGamePressed -= StopRound;
    }

    /// <summary>
    /// A new round: full clock, no score, the clocks back on the course and the ball at the asteroid's start.
    /// </summary>
    public void RestartEndless()
    {
        timeLeft = roundTime;
        score = 0;
        multiplier = 1;
        warned = false;
        putting = false;
        running = true;
        for (int i = 0; i < clocks.Length; i++)
        {
            clocks[i].Stopwatch.SetActive(true);
            clocks[i].GetComponent<SphereCollider>().enabled = true;
        }
        UIMain.Instance.TweenInEndlessScreen();
        PuttPuttWorld.Instance.Playing();
        PuttPuttWorld.Instance.TurnControllsOn();
        ShowMultiplier();
    }

    public void AddTime(int seconds)
    {
        timeLeft += seconds;
        if (timeLeft > warningTime && warned)
        {
            warned = false;
            SoundManager.instance.StopLooping();
        }
        ShowNumbers();
    }

    public void HoleIn()
    {
        if (!running)
        {
            return;
        }
        putting = false;
        score += multiplier;
        multiplier++;
        // The sunk ball starts again from the asteroid's ball position, at rest.
        PuttControls.Instance.golfBallRigi.velocity = Vector3.zero;
        PuttPuttWorld.Instance.TurnControllsOn();
        ShowMultiplier();
    }

    void BallHit()
    {
        if (running)
        {
            putting = true;
        }
    }

    void BallStopped()
    {
        if (running && putting)
        {
            putting = false;
            multiplier = 1;
            ShowMultiplier();
        }
    }

    void Update()
    {
        if (!running)
        {
            return;
        }
        timeLeft -= Time.deltaTime;
        if (timeLeft <= warningTime && !warned)
        {
            warned = true;
            SoundManager.instance.PlayTimeRunningOut();
        }
        if (timeLeft <= 0)
        {
            timeLeft = 0;
            EndRound();
        }
        ShowNumbers();
    }

    void EndRound()
    {
        StopRound();
        SoundManager.instance.PlayWhistle();
        PuttPuttWorld.Instance.TurnControllsOff();
        PuttPuttWorld.Instance.SaveScore(score);
    }

    void StopRound()
    {
        if (running)
        {
            running = false;
            SoundManager.instance.StopLooping();
        }
    }

    void ShowNumbers()
    {
        clockText.text = Mathf.CeilToInt(timeLeft).ToString();
        scoreText.text = score.ToString();
    }

    void ShowMultiplier()
    {
        ShowNumbers();
        PuttControls.Instance.SetMulitText(multiplier.ToString());
    }
}
