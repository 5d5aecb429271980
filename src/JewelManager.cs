/*
 * Scatters four jewels over a course mesh by linecasting from randomized points. StartLoop aligns
 * this object with the course, fits the box collider to the mesh bounds, sizes search strips a
 * quarter of the course wide and saves them, then activates the jewels and calls Restart. While
 * started is true, Update calls JewelLoop. JewelLoop tries one linecast per frame, places the next
 * jewel where it meets a collider tagged course, and stops after four.
 */
using UnityEngine;


public class JewelManager : MonoBehaviour {

    Bounds meshBounds;
    public Transform start;
    public Transform end;
    public MeshFilter course;
    public BoxCollider boxColl;

    /// <summary>
    /// Hit positions indexed by count; this array and jewels both need at least four entries.
    /// </summary>
    public Vector3[] points;

    public Rigidbody[] jewels;

    private Ray ray;
    private RaycastHit rayhit;
    public LayerMask MaskLayer;   
    public int count;
    public int RollCount;
    public float boundsize;
    public float cut;

    public Vector2 min_max;
    public Vector2 minX_maxX;

    /// <summary>
    /// Copies of the initial ranges, which Restart and the Space key restore.
    /// </summary>
    Vector2 min_max_c;
    Vector2 minX_maxX_c;

    /// <summary>
    /// Counts linecast hits on colliders not tagged course since the last placement.
    /// </summary>
    public int missed;
    /// <summary>
    /// When false, x spans the whole collider; when true, x is limited to the minX_maxX strip.
    /// </summary>
    public bool flow;

    public bool started;

    public Vector3 jewelP;

    
    private void Awake()
    {
        
    }

    private void OnDisable()
    {
        
    }

    public void StartLoop()
    {
        
        gameObject.transform.position = course.transform.position;
        gameObject.transform.forward = course.transform.forward;
        
        Mesh theMesh = course.mesh;
        theMesh.RecalculateBounds();

        Debug.Log(boxColl.bounds.min.x.ToString() + " min x" + boxColl.bounds.max.x.ToString() + " max x" + boxColl.bounds.min.z.ToString() + " min z" + boxColl.bounds.max.z.ToString() + " min z");

        meshBounds = theMesh.bounds;
        boxColl.center = meshBounds.center;
        boxColl.size = meshBounds.size;

        // With min.z -5, z is -10; taking the absolute value and multiplying by lossyScale.x 2
        // gives boundsize 20 and cut 5.
        float z = meshBounds.min.z * 2;


        boundsize = Mathf.Abs(z) * course.transform.lossyScale.x;
        cut = boundsize / 4;

        // The first strips start at the collider's world min z and min x, each cut wide.
        min_max.x = boxColl.bounds.min.z;
        min_max.y = boxColl.bounds.min.z + cut;

        minX_maxX.x = boxColl.bounds.min.x;
        minX_maxX.y = boxColl.bounds.min.x + cut;

        min_max_c = min_max;
        minX_maxX_c = minX_maxX;

        TurnOn();

        Restart();
                
    }
    
    public void TurnOff()
    {

        for (int i = 0; i < jewels.Length; i++)
        {
            jewels[i].gameObject.SetActive(false);
        }


    }

    public void TurnOn()
    {

        for (int i = 0; i < jewels.Length; i++)
        {


            jewels[i].gameObject.SetActive(true);
        }

    }
    
    
    // Use this for initialization
    public void SetUpLoop()
    {
  
        // Fetches the course from UniverseData before running the full setup.
        course = UniverseData.Instance.GetCourseMesh();

        StartLoop();


    }

    public void JewelLoop()
    {
        Debug.Log("running jewel loop");

        // Placement stops once all four slots are filled.
        if (count < 4)
        {
          

            if (!flow)
            {
                jewelP = new Vector3(Random.Range(boxColl.bounds.min.x * 2.061851f, boxColl.bounds.max.x * 2.061851f), start.transform.position.y, Random.Range(min_max.x, min_max.y));
                start.transform.position = jewelP;

            } else
            {
                jewelP = new Vector3(Random.Range(minX_maxX.x, minX_maxX.y), start.transform.position.y, Random.Range(min_max.x, min_max.y));
                start.transform.position = jewelP;
            }

            
            // Only MaskLayer colliders count, and a frame with no hit leaves missed unchanged.
            if (Physics.Linecast(start.transform.position, end.transform.position, out rayhit, MaskLayer))
            {
                if (rayhit.collider.tag == "course")
                {
                    Debug.Log("hit a point " + rayhit.point.ToString());


                    points[count] = rayhit.point;

                    // Making the jewel kinematic keeps physics from moving it away from its placed
                    // point.
                    jewels[count].isKinematic = true;
                    jewels[count].transform.position = rayhit.point;
                    count++;
                    // The next jewel searches the next z strip, so 0..5 becomes 5..10.
                    min_max.x = min_max.y;

                    min_max.y = min_max.y + cut;

                    missed = 0;
                    flow = false;

                }
                else
                {
                    missed++;
                }

                // After 51 misses it first switches to the x strip, then steps that strip by cut
                // after each further 51.
                if (missed > 50)
                {
                    if (flow)
                    {
                        minX_maxX.x = minX_maxX.y;

                        minX_maxX.y = minX_maxX.y + cut;

                    } else
                    {
                        flow = true;
                    }

                    missed = 0;
                }
            }
        }


        if (count == 4)
        {
            started = false;
        }
    }

    /// <summary>
    /// Resets the search to the saved ranges, so StartLoop must have filled the copies first.
    /// </summary>
    void Restart()
    {
        missed = 0;
        flow = false;

        jewelP = Vector3.zero;

        count = 0;

        minX_maxX = minX_maxX_c;
        min_max = min_max_c;

        started = true;

    }
	// Update is called once per frame
	void Update () {

        Debug.DrawLine(start.transform.position, end.transform.position, Color.red);

        // The Space key repeats Restart's reset inline, rerunning placement.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            missed = 0;
            flow = false;

            jewelP = Vector3.zero;

            count = 0;

            minX_maxX = minX_maxX_c;
            min_max = min_max_c;

            started = true;

        }


        if (started)
        {
            JewelLoop();
        }
		
	}
}
