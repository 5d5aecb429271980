/*
 * Collects up to three child objects tagged "stars" and records their StarCollection components
 * and local positions. It gives each star this manager's hole number and an ID matching its slot.
 * On hole end it reactivates all three stars and restores their scale and position. On retry, play
 * or back, it acts only if this is the current hole. It shows the stars the player's data has not
 * marked collected and hides the ones it has. Subscriptions are made in Start and removed in
 * OnDestroy.
 */
using UnityEngine;

public class StarManager : MonoBehaviour {

    private Vector3[] StarPos;
    public GameObject[] Stars;

    public StarCollection[] SC;

    public int hole;

    int count;

    void Start ()
    {
        UIMain.R_Retry += Retry;

        WorldRotater.PlayButtonPressed += HideStar;

        WorldRotater.BackButtonGamePressed += HideStar;

        HoleTrigger.EndHole += StarsOn;


        // Fixed at three slots. Slots not filled by a tagged child stay null.
        Stars = new GameObject[3];
        SC = new StarCollection[3];
        StarPos = new Vector3[3];


        // This list includes this object's own transform and follows hierarchy order, so IDs 0–2
        // follow the order of the tagged children.
        Transform[] transforms = this.gameObject.GetComponentsInChildren<Transform>();

        for (int i = 0; i < transforms.Length; i++)
        {
            if (transforms[i].gameObject.tag == "stars")
            {
                if (count < 3)
                {
                    Stars[count] = transforms[i].gameObject;
                    SC[count] = transforms[i].GetComponent<StarCollection>();
                    SC[count].hole = hole;

                    StarPos[count] = transforms[i].localPosition;

                    // Gives the star its slot index as ID, which StarCollection reports through
                    // HoleEnter.
                    SC[count].ID = count;

                    count++;
                }
            }
        }

        count = 0;
    }

    void StarsOn()
    {
        for (int i = 0; i < Stars.Length; i++)
        {
            // Activating a star runs its OnEnable, which resets the shared collection count. While
            // playing, it also calls SetUpRotate.
            Stars[i].SetActive(true);

            // Restores the fixed size of 0.017 that the tweens in HideStar also scale toward.
            Stars[i].transform.localScale = new Vector3(0.017f, 0.017f, 0.017f);

            Stars[i].transform.localPosition = StarPos[i];
        }

    }

    void Retry()
    {
        if (PuttPuttWorld.Instance.CurrentHole == hole)
        {
            for (int i = 0; i < Stars.Length; i++)
            {
                Stars[i].SetActive(true);

                Stars[i].transform.localScale = new Vector3(0.017f, 0.017f, 0.017f);

                Stars[i].transform.localPosition = StarPos[i];
            }

            // After the full reset, HideStar hides again any stars the player's data marks
            // collected.
            HideStar();
        }

    }

    void OnDestroy()
    {
        HoleTrigger.EndHole -= StarsOn;
        WorldRotater.BackButtonGamePressed -= HideStar;
        WorldRotater.PlayButtonPressed -= HideStar;
        UIMain.R_Retry -= Retry;
    }

    public void HideStar()
    {
        if (PuttPuttWorld.Instance.CurrentHole == hole)
        {

            // Star2, Star3 and Star4 control Stars[0], Stars[1] and Stars[2]. For example, if
            // Star3 is true, Stars[1] is hidden.
            if (PuttPuttWorld.Instance.CurrentPlayersData.PlayersData[PuttPuttWorld.Instance.CurrentHole].Star2)
            {
                Stars[0].SetActive(false);
            }
            else
            {
                Stars[0].SetActive(true);
                // An uncollected star is shown and eases to size 0.017 over 0.25 seconds.
                LeanTween.scale(Stars[0], new Vector3(0.017f, 0.017f, 0.017f), 0.25f).setEase(LeanTweenType.easeOutCubic);
            }

            if (PuttPuttWorld.Instance.CurrentPlayersData.PlayersData[PuttPuttWorld.Instance.CurrentHole].Star3)
            {
                Stars[1].SetActive(false);
            }
            else
            {
                Stars[1].SetActive(true);
                LeanTween.scale(Stars[1], new Vector3(0.017f, 0.017f, 0.017f), 0.25f).setEase(LeanTweenType.easeOutCubic);
            }

            if (PuttPuttWorld.Instance.CurrentPlayersData.PlayersData[PuttPuttWorld.Instance.CurrentHole].Star4)
            {
                Stars[2].SetActive(false);
            }
            else
            {
                Stars[2].SetActive(true);
                LeanTween.scale(Stars[2], new Vector3(0.017f, 0.017f, 0.017f), 0.25f).setEase(LeanTweenType.easeOutCubic);
            }
        }
    }
}
