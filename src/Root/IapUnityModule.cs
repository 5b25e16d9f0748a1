/*
 * Connects to Unity IAP, registers each configured product with its Google Play and Apple ids, and
 * turns store events into boolean callbacks per product. Initialisation is asynchronous: purchases
 * and restores report false until OnInitialized stores the controller and extension provider. A
 * purchase waits in a callback map keyed by product id until an existing receipt, ProcessPurchase
 * or OnPurchaseFailed resolves it, and a success is saved as a true flag in IDataService under
 * that id. Restores check receipts locally on Android and go through the Apple extension on Apple
 * platforms, where restored products come back through ProcessPurchase.
 */
using System;
using System.Collections.Generic;
using UnityEngine.Purchasing;
namespace Root
{
    public class IapUnityModule : IInAppPurchaseService, IStoreListener
    {
        IapConfig config;
        IDataService dataService;
        Dictionary<string, Action<bool>> purchaseCallbacks;
        /// <summary>
        /// Stays null until RestorePurchase sets it, which is why ProcessPurchase checks it for
        /// null.
        /// </summary>
        Dictionary<string, Action<bool>> restoreCallbacks;
        Action<bool> onRestoreDone;
        /// <summary>
        /// Set when any product is restored during the current restore run.
        /// </summary>
        bool isHaveProductRestore;

        IStoreController controller;
        IExtensionProvider extensions;

        public IapUnityModule(IapConfig config, IDataService dataService)
        {
            this.config = config;
            this.dataService = dataService;
            purchaseCallbacks = new Dictionary<string, Action<bool>>();
        }

        public void ConnectInit()
        {
            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            IapProduct[] products = config.products;
            for (int i = 0; i < products.Length; i++)
            {
                IapProduct product = products[i];
                ProductType type = ProductType.Consumable;
                // Any type other than NonConsume or Subscription stays Consumable.
                type = product.Type == IapType.NonConsume ? ProductType.NonConsumable : type;
                type = product.Type == IapType.Subscription ? ProductType.Subscription : type;
                // The Android id is registered under the GooglePlay store name and the iOS id
                // under MacAppStore.
                builder.AddProduct(product.Id, type, new IDs
                {
                    { product.AndroidId, "GooglePlay"},
                    { product.IosId, "MacAppStore" }
                });
            }
            // Returns at once; the outcome arrives later in OnInitialized or OnInitializeFailed.
            UnityPurchasing.Initialize(this, builder);
        }
        public bool IsProductPurchased(string productID)
        {
            // Reads the flag saved by PurchaseProductResult or Restore, false by default, without
            // asking the store.
            var isPurchased = dataService.GetBool(productID, false);
            return isPurchased;
        }
        public void PurchaseProduct(string productID, Action<bool> callBack)
        {
            // A second purchase of the same id before the first resolves replaces the earlier
            // callback.
            purchaseCallbacks[productID] = callBack;
            BuyProductID(productID);
        }
        private void PurchaseProductResult(string productID,bool result)
        {
            // A result for an id with no pending callback is dropped and nothing is saved;
            // otherwise the callback runs once, is removed, and only a success is saved.
            if (purchaseCallbacks.ContainsKey(productID))
            {
                purchaseCallbacks[productID](result);
                purchaseCallbacks.Remove(productID);
                if (result)
                {
                    dataService.SetBool(productID, result);
                }
            }

        }
        private bool IsInitialized()
        {
            return controller != null && extensions != null;
        }
        private void BuyProductID(string productId)
        {
            if (IsInitialized())
            {
                Product product = controller.products.WithID(productId);

                // A product found but neither owned nor available reports nothing, and its
                // callback stays pending.
                if (product != null)
                {
                    // A product that already has a receipt succeeds at once without a new
                    // purchase.
                    if (product.hasReceipt)
                    {
                        PurchaseProductResult(productId, true);
                    }
                    else if (product.availableToPurchase)
                    {
                        UnityEngine.Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                        // The outcome comes back through ProcessPurchase or OnPurchaseFailed.
                        controller.InitiatePurchase(product);
                    }
                }
                else
                {
                    UnityEngine.Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                   PurchaseProductResult(productId, false);
                    
                }
            }
            else
            {
                UnityEngine.Debug.Log("BuyProductID FAIL. Not initialized.");
                PurchaseProductResult(productId, false);
            }
        }
        public void RestorePurchase(Dictionary<string, Action<bool>> callbacks, Action<bool> onRestoreDone)
        {
            restoreCallbacks = callbacks;
            this.onRestoreDone = onRestoreDone;
            isHaveProductRestore = false;
            Restore();
        }
        private void Restore()
        {
            // Every branch ends by calling onRestoreDone, on Apple platforms from the
            // RestoreTransactions callback.
            if (!IsInitialized())
            {
                UnityEngine.Debug.Log("RestorePurchases FAIL. Not initialized.");
                onRestoreDone(false);
                return;
            }
            if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
            {
                foreach (var id in restoreCallbacks.Keys)
                {
                    Product product = controller.products.WithID(id);
                    // Only products with a receipt that are not yet flagged locally count as
                    // restored; products already flagged report false.
                    if (product != null && product.hasReceipt == true && IsProductPurchased(id)==false)
                    {
                        restoreCallbacks[id](true);
                        dataService.SetBool(id, true);
                        isHaveProductRestore = true;
                    }
                    else
                    {
                        restoreCallbacks[id](false);
                    }
                }
                onRestoreDone(isHaveProductRestore);
            }
            else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer
                || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXPlayer)
            {
                UnityEngine.Debug.Log("RestorePurchases started ...");
                var apple = extensions.GetExtension<IAppleExtensions>();
                // Restored products arrive through ProcessPurchase, which calls their restore
                // callbacks without saving flags; onRestoreDone gets the store's result, not
                // isHaveProductRestore.
                apple.RestoreTransactions((result) =>
                {
                    UnityEngine.Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
                    onRestoreDone(result);
                });
            }
            else
            {
                UnityEngine.Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + UnityEngine.Application.platform);
                onRestoreDone(false);
            }
        }

        public void OnInitializeFailed(InitializationFailureReason error)
        {
            UnityEngine.Debug.Log("Unity IAP Module Init failed");
        }

        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
        {
            var purchaseProductId = args.purchasedProduct.definition.id;
            // A pending purchase takes priority over a restore callback for the same id.
            if (purchaseCallbacks.ContainsKey(purchaseProductId))
            {
                PurchaseProductResult(purchaseProductId, true);
            }
            else if(restoreCallbacks!=null && restoreCallbacks.ContainsKey(purchaseProductId))
            {
                isHaveProductRestore = true;
                restoreCallbacks[purchaseProductId](true);
            }
            else
            {
                UnityEngine.Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", purchaseProductId));
            }

            // Complete tells Unity IAP the transaction is finished, even for unrecognised
            // products.
            return PurchaseProcessingResult.Complete;
        }
        public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
        {
            var purchaseProductId = i.definition.id;
            // Reports false to any pending callback for the product, whatever the failure reason.
            PurchaseProductResult(purchaseProductId, false);
        }


        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            this.controller = controller;
            // Setting both makes IsInitialized true, which purchases and restores need.
            this.extensions = extensions;
        }
    }
}
