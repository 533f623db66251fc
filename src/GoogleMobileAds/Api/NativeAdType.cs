/*
 * Kinds of native ad, with custom templates as the only kind.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate
    }
}
