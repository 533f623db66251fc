/*
 * A contract for the platform side of native ad loading. The caller subscribes to both events,
 * then calls LoadAd, and learns the outcome through whichever event fires.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This interface provides the client for native ad loader.
    internal interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs>
            OnCustomNativeTemplateAdLoaded;

        // Loads a native ad.
        void LoadAd(AdRequest request);
    }
}
