/*
 * Sells five consumable coin packs through Unity IAP and credits the bought coins to TotalCoins in
 * PlayerPrefs. Start begins initialization; the store answers asynchronously through OnInitialized
 * or OnInitializeFailed, and only after OnInitialized has stored the controller and extension
 * provider can the BuyCoinPack buttons start a purchase. A completed purchase arrives in
 * ProcessPurchase, which matches the product id and adds that pack's coin amount. The controller
 * references are static, so a later instance of this component reuses an existing connection
 * instead of initializing again.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Static so the connection outlives this component; null until OnInitialized runs.
    /// </summary>
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    /// <summary>
    /// General ids used by BuyConsumable, BuyNonConsumable and BuySubscription.
    /// </summary>
    public static string kProductIDConsumable = "consumable";
    public static string kProductIDNonConsumable = "nonconsumable";
    public static string kProductIDSubscription = "subscription";
    /// <summary>
    /// Coin pack ids; each must match a product set up in the store, and ProcessPurchase compares
    /// them ordinally, case included, to choose the coin amount.
    /// </summary>
    public static string buycoinpack1 = "buy10000coins";
    public static string buycoinpack2 = "buy25000coins";
    public static string buycoinpack3 = "buy60000coins";
    public static string buycoinpack4 = "buy150000coins";
    public static string buycoinpack5 = "buy500000coins";

    // Apple App Store-specific product identifier for the subscription product.
    private static string kProductNameAppleSubscription = "com.unity3d.subscription.new";

    // Google Play Store-specific product identifier subscription product.
    private static string kProductNameGooglePlaySubscription = "com.unity3d.subscription.original";
    private static System.Action<bool> ap;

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
    /// Returns without doing anything once initialized, so calling it again does not open a second
    /// connection.
    /// </summary>
    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }

        // Registers only the five coin packs, each as consumable so it can be bought repeatedly.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        builder.AddProduct(buycoinpack1, ProductType.Consumable);
        builder.AddProduct(buycoinpack2, ProductType.Consumable);
        builder.AddProduct(buycoinpack3, ProductType.Consumable);
        builder.AddProduct(buycoinpack4, ProductType.Consumable);
        builder.AddProduct(buycoinpack5, ProductType.Consumable);

        // Returns at once; the result arrives later through OnInitialized or OnInitializeFailed on
        // this object.
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        // Both references are set together in OnInitialized, so either being null means
        // initialization has not finished or has failed.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void BuyConsumable()
    {
        // Buy the consumable product using its general identifier. Expect a response either
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDConsumable);
    }

    /// <summary>
    /// Button entry points: each starts a purchase of one pack; coins are credited only later in
    /// ProcessPurchase.
    /// </summary>
    public void BuyCoinPack1()
    {
        BuyProductID(buycoinpack1);
    }
    public void BuyCoinPack2()
    {
        BuyProductID(buycoinpack2);
    }
    public void BuyCoinPack3()
    {
        BuyProductID(buycoinpack3);
    }
    public void BuyCoinPack4()
    {
        BuyProductID(buycoinpack4);
    }
    public void BuyCoinPack5()
    {
        BuyProductID(buycoinpack5);
    }


    public void BuyNonConsumable()
    {
        // Buy the non-consumable product using its general identifier. Expect a response either
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDNonConsumable);
    }

    public void BuySubscription()
    {
        // Buy the subscription product using its the general identifier. Expect a response either
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDSubscription);
    }

    /// <summary>
    /// Only logs when called before initialization finishes, or when the store does not know the id
    /// or does not have it for sale; in those cases no purchase is started.
    /// </summary>
    void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                // asynchronously.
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
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
            // retrying initiailization.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }


    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
    // Apple currently requires explicit purchase restoration for IAP.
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
            apple.RestoreTransactions((result) =>
            {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        // Otherwise ...
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }


    //  
    // --- IStoreListener
    //

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;
    }


    /// <summary>
    /// Only logs; the controller stays null, so every later buy or restore call logs a
    /// not-initialized failure.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    /// <summary>
    /// Returns Complete for every product, including unrecognized ones, which tells the store the
    /// purchase needs no further delivery.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // A consumable product has been purchased by this user.
        if (string.Equals(args.purchasedProduct.definition.id, buycoinpack1, System.StringComparison.Ordinal))
        {
            // Each branch reads the current total and writes it back with the pack's amount added
            // (10000, 25000, 60000, 150000 or 500000 for packs 1 to 5): with 500 coins stored,
            // pack 2 stores 25500, and a missing key reads as 0.
            int NumberOfCoinGrabed = PlayerPrefs.GetInt("TotalCoins");
            PlayerPrefs.SetInt("TotalCoins", NumberOfCoinGrabed + 10000);
        }
        else if (string.Equals(args.purchasedProduct.definition.id, buycoinpack2, System.StringComparison.Ordinal))
        {
            int NumberOfCoinGrabed = PlayerPrefs.GetInt("TotalCoins");
            PlayerPrefs.SetInt("TotalCoins", NumberOfCoinGrabed + 25000);
        }
        else if (string.Equals(args.purchasedProduct.definition.id, buycoinpack3, System.StringComparison.Ordinal))
        {
            int NumberOfCoinGrabed = PlayerPrefs.GetInt("TotalCoins");
            PlayerPrefs.SetInt("TotalCoins", NumberOfCoinGrabed + 60000);
        }
        else if (string.Equals(args.purchasedProduct.definition.id, buycoinpack4, System.StringComparison.Ordinal))
        {
            int NumberOfCoinGrabed = PlayerPrefs.GetInt("TotalCoins");
            PlayerPrefs.SetInt("TotalCoins", NumberOfCoinGrabed + 150000);
        }
        else if (string.Equals(args.purchasedProduct.definition.id, buycoinpack5, System.StringComparison.Ordinal))
        {
            int NumberOfCoinGrabed = PlayerPrefs.GetInt("TotalCoins");
            PlayerPrefs.SetInt("TotalCoins", NumberOfCoinGrabed + 500000);
        }
        // Or ... an unknown product has been purchased by this user.
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Is useful when saving purchased products to the cloud, 
        // and when that save is delayed.
        return PurchaseProcessingResult.Complete;
    }


    /// <summary>
    /// Only logs the store-specific id and reason; no coins change and nothing is retried.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
