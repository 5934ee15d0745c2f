//Plugins
using UnityEngine;
using UnityEngine.Purchasing;
//Data
using System;

/// <summary>
/// Unity IAP listener: Start begins store setup, the store answers through OnInitialized or
/// OnInitializeFailed, and purchase outcomes are passed on to the static IAPStoreProxy.
/// </summary>
public class IAPStoreBehaviour : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Controller and extensions are null until OnInitialized runs, and IsInitialized reads exactly
    /// that.
    /// </summary>
    private IStoreController m_Controller;
    private IExtensionProvider m_Extensions;
    /// <summary>
    /// Set only on macOS and iOS players, so RestorePurchases guards its use with the same platform
    /// check.
    /// </summary>
    private IAppleExtensions m_AppleExtensions;

    public bool IsInitialized
    {
        get
        {
            return m_Controller != null && m_Extensions != null;
        }
    }

    void Start ()
    {        
        Debug.Log("Initializing Store");
        if ( !IsInitialized )
        {
            InitializePurchasing();
        }
    }

    /// <summary>
    /// Registers the Google Play public key and every product from the settings, then starts the
    /// store; the result arrives later in OnInitialized or OnInitializeFailed.
    /// </summary>
    public  void	InitializePurchasing	()
    {
        if (IsInitialized)
        {
            return;
        }

        ConfigurationBuilder cb = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        //Google
        cb.Configure<IGooglePlayConfiguration>().SetPublicKey(ScriptableObjectBase<IAPStoreProxySettings>.Instance.GooglePlayId);

        for(int i=0;i<ScriptableObjectBase<IAPStoreProxySettings>.Instance.Products.Count;i++)
        {
            IAPStoreProduct realPriceData = ScriptableObjectBase<IAPStoreProxySettings>.Instance.Products[i];
            // Each product is registered under its shared ID, with its Apple and Google IDs mapped
            // to those store names.
            cb.AddProduct( realPriceData.ID, realPriceData.Type, new UnityEngine.Purchasing.IDs
            {
                {realPriceData.IPhoneID, AppleAppStore.Name }
                ,{realPriceData.GoogleID, GooglePlay.Name }
            });
        }

        UnityPurchasing.Initialize( this, cb );
    }

    public  void	OnInitialized	( IStoreController controller , IExtensionProvider extensions)
    {
        Debug.Log("Initializing Store succeed!");

        m_Controller = controller;
        m_Extensions = extensions;

        if (Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();
            m_AppleExtensions.RegisterPurchaseDeferredListener(OnDeferred);
        }
    }

    public  void	OnInitializeFailed	( InitializationFailureReason error )
    {
        Debug.LogError("Billing failed to initialize!");
        // Reasons without a case here produce only the general error above.
        switch (error)
        {
            case InitializationFailureReason.AppNotKnown:
                Debug.LogError("Is your App correctly uploaded on the relevant publisher console?");
                break;
            case InitializationFailureReason.PurchasingUnavailable:
                Debug.LogError("Billing disabled!");
                break;
            case InitializationFailureReason.NoProductsAvailable:
                Debug.LogError("No products available for purchase!");
                break;
        }
    }

    public void OnPurchaseFailed(UnityEngine.Purchasing.Product i, PurchaseFailureReason p)
    {
        Debug.LogError("Purchase failed!");
        IAPStoreProxy.PurchaseFailed(i,p);
    }

    public  PurchaseProcessingResult	ProcessPurchase	( PurchaseEventArgs e )
    {
        Debug.Log("Purchase succeed!");
        // Returning Complete tells the store the purchase is finished as soon as the proxy's
        // success callback has run.
        return IAPStoreProxy.ProcessPurchase(e);
    }

    private void OnDeferred(UnityEngine.Purchasing.Product item)
    {
        Debug.Log("Purchase deferred: " + item.definition.id);
    }

    public void Purchase(string id)
    {
        // With the store not ready the request is dropped without a word; IAPStoreProxy checks
        // first and fires the failure callback instead.
        if(IsInitialized)
        {
            m_Controller.InitiatePurchase(id);
        }
    }

    public void Purchase( string id, string payload )
    {
        if(IsInitialized)
        {
            m_Controller.InitiatePurchase(id, payload);
        }
    }

    public UnityEngine.Purchasing.Product GetProduct(string id)
    {
        if(IsInitialized)
        {
            return m_Controller.products.WithID(id);
        }
        
        return null;
    }
    public void RestorePurchases()
    {
        if(!IsInitialized)
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // Restore is only started on Apple players; on other platforms it just logs.
        if (Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Debug.Log("RestorePurchases started ...");

            // The callback only reports whether the restore ran; restored items, if any, come back
            // through ProcessPurchase.
            m_AppleExtensions.RestoreTransactions((result) => 
            {
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }
}
/// <summary>
/// Static front for the store object, holding one success and one failure callback that each
/// request replaces.
/// </summary>
public static class IAPStoreProxy
{
    private static Action OnPurchaseFailed;
    /// <summary>
    /// Only one pair is kept: a second Purchase before the first finishes redirects the first's
    /// outcome to the second's handlers.
    /// </summary>
    private static Action<PurchaseEventArgs> OnPurchaseSucceed;

    private static IAPStoreBehaviour Script;


    /// <summary>
    /// Runs after the first scene loads; when purchasing is not allowed Script stays null, so the
    /// other members must not be called then.
    /// </summary>
    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.AfterSceneLoad)]
    public static void	InitializePlugin	()
    {
        if(IAPStoreProxySettings.Instance.Allowed)
        {
            InitializeCallbackObject();
        }
    }

    static  void	InitializeCallbackObject	()
    {
        GameObject go = new GameObject("IAPStoreProxy");
        // Kept across scene loads so store callbacks still reach a living listener.
        GameObject.DontDestroyOnLoad(go);

        Script = go.AddComponent<IAPStoreBehaviour>();
    }

    public  static void Purchase            (string productID, Action<PurchaseEventArgs> onSuccess,Action onFail)
    {
        OnPurchaseSucceed = onSuccess;
        OnPurchaseFailed = onFail;

        if(Script.IsInitialized)
        {
            Script.Purchase(productID);
        }
        else
        {
            // The failure callback runs synchronously, before Purchase returns.
            if(OnPurchaseFailed != null)
            {
                OnPurchaseFailed.Invoke();
            }
        }
    }

    public  static void Purchase             ( string productID, string payload, Action<PurchaseEventArgs> onSuccess , Action onFail)
    {
        OnPurchaseSucceed = onSuccess;
        OnPurchaseFailed = onFail;

        if(Script.IsInitialized)
        {
            Script.Purchase(productID, payload);
        }
        else
        {
            if(OnPurchaseFailed != null)
            {
                OnPurchaseFailed.Invoke();
            }
        }
    }

    public  static void RestorePurchases    (Action<PurchaseEventArgs> onSuccess)
    {
        // Only the success callback is replaced; the failure callback left by an earlier Purchase
        // stays in place.
        OnPurchaseSucceed = onSuccess;

        Script.RestorePurchases();
    }

    public static void PurchaseFailed( UnityEngine.Purchasing.Product i, PurchaseFailureReason p )
    {
        // The reason is only logged here; onFail itself receives no details.
        switch (p)
        {
            case PurchaseFailureReason.PurchasingUnavailable:
                Debug.LogError("PurchasingUnavailable");
                break;
            case PurchaseFailureReason.ExistingPurchasePending:
                Debug.LogError("ExistingPurchasePending");
                break;
            case PurchaseFailureReason.ProductUnavailable:
                Debug.LogError("ProductUnavailable");
                break;
            case PurchaseFailureReason.SignatureInvalid:
                Debug.LogError("SignatureInvalid");
                break;
            case PurchaseFailureReason.UserCancelled:
                Debug.LogError("UserCancelled");
                break;
            case PurchaseFailureReason.PaymentDeclined:
                Debug.LogError("PaymentDeclined");
                break;
            case PurchaseFailureReason.Unknown:
                Debug.LogError("Unknown");
                break;
        }

        if (OnPurchaseFailed != null)
        {
            OnPurchaseFailed.Invoke();
        }
    }

    /// <summary>
    /// Every processed purchase lands here, restored ones included.
    /// </summary>
    public static PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        if (OnPurchaseSucceed != null)
        {
            OnPurchaseSucceed.Invoke(e);
        }

        // Complete is returned even when no success callback was set.
        return PurchaseProcessingResult.Complete;
    }

    public static UnityEngine.Purchasing.Product    GetProduct( string realPriceID )
    {
        if(Script.IsInitialized)
        {
             return Script.GetProduct(realPriceID);
        }

        return null;
    }
}
