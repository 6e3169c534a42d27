/*
 * Checks the settings menu and the side buttons by tapping fixed screen points, then asserts on
 * positions, toggles, volumes and saved PlayerPrefs keys. Several tests reboot with a saved key to
 * check the state the game starts in.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Tap points are in pixels of the stub's 2048x1536 screen, with the buttons spaced 160 apart
    /// in y: 1008, 848, 688, 528, 368.
    /// </summary>
    const string Gear = "tap 64 848";
    const string MusicButton = "tap 64 688";
    const string SoundButton = "tap 64 528";
    const string SwapButton = "tap 64 368";
    const string HelpButton = "tap 64 1008";

    [Fact]
    public void TheGearOpensAndClosesTheSettingsWhichTakeTapsOnlyWhileOpen()
    {
        Play.Start();
        SkillShot game = Play.Game;
        // Before the gear opens the menu, a tap on the music button is expected to change nothing.
        Play.Run(MusicButton);
        Assert.True(game.MusicButton.IsMusicOn);
        Play.Run(Gear, "wait 0.6");
        foreach (Moving moving in new[] { game.Music, game.Sound, game.Swap })
        {
            // While open, the three sliding groups rest at x -960 and accept taps. Closed, they
            // return to -1300, refuse taps, and the settings gear stops rotating.
            Assert.Equal(-960f, moving.transform.position.x);
            Assert.True(moving.transform.GetChild(0).GetComponent<NButtonContainer>().ButtonsEnabled);
        }
        Play.Run(MusicButton);
        Assert.False(game.MusicButton.IsMusicOn);
        Play.Run(Gear, "wait 0.6");
        foreach (Moving moving in new[] { game.Music, game.Sound, game.Swap })
        {
            Assert.Equal(-1300f, moving.transform.position.x);
            Assert.False(moving.transform.GetChild(0).GetComponent<NButtonContainer>().ButtonsEnabled);
        }
        Assert.False(Play.Get<RotateIndef>("Settings")._rotating);
    }

    [Fact]
    public void MusicFadesOutAndInIsSavedAndAStartWithNoMusicIsSilent()
    {
        Play.Start();
        AudioSource music = Play.Get<AudioSource>("MenuBGMLoop");
        // Turning music off fades the loop to 0 within 0.5 s and stores NoMusic 1. Turning it back
        // on reaches 0.8 within a second and stores 0.
        Play.Run(Gear, "wait 0.6", MusicButton, "wait 0.5");
        Assert.Equal("MusicOff", Play.Get<Image>("MusicButton").sprite.name);
        Assert.Equal(0f, music.volume);
        Assert.Equal(1, PlayerPrefs.GetInt("NoMusic"));
        Play.Run(MusicButton, "wait 1");
        Assert.Equal("MusicOn", Play.Get<Image>("MusicButton").sprite.name);
        Assert.Equal(0.8f, music.volume);
        Assert.Equal(0, PlayerPrefs.GetInt("NoMusic"));

        // A boot with NoMusic 1 saved must start both the menu loop and the start sound silent.
        Play.Boot(null, "NoMusic", 1);
        Assert.False(Play.Game.MusicButton.IsMusicOn);
        Assert.Equal(0f, Play.Get<AudioSource>("MenuBGMLoop").volume);
        Assert.Equal(0f, Play.Game.StartAudioSource.volume);
    }

    [Fact]
    public void SoundMutesAndRestoresTheEffectsIsSavedAndAStartWithNoSoundIsMuted()
    {
        Play.Start();
        Play.Run(Gear, "wait 0.6", SoundButton);
        Assert.Equal(0f, Play.Get<AudioSource>("WallHit").volume);
        Assert.Equal(0f, Play.Get<AudioSource>("FloorHit").volume);
        Assert.Equal(1, PlayerPrefs.GetInt("NoSound"));
        Play.Run("wait 0.3", SoundButton);
        Assert.Equal(1f, Play.Get<AudioSource>("WallHit").volume);
        Assert.Equal(0, PlayerPrefs.GetInt("NoSound"));

        Play.Boot(null, "NoSound", 1);
        Assert.Equal(0f, Play.Get<AudioSource>("FloorHit").volume);
        Assert.Equal("SoundOff", Play.Get<Image>("SoundButton").sprite.name);
    }

    [Fact]
    public void SwapMirrorsCameraAndUIIsSavedAndASecondSwapPutsAllBack()
    {
        Play.Start();
        SkillShot game = Play.Game;
        Play.Run(Gear, "wait 0.6", SwapButton);
        Assert.True(game.Flipped);
        // Swapping puts the start cooldown in the future and negates the projection's x scale to
        // mirror the view. It also flips the score text and its alignment, and moves the tutorial
        // items from x -640 to 640.
        Assert.True(GameButtons.StartCooldown > Time.time);
        Assert.Equal(-1f, Camera.main.projectionMatrix[0, 0]);
        Assert.Equal(-1f, game.ScoreText.transform.localScale.x);
        Assert.Equal(TextAnchor.LowerLeft, game.HighScoreText.alignment);
        Assert.Equal("Tutorial <size=130>→</size>", game.TutorialArrowMove.GetComponent<Text>().text);
        Assert.Equal(640f, game.TutFrame1.transform.position.x);
        Assert.Equal(640f, game.TextTutElements[0].transform.position.x);
        Assert.Equal(1, PlayerPrefs.GetInt("GameFlipped"));

        // The second swap is expected to undo each of these changes and store GameFlipped 0.
        Play.Run("wait 0.3", SwapButton);
        Assert.False(game.Flipped);
        Assert.Equal(1f, Camera.main.projectionMatrix[0, 0]);
        Assert.Equal(1f, game.ScoreText.transform.localScale.x);
        Assert.Equal(TextAnchor.LowerRight, game.HighScoreText.alignment);
        Assert.Equal(-640f, game.TutFrame1.transform.position.x);
        Assert.Equal(-640f, game.TextTutElements[0].transform.position.x);
        Assert.Equal(0, PlayerPrefs.GetInt("GameFlipped"));
    }

    /// <summary>
    /// Unflipped, the hand hints run from Hand1 to Hand3; flipped, the order reverses.
    /// </summary>
    [Theory]
    [InlineData(0, "Hand1", "Hand3")]
    [InlineData(1, "Hand3", "Hand1")]
    public void HelpShowsTheTutorialInTheSideOrderAndASecondPressHidesIt(int flipped, string first, string last)
    {
        Play.Start("GameFlipped", flipped);
        SkillShot game = Play.Game;
        Vector3 lastStart = Play.Object(last).transform.position;
        // Help hides the ball, shows the text tutorial and slides the leaderboard off to -1300.
        // After 0.6 s more only the first hand is active, and after another second the last hand
        // has moved.
        Play.Run(HelpButton, "wait 0.5");
        Assert.False(game.Ball.gameObject.activeSelf);
        Assert.True(game.TextTut.activeSelf);
        Assert.True(game.TextTutAC[0].ToChange.color.a > 0.5f);
        Assert.True(Play.Object("Tutorial").activeSelf);
        Assert.True(game.Tutorial);
        Assert.Equal(-1300f, game.Leaderboard.transform.position.x);
        Play.Run("wait 0.6");
        Assert.True(Play.Get<AutoMaster>(first)._active);
        Assert.False(Play.Get<AutoMaster>(last)._active);
        Play.Run("wait 1");
        Assert.NotEqual(lastStart, Play.Object(last).transform.position);

        // A second help press must restore the ball, hide both tutorials, and return the last hand
        // and the leaderboard to their starting places.
        Play.Run(HelpButton, "wait 0.6");
        Assert.False(game.Tutorial);
        Assert.False(Play.Object("Tutorial").activeSelf);
        Assert.False(game.TextTut.activeSelf);
        Assert.True(game.Ball.gameObject.activeSelf);
        Assert.Equal(lastStart, Play.Object(last).transform.position);
        Assert.Equal(-960f, game.Leaderboard.transform.position.x);
    }

    [Fact]
    public void LeaderboardAndAchievementsOpenTheirPagesAndRoundEndsReportOneAtATime()
    {
        Play.Start("GameTime", 3600f);
        // Taps at y 1328 and 1168 continue the 160-pixel spacing and open the leaderboard and
        // achievements pages.
        Play.Run("tap 64 1328", "tap 64 1168");
        Assert.True(Play.Saw("Leaderboard page HighScore: "));
        Assert.True(Play.Saw("Achievements page: "));
        // With GameTime 3600, a round ended by two horizontal hits reports score 0 at once. The
        // achievements 15 and 60 then arrive one per 0.25 s.
        Play.Run("tap 600 700", "hit Ball Horizontal", "hit Ball Horizontal");
        Assert.Equal(new[] { "HighScore 0" }, Reign.ScoreManager.Scores);
        Assert.Empty(Reign.ScoreManager.Achievements);
        Play.Run("wait 0.25");
        Assert.Equal(new[] { "15" }, Reign.ScoreManager.Achievements);
        Play.Run("wait 0.25", "tap 64 1328");
        Assert.Equal(new[] { "15", "60" }, Reign.ScoreManager.Achievements);
        Assert.True(Play.Saw("Leaderboard page HighScore: HighScore 0"));
    }

    [Fact]
    public void EscapeQuits()
    {
        Play.Start();
        Play.Run("key Escape");
        Assert.True(Application.QuitRequested);
    }
}
