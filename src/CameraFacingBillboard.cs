/*
 * Turns this object each frame to share the current camera's orientation, optionally pinning it to
 * target plus offset. In video-player mode it does this only while the game is playing,
 * retargeting to the first planet's object.
 */
using UnityEngine;

public class CameraFacingBillboard : MonoBehaviour
{
    public bool videoPlayer;
    public Camera m_Camera;
    public bool Offset;
    public Transform target;
    public Vector3 offset;

    public void OnEnable()
    {
        // The camera is read only on enable, so a later camera change takes effect after a
        // re-enable.
        m_Camera = PuttPuttWorld.Instance.UnityAR2D.ReturnCurrentCamera();
    }

    void Update()
    {
        if(!videoPlayer)
        {
            // Looking along the camera's forward with its up keeps the object's face parallel to
            // the view.
            transform.LookAt(transform.position + m_Camera.transform.rotation * Vector3.forward,
           m_Camera.transform.rotation * Vector3.up);

            if(Offset)
            {
                transform.position = target.position + offset;
            }
        }



        if (videoPlayer && PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.Playing)
        {
            
            target = UniverseData.Instance.PlanetsInfo[0].data.gameObject.transform;

            transform.LookAt(transform.position + m_Camera.transform.rotation * Vector3.forward,
           m_Camera.transform.rotation * Vector3.up);

            if (Offset)
            {
                transform.position = target.position + offset;
            }
        }

       
    }
}
