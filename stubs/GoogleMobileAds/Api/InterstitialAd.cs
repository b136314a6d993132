// Stand-in for the Google Mobile Ads plug-in (not the plug-in): there is no ad network here. A
// request fills at once, and Show writes which unit's interstitial shows, then closes it.
using System;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        private string adUnitId;
        private bool loaded;

        public event EventHandler<EventArgs> AdLoaded;
        public event EventHandler<EventArgs> AdClosing;
        public event EventHandler<EventArgs> AdClosed;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            AdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        /// <summary>
        /// An interstitial is shown once; the player closes it straight away.
        /// </summary>
        public void Show()
        {
            loaded = false;
            Console.WriteLine("Interstitial " + adUnitId + " shows");
            AdClosing?.Invoke(this, EventArgs.Empty);
            AdClosed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Releases the ad: it no longer shows or raises events.
        /// </summary>
        public void Destroy()
        {
            loaded = false;
            AdLoaded = null;
            AdClosing = null;
            AdClosed = null;
        }
    }
}
