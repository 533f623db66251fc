/*
 * A purchase whose handler reports its outcome through RecordResolution.
 */
namespace GoogleMobileAds.Api
{
    public interface ICustomInAppPurchase
    {
        string ProductId
        {
            get;
        }

        void RecordResolution(PurchaseResolutionType resolution);
    }
}
