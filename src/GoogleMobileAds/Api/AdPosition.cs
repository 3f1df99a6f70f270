/*
 * Lists the two vertical placements a banner ad can take.
 */
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom
    }
}
