/*
 * A contract for the platform side of a banner ad. A view is created with its unit ID, size and
 * position, then loaded through LoadAd, then shown or hidden, and finally destroyed. Results
 * arrive through the events rather than as return values.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This interface provides the client for banner ad.
    internal interface IBannerClient
    {
        /// <summary>
        /// Each load ends in either OnAdLoaded or OnAdFailedToLoad, and the other three events
        /// follow user interaction with the ad.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a banner view.
        void CreateBannerView(string adUnitId, AdSize adSize,
            AdPosition position);

        // Loads an ad on the Banner View.
        void LoadAd(AdRequest request);

        // Shows the banner on the screen.
        void ShowBannerView();

        // Hides the banner from the screen.
        void HideBannerView();

        // Destroys the banner and releases assets owned by the banner.
        void DestroyBannerView();
    }
}
