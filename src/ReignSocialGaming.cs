/*
 * Adapts the game's leaderboard and achievement descriptors to Reign's ScoreManager and sends
 * reports one at a time. The Load calls fill lists that Init copies into the ScoreDesc, so they
 * must come first. Init's callback starts authentication, and that callback tells SocialManager. A
 * report made while another is in flight is queued. The shared completion callback clears the busy
 * flag and schedules a queue check 0.2 seconds later in Update, which sends the next queued item.
 */
using UnityEngine;
using System.Collections;
using Reign;
using System.Collections.Generic;

/// <summary>
/// Pairs a leaderboard ID with a score so a score report can wait in the queue.
/// </summary>
public class ScoreReport
{
    public string ID;
    public int Score;

    public ScoreReport(string pID, int pScore)
    {
        ID = pID;
        Score = pScore;
    }
}

// implementation of social gaming provider using the reign unity plugin
public class ReignSocialGaming : SocialGamingProvider
{
    Queue<ScoreReport> leaderboardReports = new Queue<ScoreReport>();
    Queue<string> achievementReports = new Queue<string>();
    List<LeaderboardDesc> leaderboardDescs = new List<LeaderboardDesc>();
    List<AchievementDesc> achievementDescs = new List<AchievementDesc>();
    /// <summary>
    /// True from sending a report until its callback; the queues only grow while it is set.
    /// </summary>
    bool _reporting;
    public float CheckReportTime;
    public bool WaitingToCheckReports;

    // initialisation
    void Start()
    {

    }

    // load leaderboards
    public override void LoadLeaderboards(SocialGamingLeaderboard[] pLeaderBoards)
    {
        foreach (SocialGamingLeaderboard leaderboard in pLeaderBoards)
        {
            LeaderboardDesc desc = new LeaderboardDesc();

            // Name and ID both take the game's own ID.
            desc.Name = leaderboard.ID;
            desc.ID = leaderboard.ID;
            desc.Desc = leaderboard.Description;
            if (leaderboard.IsAscending == true)
            {
                desc.SortOrder = LeaderboardSortOrders.Ascending;
            }
            else
            {
                desc.SortOrder = LeaderboardSortOrders.Descending;
            }

            // Time scores use the Time format and all others use DecimalPlaces. ScoreTimeFormat is
            // set to milliseconds in both cases.
            if (leaderboard.IsScoreTime == true)
            {
                desc.ScoreFormat = LeaderbaordScoreFormats.Time;
            }
            else
            {
                desc.ScoreFormat = LeaderbaordScoreFormats.DecimalPlaces;
            }

            desc.ScoreTimeFormat = LeaderboardScoreTimeFormats.Milliseconds;
            desc.ScoreFormat_DecimalPlaces = leaderboard.DecimalPlaces;

            desc.Android_GooglePlay_ID = leaderboard.GooglePlayID;
            desc.Android_GameCircle_ID = leaderboard.AmazonID;
            desc.iOS_GameCenter_ID = leaderboard.IOSID;

            leaderboardDescs.Add(desc);
        }
    }

    // load achievements
    public override void LoadAchievements(SocialGamingAchievement[] pAchievements)
    {
        foreach (SocialGamingAchievement achievement in pAchievements)
        {
            AchievementDesc desc = new AchievementDesc();

            desc.Name = achievement.ID;
            desc.ID = achievement.ID;
            desc.Desc = achievement.Description;
            desc.IsIncremental = achievement.IsIncremental;
            desc.PercentCompletedAtValue = achievement.Parts;

            desc.Android_GooglePlay_ID = achievement.GooglePlayID;
            desc.Android_GameCircle_ID = achievement.AmazonID;
            desc.iOS_GameCenter_ID = achievement.IOSID;

            achievementDescs.Add(desc);
        }
    }

    // initialise provider
    public override void Init()
    {
        ScoreDesc desc = new ScoreDesc();

        // The lists are copied at this point, so descriptors loaded after Init are not registered.
        desc.LeaderboardDescs = leaderboardDescs.ToArray();
        desc.AchievementDescs = achievementDescs.ToArray();

        desc.iOS_ScoreAPI = ScoreAPIs.GameCenter;
        desc.Android_ScoreAPI = ScoreAPIs.GooglePlayServices;
        desc.Android_GooglePlay_DisableUsernameRetrieval = false;

        ScoreManager.Init(desc, Created);
    }

    // authenticate
    public override void Auth()
    {
        Debug.Log("AUTHING.....");
        ScoreManager.Authenticate(Authed);
    }

    // update
	void Update ()
    {
        if (WaitingToCheckReports == true)
        {
            // Waits for both the 0.2 second delay and no report in flight. A report started
            // directly in the meantime holds the queue back until its own callback re-arms the
            // check.
            if (Time.time > CheckReportTime && _reporting == false)
            {
                WaitingToCheckReports = false;
                CheckReports();
            }
        }
	}

    // report achievement
    public override void ReportAchievement(string pID)
    {
        // pID must not be null: calling ToString on null throws before anything is sent or queued.
        Debug.Log("QUEUEING ACHIEVEMENT: " + pID.ToString());
        if (_reporting == false)
        {
            InternalReportAchievement(pID);
        }
        else
        {
            achievementReports.Enqueue(pID);
        }
    }

    // report score
    public override void ReportScore(string pID, int pScore)
    {
        Debug.Log("QUEUEING SCORE: " + pID.ToString());
        if (_reporting == false)
        {
            InternalReportScore(pID, pScore);
        }
        else
        {
            leaderboardReports.Enqueue(new ScoreReport(pID, pScore));
        }
    }

    // show leaderboard
    public override void ShowLeaderboard(string pID)
    {
        ScoreManager.ShowNativeScoresPage(pID, ShowedScores);
    }

    // show achievement
    public override void ShowAchievements()
    {
        ScoreManager.ShowNativeAchievementsPage(ShowedAchievements);
    }

    // provider created callback
    void Created(bool succeeded, string errorMessage)
    {
        Debug.Log("CREATED REIGN SOCIAL GAMING: " + succeeded.ToString());
        // Authentication is attempted whether or not creation succeeded.
        Auth();
    }

    // authed callback
    void Authed(bool succeeded, string errorMessage)
    {
        // SocialManager is told on every callback, success or failure.
        SocialManager.Authed();
    }

    // report achievement
    void InternalReportAchievement(string pID)
    {
        Debug.Log("REPORTING ACHIEVEMENT: " + pID.ToString());
        _reporting = true;
        // Always reports a value of 100. It shares ReportScoreCallback with score reports, so both
        // kinds use one busy flag and one queue check.
        ScoreManager.ReportAchievement(pID, 100, ReportScoreCallback);
    }

    // report score
	void InternalReportScore(string pID, int pScore)
	{
        Debug.Log("REPORTING SCORE: " + pID.ToString());
        _reporting = true;
        ScoreManager.ReportScore(pID, pScore, ReportScoreCallback);
	}

    // check remaining reports
    void CheckReports()
    {
        // Sends at most one item per check and drains all queued scores before any achievement.
        // For example, with score A in flight and then achievement B and score C queued, A's
        // callback leads to C being sent 0.2 seconds later. B is sent only after C's callback.
        if (leaderboardReports.Count > 0)
        {
            ScoreReport report = leaderboardReports.Dequeue();
            InternalReportScore(report.ID, report.Score);
        }
        else if (achievementReports.Count > 0)
        {
            string achievement = achievementReports.Dequeue();
            InternalReportAchievement(achievement);
        }
    }

    // report score callcack
	void ReportScoreCallback(bool succeeded, string errorMessage)
	{
        // Runs on failure too, so a failed report is not retried and the queue keeps moving.
        _reporting = false;
        WaitingToCheckReports = true;
        CheckReportTime = Time.time + 0.2f;
	}

    // show scores callback
    void ShowedScores(bool succeeded, string errorMessage)
    {
    
    }

    // show achievements callback
    void ShowedAchievements(bool succeeded, string errorMessage)
    {

    }
}
