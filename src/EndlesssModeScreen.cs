/*
 * Animates the endless-mode HUD. TweenIn activates the object, bounces the score in, then the
 * clock 0.2 s later, then slides the dropdown to moveTo 0.1 s after that. TweenOut runs the
 * reverse: it slides the dropdown to moveBack, bounces the clock out and then the score, and
 * deactivates the object after 0.3 s. OnEnable shrinks the clock and score to their start scale
 * and puts the dropdown at moveBack.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CustomExtensions;

public class EndlesssModeScreen : MonoBehaviour, ITweenInOut {
    public GameObject clock;
    public GameObject scoreDropdown;
    public GameObject score;
    public RectTransform moveTo;
    public RectTransform moveBack;

    private void OnEnable ( ) {
       SetScalePosBack();
    }
   
    public void TweenIn ( ) {
        gameObject.SetActive(true);
        StartCoroutine(StartTweenInRoutine());
    }

    public void TweenOut ( ) {
        StartCoroutine(StartTweenOutRoutine());
    }

    IEnumerator StartTweenInRoutine ( ) {
        score.BounceIn();
        yield return new WaitForSeconds(0.2f);
        clock.BounceIn();
        yield return new WaitForSeconds(0.1f);
        scoreDropdown.SlideInRight(moveTo);
    }

    IEnumerator StartTweenOutRoutine ( ) {
        // SlideInRight is reused with moveBack as its target, so the same slide moves the dropdown
        // back out.
        scoreDropdown.SlideInRight(moveBack);
        yield return new WaitForSeconds(0.2f);
        clock.BounceOut();
        yield return new WaitForSeconds(0.1f);
        score.BounceOut();
        yield return new WaitForSeconds(0.3f);
        gameObject.SetActive(false);
    }

    void SetScalePosBack ( ) {
        var scale = new Vector3(0.6f,0.4f,0.7f);
        clock.transform.localScale = scale;
        score.transform.localScale = scale;
        scoreDropdown.transform.localPosition = moveBack.localPosition;
    }

    private void SlideScoreDropdown ( ) {
        LeanTween.moveY(scoreDropdown, 0f, 0);
    }
    
}
