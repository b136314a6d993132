using UnityEngine;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Defines the methods a Google AdMob Banner client must implement.
    // This interface is implemented by platform-dependent clients.
    interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// The view must be created before LoadAd or Show.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Requests an ad for the banner created by CreateBannerView.
        /// </summary>
        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
