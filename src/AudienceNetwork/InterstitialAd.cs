/*
 * Interstitial ad callback delegates: public ones take nothing or an error string, internal ones
 * add a leading int uniqueId.
 */
namespace AudienceNetwork
{
	using UnityEngine;
        
	public delegate void FBInterstitialAdBridgeCallback ();

	public delegate void FBInterstitialAdBridgeErrorCallback (string error);

	internal delegate void FBInterstitialAdBridgeErrorExternalCallback (int uniqueId, string error);

	internal delegate void FBInterstitialAdBridgeExternalCallback (int uniqueId);
}
