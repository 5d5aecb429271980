/*
 * Each frame, moves this object onto the Follow transform, raised by offset, unless ARCamera is
 * set. CammerOffSett sets the orthographic zoom.
 */
using UnityEngine;

public class FollowObject : MonoBehaviour {

    public Camera Ortho;
    public Transform Follow;
    public bool ARCamera;
    public float offset;

    public void CammerOffSett(float zoom)
    {
       Ortho.orthographicSize = zoom;
    }

    // Update is called once per frame
    void Update() {
        if (!ARCamera)
        {
            // A zero offset copies the position directly, and offset 2 places the object 2 units
            // above Follow.
            if (offset != 0)
            {
                gameObject.transform.position = new Vector3(Follow.position.x, Follow.position.y + offset, Follow.position.z);
            }
            else
            {
                gameObject.transform.position = Follow.position;
            }
        }
        else
        {
        }
        
    }
}
