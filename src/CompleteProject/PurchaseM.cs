using UnityEngine;
using System;
using UnityEngine.Purchasing;

namespace CompleteProject
{
    /// <summary>
    /// Listener for Unity Purchasing that sells three non-consumables and applies their effects.
    /// The store references are static, so they are shared by every instance and survive after this
    /// object is destroyed.
    /// </summary>
    public class PurchaseM : MonoBehaviour, IStoreListener
    {
        public UILabel uilConfirm;

        private static IStoreController m_StoreController;          // The Unity Purchasing system.
        private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

        static string noconsumable_item_1 = "skipbutton_noad";
        static string noconsumable_item_2 = "activeskipbutton";
        static string noconsumable_item_3 = "noad";

        /// <summary>
        /// Each product uses the same identifier on the Apple and Google Play stores as its general
        /// identifier.
        /// </summary>
        static string noconsumable_itemID_01 = "skipbutton_noad";
        static string noconsumable_itemID_02 = "activeskipbutton";
        static string noconsumable_itemID_03 = "noad";

        /// <summary>
        /// Initialization is skipped when an earlier instance already received the static
        /// controller.
        /// </summary>
        void Start()
        {
            // If we haven't set up the Unity Purchasing reference
            if (m_StoreController == null)
            {
                // Begin to configure our connection to Purchasing
                InitializePurchasing();
            }
        }

        /// <summary>
        /// Both store references are filled only in OnInitialized, so until that callback runs,
        /// later calls here start initialization again.
        /// </summary>
        public void InitializePurchasing()
        {
            Debug.Log("InitializePurchasingInitializePurchasingInitializePurchasing");
            // If we have already connected to Purchasing ...
            if (IsInitialized())
            {
                // ... we are done here.
                return;
            }

            // Create a builder, first passing in a suite of Unity provided stores.
            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

            // Release app key
            string publicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

            // Add a product to sell / restore by way of its identifier, associating the general identifier
            // with its store-specific identifiers.

            builder.Configure<IGooglePlayConfiguration>().SetPublicKey(publicKey);
            builder.AddProduct(noconsumable_item_1, ProductType.NonConsumable, new IDs
            {
                    { noconsumable_itemID_01, AppleAppStore.Name },
                    { noconsumable_itemID_01, GooglePlay.Name },
            });
            builder.AddProduct(noconsumable_item_2, ProductType.NonConsumable, new IDs
            {
                    { noconsumable_itemID_02, AppleAppStore.Name },
                    { noconsumable_itemID_02, GooglePlay.Name },
            });
            builder.AddProduct(noconsumable_item_3, ProductType.NonConsumable, new IDs
            {
                    { noconsumable_itemID_03, AppleAppStore.Name },
                    { noconsumable_itemID_03, GooglePlay.Name },
            });
            
            // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
            // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
            UnityPurchasing.Initialize(this, builder);
        }

        /// <summary>
        /// True only after OnInitialized has run at least once.
        /// </summary>
        private bool IsInitialized()
        {
            Debug.Log("IsInitializedIsInitializedIsInitialized");
            // Only say we are initialized if both the Purchasing references are set.
            return m_StoreController != null && m_StoreExtensionProvider != null;
        }
        public void BuyConsumable()
        {
        }

        public void BuyNonConsumable()
        {
        }

        public void BuySubscription()
        {
        }

        /// <summary>
        /// Only the first element is used, so the array must hold at least one product identifier.
        /// </summary>
        public void buyProduct(string[] sArry)
        {
            BuyProductID(sArry[0] );
        }
        /// <summary>
        /// Does nothing when Purchasing is not ready or when the store does not list the product as
        /// available. Any exception is caught and dropped.
        /// </summary>
        void BuyProductID(string productId)
        {
            // If Purchasing has been initialized ...
            try
            {
                if (IsInitialized())
                {
                    // ... look up the Product reference with the general product identifier and the Purchasing 
                    // system's products collection.
                    Product product = m_StoreController.products.WithID(productId);

                    // If the look up found a product for this device's store and that product is ready to be sold ... 
                    if (product != null && product.availableToPurchase)
                    {
                        // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                        // asynchronously.
                        m_StoreController.InitiatePurchase(product);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
        // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
        public void RestorePurchases()
        {
            // If Purchasing has not yet been set up ...
            if (!IsInitialized())
            {
                // Other platforms restore on their own, so only Apple players send a request. The
                // result callback ignores the outcome.
                return;
            }

            // If we are running on an Apple device ... 
            if (Application.platform == RuntimePlatform.IPhonePlayer ||
               Application.platform == RuntimePlatform.OSXPlayer)
            { 
                // Fetch the Apple store-specific subsystem.
                var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
                // Begin the asynchronous process of restoring purchases. Expect ProcessPurchase
                // if there are previously purchased products to restore.
                apple.RestoreTransactions((result) => {
                });
            } 
        }

        //  
        // --- IStoreListener
        //
        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            // Purchasing has succeeded initializing. Collect our Purchasing references.
            Debug.Log("OnInitializedOnInitializedOnInitialized");
            // Overall Purchasing system, configured with products for this application.
            m_StoreController = controller;
            Debug.Log("controller : " + controller);
            Debug.Log("m_StoreController : " + m_StoreController);
            // Store specific subsystem, for accessing device-specific store features.
            m_StoreExtensionProvider = extensions;
            Debug.Log("extensions : " + extensions);
            Debug.Log("m_StoreExtensionProvider : " + m_StoreExtensionProvider);

            // Prices are read by position in products.all, so at least three products must be
            // present. strItem1Price to strItem3Price follow the order of that collection.
            Debug.Log("controller.products.all[0].metadata.localizedPriceString" + controller.products.all[0].metadata.localizedPriceString);
            AppManager.instance.strItem1Price = controller.products.all[0].metadata.localizedPriceString;
            Debug.Log("controller.products.all[1].metadata.localizedPriceString" + controller.products.all[1].metadata.localizedPriceString);
            AppManager.instance.strItem2Price = controller.products.all[1].metadata.localizedPriceString;
            Debug.Log("controller.products.all[2].metadata.localizedPriceString" + controller.products.all[2].metadata.localizedPriceString);
            AppManager.instance.strItem3Price = controller.products.all[2].metadata.localizedPriceString;
        }


        public void OnInitializeFailed(InitializationFailureReason error)
        {
            // Purchasing set-up has not succeeded.
        }


        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
        {
            // Ordinal comparison, so identifiers must match exactly, including case. The first
            // product is a bundle that grants both the skip button and ad removal.
            if (String.Equals(args.purchasedProduct.definition.id, noconsumable_item_1, StringComparison.Ordinal))
            {
                // Flags are set both in memory and in saved preferences, so the purchase stays in
                // effect on a later launch.
                AppManager .instance .bkakinSkipBtn = true;
                AppManager.instance.bkakinNoAd = true;
                PPManager.instance.setPPPurchase("allactive");
                PPManager.instance.setPPPurchase("skipactive");
                PPManager.instance.setPPPurchase("noadactive");
                AdsManager.instance.ctrlShowBanner(2, false);      // boolean bshow   2: banner_Top    /   1:banner_Bottom
                AdsManager.instance.ctrlShowBanner(1, false);      // boolean bshow   2: banner_Top    /   1:banner_Bottom
                ClickHandler.Instance.onHideBtnClick();

            }
           
            // The checks are separate ifs rather than else-ifs. Each product's effects are still
            // applied independently, since only one id can match.
            if (String.Equals(args.purchasedProduct.definition.id, noconsumable_item_2, StringComparison.Ordinal))
            {
                AppManager.instance.bkakinSkipBtn = true;
                PPManager.instance.setPPPurchase("skipactive");
            }
            if (String.Equals(args.purchasedProduct.definition.id, noconsumable_item_3, StringComparison.Ordinal))
            {
                AppManager.instance.bkakinNoAd = true;
                PPManager.instance.setPPPurchase("noadactive");
                AdsManager.instance.ctrlShowBanner(2, false);      // boolean bshow   2: banner_Top    /   1:banner_Bottom
                AdsManager.instance.ctrlShowBanner(1, false);      // boolean bshow   2: banner_Top    /   1:banner_Bottom
                ClickHandler.Instance.onHideBtnClick();

            }
            // If the purchase menu is not open, there are no buttons to update. The flags above
            // are already stored.
            GameObject kakinMenu = GameObject.Find("kakinMenu(Clone)");
            if (kakinMenu == null)
                return PurchaseProcessingResult.Complete;
            // Buttons follow the stored flags, not only this purchase. Buying the bundle sets both
            // flags and so also reveals kakinbuttonkabuse2 and kakinbuttonkabuse3.
            if (PPManager.instance.getPPPurchase("skipactive") == "1")
                GameObject.Find("kakinMenu(Clone)").transform.FindChild("kakinbuttonkabuse2").gameObject.SetActive(true);
           

            
            if (PPManager.instance.getPPPurchase("noadactive") == "1")
                GameObject.Find("kakinMenu(Clone)").transform.FindChild("kakinbuttonkabuse3").gameObject.SetActive(true);
            // kakinbuttonkabuse1 appears only when both features are owned, whether bought
            // separately or as the bundle.
            if (PPManager.instance.getPPPurchase("skipactive") == "1" && PPManager.instance.getPPPurchase("noadactive") == "1")
                GameObject.Find("kakinMenu(Clone)").transform.FindChild("kakinbuttonkabuse1").gameObject.SetActive(true);

              // Complete tells the store the transaction is finished, so it is not delivered
              // again.
              return PurchaseProcessingResult.Complete;
        }

        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
            // A product purchase attempt did not succeed.
        }
    }
}
