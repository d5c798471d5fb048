// Stand-in for Facebook's Audience Network SDK, not the SDK: AdView and InterstitialAd as the game's
// wrappers call them. An ad loads at once; banners and interstitials print what they show. AdSize,
// AdPosition and the bridge callbacks are the game's own files in src/AudienceNetwork, so sizes and
// positions come in as plain enums and the load callback is an Action.
using System;
using UnityEngine;

namespace AudienceNetwork
{
    public class AdView
    {
        readonly string placementId;
        public AdView(string placementId, Enum size) { this.placementId = placementId; }
        public void LoadAd() { }
        public bool Show(Enum position)
        {
            Debug.Log("[Audience Network] banner " + placementId + " shown at " + position);
            return true;
        }
        public void Dispose() { Debug.Log("[Audience Network] banner " + placementId + " removed"); }
    }

    public class InterstitialAd
    {
        readonly string placementId;
        public Action InterstitialAdDidLoad;
        public InterstitialAd(string placementId) { this.placementId = placementId; }
        public void LoadAd() { if (InterstitialAdDidLoad != null) InterstitialAdDidLoad(); }
        public bool Show()
        {
            Debug.Log("[Audience Network] interstitial " + placementId + " shown");
            return true;
        }
    }
}
