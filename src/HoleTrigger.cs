using UnityEngine;

/// <summary>
/// The cup of a hole. The ball (layer 9) entering it ends the hole: in-hole sound, celebration, the stroke
/// saved with the stars collected in this attempt, then EndHole. In endless mode it scores instead.
/// </summary>
public class HoleTrigger : MonoBehaviour
{
    public delegate void HoleDelegate();
    public static event HoleDelegate EndHole;
    public static event HoleDelegate HoleEnter;

    // Star IDs 0 to 2 are Star2 to Star4; Star1 is the star for finishing the hole.
    bool[] starsCollected = new bool[3];

    void OnEnable()
    {
        StarCollection.HoleEnter += StarCollected;
        UIMain.R_Retry += ResetStars;
        WorldRotater.PuttButtonPressed += ResetStars;
    }

    void OnDisable()
    {
        StarCollection.HoleEnter -= StarCollected;
        UIMain.R_Retry -= ResetStars;
        WorldRotater.PuttButtonPressed -= ResetStars;
    }

    void StarCollected(int id)
    {
        starsCollected[id] = true;
    }

    void ResetStars()
    {
        starsCollected = new bool[3];
    }

    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.layer != 9 || PuttPuttWorld.Instance.CurrentState != PuttPuttWorld.GameState.Playing)
        {
            return;
        }

        PuttControls.Instance.PlayBallInHoleSound();
        if (HoleEnter != null)
        {
            HoleEnter();
        }

        if (PuttPuttWorld.Instance.inEndlessMode)
        {
            EndlessModeManager.Instance.HoleIn();
            return;
        }

        PuttPuttWorld.Instance.holeCelebration.Celebrate(transform.position);
        PuttPuttWorld.Instance.TurnControllsOff();
        PuttPuttWorld.Instance.EndHole();
        PuttPuttWorld.Instance.SaveStroke(true, true, starsCollected[0], starsCollected[1], starsCollected[2]);
        ResetStars();

        if (EndHole != null)
        {
            EndHole();
        }
    }
}
