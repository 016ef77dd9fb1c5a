using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This interface is required to unify all publicly accessible methods
    /// that are expected to be used by the GoogleMobileAds Unity plugin.
    /// This also allows us to make a fake client for mock InterstitialAdBehaviour
    /// to be used in tests.
    /// </summary>
    public interface IInterstitialClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Must run before LoadAd, IsLoaded and ShowInterstitial, which all act on the ad created
        /// here.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        /// <summary>
        /// Check this before ShowInterstitial; OnAdLoaded reports the same state as an event.
        /// </summary>
        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();
    }
}
