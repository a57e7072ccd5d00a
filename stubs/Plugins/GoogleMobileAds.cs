// Stand-in for the AdMob SDK's interstitial ad: no ad is shown. Show raises OnAdOpening, then
// OnAdClosed, as a closed ad would; with no network it raises OnAdFailedToLoad instead.
using System;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class InterstitialAd
    {
        public readonly string AdUnitId;
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public InterstitialAd(string adUnitId) { AdUnitId = adUnitId; }

        public void Show()
        {
            UnityEngine.Debug.Log("Interstitial " + AdUnitId + ": no ad shown");
            if (UnityEngine.Application.internetReachability == UnityEngine.NetworkReachability.NotReachable)
            {
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No network" });
                return;
            }
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
