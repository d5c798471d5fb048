namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Native ad types to specify when loading a NativeAd.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// A native ad constructed from assets defined in a custom template.
        /// </summary>
        CustomTemplate
    }
}
