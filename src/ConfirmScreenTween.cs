/*
 * Animates a confirmation screen in and out. TweenIn activates the object, waits, fades the
 * CanvasGroup in and bounces the button bar in, then bounces each button in. TweenOut fades out,
 * bounces the bar out and then deactivates the object. OnEnable resets the bar and button scales
 * and sets alpha to zero, so every show starts from the same small, invisible state. The
 * CanvasGroup is not interactable while either animation runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CustomExtensions;

public class ConfirmScreenTween : MonoBehaviour, ITweenInOut {
    public GameObject buttonBar;
    public GameObject[] buttons;
    private CanvasGroup canvasGroup;
    /// <summary>
    /// When true, TweenIn waits 2 s instead of 0.1 s before animating. The flag is cleared after
    /// one tween-in completes.
    /// </summary>
    public bool isComingFromPlanet = false;

    private void Awake ( ) {
        canvasGroup = gameObject.GetComponent<CanvasGroup>();
    }

    private void OnEnable ( ) {
        SetScaleBack();
        canvasGroup.alpha = 0;
    }

    public void TweenIn ( ) {
        // Activating first lets the coroutine start, because Unity cannot start one on an inactive
        // object. Activation also runs OnEnable, which resets scale and alpha.
        gameObject.SetActive(true);
        StartCoroutine(TweenInRoutine());
    }

    public void TweenOut ( ) {
        StartCoroutine(TweenOutRoutine());
    }

    IEnumerator TweenInRoutine ( ) {
        canvasGroup.interactable = false;

        if(isComingFromPlanet) {
            yield return new WaitForSeconds(2f);
        } else {
            yield return new WaitForSeconds(0.1f);
        }
    
        canvasGroup.gameObject.AlphaIn();
        buttonBar.BounceIn();
        yield return new WaitForSeconds(0.3f);
        foreach(var button in buttons) {
            button.BounceIn();
        }

        canvasGroup.interactable = true;
        isComingFromPlanet = false;
    }

    IEnumerator TweenOutRoutine ( ) {
        canvasGroup.interactable = false;
        canvasGroup.gameObject.AlphaOut();
        buttonBar.BounceOut();
        yield return new WaitForSeconds(0.3f);
        // The 0.3 s wait gives the out-tweens time to play before the object is hidden.
        gameObject.SetActive(false);
    }

    void SetScaleBack ( ) {
        buttonBar.transform.localScale = new Vector3(0.6f,0.4f,0.7f);
        foreach(var button in buttons) {
            button.transform.localScale = new Vector3(0.6f,0.4f,0.7f);
        }
    }
}
