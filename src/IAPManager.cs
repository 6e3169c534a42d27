/*
 * Maps product names to per-store identifiers, initialises the provider held in IOSIAPProvider
 * with the whole list and the test flag, publishes it as the static Provider and signals
 * NewtLoader. Buy resolves a name and hands the provider that entry's GooglePlayIdentifier;
 * unknown names are ignored without a message.
 */
using System.Collections.Generic;
using UnityEngine;

// class to set up multi platform iap
[System.Serializable]
public class MultiPlatformIAP
{
    public string Name;
    public string IOSIdentifier;
    public string GooglePlayIdentifier;
    public string AmazonIdentifier;
}

// top-level class for in app purchases
public class IAPManager : MonoBehaviour
{
    public IAPProvider  IOSIAPProvider;
    public IAPProvider  GooglePlayIAPProvider;
    public IAPProvider  AmazonIAPProvider;
    public bool         TestMode;
    public MultiPlatformIAP[] IAPs;

    public static IAPProvider Provider;
    public static Dictionary<string, MultiPlatformIAP> IAPDict = new Dictionary<string, MultiPlatformIAP>();
    
	// initialisation
	void Start ()
    {
        for (int i = 0; i < IAPs.Length; i++)
        {
            // Dictionary.Add throws on a repeated Name, which stops Start before the provider is
            // initialised or readiness is signalled.
            IAPDict.Add(IAPs[i].Name, IAPs[i]);
        }

        IOSIAPProvider.Init(IAPs, TestMode);
        Provider = IOSIAPProvider;
        NewtLoader.IABManagerReady();
    }

    // make a purchase transaction
    public static void Buy(string pName)
    {
        MultiPlatformIAP iap;
        bool found = IAPDict.TryGetValue(pName, out iap);

        if (found)
        {
            Provider.Buy(iap.GooglePlayIdentifier);
        }
    }

    // restore previously made purchases
    public static void Restore()
    {
        Provider.Restore();
    }

    // update
    void Update()
    {
    }
}
