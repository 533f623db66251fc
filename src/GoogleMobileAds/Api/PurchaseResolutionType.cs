/*
 * Outcomes a handler can report through ICustomInAppPurchase.RecordResolution.
 */
namespace GoogleMobileAds.Api
{
    public enum PurchaseResolutionType
    {
        Failure,

        Success,

        Cancelled,

        InvalidProduct
    }
}
