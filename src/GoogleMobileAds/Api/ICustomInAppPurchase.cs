/*
 * Purchase passed to custom processors: it exposes its product id and records how it resolved.
 */
namespace GoogleMobileAds.Api
{
    public interface ICustomInAppPurchase
    {		
		string ProductId { get; }		
		void RecordResolution (PurchaseResolutionType resolution);
    }
}
