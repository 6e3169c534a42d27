/*
 * Base for ad networks: holds the Name that AdManager looks providers up by and the two capability
 * flags it sorts them by. The virtual Show methods only log a message when the matching flag is
 * off and display nothing themselves.
 */
using UnityEngine;

public abstract class AdProvider : MonoBehaviour
{
    public string Name;
    public bool ProvideStaticInterstitials;
    public bool ProvideVideoAds;

    void Start()
    {
        if (Name == null || Name == string.Empty)
        {
            Debug.Log("no name provided for this provider");
        }
    }

    public virtual void ShowStaticInterstitial()
    {
        if (ProvideStaticInterstitials == false)
        {
            Debug.Log("this ad provider does not provide static interstitials");
        }
    }

    public virtual void ShowVideoAd()
    {
        if (ProvideVideoAds == false)
        {
            Debug.Log("this ad provider does not provide video ads");
        }
    }
}
