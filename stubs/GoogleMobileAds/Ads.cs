/*
 * Stand-in for the Google Mobile Ads SDK: no network and no billing. A load marks an ad loaded; a
 * show prints one line and records it in Shown; a shown rewarded ad pays its reward at once, as if
 * the viewer watched it to the end.
 */
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }

    public class Reward : EventArgs { }

    public abstract class Ad
    {
        public static readonly List<string> Shown = new List<string>();
        protected bool loaded;

        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() { return loaded; }

        protected static void Record(string what)
        {
            Shown.Add(what);
            Console.WriteLine("[ad] " + what);
        }
    }

    public class BannerView : Ad
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
        public void Show() { Record("banner shown"); }
        public void Hide() { Record("banner hidden"); }
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) { }

        public void Show()
        {
            loaded = false;
            Record("interstitial shown");
        }
    }

    public class RewardedAd : Ad
    {
        public RewardedAd(string adUnitId) { }
        public event EventHandler<Reward> OnUserEarnedReward;

        public void Show()
        {
            loaded = false;
            Record("rewarded video shown");
            OnUserEarnedReward?.Invoke(this, new Reward());
        }
    }
}
