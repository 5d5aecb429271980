/*
 * Handles the lose modal's buttons. Retry plays the button sound, turns controls and obstacles
 * back on, closes the modal, raises the retry event and shows an interstitial. AddHeart shows a
 * rewarded video. MainMenuBack starts the rocket effect, closes the modal, and after 0.3 s calls
 * PlayFalse on the world rotater and tweens in the planet select screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoseModal : Modal
{

    public void Retry()
    {
        SoundManager.instance.PlayButtonSelect();
        PuttPuttWorld.Instance.TurnControllsOn();
        PuttPuttWorld.Instance.worldRotater.PM.TurnOnObsticles();
        Close();
        UIMain.Instance.TriggerRetryEvent();
        AdsInit.Instance.ShowInterstitial();
    }

    public void AddHeart()
    {
        SoundManager.instance.PlayButtonSelect();
        AdsInit.Instance.ShowRewardedVideo();
    }

    public void MainMenuBack()
    {
        SoundManager.instance.PlayButtonSelect();
        UIMain.Instance.planetSelectScreen.GetComponent<PlanetSelectScreen>().RunRocketEffect(true);
        StartCoroutine(MainMenuRoutine());
    }

    IEnumerator MainMenuRoutine()
    {
        Close();
        yield return new WaitForSeconds(0.3f);
        PuttPuttWorld.Instance.worldRotater.PlayFalse();
        UIMain.Instance.planetSelectScreen.TweenIn();
    }

    public override void Update()
    {
        base.Update();
    }
   
}
