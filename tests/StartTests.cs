/*
 * Tests of startup: the splash with its bouncing loading balls, the registrations done at boot,
 * and the taps or clicks that leave the splash and then the intro. It also checks that a saved
 * GameFlipped pref mirrors the camera and the layout.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests
{
    [Fact]
    public void BootLeavesTheSplashOnceReadyAndATapStartsTheGame()
    {
        Play.Reset();
        Scenes.Load();
        Play.Run("wait 0.5");
        Assert.NotNull(Play.Object("Game"));
        Assert.True(AdManager.VideoAdDict.ContainsKey("Chartboost"));
        Assert.True(IAPManager.IAPDict.ContainsKey("No Ads"));
        // A tap is needed to end the splash, and the intro screen is still up after it.
        Assert.True(Play.Saw("MAP"));
        Assert.False(NewtSplash.SplashEnded);
        Play.Run("tap 600 700", "wait 1.7");
        Assert.True(NewtSplash.SplashEnded);
        Assert.True(SkillShot.IntroScreen);

        Play.Run("tap 600 700", "wait 1.2");
        Assert.False(SkillShot.IntroScreen);
        Assert.False(Play.Object("ScreenMask").activeSelf);
        Assert.True(Play.Game.Ball.Tappable);
    }

    [Fact]
    public void LoadingBallsBounceOffTheFloorAndTheFirstLandingStartsTheOthers()
    {
        Play.Reset();
        Scenes.Load();
        Play.Run("wait 0.1", "enter LoadingBall1 LoadingFloor");
        Rigidbody2D first = Play.Get<Rigidbody2D>("LoadingBall1");
        Rigidbody2D second = Play.Get<Rigidbody2D>("LoadingBall2");
        Rigidbody2D third = Play.Get<Rigidbody2D>("LoadingBall3");
        // Entering the floor puts the first ball at y = −42 with an upward velocity of 240. The
        // second ball's gravity turns on between 0.08 s and 0.13 s later. The third only starts
        // after the first ball's second landing.
        Assert.Equal(-42f, first.position.y);
        Assert.Equal(new Vector2(0f, 240f), first.velocity);
        Play.Run("wait 0.08");
        Assert.Equal(0f, second.gravityScale);
        Play.Run("wait 0.05");
        Assert.Equal(100f, second.gravityScale);
        Assert.Equal(new Vector2(0f, 240f), second.velocity);
        Assert.Equal(0f, third.gravityScale);
        Play.Run("enter LoadingBall1 LoadingFloor", "wait 0.1");
        Assert.Equal(100f, third.gravityScale);
        Assert.Equal(new Vector2(0f, 240f), first.velocity);

        Play.Run("wait 2");
        Assert.False(first.gameObject.activeSelf);
        Assert.True(Play.Get<Image>("SplashBackground").color.a <= 0f);
    }

    [Fact]
    public void AClickStartsTheGameOnTheSavedSideOnlyOnceTheSplashHasEnded()
    {
        Play.Reset();
        PlayerPrefs.SetInt("GameFlipped", 1);
        Scenes.Load();
        // A mouse click works like a tap. The first click is not enough to leave the intro.
        Play.Run("click 600 700", "wait 2.2");
        Assert.True(SkillShot.IntroScreen);

        Play.Run("click 600 700", "wait 1.2");
        SkillShot game = Play.Game;
        Assert.True(game.Flipped);
        Assert.Equal(TextAnchor.LowerLeft, game.ScoreText.alignment);
        // The flipped side mirrors the camera horizontally and puts the score text in the
        // lower-left corner.
        Assert.Equal(-1f, Camera.main.projectionMatrix[0, 0]);
        Assert.Equal(new Vector2(-960f, 560f), (Vector2)game.Leaderboard.transform.position);
        Assert.Equal(0f, game.Galvetra.ToChange.color.a);
        Assert.False(game.ScreenMask.activeSelf);
        Assert.True(game.Ball.Tappable);
    }
}
