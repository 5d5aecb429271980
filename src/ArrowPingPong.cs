/*
 * Keeps this object on the attacher while bobbing it up and down around it.
 */
using UnityEngine;

public class ArrowPingPong : MonoBehaviour {

    public Transform attacher;

    public float hight;

    public float yCenter;

    public float time;

	
	// Update is called once per frame
	void Update () {

        // PingPong runs 0..hight, and subtracting hight/2 centers it, so hight 2 gives -1..+1.
        transform.position = new Vector3(attacher.transform.position.x, attacher.transform.position.y + Mathf.PingPong(Time.time * time, hight) - hight / 2, attacher.transform.position.z);
    }
}
