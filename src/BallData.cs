/*
 * Asset describing one ball type: its prefab and store preview, physics settings, particle effects
 * and sound clips.
 */
using UnityEngine;

[System.Serializable]
public class BallData : ScriptableObject 
{
	public string objectName;
	public GameObject Prefab;
	public GameObject StorePreview;
	/// <summary>
	/// Mass through the three constraint fields carry Rigidbody-style settings, and nothing here
	/// applies them.
	/// </summary>
	public float Mass;
	public float Drag;
	public float AngularDrag;
	public bool UseGravity;
	public bool IsKinematic;
	public RigidbodyConstraints x;
	public RigidbodyConstraints y;
	public RigidbodyConstraints z;
	public GameObject FirePS;
	public GameObject FlamePS;
	public AudioClip HoleInSound;
	public AudioClip SwooshSound;
	public AudioClip HitSound;



}
