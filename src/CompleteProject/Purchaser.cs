/*
 * Sells four consumable coin packs through Unity IAP and adds the bought amount to the coin total
 * saved in PlayerPrefs. Start calls InitializePurchasing, which registers the four product ids and
 * passes this component to UnityPurchasing as the store listener. The store answers later through
 * OnInitialized or OnInitializeFailed. The Buy methods and RestorePurchases only go ahead once
 * OnInitialized has stored the controller and extension provider; before that they log and return.
 * A completed purchase arrives in ProcessPurchase, which shows the success dialog and adds the
 * pack's coins. A failed one closes the donate dialog and opens the error dialog.
 */
using UnityEngine;
using System;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.UI;

namespace CompleteProject {
    public class Purchaser : MonoBehaviour, IStoreListener {

        /// <summary>
        /// Set only in OnInitialized and null until the store reports success, which is what
        /// IsInitialized checks before any purchase call.
        /// </summary>
        private IStoreController m_StoreController;
        private IExtensionProvider m_StoreExtensionProvider;
        
        
        /// <summary>
        /// Product ids registered in InitializePurchasing and matched, ignoring case, in
        /// ProcessPurchase. Because they are public static, changing one changes what both places
        /// see.
        /// </summary>
        public static string coins1 = "coins_1";
        public static string coins2 = "coins_2";
        public static string coins3 = "coins_3";
        public static string coins4 = "coins_4";
        

        private static string kProductNameGooglePlaySubscription = "com.TaldeDex.T34Game";

        private static string kProductNameAppleSubscription = "com.unity3d.subscription.new";

        public Dialog donateDialog;

        public Dialog successDialog;

        public Dialog errorDialog;
        
        /// <summary>
        /// Coins added to the "CollectedCoins" total per pack: a coins1 purchase adds addCoins1,
        /// coins2 adds addCoins2, and so on.
        /// </summary>
        public float addCoins1 = 9750;

        public float addCoins2 = 14625;

        public float addCoins3 = 24375;

        public float addCoins4 = 34125;

        void Start() {
            // Skips initialization when a controller is already stored.
            if (m_StoreController == null) {
                InitializePurchasing();
            }
        }

        public void InitializePurchasing() {
            // Stops a second call from starting another UnityPurchasing initialization once the
            // store is ready.
            if (IsInitialized()) {
                return;
            }

            // Every product is consumable, so it can be bought repeatedly. The store replies
            // asynchronously through this component's IStoreListener callbacks.
            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            builder.AddProduct(coins1, ProductType.Consumable);
            builder.AddProduct(coins2, ProductType.Consumable);
            builder.AddProduct(coins3, ProductType.Consumable);
            builder.AddProduct(coins4, ProductType.Consumable);
            UnityPurchasing.Initialize(this, builder);
        }

        private bool IsInitialized() {
            return m_StoreController != null && m_StoreExtensionProvider != null;
        }
        
        /// <summary>
        /// One parameterless entry point per pack, so each can be wired directly to a UI button.
        /// </summary>
        public void BuyCoins1() {
            BuyProductID(coins1);
        }

        public void BuyCoins2() {
            BuyProductID(coins2);
        }

        public void BuyCoins3() {
            BuyProductID(coins3);
        }

        public void BuyCoins4() {
            BuyProductID(coins4);
        }
        

        /// <summary>
        /// Starts a purchase only when the store is ready and the id maps to a product the store
        /// marks as available. The outcome does not come back here; it arrives later in
        /// ProcessPurchase or OnPurchaseFailed.
        /// </summary>
        void BuyProductID(string productId) {
            if (IsInitialized()) {
                Product product = m_StoreController.products.WithID(productId);
        
                if (product != null && product.availableToPurchase)
                {
                    Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                    m_StoreController.InitiatePurchase(product);
                }
                else
                {
                    Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                }
            } else {
                Debug.Log("BuyProductID FAIL. Not initialized.");
            }
        }

        public void RestorePurchases() {
		if (!IsInitialized()) {
			Debug.Log("RestorePurchases FAIL. Not initialized.");
			return;
		}

		// Restore is attempted only on iOS and macOS players; every other platform just logs.
		if (Application.platform == RuntimePlatform.IPhonePlayer || 
			Application.platform == RuntimePlatform.OSXPlayer) {
			Debug.Log("RestorePurchases started ...");

			var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();

		    // The callback only logs the result; the lambda itself grants nothing.
		    apple.RestoreTransactions((result) => {
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
                });
		}
		else {
			Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
		}
        }


        public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
            Debug.Log("OnInitialized: PASS");

            // Storing both makes IsInitialized true, which unlocks the Buy methods and
            // RestorePurchases.
            m_StoreController = controller;
            m_StoreExtensionProvider = extensions;
        }


        public void OnInitializeFailed(InitializationFailureReason error) {
            Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
        }


        /// <summary>
        /// Each if compares the purchased id with one pack id. On a match it opens the success
        /// dialog and adds that pack's amount to the saved total. Example: with 500 coins saved, a
        /// coins_1 purchase stores 500 + 9750 = 10250. GetFloat returns 0 for a missing key, so the
        /// first purchase starts from zero.
        /// </summary>
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) {
            if (String.Equals(args.purchasedProduct.definition.id, coins1, StringComparison.OrdinalIgnoreCase)) {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                successDialog.OpenDialog();
                PlayerPrefs.SetFloat("CollectedCoins", PlayerPrefs.GetFloat("CollectedCoins") + addCoins1);
            }
        
            if (String.Equals(args.purchasedProduct.definition.id, coins2, StringComparison.OrdinalIgnoreCase)) {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                successDialog.OpenDialog();
                PlayerPrefs.SetFloat("CollectedCoins", PlayerPrefs.GetFloat("CollectedCoins") + addCoins2);
            }
        
            if (String.Equals(args.purchasedProduct.definition.id, coins3, StringComparison.OrdinalIgnoreCase)) {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                successDialog.OpenDialog();
                PlayerPrefs.SetFloat("CollectedCoins", PlayerPrefs.GetFloat("CollectedCoins") + addCoins3);
            }
        
            if (String.Equals(args.purchasedProduct.definition.id, coins4, StringComparison.OrdinalIgnoreCase)) {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                successDialog.OpenDialog();
                PlayerPrefs.SetFloat("CollectedCoins", PlayerPrefs.GetFloat("CollectedCoins") + addCoins4);
            }
            
            // Complete tells the store the purchase has been handled, so the store does not
            // deliver it again.
            return PurchaseProcessingResult.Complete;
        }


        /// <summary>
        /// Logs the store-specific id and the reason, then replaces the donate dialog with the
        /// error dialog.
        /// </summary>
        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason) {
            Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",
                product.definition.storeSpecificId, failureReason));
            
            donateDialog.CloseDialog();
            errorDialog.OpenDialog();
            
        }
    }
}
