// Stand-in for the Google Mobile Ads plug-in (not the plug-in): a banner's size, named only by the
// banner client interface.
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
    }
}
