using UnityEngine;

public class BallSoundFX : MonoBehaviour {

    public AudioSource[] sfx;
	// Use this for initialization
	void Start () {
		
        // This copies the AudioSources in component order, so sfx must be at least this long.
        AudioSource[] _sfx = GetComponents<AudioSource>();

        for (int i = 0; i < _sfx.Length; i++)
        {
            sfx[i] = _sfx[i];
        }


    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
