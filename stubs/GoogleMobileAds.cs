// Stand-in for the Google Mobile Ads SDK, not the SDK: the types the game's src/GoogleMobileAds
// files name and the banner and interstitial calls the game makes. An ad loads at once; banners and
// interstitials print what they show.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message = "";
    }

    public class CustomNativeEventArgs : EventArgs { }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Top, Bottom }

    /// <summary>Shown once loaded, as the SDK does; Destroy removes it.</summary>
    public class BannerView
    {
        readonly string adUnitId;
        readonly AdPosition position;
        public BannerView(string adUnitId, AdSize size, AdPosition position) { this.adUnitId = adUnitId; this.position = position; }
        public void LoadAd(AdRequest request) { Debug.Log("[Google Mobile Ads] banner " + adUnitId + " shown at " + position); }
        public void Destroy() { Debug.Log("[Google Mobile Ads] banner " + adUnitId + " removed"); }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;
        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() { return loaded; }
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Debug.Log("[Google Mobile Ads] interstitial " + adUnitId + " shown");
        }
    }
}
