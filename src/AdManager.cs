/*
 * Sorts the inspector-assigned ad providers into a static-interstitial pool and a video pool at
 * Start, indexes each pool by provider Name, then signals NewtLoader that ads are ready. All
 * lookup state is static, so the static Show methods can be called from anywhere. They only work
 * after Start, because the pool arrays are null until then. Each Show call either picks a random
 * provider from the matching pool or looks one up by name.
 */
using UnityEngine;
using System.Collections.Generic;

public class AdManager : MonoBehaviour
{
    public AdProvider[] AdProviders;

    public static AdProvider[] StaticInterstitialProviders;
    public static AdProvider[] VideoAdProviders;

    public static Dictionary<string, AdProvider> StaticInterstitialDict = new Dictionary<string, AdProvider>();
    public static Dictionary<string, AdProvider> VideoAdDict = new Dictionary<string, AdProvider>();

    void Start()
    {
        List<AdProvider> interstitialList = new List<AdProvider>();
        List<AdProvider> videoList = new List<AdProvider>();

        // A provider with both flags set lands in both pools, and one with neither flag lands in
        // none.
        foreach (AdProvider provider in AdProviders)
        {
            if (provider.ProvideStaticInterstitials)
            {
                interstitialList.Add(provider);
            }

            if (provider.ProvideVideoAds)
            {
                videoList.Add(provider);
            }
        }

        StaticInterstitialProviders = interstitialList.ToArray();
        VideoAdProviders = videoList.ToArray();

        Debug.Log(VideoAdProviders.Length);
        PopulateDicts();
        // Readiness is signalled only after both dictionaries are filled, so name lookups made in
        // response already work.
        Ready();
    }

    void Ready()
    {
        NewtLoader.AdManagerReady();
    }

    public static void ShowStaticInterstitial(string pName)
    {
        StaticInterstitial(pName);
    }

    public static void ShowStaticInterstitial()
    {
        StaticInterstitial(string.Empty);
    }

    public static void ShowVideoAd(string pName)
    {
        VideoAd(pName);
    }

    public static void ShowVideoAd()
    {
        VideoAd(string.Empty);
    }

    static void PopulateDicts()
    {
        PopulateDict(ref StaticInterstitialDict, ref StaticInterstitialProviders);
        PopulateDict(ref VideoAdDict, ref VideoAdProviders);
    }

    /// <summary>
    /// Uses the indexer rather than Add, so two providers sharing a Name do not throw; the later
    /// one in the array replaces the earlier. Nothing here clears the dictionary first.
    /// </summary>
    static void PopulateDict(ref Dictionary<string, AdProvider> pDict, ref AdProvider[] pArray)
    {
        for (int i = 0; i < pArray.Length; i++)
        {
            pDict[pArray[i].Name] = pArray[i];
        }
    }

    static void StaticInterstitial(string pName)
    {
        // An empty name means any provider. Random.Range with int bounds excludes the maximum, so
        // with three providers the index is 0, 1 or 2. An empty pool shows nothing and logs
        // nothing. A null name skips this branch and reaches TryGetValue, which throws for a null
        // key.
        if (pName == string.Empty)
        {
            if (StaticInterstitialProviders.Length > 0)
            {
                int index = Random.Range(0, StaticInterstitialProviders.Length);
                StaticInterstitialProviders[index].ShowStaticInterstitial();
            }
        }
        else
        {
            AdProvider provider;
            bool found = StaticInterstitialDict.TryGetValue(pName, out provider);

            if (found == true)
            {
                provider.ShowStaticInterstitial();
            }
            else
            {
                Debug.LogError("no ad provider found with name " + pName);
            }
        }
    }

    static void VideoAd(string pName)
    {
        if (pName == string.Empty)
        {
            if (VideoAdProviders.Length > 0)
            {
                int index = Random.Range(0, VideoAdProviders.Length);
                Debug.Log("showing ad by " + VideoAdProviders[index].name);
                VideoAdProviders[index].ShowVideoAd();
            }
        }
        else
        {
            AdProvider provider;
            bool found = VideoAdDict.TryGetValue(pName, out provider);

            if (found == true)
            {
                provider.ShowVideoAd();
            }
            else
            {
                Debug.LogError("no ad provider found with name " + pName);
            }
        }
    }

    void Update()
    {

    }
}
