/*
 * Keeps this object at the golf ball's position every frame and, one second after each enable,
 * turns it to face along the ball's velocity.
 */
using UnityEngine;

public class FacingForward : MonoBehaviour
{
    Vector3 pos;
    Rigidbody golfBallrigi;
    bool facing;

    private void Start()
    {
        golfBallrigi =  PuttControls.Instance.golfBallRigi;
    }

    private void Update()
    {
        transform.position = golfBallrigi.transform.position;
    }


    private void LateUpdate()
    {
        // Until the delayed ChangedFacing call sets facing, rotation stays untouched.
        if (facing)
            transform.LookAt(transform.position + golfBallrigi.velocity);
    }

    private void OnEnable()
    {

        if (this.gameObject.tag == "celebrateBall")
        {
            this.enabled = false;
            
        }

        facing = false;
        // Starts the one-second wait before facing turns on; OnDisable cancels a pending call, so
        // re-enabling restarts it.
        Invoke("ChangedFacing", 1);
    }

    private void OnDisable()
    {
        facing = false;
        CancelInvoke("ChangedFacing");
    }

    private void ChangedFacing()
    {
        facing = true;
    }
}
