/*
 * A completed purchase result that carries its product ID and can be finished.
 */
namespace GoogleMobileAds.Api
{
    public interface IInAppPurchaseResult
    {
        string ProductId
        {
            get;
        }

        void FinishPurchase();
    }
}
