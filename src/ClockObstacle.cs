/*
 * A pickup that, when the game ball enters its trigger, hides the stopwatch, plays collect effects
 * and adds time to endless mode.
 */
using UnityEngine;

public class ClockObstacle : MonoBehaviour 
{
    public GameObject Parent;
    public GameObject Stopwatch; 
	public AudioSource audioSource;
	public AudioClip tick, collect;
	public ParticleSystem Collection;


    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag == "gameBall")
        {
            Stopwatch.SetActive(false);
			Collection.Play();
            GetComponent<SphereCollider> ().enabled = false;
			audioSource.clip = collect;
			audioSource.Play();
            // Integer Range excludes its max, so 1 to 3 is added.
            EndlessModeManager.Instance.AddTime(Random.Range(1,4));
        }
    }
}
