/*
 * Closes the asteroid end modal through UIMain, then shows an interstitial ad.
 */
using UnityEngine;

public class AsteroidEndModal : Modal
{

    public void RestartEndless()
    {
        UIMain.Instance.asteroidEndModal.Close();
        AdsInit.Instance.ShowInterstitial();
    }

    
}
