/*
 * Rewarded video callback delegates: public ones take nothing or an error string, internal ones
 * add a leading uniqueId.
 */
using UnityEngine;

namespace AudienceNetwork
{
    public delegate void FBRewardedVideoAdBridgeCallback ();

    public delegate void FBRewardedVideoAdBridgeErrorCallback (string error);

    internal delegate void FBRewardedVideoAdBridgeErrorExternalCallback (int uniqueId, string error);

    internal delegate void FBRewardedVideoAdBridgeExternalCallback (int uniqueId);
}
