/*
 * Completed purchase result that exposes its product id and a call to finish it.
 */
namespace GoogleMobileAds.Api
{
	public interface IInAppPurchaseResult
	{
		string ProductId {
			get;
		}
		void FinishPurchase ();
	}
}
