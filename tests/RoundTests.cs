/*
 * End-to-end tests of a round of play, driven from the booted game with Play.Start or through
 * Program.Main reading commands from stdin. They follow the score text, bar level, leaderboard
 * position and saved prefs from launch through the two floor hits that end a round, then the
 * ball's reset.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class RoundTests
{
    [Fact]
    public void ARoundScoresFirstWallHitsRaisesTheBarAndEndsOnTheSecondFloorHit()
    {
        Play.Start();
        SkillShot game = Play.Game;
        Rigidbody2D ball = Play.Get<Rigidbody2D>("Ball");
        Play.Run("tap 600 700");
        // The launch velocity has magnitude 3000 and points from (−424, −68) to the ball's rest
        // position (−125, 50), which is checked later.
        Vector2 away = new Vector2(-125f + 424f, 50f + 68f).normalized * 3000f;
        Play.Near(away.x, ball.velocity.x, 1f);
        Play.Near(away.y, ball.velocity.y, 1f);
        // A score of zero is shown as the letter O.
        Assert.Equal("O", game.ScoreText.text);
        Assert.True(game.CrossFade._source2On);
        // Two wall hits in one launch score only one point.
        Play.Run("hit Ball Vertical", "hit Ball Vertical");
        Assert.Equal(1, game.Score);
        Assert.Equal(0, game.VertBar.Level);
        Play.Run("enter Ball TapArea", "tap 600 700", "hit Ball Vertical", "wait 0.3");
        Assert.Equal("2", game.ScoreText.text);
        Assert.Equal(1, game.VertBar.Level);
        Assert.Equal(new Vector2(-1300f, 560f), (Vector2)game.Leaderboard.transform.position);

        // The first floor hit leaves the round running; the second ends it, saves the score and
        // resets the bar level.
        Play.Run("hit Ball Horizontal");
        Assert.Equal(0, game.RoundsPlayed);
        Play.Run("hit Ball Horizontal");
        Assert.Equal("LAST SCORE 2", game.ScoreText.text);
        Assert.Equal(1, game.RoundsPlayed);
        Assert.Equal(2, PlayerPrefs.GetInt("Score"));
        Assert.Contains("HighScore 2", Reign.ScoreManager.Scores);
        Assert.Equal(0, game.VertBar.Level);
        // The ball shrinks first, then returns to its start position at full size.
        Play.Run("wait 0.2");
        Assert.True(ball.transform.localScale.x < 0.5f);
        Play.Run("wait 0.5");
        Assert.Equal(new Vector2(-125f, 50f), ball.position);
        Assert.Equal(1f, ball.transform.localScale.x);
        Assert.Equal(new Vector2(-960f, 560f), (Vector2)game.Leaderboard.transform.position);
        Assert.Equal("HIGHSCORE 2", game.HighScoreText.text);
    }

    [Theory]
    [InlineData("exit Ball Bounds")]
    [InlineData("enter Ball DeleteArea")]
    public void LeavingBoundsOrEnteringDeleteAreaEndsTheRoundOnce(string command)
    {
        Play.Start();
        // The extra "exit Ball Bounds" after the round has ended must not count a second round.
        Play.Run("tap 600 700", command, "exit Ball Bounds");
        Assert.Equal(1, Play.Game.RoundsPlayed);
        Assert.Equal("LAST SCORE O", Play.Game.ScoreText.text);
    }

    [Fact]
    public void TheHighScoreShowsEachStatInTurnAndAllAreReadBackAtTheNextStart()
    {
        // A unique temporary prefs path keeps this run's saved stats apart from any other run.
        string prefs = Path.Combine(Path.GetTempPath(), "stats-prefs-" + System.Guid.NewGuid() + ".txt");
        string round = "enter Ball TapArea\ntap 600 700\nwait 0.4\nhit Ball Vertical\nhit Ball Horizontal\nhit Ball Horizontal\nwait 1\n";
        string stat = "tap 1124 168\nwait 0.7\n";
        // Two rounds of one point each: the second is no new high score, so nothing in the scripts
        // saves its Average100 entry; the engine's write at the end of the program does.
        Play.Reset();
        // Each stat tap shows the next stat in turn. Five taps are sent, and the checks below look
        // for four of the stats.
        Console.SetIn(new StringReader("wait 2.5\ntap 600 700\nwait 1.5\n" + round + round + stat + stat + stat + stat + stat));
        Program.Main(new[] { prefs });
        foreach (string text in new[] { "TIME ", "ROUNDS 2", "AVERAGE 1", "BOUNCED 4" })
        {
            Assert.True(Play.Saw("HighScore: " + text), text);
        }
        float time = PlayerPrefs.GetFloat("GameTime");

        Play.Boot(prefs);
        File.Delete(prefs);
        SkillShot game = Play.Game;
        Assert.Equal(2, game.RoundsPlayed);
        Assert.Equal(4, game.TimesBounced);
        // The loaded total game time must be larger than the saved one, because the boot's own
        // wait adds more time.
        Assert.True(game.AllGameTime > time);
        Assert.Equal(1f, game.Average100Stat);
        Assert.Equal("HIGHSCORE 1", game.HighScoreText.text);
    }
}
