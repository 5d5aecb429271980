/*
 * Orbits the camera around a target transform, steered by arrow keys, the scroll wheel, pinch
 * events and two-finger drags. Update only moves the angle and distance goals. LateUpdate, only
 * while PuttControls.Instance exists and the target is active, clamps those goals, eases rotation
 * and distance toward them, and places the camera behind the target. Init seeds this state from
 * the current transform, creating a target if none is set. It runs in Start and in every OnEnable.
 * Awake stores the latest instance for the static accessor.
 */
using UnityEngine;

public class SpaceCamera : MonoBehaviour
{
	public bool MapTesting = false;

	public float distance = 34f;
	public float maxDistance = 4f;
	public float minDistance = .4f;

	public int yMinLimit = 30;
	public int yMaxLimit = 90;

	public int zoomRate = 5;

	public float panSpeed = 0.3f;
	public float zoomDampening = 5.0f;
    public float rotationDampening = 5;

	private static SpaceCamera s_instance;

    public static SpaceCamera Instance
    {
        get { return s_instance; }
    }

    private float xDeg = 10f;
	private float yDeg = 10f;
    public float zDeg = 10f;
    private float currentDistance = 34f;

	public Quaternion StarWarsRace;

	public Transform target;
	public Vector3 targetOffset;

	public float xSpeed = 10.0f;
	public float ySpeed = 10.0f;
    public float zSpeed = 10.0f;

    public float desiredDistance;


    /// <summary>
    /// Wraps by 360 only once and only past ±360, then clamps. For example, 400 becomes 40 and
    /// stays within [30,90], while -20 is not wrapped and clamps to 30.
    /// </summary>
    public static float ClampAngle (float angle, float min, float max) {
		if (angle < -360F)
			angle += 360F;
		if (angle > 360F)
			angle -= 360F;
		return Mathf.Clamp (angle, min, max);
	}

	Quaternion currentRotation;
	Quaternion desiredRotation;
	Quaternion rotation;
	Vector3 position;

	public Vector3 curPos, lastPos;

	void Start () {
		// Unsubscribed only in OnDestroy, so pinches still feed the distance goal while the
		// component is disabled.
		TouchInputManager.PinchZoom += PinchZooming;
   
		Init();
    }
    private void OnEnable () {
        Init();
    }

    private void OnDestroy()
    {
        TouchInputManager.PinchZoom -= PinchZooming;
    }

    private void Awake()
    {
        s_instance = this;
    }

    //Use this as pinch zooming, if we want
    public void PinchZooming(float distance)
    {
        // The negative factor moves the goal against the pinch value's sign: a value of 200
        // subtracts 0.2.
        desiredDistance += distance * -.001f;
 
    }
    public void Init(){
        //If there is no target, create a temporary target at 'distance' from the cameras current viewpoint
        if(!target){
            GameObject go = new GameObject("Cam Target");
            // Places the target distance units ahead, for example 34 units along forward.
            go.transform.position = transform.position + (transform.forward * distance);
            target = go.transform;
        }

        currentDistance = distance;
        desiredDistance = distance;
        position = transform.position;
        rotation = transform.rotation;
        currentRotation = transform.localRotation;
        desiredRotation = transform.localRotation;

        // Vector3.Angle is unsigned (0–180), so these seeds lose the direction of the tilt.
        xDeg = Vector3.Angle(Vector3.right, transform.right );
        yDeg = Vector3.Angle(Vector3.up, transform.up );
    }

    void Update() {

        // Steps of one degree per frame, so the turn speed follows the frame rate.
        if (Input.GetKey(KeyCode.UpArrow))
        { yDeg += 1; }

        if (Input.GetKey(KeyCode.DownArrow))
        { yDeg -= 1; }

        if (Input.GetKey(KeyCode.LeftArrow))
        { xDeg += 1; }

        if (Input.GetKey(KeyCode.RightArrow))
        { xDeg -= 1; }

        if (Input.GetKey(KeyCode.Space))
        {
            // LateUpdate then clamps the 0 pitch up to yMinLimit, which is 30 by default.
            yDeg = 0;
            xDeg = 0;
            zDeg = 0;
        }



        desiredDistance += Input.GetAxis("Mouse ScrollWheel") * 5f;
        StarWarsRace = Quaternion.Euler(transform.eulerAngles);

		curPos = transform.position;
		lastPos = curPos;
    }





	void LateUpdate(){
		// The speed values set in the Inspector are replaced each frame.
		xSpeed = 10f;
		ySpeed = 10f;
		zSpeed = 10f;

        if (PuttControls.Instance != null && target.gameObject.activeInHierarchy)
        {

            //if can't hit on green, pass to left and right
            if (!PuttControls.Instance.startHit)
            {
                if (Input.touchCount == 2)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Moved)
                    {
                        Touch touch = Input.GetTouch(0);

                        // For example, a 5-pixel drag turns the camera 5 × 10 × 0.02 = 1 degree.
                        xDeg += touch.deltaPosition.x * xSpeed * 0.02f;
                        yDeg -= touch.deltaPosition.y * ySpeed * 0.02f;

                    }
                }


                if (Input.touchCount == 2)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
					{
                        Touch touch = Input.GetTouch(0);
                    }
                }


            }

            //Calculate the rotation as a Quaternion and update the cameras current rotation
            yDeg = ClampAngle(yDeg, yMinLimit, yMaxLimit);
            desiredRotation = Quaternion.Euler(yDeg, xDeg, zDeg);
            currentRotation = transform.rotation;

            // At 60 fps the fraction is about 0.083, so each frame closes roughly 8% of the
            // remaining gap.
            rotation = Quaternion.Lerp(currentRotation, desiredRotation, Time.deltaTime * rotationDampening);
            transform.rotation = rotation;

            //Calculate the desired distance and set the current distance
            desiredDistance = Mathf.Clamp(desiredDistance, minDistance, maxDistance);

            currentDistance = Mathf.Lerp(currentDistance, desiredDistance, Time.deltaTime * zoomDampening);

            //Calculate the position from the rotation and distance
            position = target.position - (rotation * Vector3.forward * currentDistance + targetOffset);

            transform.position = position;
        }

	}

}
