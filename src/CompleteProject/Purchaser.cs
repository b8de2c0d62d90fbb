using UnityEngine;
using System;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;



namespace CompleteProject
{ 
    /// <summary>
    /// Receives Unity IAP callbacks. The controller and extension provider are static, so every
    /// instance of this component shares them.
    /// </summary>
    public class Purchaser : MonoBehaviour, IStoreListener
    {

        public Button noAdsBtn;
        public Button rubyPackageBtn;
        public Button rubyPackage3000Btn;


        public Prefs pf;
        public AdMob am;

        public MainButton mb;

        // You still might want a means of verifying purchases divorced from the Purchasing system itself, e.g. On Android you may wish to bundle your Google Play key,
        // and use Security.Verify(key, receipt) to check the validity of purchase receipts.    




        // Unity IAP objects 
        private static IStoreController m_StoreController;
        private static IExtensionProvider m_StoreExtensionProvider;

        /// <summary>
        /// Product ids are registered with the builder and matched ordinally in ProcessPurchase.
        /// Each must match the store-side id exactly, including case.
        /// </summary>
        public static string noads = "noads";
        public static string rubypackage = "rubypackage";
        public static string rubypackage3000 = "rubypackage3000";
        public static string ruby100 = "ruby100";  // 구매의 경우 프로덕트 아이디에 적용
        public static string ruby500 = "ruby500";
        public static string ruby1000 = "ruby1000"; 
        public static string ruby2000 = "ruby2000"; 
        public static string ruby4000 = "ruby4000"; 
        public static string ruby8000 = "ruby8000"; 

        private static string kProductNameAppleSubscription =  "com.unity3d.subscription.new";
        private static string kProductNameGooglePlaySubscription =  "com.unity3d.subscription.original";

        public Text[] inappText;


        void Awake()
        {

            // These price labels are fixed strings and are not read from the store's product data,
            // so they have to be edited by hand whenever store prices change.
            inappText[0].text = "USD 5.49";
            inappText[1].text = "USD 31.89";
            inappText[2].text = "USD 93.49";
            inappText[3].text = "USD 1.09";
            inappText[4].text = "USD 5.49";
            inappText[5].text = "USD 10.99";
            inappText[6].text = "USD 21.99";
            inappText[7].text = "USD 42.89";
            inappText[8].text = "USD 82.49";

        }

        void Start()
        {
            // If we haven't set up the Unity Purchasing reference
            m_StoreController = null;
            m_StoreExtensionProvider = null;

            // Saved ownership flags are applied before the store connects, so owned one-time items
            // are disabled even if initialization fails.
            NoAdsCheck();
            RubyPackageCheck();
            RubyPackage3000Check();

            if (m_StoreController == null)
            {
                // Begin to configure our connection to Purchasing
                InitializePurchasing();
            } 
        }



        // 무료광고 버튼 활성화 체크
        public void NoAdsCheck()
        {
            // An unset key defaults to false, so a fresh install shows the button enabled. This
            // class only ever disables these buttons and never re-enables them.
            bool NoAdsBuyCheck = ObscuredPrefs.GetBool("NoAdsBuy", false);
            if(NoAdsBuyCheck)
            {
                noAdsBtn.interactable = false;
            }

        }

        /// <summary>
        /// Same rule as NoAdsCheck, for the "RubyPackage" flag.
        /// </summary>
        public void RubyPackageCheck()
        {
            bool RubyPackageBuyCheck = ObscuredPrefs.GetBool("RubyPackage", false);
            if (RubyPackageBuyCheck)
            {
                rubyPackageBtn.interactable = false;
            }

        }

        /// <summary>
        /// Same rule as NoAdsCheck, for the "RubyPackage3000" flag.
        /// </summary>
        public void RubyPackage3000Check()
        {
            bool RubyPackage3000BuyCheck = ObscuredPrefs.GetBool("RubyPackage3000", false);
            if (RubyPackage3000BuyCheck)
            {
                rubyPackage3000Btn.interactable = false;
            }

        }

        public void NoAdsBuy()
        {
            // Each buy method closes open popups before starting the purchase. The outcome arrives
            // later through ProcessPurchase or OnPurchaseFailed.
            mb.AllClose();
            BuyProductID(noads);
        }

        public void RubyPackageBuy()
        {
            mb.AllClose();
            BuyProductID(rubypackage);
        }

        public void RubyPackage3000Buy()
        {
            mb.AllClose();
            BuyProductID(rubypackage3000);
        }

        public void Ruby100Buy()
        {
            mb.AllClose();
            BuyProductID(ruby100);
        }

        public void Ruby500Buy()
        {
            mb.AllClose();
            BuyProductID(ruby500);
        }

        public void Ruby1000Buy()
        {
            mb.AllClose();
            BuyProductID(ruby1000);
        }

        public void Ruby2000Buy()
        {
            mb.AllClose();
            BuyProductID(ruby2000);
        }

        public void Ruby4000Buy()
        {
            mb.AllClose();
            BuyProductID(ruby4000);
        }

        public void Ruby8000Buy()
        {
            mb.AllClose();
            BuyProductID(ruby8000);
        }
        






        // Initializes connection to the purchasing plugin
        public void InitializePurchasing() 
        {  
            // Prevents a second Initialize call once both store references are set.
            if (IsInitialized())
            { return; }

            // Create a builder, first passing in a suite of Unity provided stores.
            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance()); 

            // Add a product to sell / restore by way of its identifier, associating the general identifier with its store-specific identifiers.
            builder.AddProduct(ruby100, ProductType.Consumable);
            // Consumables can be bought repeatedly. Each purchase adds rubies and saves no
            // ownership flag.
            builder.AddProduct(ruby500, ProductType.Consumable);
            builder.AddProduct(ruby1000, ProductType.Consumable);
            builder.AddProduct(ruby2000, ProductType.Consumable);
            builder.AddProduct(ruby4000, ProductType.Consumable);
            builder.AddProduct(ruby8000, ProductType.Consumable);
            // Continue adding the non-consumable product.
            builder.AddProduct(noads, ProductType.NonConsumable);
            // These one-time items also get an ownership flag saved in ObscuredPrefs by
            // ProcessPurchase.
            builder.AddProduct(rubypackage, ProductType.NonConsumable);
            builder.AddProduct(rubypackage3000, ProductType.NonConsumable);

            // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration and this class
            UnityPurchasing.Initialize(this, builder);

        }

        /// <summary>
        /// Both references must be set, and OnInitialized assigns them together.
        /// </summary>
        private bool IsInitialized()
        {
            // Only say we are initialized if both the Purchasing references are set.
            return m_StoreController != null && m_StoreExtensionProvider != null;
        }


        /// <summary>
        /// If the store isn't ready, or the id is unknown or unavailable for this store, the method
        /// only logs. InitiatePurchase is not called, so no ProcessPurchase or OnPurchaseFailed
        /// follows.
        /// </summary>
        void BuyProductID(string productId)
        {
            // If Purchasing has been initialized ...
            if (IsInitialized())
            {
                // ... look up the Product reference with the general product identifier and the Purchasing system's products collection.
                Product product = m_StoreController.products.WithID(productId);
      
                // If the look up found a product for this device's store and that product is ready to be sold ... 
                if (product != null && product.availableToPurchase)
                {
                    Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));// ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
                    m_StoreController.InitiatePurchase(product);
                }
                // Otherwise ...
                else
                {
                    // ... report the product look-up failure situation  
                    Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                }
            }
            // Otherwise ...
            else
            {
                // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or retrying initialization.
                Debug.Log("BuyProductID FAIL. Not initialized.");
            }
        }

        // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
        // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
        public void RestorePurchases()
        {
            // If Purchasing has not yet been set up ...
            if (!IsInitialized())
            {
                // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
                Debug.Log("RestorePurchases FAIL. Not initialized.");
                return;
            }

            // If we are running on an Apple device ... 
            if (Application.platform == RuntimePlatform.IPhonePlayer ||
                Application.platform == RuntimePlatform.OSXPlayer)
            {
                // ... begin restoring purchases
                Debug.Log("RestorePurchases started ...");

                // Fetch the Apple store-specific subsystem.
                var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
                // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
                // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
                apple.RestoreTransactions((result) => {
                    // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                    // no purchases are available to be restored.
                    Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
                });
            }
            // Otherwise ...
            else
            {
                // ... We are not running on an Apple device. No work is necessary to restore purchases.
                Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
            }
        }


        //  
        // --- IStoreListener
        //

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            // Purchasing has succeeded initializing. Collect our Purchasing references.

            // Overall Purchasing system, configured with products for this application.
            m_StoreController = controller;
            // Store specific subsystem, for accessing device-specific store features.
            m_StoreExtensionProvider = extensions;

        }


        /// <summary>
        /// On failure the references stay null, so every later buy or restore call only logs and
        /// returns.
        /// </summary>
        public void OnInitializeFailed(InitializationFailureReason error)
        {
            // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
            Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
        }



        /// <summary>
        /// Unity IAP also calls this for restored and still-unfinished transactions, so a grant
        /// below can run again for the same product.
        /// </summary>
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
        {
            // This stays true only if the receipt check below does not throw.
            var validPurchase = true; // Presume valid for platforms with no R.V.



            // Unity IAP's validation logic is only included on these platforms.
            // Prepare the validator with the secrets we prepared in the Editor obfuscation window.

            var validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(), Application.bundleIdentifier);

            // On platforms that support receipt validation, 
            try
            {
                // Validate the purchase receipt.
                var result = validator.Validate(args.purchasedProduct.receipt);

                // For informational purposes, we list the receipt(s)
                Debug.Log("Receipt is valid. Contents:");//result는 array형식 IPurchaserReceipt[] 이다. 
                foreach (IPurchaseReceipt productReceipt in result)
                {
                    Debug.Log(productReceipt.productID);
                    Debug.Log(productReceipt.purchaseDate);
                    Debug.Log(productReceipt.transactionID);
                }
            }
            catch (IAPSecurityException)
            {
                // A rejected receipt grants nothing. Popups are closed and no result popup is
                // shown.
                Debug.Log("Invalid receipt, not unlocking content");
                validPurchase = false;
                //구매실패팝업
                mb.AllClose();
            }

            // Your application should track consumption of the consumable
            // item, and is responsible for verifying purchase status.

            if (validPurchase)
            {
                validPurchase = false;
                //Or ... a non-consumable product has been purchased by this user.
                if (String.Equals(args.purchasedProduct.definition.id, noads, StringComparison.Ordinal))
                {
                    // The flag is set before NoAdsCheck so that check disables the button straight
                    // away.
                    Debug.Log("광고스킵");
                    ObscuredPrefs.SetBool("NoAdsBuy", true);
                    ObscuredPrefs.Save();
                    NoAdsCheck();
                    am.AdmobStop();
                    mb.RubyResultPopupOn();
                }
                else if (String.Equals(args.purchasedProduct.definition.id, rubypackage, StringComparison.Ordinal))
                {
                    ObscuredPrefs.SetBool("RubyPackage", true);
                    ObscuredPrefs.Save();
                    RubyPackageCheck();
                    // Grants 18000 rubies. The saved flag disables the button but is not checked
                    // before granting.
                    pf.CountPlus("RUBY", 18000);
                    mb.RubyResultPopupOn();
                    pf.RubyTextUpdate();
                }
                else if (String.Equals(args.purchasedProduct.definition.id, rubypackage3000, StringComparison.Ordinal))
                {
                    // Grants 6000 rubies, the same amount as ruby4000.
                    ObscuredPrefs.SetBool("RubyPackage3000", true);
                    RubyPackage3000Check();
                    mb.RubyResultPopupOn();
                    pf.CountPlus("RUBY", 6000);
                    ObscuredPrefs.Save();
                    pf.RubyTextUpdate();
                }
                else if (String.Equals(args.purchasedProduct.definition.id, ruby100, StringComparison.Ordinal))
                {
                    // The amount granted is the literal passed to CountPlus, not the number in the
                    // id: ruby100 → 110, ruby500 → 600, ruby1000 → 1300, ruby2000 → 2800, ruby4000
                    // → 6000, ruby8000 → 12800.
                    mb.RubyResultPopupOn();
                    pf.CountPlus("RUBY", 110);
                    pf.RubyTextUpdate();
                }
                else if (String.Equals(args.purchasedProduct.definition.id, ruby500, StringComparison.Ordinal))
                {
                    mb.RubyResultPopupOn();
                    pf.CountPlus("RUBY", 600);
                    pf.RubyTextUpdate();
                }
                else if (String.Equals(args.purchasedProduct.definition.id, ruby1000, StringComparison.Ordinal))
                {
                    mb.RubyResultPopupOn();
                    pf.CountPlus("RUBY", 1300);
                    pf.RubyTextUpdate();
                }
                else if (String.Equals(args.purchasedProduct.definition.id, ruby2000, StringComparison.Ordinal))
                {
                    mb.RubyResultPopupOn();
                    pf.CountPlus("RUBY", 2800);
                    pf.RubyTextUpdate();
                }
                else if (String.Equals(args.purchasedProduct.definition.id, ruby4000, StringComparison.Ordinal))
                {
                    mb.RubyResultPopupOn();
                    pf.CountPlus("RUBY", 6000);
                    pf.RubyTextUpdate();
                }
                else if (String.Equals(args.purchasedProduct.definition.id, ruby8000, StringComparison.Ordinal))
                {
                    mb.RubyResultPopupOn();
                    pf.CountPlus("RUBY", 12800);
                    pf.RubyTextUpdate();
                }
                // Or ... an unknown product has been purchased by this user. Fill in additional products here....
                else
                {
                    // Unknown ids still reach the Complete return below, so the store treats them
                    // as delivered.
                    Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
                }
            }


            // Return a flag indicating whether this product has completely been received, or if the application needs 
            // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
            // saving purchased products to the cloud, and when that save is delayed. 
            return PurchaseProcessingResult.Complete;
        }


        /// <summary>
        /// Only logs the failure. Popups closed by the buy method stay closed.
        /// </summary>
        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
            // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
            // this reason with the user to guide their troubleshooting actions.
            Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
        }

    }
}
