using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This interface is required to unify different clients used by AdLoader
    // so that different clients all have the same publicly accessible methods.
    // It also allows us to make a fake client for mock implementation of AdLoader
    // to be used in tests.
    public interface IAdLoaderClient
    {
        /// <summary>
        /// Raised when a request fails; a successful load comes through
        /// OnCustomNativeTemplateAdLoaded instead.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs>
            OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }
}
