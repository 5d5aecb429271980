using AdNetwork;
using UnityEngine;

/// <summary>
/// Ads: an interstitial after every third retry, finished hole or round restart, unless the golden putter is
/// owned, followed by the shop showing the golden putter; the rewarded video, whose reward is a heart.
/// </summary>
public class AdsInit : MonoBehaviour
{
    private static AdsInit s_instance;
    public static AdsInit Instance
    {
        get { return s_instance; }
    }

    public string interstitialPlacement = "video";
    public string rewardedPlacement = "rewardedVideo";

    void Awake()
    {
        s_instance = this;
    }

    public void ShowInterstitial()
    {
        PuttPuttWorld.Instance.PlusAdd();
        if (!SIS.DBManager.isPurchased("golden_putter_club") && PuttPuttWorld.Instance.CheckAdCount())
        {
            Advertisement.Show(interstitialPlacement, InterstitialDone);
        }
        else if (PuttPuttWorld.Instance.inEndlessMode)
        {
            EndlessModeManager.Instance.RestartEndless();
        }
    }

    // After the ad the shop opens on the golden putter; closing it goes on where play was (ShopModal.CloseShop).
    void InterstitialDone(ShowResult result)
    {
        PuttPuttWorld.Instance.TurnControllsOff();
        UIMain.Instance.shopAd = true;
        UIMain.Instance.OpenShop();
    }

    public void ShowRewardedVideo()
    {
        Advertisement.Show(rewardedPlacement, RewardedDone);
    }

    void RewardedDone(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            UIMain.Instance.TriggerAddHeartEvent();
            UIMain.Instance.loseModal.Close();
        }
    }
}
