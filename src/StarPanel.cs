/*
 * Shows the current hole's four star flags as four star images, bouncing earned stars in and
 * shrinking the rest to nothing. It refreshes once when enabled, and again whenever WorldRotater
 * raises LockLevel or PlayLevel while it stays enabled.
 */
using UnityEngine;
using CustomExtensions;

public class StarPanel : MonoBehaviour {
    public GameObject star1;
    public GameObject star2;
    public GameObject star3;
    public GameObject star4;

    void OnEnable()
    {
        UpdateStars();
        WorldRotater.LockLevel += UpdateStars;
        WorldRotater.PlayLevel += UpdateStars;
    }

    private void OnDisable()
    {
        WorldRotater.LockLevel -= UpdateStars;
        WorldRotater.PlayLevel -= UpdateStars;
    }

    void CheckStar(bool starBool, GameObject starImage)
    {
        if(starBool)
        {
            // Cancelling first stops an unfinished bounce or shrink from still driving the scale
            // after the new tween starts.
            if(LeanTween.isTweening(starImage))
            {
                LeanTween.cancel(starImage);
            }
            starImage.BounceIn();
        }
        else
        {
            if(LeanTween.isTweening(starImage))
            {
                LeanTween.cancel(starImage);
            }
            LeanTween.scale(starImage, new Vector3(0, 0, 0), 0.3f);
        }
    }

    void UpdateStars()
    {
        // Each star is read from the entry at CurrentHole in the current player's data, so that
        // index must be in range.
        CheckStar(PuttPuttWorld.Instance.CurrentPlayersData.PlayersData[PuttPuttWorld.Instance.CurrentHole].Star1, star1);
        CheckStar(PuttPuttWorld.Instance.CurrentPlayersData.PlayersData[PuttPuttWorld.Instance.CurrentHole].Star2, star2);
        CheckStar(PuttPuttWorld.Instance.CurrentPlayersData.PlayersData[PuttPuttWorld.Instance.CurrentHole].Star3, star3);
        CheckStar(PuttPuttWorld.Instance.CurrentPlayersData.PlayersData[PuttPuttWorld.Instance.CurrentHole].Star4, star4);
    }
    
}
