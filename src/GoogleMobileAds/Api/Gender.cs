/*
 * Gender values, with Unknown first so that it is the enum default (0).
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown,

        Male,

        Female
    }
}
