/*
 * Starts the Chartboost SDK with automatic ad caching. Both interstitial and video requests show a
 * Chartboost interstitial at the default location after the base flag check.
 */
using UnityEngine;
using ChartboostSDK;

public class ChartboostProvider : AdProvider
{
    void Start()
    {
        Chartboost.Create();
        Chartboost.setAutoCacheAds(true);
    }

    public override void ShowStaticInterstitial()
    {
        base.ShowStaticInterstitial();
        Chartboost.showInterstitial(CBLocation.Default);
    }

    public override void ShowVideoAd()
    {
        base.ShowVideoAd();
        Chartboost.showInterstitial(CBLocation.Default);
    }

    void Update()
    {

    }
}
