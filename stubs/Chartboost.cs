// Stand-in for the Chartboost ad plug-in (namespace ChartboostSDK): an interstitial is only printed.
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");

        readonly string _name;

        CBLocation(string name)
        {
            _name = name;
        }

        public override string ToString()
        {
            return _name;
        }
    }

    public static class Chartboost
    {
        public static bool AutoCacheAds;

        /// <summary>
        /// Does nothing in this stub, while the Chartboost plug-in's Create sets up its SDK object.
        /// </summary>
        public static void Create()
        {
        }

        public static void setAutoCacheAds(bool autoCacheAds)
        {
            AutoCacheAds = autoCacheAds;
        }

        public static void showInterstitial(CBLocation location)
        {
            EngineHost.Print("Ad: interstitial shown at " + location);
        }
    }
}
