/*
 * Holds six cannon objects and fires any one of them by setting the "Cannon_Fire" trigger on that
 * cannon's Animator, with one private method per cannon.
 */
using UnityEngine;

public class Cannon_fire : MonoBehaviour
{

    /// <summary>
    /// Each cannon must carry an Animator, because the matching Fire method calls
    /// GetComponent&lt;Animator&gt;() on it with no null check.
    /// </summary>
    public GameObject cannon1;
    public GameObject cannon2;
    public GameObject cannon3;
    public GameObject cannon4;
    public GameObject cannon5;
    public GameObject cannon6;

    void Start()
    {

      
    }

    private void Fire1()
    {
        // The trigger stays set until one of the Animator's transitions consumes it, and that
        // transition plays the shot.
        cannon1.GetComponent<Animator>().SetTrigger("Cannon_Fire");
    }

    private void Fire2()
    {
        cannon2.GetComponent<Animator>().SetTrigger("Cannon_Fire");
    }

    private void Fire3()
    {
        cannon3.GetComponent<Animator>().SetTrigger("Cannon_Fire");
    }

    private void Fire4()
    {
        cannon4.GetComponent<Animator>().SetTrigger("Cannon_Fire");
    }

    private void Fire5()
    {
        cannon5.GetComponent<Animator>().SetTrigger("Cannon_Fire");
    }

    private void Fire6()
    {
        cannon6.GetComponent<Animator>().SetTrigger("Cannon_Fire");
    }

}
