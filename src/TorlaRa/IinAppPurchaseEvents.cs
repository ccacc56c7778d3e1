/*
 * Callback contract that is told the SKU of each successful purchase.
 */
using UnityEngine;

namespace TorlaRa
{
	public interface IinAppPurchaseEvents
	{
		void PurchaseSuccessful(string SKU);
	}
}
