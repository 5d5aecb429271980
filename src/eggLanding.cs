/*
 * Space starts a flight along a spline: the mover is reset, the egg is shown, and its Speed is
 * tweened from 0 to 1 over curveTime. Each frame, the mover's DistanceRatio drives the effects:
 * legs are Inactive at 0 and Active above 0.8, particles play above 0.95, and at 1 they stop and
 * the door opens. While firing, the spline's start point follows the current AR camera.
 */
using BansheeGz.BGSpline.Components;
using UnityEngine;

public class eggLanding : MonoBehaviour
{
    public LeanTweenType ease;
    public float curveTime;

    public Transform StartPoint;
    public BGCcTrs TRS;
    public GameObject PlanetEgg;
    public bool firing;

    public Animator legAnim1, legAnim2, legAnim3; 
    public Animator DoorAnim;
    public ParticleSystem particle;
    private void Start()
    {
        PlanetEgg.SetActive(false);


    }
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Ignores Space while a tween is running, so a flight can't restart midway.
            if (firing == false)
            {
                OnFire();
            }
        }


        if (TRS.DistanceRatio == 0)
        {
            legAnim1.SetTrigger("Inactive");
            legAnim2.SetTrigger("Inactive");
            legAnim3.SetTrigger("Inactive");


        }
        if (TRS.DistanceRatio > 0.8f)
        {
            legAnim1.SetTrigger("Active");
            legAnim2.SetTrigger("Active");
            legAnim3.SetTrigger("Active");
        }

        // Checks run every frame and overlap, so at a ratio of 0.97 both the leg Active triggers
        // and particle.Play fire, repeating each frame.
        if (TRS.DistanceRatio > 0.95)
        {
            particle.Play();
        }

        if (TRS.DistanceRatio == 1)
        {
            particle.Stop();
            DoorAnim.SetTrigger("open");

        }

        if (firing)
        {
            StartPoint.transform.position = PuttPuttWorld.Instance.UnityAR2D.ReturnCurrentCamera().transform.position;
        }
    }

    private void OnFire()
    {
        firing = true;

        TRS.DistanceRatio = 0;
        TRS.Distance = 0;
        TRS.Speed = 0;


        PlanetEgg.SetActive(true);
        // Ramps the mover's speed rather than its position; OffFire clears firing when the tween
        // ends.
        LeanTween.value(TRS.gameObject, value => TRS.Speed = value, 0, 1, curveTime).setEase(ease).setOnComplete(OffFire);

    }


    private void OffFire()
    {

        firing = false;
    }
}
