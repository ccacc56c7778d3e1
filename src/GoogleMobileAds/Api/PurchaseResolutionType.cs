/*
 * Outcomes a custom purchase can record through RecordResolution.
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
