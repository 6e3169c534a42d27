/*
 * Checks the ball's physics, its sprite, the tap-area impact effect and the social calls. Each
 * test sets up a scene with Play.Boot, Play.Start or Play.Scene, drives it with Play.Run script
 * lines such as taps, waits, hits and enters, then asserts on the components and on the messages
 * Play.Saw finds.
 */
using UnityEngine;
using Xunit;

public class BallAndSocialTests
{
    [Fact]
    public void IngameTutorialStopsTheBallOnceItIsAtOrAboveMinus40()
    {
        Play.Boot(null);
        Rigidbody2D body = Play.Get<Rigidbody2D>("Ball");
        body.position = new Vector2(-125f, -100f);
        // The ball starts below -40 and gets an upward speed, so gravityScale 450 is expected.
        // Once y reaches -40, gravity and velocity are both expected to drop to 0.
        Play.Run("tap 600 700", "wait 0.6");
        body.velocity = new Vector2(0f, 500f);
        Play.Run("wait 0.1");
        Assert.Equal(450f, body.gravityScale);
        body.position = new Vector2(-125f, -40f);
        Play.Run("wait 0.1");
        Assert.Equal(0f, body.gravityScale);
        Assert.Equal(0f, body.velocity.magnitude);
    }

    [Fact]
    public void LaunchShowsTheRingAndAWallHitTheCircle()
    {
        Play.Start();
        SpriteRenderer ball = Play.Get<SpriteRenderer>("Ball");
        Play.Run("tap 600 700");
        Assert.Equal("Ring", ball.sprite.name);
        Play.Run("hit Ball Vertical");
        Assert.Equal("Circle", ball.sprite.name);
    }

    [Fact]
    public void EnteringTheTapAreaSpawnsTheImpactGrowingFromItsStartScale()
    {
        Play.Start();
        Transform impact = Play.Object("BallEnterImpact").transform;
        Play.Run("enter Ball TapArea", "wait 0.2");
        // After 0.2 s the impact is expected at the ball's entry point with a scale near 1.8. A
        // second enter brings it near 1.07, and a further second settles it at exactly 1.
        Assert.Equal(new Vector2(-125f, 50f), (Vector2)impact.position);
        Play.Near(1.8f, impact.localScale.x, 0.1f);
        Play.Run("enter Ball TapArea");
        Play.Near(1.07f, impact.localScale.x, 0.05f);
        Play.Run("wait 1");
        Assert.Equal(1f, impact.localScale.x);
    }

    [Fact]
    public void ShowLeaderboardAndShowAchievementsOpenTheirUIs()
    {
        Play.Scene(() => { });
        GameObject shows = new GameObject("Shows");
        shows.AddComponent<ShowLeaderboard>().Show();
        shows.AddComponent<ShowAchievements>().Show();
        Assert.True(Play.Saw("Leaderboard UI"));
        Assert.True(Play.Saw("Achievements UI"));
    }

    [Fact]
    public void NSocialSignsInThenReportsAndOpensTheLeaderboard()
    {
        Play.Scene(() => new GameObject("Social").AddComponent<NSocial>());
        Play.Frames(0.02f);
        // Within 0.02 s of frames, exactly one score report of 11111 is expected, and that score
        // also appears in the leaderboard message.
        Assert.Equal(new[] { "HighScore 11111" }, Social.ReportedScores);
        Assert.True(Play.Saw("Authenticated"));
        Assert.True(Play.Saw("Leaderboard UI: HighScore 11111"));
    }
}
