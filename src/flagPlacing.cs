/*
 * Finds a child tagged "flag", saves its starting position, and each frame places flagAnim there.
 * The real flag is hidden while it sits at that saved spot and shown once it moves away.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class flagPlacing : MonoBehaviour
{
    public GameObject flagAnim;
    public GameObject flagCurrent;
    public Transform point;
    private Vector3 currentPosition;
    void Start()
    {
        
        currentPosition = flagCurrent.gameObject.transform.position;
    }

    private void Awake()
    {
        
        point = this.gameObject.GetComponent<Transform>();
        // GetComponentsInChildren includes this object's own Transform.
        Transform[] allChildren = point.GetComponentsInChildren<Transform>(); //we get all the children in the obj.
        foreach (Transform child in allChildren)
        {
            // If several children carry the tag, the last one found wins.
            if (child.gameObject.tag == "flag")
                flagCurrent = child.gameObject;
        }
    }

    // Update is called once per frame
    void Update()
    {
        flagAnim.transform.position = currentPosition;
        // Since flagAnim was just placed at the saved position, this compares the flag's current
        // position with its start.
        if (flagAnim.transform.position == flagCurrent.transform.position)
        {
                flagCurrent.gameObject.SetActive(false);
        }
        else
        {
            flagCurrent.gameObject.SetActive(true);
        }
    }
}
