/*
 * When this trigger is entered while PC.swipeControls is on, it fires PC.TriggerHit and sets hit,
 * which the ball-stop event clears.
 */
using UnityEngine;
using UnityEngine.UI;

public class swipeControls : MonoBehaviour
{
	public bool hit;
	public PuttControls PC;
	public float speed;
	Vector3 lastPosition;

	private void Start()
	{
		PuttControls.OnBallStop += HitCheck;
	}

	void HitCheck()
	{
		hit = false;
	}

	void OnTriggerEnter(Collider coll)
	{
		// on impact with taps
		if(PC.swipeControls){
			PC.TriggerHit();
			hit = true;
        }
	}

    public void OnDestroy()
    {
		PuttControls.OnBallStop -= HitCheck;
    }

}
