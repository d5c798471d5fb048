/*
 * Native ad callback delegates, including a bool validation result; the internal variants add a
 * leading int uniqueId before any error string.
 */
using UnityEngine;


namespace AudienceNetwork
{
	public delegate void FBNativeAdHandlerValidationCallback (bool success);

	public delegate void FBNativeAdBridgeCallback ();

	public delegate void FBNativeAdBridgeErrorCallback (string error);

	internal delegate void FBNativeAdBridgeErrorExternalCallback (int uniqueId, string error);

	internal delegate void FBNativeAdBridgeExternalCallback (int uniqueId);
}
