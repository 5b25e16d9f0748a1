/*
 * Purchase contract: connect, check ownership by product id, buy with a bool callback, and restore
 * with per-product callbacks plus a completion callback.
 */
using System;
using System.Collections.Generic;

namespace Root
{
	public interface IInAppPurchaseService
	{
		void ConnectInit();

		bool IsProductPurchased(string productID);

		void PurchaseProduct(string productID, Action<bool> callBack);

		void RestorePurchase(Dictionary<string, Action<bool>> callbacks, Action<bool> onRestoreDone);
	}
}
