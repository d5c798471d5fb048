/*
 * Ad view callback delegates; the internal variants take an int uniqueId before any error string.
 */
using UnityEngine;

namespace AudienceNetwork
{
    public delegate void FBAdViewBridgeCallback();

    public delegate void FBAdViewBridgeErrorCallback(string error);

    internal delegate void FBAdViewBridgeErrorExternalCallback (int uniqueId, string error);

    internal delegate void FBAdViewBridgeExternalCallback (int uniqueId);
}
