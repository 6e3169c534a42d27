// Stand-in for the Reign plug-in's purchase and leaderboard services (namespace Reign). The store
// answers as one where nothing has been paid; only a test's own call to SetPaid marks an item paid.
// The leaderboard service records what is reported. Answers arrive at the start of the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Reign
{
    public enum InAppPurchaseTypes
    {
        NonConsumable,
        Consumable
    }

    public enum InAppPurchaseAPIs
    {
        MicrosoftStore,
        BlackBerryWorld,
        AppleStore,
        GooglePlay
    }

    public class InAppPurchaseID
    {
        public string ID;
        public decimal Price;
        public string CurrencySymbol;
        public InAppPurchaseTypes Type;

        public InAppPurchaseID(string id, decimal price, string currencySymbol, InAppPurchaseTypes type)
        {
            ID = id;
            Price = price;
            CurrencySymbol = currencySymbol;
            Type = type;
        }
    }

    public class InAppPurchaseDesc
    {
        public bool Testing;
        public bool ClearNativeCache;
        public InAppPurchaseID[] Editor_InAppIDs;
        public InAppPurchaseAPIs WinRT_InAppPurchaseAPI;
        public InAppPurchaseID[] WinRT_MicrosoftStore_InAppIDs;
        public InAppPurchaseAPIs WP8_InAppPurchaseAPI;
        public InAppPurchaseID[] WP8_MicrosoftStore_InAppIDs;
        public InAppPurchaseAPIs BB10_InAppPurchaseAPI;
        public InAppPurchaseID[] BB10_BlackBerryWorld_InAppIDs;
        public InAppPurchaseAPIs iOS_InAppPurchaseAPI;
        public InAppPurchaseID[] iOS_AppleStore_InAppIDs;
        public string iOS_AppleStore_SharedSecretKey;
        public InAppPurchaseAPIs Android_InAppPurchaseAPI;
        public InAppPurchaseID[] Android_GooglePlay_InAppIDs;
        public string Android_GooglePlay_Base64Key;
        public InAppPurchaseID[] Android_Amazon_InAppIDs;
        public InAppPurchaseID[] Android_Samsung_InAppIDs;
        public string Android_Samsung_ItemGroupID;
    }

    public class InAppPurchaseAPI
    {
        readonly List<string> _ids = new List<string>();
        readonly HashSet<string> _paid = new HashSet<string>();

        internal InAppPurchaseAPI(InAppPurchaseID[] ids)
        {
            foreach (InAppPurchaseID id in ids)
            {
                _ids.Add(id.ID);
            }
        }

        /// <summary>
        /// For tests only: marks an item paid, or unpaid again.
        /// </summary>
        public void SetPaid(string id, bool paid)
        {
            if (paid)
            {
                _paid.Add(id);
            }
            else
            {
                _paid.Remove(id);
            }
        }

        public void Buy(string id, Action<string, string, bool> callback)
        {
            bool paid = _paid.Contains(id);
            EngineHost.Print("Store: purchase of " + id + (paid ? " succeeded" : " not paid"));
            EngineHost.Defer(() => callback(id, paid ? "receipt " + id : null, paid));
        }

        public void Restore(Action<string, bool> callback)
        {
            foreach (string id in _ids)
            {
                bool paid = _paid.Contains(id);
                EngineHost.Print("Store: restore of " + id + (paid ? " succeeded" : " not paid"));
                EngineHost.Defer(() => callback(id, paid));
            }
        }

        public int GetAppIndexForAppID(string id)
        {
            return _ids.IndexOf(id);
        }
    }

    public static class InAppPurchaseManager
    {
        public static InAppPurchaseAPI MainInAppAPI;

        public static void Init(InAppPurchaseDesc desc, Action<bool> callback)
        {
            // Only the Google Play ID list is read, on every platform, and Init always reports
            // success; the Reign plug-in reads the list for the platform it runs on.
            MainInAppAPI = new InAppPurchaseAPI(desc.Android_GooglePlay_InAppIDs);
            EngineHost.Defer(() => callback(true));
        }
    }

    public enum LeaderboardSortOrders
    {
        Ascending,
        Descending
    }

    public enum LeaderbaordScoreFormats
    {
        Time,
        DecimalPlaces
    }

    public enum LeaderboardScoreTimeFormats
    {
        Milliseconds
    }

    public enum ScoreAPIs
    {
        GameCenter,
        GooglePlayServices
    }

    public class LeaderboardDesc
    {
        public string Name;
        public string ID;
        public string Desc;
        public LeaderboardSortOrders SortOrder;
        public LeaderbaordScoreFormats ScoreFormat;
        public LeaderboardScoreTimeFormats ScoreTimeFormat;
        public int ScoreFormat_DecimalPlaces;
        public string Android_GooglePlay_ID;
        public string Android_GameCircle_ID;
        public string iOS_GameCenter_ID;
    }

    public class AchievementDesc
    {
        public string Name;
        public string ID;
        public string Desc;
        public bool IsIncremental;
        public int PercentCompletedAtValue;
        public string Android_GooglePlay_ID;
        public string Android_GameCircle_ID;
        public string iOS_GameCenter_ID;
    }

    public class ScoreDesc
    {
        public LeaderboardDesc[] LeaderboardDescs;
        public AchievementDesc[] AchievementDescs;
        public ScoreAPIs iOS_ScoreAPI;
        public ScoreAPIs Android_ScoreAPI;
        public bool Android_GooglePlay_DisableUsernameRetrieval;
    }

    public static class ScoreManager
    {
        /// <summary>
        /// What has been reported: "board score" for scores, the ID for achievements.
        /// </summary>
        public static readonly List<string> Scores = new List<string>();
        public static readonly List<string> Achievements = new List<string>();

        /// <summary>
        /// desc is ignored and success is always reported with no error text, while Reign sets up
        /// the platform's score service here.
        /// </summary>
        public static void Init(ScoreDesc desc, Action<bool, string> callback)
        {
            EngineHost.Defer(() => callback(true, null));
        }

        public static void Authenticate(Action<bool, string> callback)
        {
            // Always reports success; no platform sign-in takes place.
            EngineHost.Defer(() => callback(true, null));
        }

        public static void ReportScore(string id, long score, Action<bool, string> callback)
        {
            Scores.Add(id + " " + score);
            EngineHost.Defer(() => callback(true, null));
        }

        public static void ReportAchievement(string id, float percentComplete, Action<bool, string> callback)
        {
            // percentComplete is ignored, so a partial report records the ID just as a full one
            // does; Reign passes the percentage on to the platform.
            Achievements.Add(id);
            EngineHost.Defer(() => callback(true, null));
        }

        public static void ShowNativeScoresPage(string id, Action<bool, string> callback)
        {
            // Prints this board's reported scores instead of opening the platform's leaderboard
            // page; matching the ID plus a space means board "A" picks up "A 120" but not "AB 5".
            List<string> board = Scores.FindAll(s => s.StartsWith(id + " "));
            EngineHost.Print("Leaderboard page " + id + ": " + string.Join(", ", board));
            EngineHost.Defer(() => callback(true, null));
        }

        public static void ShowNativeAchievementsPage(Action<bool, string> callback)
        {
            EngineHost.Print("Achievements page: " + string.Join(", ", Achievements));
            EngineHost.Defer(() => callback(true, null));
        }
    }
}
