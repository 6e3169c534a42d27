/*
 * Tests of small game rules: shortest rotation sign, zero-to-O text, the hundred-round average,
 * and the timing of AutoObject's delayed activation and deactivation, recorded by Recorder.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// An AutoObject that records when it is activated and deactivated.
/// </summary>
public class Recorder : AutoObject
{
    /// <summary>
    /// Each entry is "on" or "off" followed by the time in seconds to two places.
    /// </summary>
    public List<string> Calls = new List<string>();

    protected override void OnActivate()
    {
        Calls.Add("on " + Time.time.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
    }

    protected override void OnDeactivate()
    {
        Calls.Add("off " + Time.time.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
    }
}

public class RulesTests
{
    [Fact]
    public void ShortestRotationTakesTheSignOfTheShorterWayAndTiesGoForward()
    {
        // From 10 to 350 the short way is −20. At an exact half turn the positive direction wins,
        // and a full turn counts as 0.
        Assert.Equal(-20f, NewtHelper.CalcShortestRot(10f, 350f));
        Assert.Equal(20f, NewtHelper.CalcShortestRot(350f, 10f));
        Assert.Equal(180f, NewtHelper.CalcShortestRot(0f, 180f));
        Assert.Equal(0f, NewtHelper.CalcShortestRot(0f, 360f));
        Assert.False(NewtHelper.CalcShortestRotDirection(10f, 350f));
    }

    [Fact]
    public void OStringReplacesEveryZeroWithTheLetterO()
    {
        Assert.Equal("1O2O", HighScore.OString("1020"));
    }

    [Theory]
    [InlineData(3, 4f)]
    [InlineData(150, 0.12f)]
    public void Average100IsTheMeanOfTheLastRoundsUpToAHundred(int rounds, float expected)
    {
        Play.Scene(() => { });
        SkillShot game = new GameObject("Game").AddComponent<SkillShot>();
        for (int i = 0; i < 100; i++)
        {
            // Only the last three entries are non-zero: i = 97, 98 and 99 give 3, 4 and 5, a sum
            // of 12. With 3 rounds the mean is 12 / 3 = 4. With 150 rounds the divisor is capped
            // at 100, giving 0.12.
            game.Average100Stack.Enqueue(i >= 97 ? 4 + i - 98 : 0);
        }
        game.RoundsPlayed = rounds;
        Play.Near(expected, game.Average100Stat);
    }

    [Fact]
    public void DelayedActivationsComeDueInTimeOrder()
    {
        Recorder recorder = null;
        Play.Scene(() => recorder = new GameObject("Recorder").AddComponent<Recorder>());
        // The calls are made out of order, but the activations fire in time order. Each is
        // recorded at 0.01 s past its due time.
        recorder.Activate(0.51f);
        recorder.Activate(0.21f);
        recorder.Activate(0.31f);
        Play.Frames(0.25f);
        Assert.Equal(new[] { "on 0.22" }, recorder.Calls);
        Play.Frames(0.3f);
        Assert.Equal(new[] { "on 0.22", "on 0.32", "on 0.52" }, recorder.Calls);
    }

    [Fact]
    public void DelayedDeactivateDeactivatesWhenDueAndResetCancelsIt()
    {
        Recorder recorder = null;
        Play.Scene(() => recorder = new GameObject("Recorder").AddComponent<Recorder>());
        recorder.Activate();
        recorder.Deactivate(0.21f);
        Play.Frames(0.3f);
        Assert.Equal(new[] { "on 0.00", "off 0.22" }, recorder.Calls);
        Assert.False(recorder._active);
        recorder.Activate();
        recorder.Deactivate(0.21f);
        // Reset cancels the pending deactivation, so the recorder is still active and no "off"
        // entry is added.
        recorder.Reset();
        recorder.Activate();
        Play.Frames(0.3f);
        Assert.True(recorder._active);
        Assert.Equal(4, recorder.Calls.Count);
    }
}
