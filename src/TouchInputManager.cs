/*
 * Turns raw touch input into static gesture events. Outside the Playing, Setup and AsteroidMap
 * states, two touches send the per-frame change in finger spread through PinchZoom. One touch is
 * tracked from Began to Ended, then classed as a swipe if it moved more than 35% of the screen
 * width on either axis, or else as a tap on the left or right half. Awake stores the instance
 * behind Instance.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TouchInputManager : MonoBehaviour
{
    /// <summary>
    /// Static events, each raised only after a null check, so with no subscribers nothing happens.
    /// </summary>
    public delegate void SwipeEvent();
    public static event SwipeEvent TapLeft;
    public static event SwipeEvent TapRight;
    public static event SwipeEvent SwipedUp;
    public static event SwipeEvent SwipedDown;
    public static event SwipeEvent SwipedLeft;
    public static event SwipeEvent SwipedRight;
    /// <summary>
    /// When true, single-touch swipe and tap detection is skipped; pinch handling does not check
    /// it.
    /// </summary>
    public bool disableTouch;

    /// <summary>
    /// Receives the change in pixel distance between the two fingers since the previous frame:
    /// positive when they spread, negative when they close.
    /// </summary>
    public delegate void PinchEvent(float distance);
    public static event PinchEvent PinchZoom;

    float halfScreenWidth;

    /// <summary>
    /// True only on the frame the first touch begins and the event system reports it over a UI
    /// object; later phases of the same touch return false.
    /// </summary>
    public static bool IsPointerOverGameObject()
    {
        if (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began && EventSystem.current.IsPointerOverGameObject(Input.touches[0].fingerId))
        {
            return true;
        }

        return false;
    }

    void Awake()
    {
        s_instance = this;
        // Screen.width / 2 is integer division, so an odd width such as 1125 gives 562. Both
        // screen-derived values are captured once here.
        halfScreenWidth = Screen.width / 2;
        // A release must move more than this many pixels on one axis to be a swipe, for example
        // 378 on a 1080-wide screen.
        dragDistance = Screen.width * 0.35f;
    }

    void Destroy()
    {
    }

    /// <summary>
    /// Passing true stops single-touch gestures; false resumes them.
    /// </summary>
    public void EnableControlls(bool enabled)
    {
        disableTouch = enabled;

    }



    public static TouchInputManager Instance
    {
        get
        {
            return s_instance;
        }
    }
    float distance;

    /// <summary>
    /// Pixels per second that right and up swipes must exceed; left and down swipes ignore it.
    /// </summary>
    public float speedLimit;

    static TouchInputManager s_instance;

    float speed;
    float dragDistance;

    Vector3 fp;        //first touch position
    Vector3 lp;		//last touch position
    Vector3 startPos;
    Vector3 endPos;

    float startTime;
    float diffTime;

    void Update()
    {

        if (PuttPuttWorld.Instance.CurrentState != PuttPuttWorld.GameState.Playing
        && PuttPuttWorld.Instance.CurrentState != PuttPuttWorld.GameState.Setup
        && PuttPuttWorld.Instance.CurrentState != PuttPuttWorld.GameState.AsteroidMap)
        {

            if (Input.touchCount == 2)
            {
                // store both touches.
                Touch firstTouch = Input.GetTouch(0);
                Touch secondTouch = Input.GetTouch(1);

                // find the position in the previous frame of each touch.
                Vector2 firstTouchPrevPos = firstTouch.position - firstTouch.deltaPosition;
                Vector2 secondTouchPrevPos = secondTouch.position - secondTouch.deltaPosition;

                // find the magnitude of the vector (the distance) between the touches in each frame.
                float prevTouchDeltaMag = (firstTouchPrevPos - secondTouchPrevPos).magnitude;
                float touchDeltaMag = (firstTouch.position - secondTouch.position).magnitude;

                // find the difference in the distances between each frame.
                distance = touchDeltaMag - prevTouchDeltaMag;

                // Sent only when at least one finger moved this frame.
                if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
                {
                    if (PinchZoom != null)
                    {

                        PinchZoom(distance);

                    }
                }

            }


            if (Input.touchCount == 1 && disableTouch == false)
            {

                Touch t = Input.GetTouch(0);


                if (t.phase == TouchPhase.Began)
                {
                    fp = t.position;
                    startPos = fp;
                    lp = t.position;

                    startTime = Time.time;


                }




                if (t.phase == TouchPhase.Moved)
                {
                    lp = t.position;
                }
                else if (t.phase == TouchPhase.Ended)
                {

                    lp = t.position;
                    endPos = lp;


                    diffTime = Time.time - startTime;
                    startTime = 0;

                    // Example: start (100, 500) and end (600, 520) over 0.25 s give a distance of
                    // about 500.4 and a speed of about 2002 px/s.
                    distance = Vector2.Distance(startPos, endPos);

                    if (diffTime != 0)
                    {
                        speed = distance / diffTime;
                    }

                    // A slow right or up drag fails the speed test and matches neither branch
                    // below, so it raises nothing and is not treated as a tap.
                    if (Mathf.Abs(lp.x - fp.x) > dragDistance || Mathf.Abs(lp.y - fp.y) > dragDistance)
                        //It's a drag
                    {
                        //check if the drag is vertical or horizontal
                        if (Mathf.Abs(lp.x - fp.x) > Mathf.Abs(lp.y - fp.y))
                        {   //If the horizontal movement is greater than the vertical movement...
                            // Equal horizontal and vertical movement falls to the vertical branch;
                            // right swipes also need speed above speedLimit.
                            if ((lp.x > fp.x) && speed > speedLimit)  //If the movement was to the right)
                            {   //Right swipe
                                Debug.Log("Right Swipe");
                                // Horizontal swipes are raised only on the WorldMap, while the
                                // vertical ones below are raised in any state that reaches this
                                // code.
                                if (PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.WorldMap)
                                {
                                    if (SwipedRight != null)
                                    {
                                        SwipedRight();

                                    }
                                }

                            }
                            else if (lp.x < fp.x)
                            {   //Left swipe
                                Debug.Log("Left Swipe");
                                if (PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.WorldMap)
                                {
                                    if (SwipedLeft != null)
                                    {
                                        SwipedLeft();

                                    }
                                }
                            }
                        }
                        else
                        {   //the vertical movement is greater than the horizontal movement
                            if ((lp.y > fp.y) && speed > speedLimit) //If the movement was up
                            {   //Up swipe
                                Debug.Log("Up Swipe");
                                if (SwipedUp != null)
                                {

                                    SwipedUp();

                                }
                            }
                            else if (lp.y < fp.y)
                            {   //Down swipe
                                Debug.Log("Down Swipe");
                                if (SwipedDown != null)
                                {
                                    SwipedDown();

                                }
                            }
                        }
                    }
                    else if (t.position.x > halfScreenWidth)
                    {
                        // A release within dragDistance on both axes is a tap; x must be strictly
                        // above halfScreenWidth for right, so the exact midpoint goes to TapLeft.
                        if (TapRight != null)
                        {
                            TapRight();
                        }
                    }
                    else
                    {
                        if (TapLeft != null)
                        {
                            TapLeft();
                        }
                    }



                }
            }
        }
    }



}
