using UnityEngine;

// top-level class for a general social gaming provider (achievements and leaderboards)
public abstract class SocialGamingProvider : MonoBehaviour
{
    //============================ methods ================================
    // report a score for this player on a particular leaderboard
    public abstract void ReportScore(string pID, int pScore);

    // initialise this social gaming provider
    public abstract void Init();

    // authenticate / login to the social gaming network
    public abstract void Auth();

    // display leaderboard with given id
    public abstract void ShowLeaderboard(string pID);

    // show achievements for this social gaming network
    public abstract void ShowAchievements();

    // report an achievement with the given id
    public abstract void ReportAchievement(string pID);

    // load achievements ready to accept updates
    public abstract void LoadAchievements(SocialGamingAchievement[] pAchievements);

    // load leaderboards ready to accept scores
    public abstract void LoadLeaderboards(SocialGamingLeaderboard[] pLeaderboard);
}
