/*
 * Bounces in three option buttons every time the object is enabled, after 0.2 s and then 0.1 s
 * apart. Disabling shrinks the buttons back so the next enable replays the bounce.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CustomExtensions;

public class GameOptionsTween : MonoBehaviour {
    private GameObject gem;
    private GameObject settings;
    private GameObject videoPlay;

    private void Awake ( ) {
        // This depends on child order, with settings at index 0, the gem at 1 and video play at 2.
        // Fewer than three children makes Awake throw.
        settings = transform.GetChild(0).gameObject;
        gem = transform.GetChild(1).gameObject;
        videoPlay = transform.GetChild(2).gameObject;
    }

    private void OnEnable ( ) {
        StartCoroutine(TweenInRoutine());
    }

    private void OnDisable ( ) {
        SetScaleBack();
    }

    IEnumerator TweenInRoutine ( ) {
        yield return new WaitForSeconds(0.2f);
        settings.BounceIn();
        yield return new WaitForSeconds(0.1f);
        gem.BounceIn();
        yield return new WaitForSeconds(0.1f);
        videoPlay.BounceIn();
    }

    void SetScaleBack ( ) {
        var scale = new Vector3(0.6f,0.4f,0.7f);
        settings.transform.localScale = scale;
        gem.transform.localScale = scale;
        videoPlay.transform.localScale = scale;
    }
}
