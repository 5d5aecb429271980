using UnityEngine;

/// <summary>
/// A volume around the course. The ball (layer 9) entering it is out of bounds and goes back where it was hit from.
/// </summary>
public class OutOfBoundsTrigger : MonoBehaviour
{
    public delegate void OutOfBoundsDelegate();
    public static event OutOfBoundsDelegate OnOutOfBoundsHit;

    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.layer != 9)
        {
            return;
        }

        if (OnOutOfBoundsHit != null)
        {
            OnOutOfBoundsHit();
        }
        PuttControls.Instance.ResetBall();
    }
}
