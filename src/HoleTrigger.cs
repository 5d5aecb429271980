using UnityEngine;

/// <summary>
/// The cup of a hole. The ball (layer 9) entering it ends the hole: the ball's in-hole sound, celebration, the
/// stroke saved with the stars of this attempt, then EndHole. In endless mode it scores instead.
/// </summary>
public class HoleTrigger : MonoBehaviour
{
    public delegate void HoleDelegate();
    public static event HoleDelegate EndHole;
    public static event HoleDelegate HoleEnter;

    // Star IDs 0 to 2 are Star2 to Star4; Star1 is the heart star, kept while more than one heart is left.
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

        SoundManager.instance.PlayBallInHole();
        if (PuttPuttWorld.Instance.inEndlessMode)
        {
            EndlessModeManager.Instance.HoleIn();
            return;
        }

        if (HoleEnter != null)
        {
            HoleEnter();
        }

        PuttPuttWorld.Instance.holeCelebration.Celebrate(transform.position);
        PuttPuttWorld.Instance.EndHole();
        if (EndHole != null)
        {
            EndHole();
        }

        // After the win modal and the win notice, so a planet unlock notice is the one left showing; before the
        // controls go off, as switching them off clears the stroke count.
        PuttPuttWorld.Instance.SaveStroke(true, PuttControls.Instance.Lives > 1, starsCollected[0], starsCollected[1], starsCollected[2]);
        ResetStars();
        PuttPuttWorld.Instance.TurnControllsOff();
    }
}
