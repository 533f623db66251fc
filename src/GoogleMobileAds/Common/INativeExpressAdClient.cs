/*
 * A contract for the platform side of a native express ad. It follows the banner lifecycle: create
 * the view with its unit ID, size and position, call LoadAd, then show or hide it, and destroy it
 * to release its assets. Outcomes arrive through the five events instead of return values, so
 * handlers should be attached before LoadAd.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This interface provides the client for native express ad.
    internal interface INativeExpressAdClient
    {
        /// <summary>
        /// Load outcomes come back through OnAdLoaded or OnAdFailedToLoad, and the remaining events
        /// track opening, closing and leaving the app.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a NativeExpressAdView.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize,
            AdPosition position);

        // Loads an ad on the NativeExpressAdView.
        void LoadAd(AdRequest request);

        // Shows the NativeExpressAdView on the screen.
        void ShowNativeExpressAdView();

        // Hides the NativeExpressAdView from the screen.
        void HideNativeExpressAdView();

        // Destroys the NativeExpressAdView and releases assets owned
        // by the NativeExpressAdView.
        void DestroyNativeExpressAdView();
    }
}
