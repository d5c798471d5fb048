namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Contains values for specifying a user's gender for ad targeting.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// The user's gender is unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// The user is male.
        /// </summary>
        Male,

        /// <summary>
        /// The user is female.
        /// </summary>
        Female,
    }
}
