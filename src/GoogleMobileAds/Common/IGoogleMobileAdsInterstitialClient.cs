using UnityEngine;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Defines the methods a Google AdMob interstitial client must implement.
    // This interface is implemented by platform-dependent clients.
    interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// The ad must be created first; ShowInterstitial should wait until IsLoaded returns true.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        bool IsLoaded();

        void ShowInterstitial();

        /// <summary>
        /// Releases the native interstitial; create a new one before loading again.
        /// </summary>
        void DestroyInterstitial();
    }
}
