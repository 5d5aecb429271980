/*
 * A collectible star tied to one hole number. When the putt button fires, or when the star is
 * enabled during play, a star for the current hole saves its position, starts spinning after a
 * random delay and plays its idle particle. Stars for other holes deactivate instead. A trigger
 * from layer 9 collects the star once: it plays a sound and the Nova particle, hides the mesh,
 * raises HoleEnter with the star's ID, and runs StopTweens one second later. StopTweens also runs
 * on hole end and on the back button.
 */
using UnityEngine;

public class StarCollection : MonoBehaviour
{

    public delegate void EnterStar(int id);
    public static event EnterStar HoleEnter;

    public ParticleSystem Particle;
    public ParticleSystem Nova;
    public float speedM;
    public float yMove;
    public float rotateTime;
    /// <summary>
    /// Static, so the count is shared by every star. It is reset whenever any star is enabled and
    /// again after reaching 3.
    /// </summary>
    public static int count;

    public bool enter;

    private bool isRotating;
    private Vector3 pos;

    public int hole;
    public int ID;

    private void OnEnable()
    {
        count = 0;
        enter = false;

        // Awake has already run by now, so the event subscriptions exist. PuttPuttWorld.Instance
        // must be set at this point.
        if (PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.Playing)
        {
            SetUpRotate();
        }

        GetComponent<MeshRenderer>().enabled = true;
        Particle.Stop();
        Nova.Stop();
    }

    private void LateUpdate()
    {
        if (isRotating)
        {
            // Each frame after updates, this restores the position saved in SetUpRotate, so only
            // orientation changes while spinning.
            this.gameObject.transform.position = pos;
        }
    }

    public void Awake()
    {
        WorldRotater.PuttButtonPressed += SetUpRotate;

        HoleTrigger.EndHole += StopTweens;

        WorldRotater.BackButtonGamePressed += StopTweens;

        Particle.Stop();
        Nova.Stop();
    }

	private void OnTriggerEnter(Collider coll)
	{
        if (coll.gameObject.layer == 9)
        {
            // The enter flag limits collection to one per enable, even if several colliders touch
            // the star. OnEnable clears it.
            if (enter == false)
            {
                enter = true;

                count++;

                // On the third collection since the last reset, the shared count returns to 0. The
                // mesh is hidden below either way.
                if(count == 3)
                {
                    count = 0;
                    GetComponent<MeshRenderer>().enabled = false;
                }

                PuttControls.Instance.CollectionSound();

                Particle.Stop();
                Nova.Play();

                GetComponent<MeshRenderer>().enabled = false;
                // The star deactivates one second after Nova starts playing.
                Invoke("StopTweens", 1.0f);

                if (HoleEnter != null)
                    HoleEnter(ID);
            }
        } 
	}

    void SetUpRotate()
    {
        if(UniverseData.Instance.ActualHoleNumber == hole)
        {
            pos = this.gameObject.transform.position;
            isRotating = true;
            // Each star starts spinning after its own random delay between 0 and 1 second.
            Invoke("RotateStar", UnityEngine.Random.Range(0.0f,1.0f));

            Nova.Stop();
            Particle.Play();
        }
        else
        {
            Particle.Stop();
            Nova.Stop();

            this.gameObject.SetActive(false);
        }
    }

    public void StopTweens()
    {
        isRotating = false;
        LeanTween.cancel(this.gameObject);
        this.gameObject.SetActive(false);
        Particle.Stop();
        Nova.Stop();
    }

    public void SubtractStroke()
    {
    }

    private void OnDestroy()
    {
        WorldRotater.PuttButtonPressed -= SetUpRotate;

        HoleTrigger.EndHole -= StopTweens;

        WorldRotater.BackButtonGamePressed -= StopTweens;
    }

    void RotateStar()
    {
        // The hole is checked again because it may have changed during the random delay.
        if (UniverseData.Instance.ActualHoleNumber == hole)
        {
            LeanTween.rotateAround(this.gameObject, this.gameObject.transform.up, 360f, rotateTime).setLoopCount(0);
        }
    }
}
