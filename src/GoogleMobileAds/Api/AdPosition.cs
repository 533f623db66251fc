/*
 * Screen anchors where banner and native express views are placed.
 */
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,

        Bottom,

        TopLeft,

        TopRight,

        BottomLeft,

        BottomRight,

        Center
    }
}
