namespace GoogleMobileAds.Common
{
    // Defines the methods that banner and interstitial ads must provide to track lifecycle events.
    // This interface is implemented by platform-dependent clients.
    internal interface IAdListener
    {
        /// <summary>
        /// Raised when an ad has finished loading and can be shown.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// The message describes why the load failed.
        /// </summary>
        void FireAdFailedToLoad(string message);

        void FireAdOpened();

        void FireAdClosing();

        void FireAdClosed();

        void FireAdLeftApplication();
    }
}
