using UnityEngine;

/// <summary>
/// Shown when the ball drops in the hole. Leaving it returns to the map, where an interstitial may follow.
/// </summary>
public class WinModal : Modal
{
    public void BackToMap()
    {
        SoundManager.instance.PlayButtonSelect();
        PuttPuttWorld.Instance.worldRotater.PlayFalse();
        Close();
        AdsInit.Instance.ShowInterstitial();
    }
}
