/*
 * Holds the serialisable leaderboard and achievement descriptors set in the inspector and routes
 * all social calls through one static provider. Start takes the GooglePlaySocialGamingProvider
 * field as that provider, loads the leaderboards and achievements into it, and only then calls
 * Init, since the Reign provider copies its loaded lists during Init. Every static method checks
 * for a provider, so calls made before Start, or with no provider assigned, do nothing.
 */
using UnityEngine;

// multiplatform social gaming leaderboard
[System.Serializable]
public class SocialGamingLeaderboard
{
    public string ID;
    public string Description;
    public bool IsAscending;
    public bool IsScoreTime;
    public int DecimalPlaces;
    public string GooglePlayID;
    public string AmazonID;
    public string IOSID;
}

// multiplatform social gaming achievement
[System.Serializable]
public class SocialGamingAchievement
{
    public string ID;
    public string Description;
    public bool IsIncremental;
    public int Parts;
    public string GooglePlayID;
    public string AmazonID;
    public string IOSID;
}

// top-level class dealing with social gaming, such as leaderboards and achievements
public class SocialManager : MonoBehaviour
{
    public SocialGamingProvider IOSSocialGamingProvider;
    public SocialGamingProvider GooglePlaySocialGamingProvider;
    public SocialGamingProvider AmazonSocialGamingProvider;

    public SocialGamingLeaderboard[] Leaderboards;
    public SocialGamingAchievement[] Achievements;

    /// <summary>
    /// Static so the static forwarding methods reach the instance chosen in Start; it stays null
    /// until then.
    /// </summary>
    static SocialGamingProvider _currentProvider;

    // initialisation
    void Start()
    {
        _currentProvider = GooglePlaySocialGamingProvider;
        if (_currentProvider != null)
        {
            _currentProvider.LoadLeaderboards(Leaderboards);
            _currentProvider.LoadAchievements(Achievements);
            _currentProvider.Init();
        }
    }

    // auth / sign in
    public static void Auth()
    {
        if (_currentProvider != null)
        {
            Debug.Log("AUTHING FROM MANAGER");
            _currentProvider.Auth();
        }
    }

    // report score
    public static void ReportScore(string pID, int pScore)
    {
        if (_currentProvider != null)
        {
            _currentProvider.ReportScore(pID, pScore);
        }
    }

    // report achievement
    public static void ReportAchievement(string pID)
    {
        if (_currentProvider != null)
        {
            _currentProvider.ReportAchievement(pID);
        }
    }

    // show leaderbaord
    public static void ShowLeaderboard(string pID)
    {
        if (_currentProvider != null)
        {
            Debug.Log("SHOW LEADERBOARD");
            _currentProvider.ShowLeaderboard(pID);
        }
    }

    // show achievements
    public static void ShowAchievements()
    {
        if (_currentProvider != null)
        {
            Debug.Log("SHOW ACHIEVEMENTS");
            _currentProvider.ShowAchievements();
        }
    }

    // callback for when we have authed
    public static void Authed()
    {
        // Called from the provider's authentication callback whatever its outcome, and passes
        // readiness on to NewtLoader.
        NewtLoader.SocialGamingManagerReady();
    }
}
