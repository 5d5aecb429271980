/*
 * Each time the object is enabled, it sets any attached AudioSource's volume to the manager's
 * effects volume.
 */
using UnityEngine;

public class AudioVolumeChecker : MonoBehaviour {
    void OnEnable()
    {
        if(GetComponent<AudioSource>() != null)
        {
            GetComponent<AudioSource>().volume = SoundManager.instance.maxEffectsVolume;
        }
        
    }
}
