/*
 * Bridges Unity to an Android in-app billing Java class. Awake creates the shared Java object,
 * registers this GameObject's name for callbacks, initializes billing with Base64Key and turns
 * debug logging on; Start then registers each configured product. The static calls that follow
 * return early in the macOS and Windows editors and otherwise forward straight to the Java object.
 * A successful purchase comes back through PurchaseSuccessfullEvent, which rebroadcasts the SKU on
 * a static event that GooglePlugin subscribes to.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class IAPPlugin : MonoBehaviour
{
    public enum PurchaseTypeEnum
    {
        Consumable,
        NonConsumable,
        None
    }

    public static bool isInitialized = false;

    private AndroidJavaClass pluginClass;
    /// <summary>
    /// Static so the static methods can reach it; only Awake assigns it, and only on Android, so
    /// those calls depend on Awake having run first.
    /// </summary>
    private static AndroidJavaObject pluginObject;

    public string Base64Key = string.Empty;
    public List <string> skuList = new List<string>();
    public List<PurchaseTypeEnum> purchaseType = new List<PurchaseTypeEnum>();

    public static event Action<string> onPurchaseSuccessfullEvent;

    private void Awake()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            pluginClass = new AndroidJavaClass("com.google.inapp.AndroidInAppBilling");
            pluginObject = pluginClass.CallStatic<AndroidJavaObject>("getInstance");
            pluginObject.Call("SetUnityCallbackListener", transform.name);
            pluginObject.Call("initInApp", Base64Key);
            isDebugEnabled(true);
        }
    }

    public static void SetUnityCallbackListener( string callbackName )
    {
        pluginObject.Call("SetUnityCallbackListener", callbackName);
    }

    // Use this for initialization
    void Start () {

        AddProduct();

    }

    /// <summary>
    /// skuList and purchaseType are parallel lists: entry i of each describes one product, so
    /// purchaseType needs at least as many entries as skuList. The type is sent lower-cased, so
    /// Consumable becomes "consumable", and products typed None are not registered.
    /// </summary>
    public void AddProduct()
    {
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }

        for (int i = 0; i < skuList.Count; i++)
        {
            if (purchaseType[i]!= PurchaseTypeEnum.None && purchaseType[i].ToString().Trim()!= string.Empty)
            {
                pluginObject.Call("AddProduct", skuList[i], purchaseType[i].ToString().ToLower());
            }
        }
    }

    /// <summary>
    /// Refresh UI item's 
    /// </summary>
    public static void QueryInventory()
    {
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }

        pluginObject.Call("QueryInventory");
    }

    /// <summary>
	/// Purchase Product
	/// </summary>
    public static void BuyProduct(string skuId)
    {
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }

        pluginObject.Call("LaunchPurchase", skuId);
    }

    /// <summary>
    /// Call it to restore your previous purchases.
    /// It works like queryInventory function.
    /// </summary>
    public static void RestorePurchases()
    {
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }

        pluginObject.Call("getPurchases");
    }

    public static void isDebugEnabled(bool isEnabled)
    {
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }

        pluginObject.Call("isDebugEnabled", isEnabled);
    }

    /// <summary>
    /// Native code reaches this by name; it forwards the SKU to every subscriber of
    /// onPurchaseSuccessfullEvent.
    /// </summary>
    public void PurchaseSuccessfullEvent(string skuId)
    {
        Debug.Log("*** Unity *** IAP  *** PurchaseSuccessfullEvent " + skuId);

        if ( onPurchaseSuccessfullEvent != null )
            onPurchaseSuccessfullEvent(skuId);
    }
}
