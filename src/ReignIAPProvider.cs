/*
 * Wraps the Reign purchase manager for a single non-consumable product held in item1. Init builds
 * one purchase descriptor and registers the same one-item list for every store the descriptor
 * supports. A static flag guards Init so it runs once per process. Buy and Restore only show
 * pending text and arm a timer; Update then makes the real store call. That call's callback
 * unlocks the no-ads purchase through SkillShot and updates the pending text.
 */
using UnityEngine;
using Reign;

// reign iap provider
public class ReignIAPProvider : IAPProvider
{
    string item1 = "com.galvetra.skillshotnoads";
    public string GooglePlayBase64LicenceKey;
    /// <summary>
    /// Static, so the flag persists across scene loads and any later ReignIAPProvider instance
    /// returns from Init at once.
    /// </summary>
    static bool created = false;
    float _buyTime;
    float _restoreTime;
    bool _waitingToBuy;
    bool _waitingToRestore;

    // initialisation
    void Start()
    {

    }

    // initialise provider with given list of IAPs
    public override void Init(MultiPlatformIAP[] pIAPs, bool pTestMode)
    {
        if (created)
        {
            return;
        }
        created = true;

        InAppPurchaseID[] iapss = new InAppPurchaseID[1];

        iapss[0] = new InAppPurchaseID(item1, 0.99m, "$", InAppPurchaseTypes.NonConsumable);

        InAppPurchaseDesc desc = new InAppPurchaseDesc();

        desc.Testing = pTestMode;
        desc.ClearNativeCache = false;
        desc.Editor_InAppIDs = iapss;

        desc.WinRT_InAppPurchaseAPI = InAppPurchaseAPIs.MicrosoftStore;
        desc.WinRT_MicrosoftStore_InAppIDs = iapss;

        desc.WP8_InAppPurchaseAPI = InAppPurchaseAPIs.MicrosoftStore;
        desc.WP8_MicrosoftStore_InAppIDs = iapss;

        desc.BB10_InAppPurchaseAPI = InAppPurchaseAPIs.BlackBerryWorld;
        desc.BB10_BlackBerryWorld_InAppIDs = iapss;

        desc.iOS_InAppPurchaseAPI = InAppPurchaseAPIs.AppleStore;
        desc.iOS_AppleStore_InAppIDs = iapss;
        desc.iOS_AppleStore_SharedSecretKey = string.Empty;

        desc.Android_InAppPurchaseAPI = InAppPurchaseAPIs.GooglePlay;
        desc.Android_GooglePlay_InAppIDs = iapss;
        desc.Android_GooglePlay_Base64Key = GooglePlayBase64LicenceKey;
        desc.Android_Amazon_InAppIDs = iapss;
        desc.Android_Samsung_InAppIDs = iapss;
        desc.Android_Samsung_ItemGroupID = string.Empty;

        InAppPurchaseManager.Init(desc, Created);
    }

    // buy an item
    public override void Buy(string pID)
    {
        PurchasePendingText.Pending();
        // The store call is deferred to Update about 0.1 seconds later. For example, Buy at
        // Time.time 5.00 fires on the first frame after 5.10. Calling Buy again before then only
        // pushes the time back, so one purchase call is made.
        _buyTime = Time.time + 0.1f;
        _waitingToBuy = true;
    }

    // restore previously bought iaps
    public override void Restore()
    {
        PurchasePendingText.RestorePending();
        _restoreTime = Time.time + 0.1f;
        _waitingToRestore = true;
    }

    void AAA()
    {
        int index = InAppPurchaseManager.MainInAppAPI.GetAppIndexForAppID("No Ads");
    }

    void RestoredIAP(string pInAppID, bool pSucceeded)
    {
        // Compares against the same identifier item1 holds; any other ID still reaches the
        // pending-text update below.
        if (pInAppID == "com.galvetra.skillshotnoads")
        {
            if (pSucceeded == true)
                SkillShot.Instance.BoughtNoAds();
        }

        if (!pSucceeded)
        {
            PurchasePendingText.RestoreFailed();
        }
        else
        {
            PurchasePendingText.RestoreSuccessful();
        }

        int index = InAppPurchaseManager.MainInAppAPI.GetAppIndexForAppID(pInAppID);

        if (index != -1)
        {
            
        }
    }

    // purchased item callback
    void Purchased(string pInAppID, string pReceipt, bool pSucceeded)
    {
        if (pInAppID == "com.galvetra.skillshotnoads")
        {
            if (pSucceeded == true)
                SkillShot.Instance.BoughtNoAds();
        }

        if (!pSucceeded)
        {
            PurchasePendingText.Failed();
        }
        else
        {
            PurchasePendingText.Successful();
        }
    }

    // created callback
    void Created(bool succeeded)
    {
    }

    // update
    void Update()
    {
        // Each flag is cleared before its call, so on later frames the condition fails and the
        // request is not repeated until Buy or Restore arms it again.
        if (_waitingToBuy == true && Time.time > _buyTime)
        {
            _waitingToBuy = false;
            InAppPurchaseManager.MainInAppAPI.Buy(item1, Purchased);
        }

        if (_waitingToRestore == true && Time.time > _restoreTime)
        {
            _waitingToRestore = false;
            InAppPurchaseManager.MainInAppAPI.Restore(RestoredIAP);

        }
    }
}
