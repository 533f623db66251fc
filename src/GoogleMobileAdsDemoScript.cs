/*
 * Runs the ads from the object "Add", which the Splash scene makes and keeps across scenes: a
 * banner, an interstitial and a rewarded video, each requested on start and again after it is
 * shown. The rewarded video pays 100 coins when the bus shop asked for free coins (FreeCoin 1).
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    const string BannerId = "banner";
    const string InterstitialId = "interstitial";
    const string RewardedId = "rewarded";
    static GoogleMobileAdsDemoScript kept;
    private BannerView bannerView;
    private InterstitialAd interstitial;
    private RewardedAd rewardedAd;

    void Awake()
    {
        if (kept)
        {
            Destroy(gameObject);
            return;
        }
        kept = this;
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        bannerView = new BannerView(BannerId, AdSize.Banner, AdPosition.Top);
        bannerView.LoadAd(new AdRequest.Builder().Build());
        RequestInterstitial();
        rewardedAd = new RewardedAd(RewardedId);
        rewardedAd.OnUserEarnedReward += HandleUserEarnedReward;
        rewardedAd.LoadAd(new AdRequest.Builder().Build());
    }

    void RequestInterstitial()
    {
        interstitial = new InterstitialAd(InterstitialId);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void ShowBannerAds()
    {
        bannerView.Show();
    }

    public void HideBannerAds()
    {
        bannerView.Hide();
    }

    public void Show_I()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            RequestInterstitial();
        }
    }

    public void Show_R()
    {
        if (rewardedAd.IsLoaded())
        {
            rewardedAd.Show();
        }
    }

    void HandleUserEarnedReward(object sender, Reward args)
    {
        if (PlayerPrefs.GetInt("FreeCoin") == 1)
        {
            PlayerPrefs.SetInt("TotalRewards", PlayerPrefs.GetInt("TotalRewards") + 100);
            PlayerPrefs.SetInt("FreeCoin", 0);
        }
        rewardedAd.LoadAd(new AdRequest.Builder().Build());
    }

    public void MoreGamesLink()
    {
        Application.OpenURL("http://games.example/more_games.php");
    }

    public void RateUsLink()
    {
        Application.OpenURL("http://games.example/rate_us.php");
    }
}
