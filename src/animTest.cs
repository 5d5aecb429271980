using UnityEngine;

/// <summary>
/// Both Unity callbacks here are empty, so this does nothing.
/// </summary>
public class animTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
