/*
 * Animates a planet screen in and out: panels, a row of buttons and a star bar bounce or slide in
 * a timed order while the screen's CanvasGroup fades. Both directions are skipped while UIMain
 * reports shopAd. OnEnable restores the starting scale, star-bar height and zero alpha. The exit
 * coroutine ends by deactivating the object, so the next entrance begins from that reset state.
 */
using System.Collections;
using System.Collections.Generic;
using CustomExtensions;
using UnityEngine;

public class PlanetScreenTween : MonoBehaviour, ITweenInOut
{
    public GameObject progressBar;
    public GameObject infoPanel;
    public GameObject buttonBar;
    public GameObject starBar;
    public GameObject[] buttons;

    CanvasGroup canvasGroup;
    public bool isTweening = false;

    void Awake()
    {
        canvasGroup = gameObject.GetComponent<CanvasGroup>();
    }

    void OnEnable()
    {
        SetPosBack();
        SetScaleBack();
        canvasGroup.alpha = 0;
    }

    public void TweenIn()
    {
        if (!UIMain.Instance.shopAd)
        {
            // Activated before the coroutine starts, since a coroutine cannot start on an inactive
            // GameObject; activating also runs the OnEnable reset first.
            gameObject.SetActive(true);
            StartCoroutine(TweenInRoutine());
        }
    }

    public void TweenOut()
    {
        if (!UIMain.Instance.shopAd)
        {
            StartCoroutine(TweenOutRoutine());
        }
    }

    IEnumerator TweenInRoutine()
    {
        isTweening = true;
        yield return new WaitForSeconds(0.1f);
        gameObject.AlphaIn();
        progressBar.BounceIn();
        infoPanel.BounceIn();
        buttonBar.BounceIn();

        yield return new WaitForSeconds(0.3f);

        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].BounceIn();
        }

        yield return new WaitForSeconds(0.2f);
        // The star bar moves from its reset height of -34 to -56 about 0.6 s after the sequence
        // starts (0.1 + 0.3 + 0.2), once the buttons have begun bouncing.
        LeanTween.moveLocalY(starBar, -56f, 0.2f);
        yield return new WaitForSeconds(0.3f);
        isTweening = false;
    }

    IEnumerator TweenOutRoutine()
    {
        isTweening = true;
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].BounceOut();
        }
        yield return new WaitForSeconds(0.1f);
        gameObject.AlphaOut();
        progressBar.BounceOut();
        infoPanel.BounceOut();
        buttonBar.BounceOut();

        LeanTween.moveLocalY(starBar, -34f, 0.2f);

        yield return new WaitForSeconds(0.3f);
        isTweening = false;
        gameObject.SetActive(false);
    }

    void SetPosBack()
    {
        // This is the same height TweenOutRoutine returns the star bar to, so both paths leave it
        // where TweenInRoutine expects to start.
        Vector3 pos = new Vector3(0, -34, 0);
        starBar.transform.localPosition = pos;
    }

    void SetScaleBack()
    {
        var scale = new Vector3(0.6f, 0.4f, 0.7f);

        progressBar.transform.localScale = scale;
        infoPanel.transform.localScale = scale;
        buttonBar.transform.localScale = scale;

        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].transform.localScale = scale;
        }

    }
}
