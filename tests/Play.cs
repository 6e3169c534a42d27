using System;
using System.Collections.Generic;
using Reign;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Boots the example's scenes on a fresh stand-in and drives them with the example's commands.
/// </summary>
static class Play
{
    public const string NoAdsID = "com.galvetra.skillshotnoads";

    public static readonly List<string> Printed = new List<string>();

    /// <summary>
    /// Puts the game's public statics back and clears the stand-in's objects, time and prefs.
    /// </summary>
    public static void Reset()
    {
        IAPManager.IAPDict.Clear();
        AdManager.StaticInterstitialDict.Clear();
        AdManager.VideoAdDict.Clear();
        SkillShot.IntroScreen = true;
        NewtSplash.SplashEnded = false;
        GameButtons.StartCooldown = 0f;
        ScoreManager.Scores.Clear();
        ScoreManager.Achievements.Clear();
        Social.ReportedScores.Clear();
        if (InAppPurchaseManager.MainInAppAPI != null)
        {
            InAppPurchaseManager.MainInAppAPI.SetPaid(NoAdsID, false);
        }
        EngineHost.Reset();
        Printed.Clear();
        EngineHost.Output = Printed.Add;
    }

    /// <summary>
    /// Boots from the prefs file, or from the given prefs ("key", value pairs), until the splash
    /// has ended.
    /// </summary>
    public static void Boot(string prefsPath, params object[] prefs)
    {
        Reset();
        PlayerPrefs.FilePath = prefsPath;
        for (int i = 0; i < prefs.Length; i += 2)
        {
            if (prefs[i + 1] is float)
            {
                PlayerPrefs.SetFloat((string)prefs[i], (float)prefs[i + 1]);
            }
            else
            {
                PlayerPrefs.SetInt((string)prefs[i], (int)prefs[i + 1]);
            }
        }
        Scenes.Load();
        Run("wait 2.2");
    }

    /// <summary>
    /// Boots, then taps the intro, so the menu is in and the ball waits for a tap.
    /// </summary>
    public static void Start(params object[] prefs)
    {
        Boot(null, prefs);
        Run("tap 600 700", "wait 1.2");
    }

    /// <summary>
    /// A round of one point: launch, a wall hit, two floor hits.
    /// </summary>
    public static void Round()
    {
        Run("enter Ball TapArea", "tap 600 700", "wait 0.4", "hit Ball Vertical", "hit Ball Horizontal", "hit Ball Horizontal", "wait 1");
    }

    public static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Commands.Run(command);
        }
    }

    /// <summary>
    /// Builds a scene of its own on a fresh stand-in.
    /// </summary>
    public static void Scene(Action build)
    {
        Reset();
        EngineHost.LoadScene(build);
    }

    public static void Frames(float seconds)
    {
        Run("wait " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }

    public static GameObject Object(string name)
    {
        return EngineHost.Objects.Find(o => o.name == name);
    }

    public static T Get<T>(string name)
    {
        return Object(name).GetComponent<T>();
    }

    public static SkillShot Game
    {
        get { return Get<SkillShot>("Game"); }
    }

    public static bool Saw(string text)
    {
        return Printed.Exists(line => line.Contains(text));
    }

    public static void Near(float expected, float actual, float tolerance = 0.01f)
    {
        Assert.InRange(actual, expected - tolerance, expected + tolerance);
    }
}
