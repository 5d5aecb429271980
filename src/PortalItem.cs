/*
 * Teleports any rigidbody that enters this trigger to OtherPortal, keeping its speed but sending
 * it along OtherPortal's forward axis. OtherPortal's collider is disabled so the body is not sent
 * straight back, and ColliderOn re-enables it and hides the particle.
 */
using UnityEngine;

public class PortalItem : MonoBehaviour {
	public Collider OtherPortal;
	public GameObject particle;
	private AudioSource audio;

	// Use this for initialization
	void Start () {
			audio = gameObject.AddComponent<AudioSource> ();
	}

	void OnTriggerEnter(Collider Coll) 
	{
			particle.SetActive(true);
			OtherPortal.enabled = false;
			float speed = Coll.attachedRigidbody.velocity.magnitude;
			Coll.attachedRigidbody.position = OtherPortal.transform.position;
			Coll.attachedRigidbody.velocity = OtherPortal.transform.forward * speed;
			audio.clip = SoundManager.instance.portal;
			audio.Play ();
	}

	void ColliderOn()
	{
			particle.SetActive (false);
			OtherPortal.enabled = true;
	}
}
