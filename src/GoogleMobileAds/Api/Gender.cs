namespace GoogleMobileAds.Api
{
    // Google AdUnit gender constants.
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
}
