/*
 * Plays a staged scale-bounce entrance and exit for a modal's five parts, running each sequence as
 * a coroutine and exposing IsTweening while one runs. OnEnable shrinks every part so the entrance
 * starts from a small scale, and OnDisable cancels their tweens and coroutines. The exit ends by
 * deactivating the object, which in turn runs OnDisable.
 */
using System.Collections;
using System.Collections.Generic;
using CustomExtensions;
using UnityEngine;

public class ModalTween : MonoBehaviour, ITweenInOut
{
    public GameObject title;
    public GameObject icon;
    public GameObject content;
    public GameObject buttons;
    public GameObject background;
    public float delay;

    public bool IsTweening { get; private set; }

    private void OnEnable()
    {
		// Runs on every activation, so each entrance starts from the same shrunken scale.
		SetScaleBack();
    }

    private void OnDisable()
    {
        LeanTween.cancel(title);
        LeanTween.cancel(icon);
        LeanTween.cancel(background);
        LeanTween.cancel(content);
        LeanTween.cancel(buttons);

        // A stopped coroutine never reaches its own reset of the flag, so it is cleared here.
        IsTweening = false;
        StopAllCoroutines();
    }

    public void TweenIn()
    {
        // Started by name, so the string must match the coroutine method's name exactly.
        StartCoroutine("TweenInRoutine");
    }

    public void TweenOut()
    {
        StartCoroutine("TweenOutRountine");
    }

    IEnumerator TweenInRoutine()
    {
        IsTweening = true;
        background.BounceIn();
        content.BounceIn();

        yield return new WaitForSeconds(0.1f);

        buttons.BounceIn();
        icon.BounceIn();

        yield return new WaitForSeconds(0.1f);

        title.BounceIn();

		SoundManager.instance.PlayModalIn();

		yield return new WaitForSeconds(0.3f);
        IsTweening = false;
    }

    IEnumerator TweenOutRountine()
    {
        IsTweening = true;
        background.BounceOut();
        icon.BounceOut();
        title.BounceOut();

        yield return new WaitForSeconds(0.1f);

        buttons.BounceOut();
        content.BounceOut();
        gameObject.AlphaOut();

        SoundManager.instance.PlayModalOut();

        yield return new WaitForSeconds(0.3f);
        IsTweening = false;
        gameObject.SetActive(false);

    }

    void SetScaleBack()
    {
		var scale = new Vector3(0.6f, 0.4f, 0.7f);

        title.transform.localScale = scale;
        background.transform.localScale = scale;
        icon.transform.localScale = scale;
        content.transform.localScale = scale;
        buttons.transform.localScale = scale;
    }
}
