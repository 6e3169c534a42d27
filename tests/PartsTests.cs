/*
 * Unit tests for single game components: each one builds a small scene with Play.Scene, which
 * resets the shared statics first, then moves simulated time forward with Play.Frames or Play.Run
 * and checks positions, alphas, rotations, volumes, clicks or printed lines. Components are
 * declared null outside the build lambda and assigned inside it, so the tests rely on the build
 * having run by the time Scene returns. Play.Near is used for values read mid-motion, where the
 * last frame's step blurs the exact number. Assert.Equal is used where a component is expected to
 * land exactly on its target. Counter is the receiver for the button-container test's click
 * events.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Counts the clicks that a button's event sends it.
/// </summary>
public class Counter : MonoBehaviour
{
    /// <summary>
    /// Public so the button test can read how many click events arrived.
    /// </summary>
    public int Clicks;

    /// <summary>
    /// Nothing in this class calls this private method; the button test reaches it only through the
    /// string "Click" stored in its NClickEvent.Function.
    /// </summary>
    void Click()
    {
        Clicks++;
    }
}

public class PartsTests
{
    [Fact]
    public void MovingSlidesForwardAndBackAfterItsDelayAndFadesItsLinkedGraphics()
    {
        Moving moving = null;
        Play.Scene(() =>
        {
            GameObject slider = new GameObject("Slider");
            moving = slider.AddComponent<Moving>();
            moving.DeltaPos = new Vector2(100f, 0f);
            moving.Speed = 100f;
            moving.UseAlphaChange = true;
            Image image = slider.AddComponent<Image>();
            image.color = new Color(1f, 1f, 1f, 0f);
            // Changes holds an AlphaChange that drives the Image, which starts fully transparent.
            // Changes2 holds a SpriteAlphaChange that drives a SpriteRenderer left at its default
            // colour. Both fade ten alpha units per second, so every fade here finishes within 0.1
            // s.
            moving.Changes = new[] { slider.AddComponent<AlphaChange>() };
            moving.Changes[0].ToChange = image;
            moving.Changes[0].Speed = 10f;
            moving.Changes2 = new[] { slider.AddComponent<SpriteAlphaChange>() };
            moving.Changes2[0].ToChange = slider.AddComponent<SpriteRenderer>();
            moving.Changes2[0].Speed = 10f;
        });
        Play.Frames(0.02f);
        moving.MoveForward();
        // With Speed 100 and a DeltaPos of 100, half a second of travel puts x near 50; the
        // tolerance of 2 covers the last frame's step.
        Play.Frames(0.5f);
        Play.Near(50f, moving.transform.position.x, 2f);
        // By 1.1 s after the start the move is over. The test expects x to sit exactly on 100, the
        // Image to be faded in to 1 and the sprite to be faded out to 0.
        Play.Frames(0.6f);
        Assert.Equal(100f, moving.transform.position.x);
        Assert.Equal(1f, moving.Changes[0].ToChange.color.a);
        Assert.Equal(0f, moving.Changes2[0].ToChange.color.a);

        // The 0.3 s delay is checked on both sides. At 0.25 s nothing has changed yet. At 0.5 s
        // the backward phase has begun, and both fades (0.1 s each at speed 10) have already
        // swapped: Image at 0 and sprite at 1.
        moving.MoveBackwardDelay(0.3f);
        Play.Frames(0.25f);
        Assert.Equal(100f, moving.transform.position.x);
        Assert.Equal(1f, moving.Changes[0].ToChange.color.a);
        Play.Frames(0.25f);
        Assert.Equal(0f, moving.Changes[0].ToChange.color.a);
        Assert.Equal(1f, moving.Changes2[0].ToChange.color.a);
        // The backward move of 100 units at 100 per second takes one second from its 0.3 s start,
        // so 1.6 s in all brings x back to exactly 0.
        Play.Frames(1.1f);
        Assert.Equal(0f, moving.transform.position.x);
    }

    [Fact]
    public void AlphaChangeFadesTowardItsTargetInBothDirectionsKeepingTheColour()
    {
        AlphaChange change = null;
        Play.Scene(() =>
        {
            GameObject label = new GameObject("Label");
            change = label.AddComponent<AlphaChange>();
            change.ToChange = label.AddComponent<Text>();
            change.ToChange.color = new Color(0.2f, 0.4f, 0.6f, 0f);
            change.TargetAlpha = 1f;
            change.Speed = 2f;
        });
        // At Speed 2, a quarter second raises alpha from 0 to about 0.5.
        change.ChangeForward();
        Play.Frames(0.25f);
        Play.Near(0.5f, change.ToChange.color.a, 0.04f);
        // By 0.55 s the fade has hit 1 and stopped there. The whole Color is compared, so the RGB
        // set in the scene must be untouched.
        Play.Frames(0.3f);
        Assert.Equal(new Color(0.2f, 0.4f, 0.6f, 1f), change.ToChange.color);
        change.TargetAlpha = 0.2f;
        // Going back from 1 to the new target of 0.2 is 0.8 of alpha, which takes 0.4 s at speed
        // 2, so 0.45 s ends exactly on 0.2.
        change.ChangeBackward();
        Play.Frames(0.45f);
        Assert.Equal(0.2f, change.ToChange.color.a);
    }

    [Fact]
    public void AutoSpriteAlphaChangeResetBeforeStartKeepsTheAlphaThenFadesToItsTargetAndBack()
    {
        AutoSpriteAlphaChange fade = null;
        Play.Scene(() =>
        {
            GameObject check = new GameObject("Check");
            // The sprite's alpha of 0.5 is set before the fader is added, so the fader's first
            // frame sees 0.5.
            check.AddComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
            fade = check.AddComponent<AutoSpriteAlphaChange>();
            fade.TargetAlpha = 1f;
            fade.Speed = 2f;
        });
        SpriteRenderer sprite = fade.GetComponent<SpriteRenderer>();
        // Reset runs before the component's first frame. The test expects 0.5 to still be the
        // alpha it returns to on the second Activate.
        fade.Reset();
        fade.Activate();
        // From 0.5 to the target of 1 at speed 2 takes 0.25 s, inside the 0.3 s wait.
        Play.Frames(0.3f);
        Assert.Equal(1f, sprite.color.a);
        fade.Activate();
        Play.Frames(0.3f);
        Assert.Equal(0.5f, sprite.color.a);
    }

    /// <summary>
    /// Start at z = 10 with a 90° leg at 90°/s. Short way: after 1 s the rotation is at 10 + 90 =
    /// 100. Long way: the leg is 270° in the other direction, so after 1 s it is at 10 − 90 = −80,
    /// read back as 280.
    /// </summary>
    [Theory]
    [InlineData(true, 100f)]
    [InlineData(false, 280f)]
    public void LocalRotateTurnsOneLegAtEachBeginTheShortOrTheLongWay(bool shortWay, float afterOneSecond)
    {
        LocalRotate rotate = null;
        Play.Scene(() =>
        {
            rotate = new GameObject("Rotater").AddComponent<LocalRotate>();
            rotate.transform.localRotation = Quaternion.Euler(0f, 0f, 10f);
            rotate.DeltaRotation = 90f;
            rotate.RotationSpeed = 90f;
            rotate.ShortWay = shortWay;
        });
        rotate.Begin();
        Play.Frames(1f);
        Play.Near(afterOneSecond, rotate.transform.localRotation.eulerAngles.z, 1.6f);
        // After 3.1 s in all, even the 270° long leg (3 s) has finished, so both cases rest
        // exactly on 100.
        Play.Frames(2.1f);
        Assert.Equal(100f, rotate.transform.localRotation.eulerAngles.z);
        // A second Begin turns the next leg back to the starting angle of 10, whichever way is
        // used.
        rotate.Begin();
        Play.Frames(3.1f);
        Assert.Equal(10f, rotate.transform.localRotation.eulerAngles.z);
    }

    [Fact]
    public void AutoRotationTurnsTheShortWayToItsTargetAndBackOnTheNextActivation()
    {
        AutoRotation rotation = null;
        Play.Scene(() =>
        {
            rotation = new GameObject("Hand").AddComponent<AutoRotation>();
            rotation.transform.localRotation = Quaternion.Euler(0f, 0f, 30f);
            // From 30° a delta of −90 targets −60, read back as 300. Halfway through, at 0.5 s,
            // the rotation is at 30 − 45 = −15, read back as 345.
            rotation.DeltaRotation = -90f;
            rotation.RotationSpeed = 90f;
            rotation.ShortWay = true;
        });
        rotation.Activate();
        Play.Frames(0.5f);
        Play.Near(345f, rotation.transform.localRotation.eulerAngles.z, 1.6f);
        Play.Frames(0.6f);
        Assert.Equal(300f, rotation.transform.localRotation.eulerAngles.z);
        // _active goes false once the target is reached, and the next Activate turns back to the
        // start.
        Assert.False(rotation._active);
        rotation.Activate();
        Play.Frames(1.1f);
        Assert.Equal(30f, rotation.transform.localRotation.eulerAngles.z);

        // After Reset the component starts again from 300° with a delta of +90. The target is 390,
        // so the rotation must wrap through 360 and stop on 30.
        rotation.Reset();
        rotation.transform.localRotation = Quaternion.Euler(0f, 0f, 300f);
        rotation.DeltaRotation = 90f;
        rotation.Activate();
        Play.Frames(1.1f);
        Assert.Equal(30f, rotation.transform.localRotation.eulerAngles.z);
        Assert.False(rotation._active);
    }

    [Fact]
    public void VerticalBarLevelsChangeTheBarStepByStepAndLevelZeroResetsAll()
    {
        // Unlike the other tests here, this one boots the real scenes, so the bar and its
        // MovingPlatform and ZRotate come already configured.
        Play.Start();
        VerticalBar bar = Play.Game.VertBar;
        MovingPlatform platform = bar.GetComponent<MovingPlatform>();
        ZRotate zRotate = bar.GetComponent<ZRotate>();
        // Each LevelUp raises Level by one. The checks after each call show what that level
        // changes. Level 1 sets the scale target and move speed, level 2 the position target, and
        // level 3 moves the bar itself 25 below its resting height of 405.
        bar.LevelUp();
        Assert.Equal(new Vector3(1f, 1.5f, 1f), bar.Bar.TargetScale);
        Assert.Equal(100f, bar.Bar.MoveSpeed);
        bar.LevelUp();
        Assert.Equal(new Vector3(0f, 100f, 0f), bar.Bar.TargetPosition);
        bar.LevelUp();
        Play.Run("wait 0.5");
        Play.Near(405f - 25f, bar.transform.localPosition.y, 1f);
        // By level 5 the platform moves at 100 toward an end y of −500. Level 6 starts the ZRotate
        // swinging up to 2°, and level 8 raises its speed to 5.
        bar.LevelUp();
        bar.LevelUp();
        Assert.Equal(100f, platform.Speed);
        Assert.Equal(-500f, platform.EndPos.y);
        bar.LevelUp();
        Assert.True(zRotate._rotating);
        Assert.Equal(2f, zRotate.MaxRot);
        bar.LevelUp();
        bar.LevelUp();
        Assert.Equal(8, bar.Level);
        Assert.Equal(5f, zRotate.RotSpeed);

        Play.Run("wait 0.5");
        // LoadLevel(0) must undo all of these at once: rotation stopped and zeroed, position back
        // to 405, and scale target back to 2.25. The later wait shows that nothing moves the bar
        // afterwards.
        bar.LoadLevel(0);
        Assert.False(zRotate._rotating);
        Assert.Equal(0f, bar.transform.localRotation.eulerAngles.z);
        Assert.Equal(new Vector3(0f, 405f, 0f), bar.transform.localPosition);
        Assert.Equal(new Vector3(1f, 2.25f, 1f), bar.Bar.TargetScale);
        Play.Run("wait 0.5");
        Assert.Equal(new Vector3(0f, 405f, 0f), bar.transform.localPosition);
    }

    [Fact]
    public void StepTransformStepsAtItsSpeedsAndSnapsOnTarget()
    {
        StepTransform step = null;
        Play.Scene(() =>
        {
            step = new GameObject("Bar").AddComponent<StepTransform>();
            step.TargetPosition = new Vector3(100f, 0f, 0f);
            step.MoveSpeed = 100f;
            step.TargetScale = new Vector3(1f, 2f, 1f);
            step.ScaleSpeed = 2f;
        });
        // After 0.25 s, position x is 100 × 0.25 = 25 and scale y is 1 + 2 × 0.25 = 1.5, starting
        // from the default scale of 1.
        Play.Frames(0.25f);
        Play.Near(25f, step.transform.localPosition.x, 0.1f);
        Play.Near(1.5f, step.transform.localScale.y);
        Play.Frames(0.8f);
        // The position must equal the target exactly, while scale is only checked to 0.001.
        Assert.Equal(step.TargetPosition, step.transform.localPosition);
        Play.Near(2f, step.transform.localScale.y, 0.001f);
    }

    [Fact]
    public void MovingPlatformBouncesBetweenItsEndAndStartHeights()
    {
        MovingPlatform platform = null;
        Play.Scene(() =>
        {
            platform = new GameObject("Platform").AddComponent<MovingPlatform>();
            platform.StartPos = new Vector2(0f, 20f);
            platform.EndPos = new Vector2(0f, -50f);
            platform.Speed = 100f;
        });
        // The object starts at y = 0. At 100 per second, going down to −50 takes 0.5 s and coming
        // back up to 20 takes 0.7 s. The 120 samples of 0.01 s cover exactly that 1.2 s.
        platform.BeginMove();
        // Both extremes start at 0, so a platform that never moved would fail the range checks
        // below. Each range allows 2 units of overshoot past the end height.
        float lowest = 0f;
        float highest = 0f;
        for (int i = 0; i < 120; i++)
        {
            Play.Frames(0.01f);
            lowest = Mathf.Min(lowest, platform.transform.position.y);
            highest = System.Math.Max(highest, platform.transform.position.y);
        }
        Assert.InRange(lowest, -52f, -50f);
        Assert.InRange(highest, 20f, 22f);
        // After EndMove the height must freeze where it is.
        platform.EndMove();
        float y = platform.transform.position.y;
        Play.Frames(0.2f);
        Assert.Equal(y, platform.transform.position.y);
    }

    [Fact]
    public void ZRotateSwingsThroughZeroBetweenItsLimits()
    {
        ZRotate zRotate = null;
        Play.Scene(() =>
        {
            zRotate = new GameObject("Bar").AddComponent<ZRotate>();
            // The swing range runs from 358° through 0 to 2°, 4° wide, at 2°/s. Starting at 0, it
            // reaches 2 after 1 s and has turned back to about 1.9 by 1.05 s. RotatingClockwise
            // reads false on the way down from MaxRot.
            zRotate.MinRot = 358f;
            zRotate.MaxRot = 2f;
            zRotate.RotSpeed = 2f;
        });
        zRotate.StartRotating();
        Play.Frames(1.05f);
        Play.Near(1.9f, zRotate.transform.localRotation.eulerAngles.z, 0.1f);
        Assert.False(zRotate.RotatingClockwise);
        // Going from 1.9 down by 4.1° passes 358 by 0.2, so it turns back there and reads about
        // 358.1, now with RotatingClockwise true.
        Play.Frames(2.05f);
        Play.Near(358.1f, zRotate.transform.localRotation.eulerAngles.z, 0.1f);
        Assert.True(zRotate.RotatingClockwise);
        // With StopAtTarget set, going from 358.1 up to 2 is 3.9° and takes 1.95 s. It then stops
        // exactly on 2 with _rotating false.
        zRotate.StopAtTarget = true;
        Play.Frames(2.1f);
        Assert.False(zRotate._rotating);
        Assert.Equal(2f, zRotate.transform.localRotation.eulerAngles.z);
    }

    [Fact]
    public void ButtonContainerClicksCircleAndRectAreasHonouringCooldownsDisablingAndPause()
    {
        NButtonContainer container = null;
        Counter circle = null;
        Counter rect = null;
        SkillShot game = null;
        Play.Scene(() =>
        {
            GameObject camera = new GameObject("Camera");
            // The MainCamera tag lets Camera.main find this camera.
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            // The game object is disabled and registered as SkillShot.Instance. Its Pause call is
            // what the last block uses to block clicks.
            game = new GameObject("Game").AddComponent<SkillShot>();
            game.enabled = false;
            SkillShot.Instance = game;
            GameObject buttons = new GameObject("Buttons");
            buttons.transform.position = new Vector3(100f, 100f, 0f);
            circle = buttons.AddComponent<Counter>();
            rect = new GameObject("Rect").AddComponent<Counter>();
            container = buttons.AddComponent<NButtonContainer>();
            // Both NButtons belong to the container on the "Buttons" object. The circle has offset
            // 0, width 50 and height 0. The rect has offset 200, width 100 and height 40. Each one
            // notifies its own Counter.
            container.Buttons = new[] { Button(ButtonType.Circle, 0f, 50f, 0f, circle), Button(ButtonType.Rect, 200f, 100f, 40f, rect) };
        });
        // The test expects these four taps, sent with no time between them, to produce exactly one
        // click on each counter.
        Play.Run("wait 0.2", "tap 1164 868", "tap 1184 868", "tap 1369 883", "tap 1324 894");
        Assert.Equal(1, circle.Clicks);
        Assert.Equal(1, rect.Clicks);
        // A tap in the same instant as the previous counted tap adds nothing. The tap after 0.2 s
        // brings the total to 2.
        Play.Run("tap 1164 868", "wait 0.2", "tap 1164 868");
        Assert.Equal(2, circle.Clicks);

        // Cooldown holds an absolute time, 0.5 s from now. The tap at 0.3 s is ignored and the tap
        // at 0.6 s counts.
        container.Cooldown = Time.time + 0.5f;
        Play.Run("wait 0.3", "tap 1164 868", "wait 0.3", "tap 1164 868");
        Assert.Equal(3, circle.Clicks);

        container.DisableButtons();
        Play.Run("wait 0.3", "tap 1164 868");
        // EnableButtons with a delay of 0.3 keeps the buttons off at first. The tap right after
        // the call is ignored, and the one 0.3 s later counts.
        container.EnableButtons(0.3f);
        Play.Run("tap 1164 868", "wait 0.3", "tap 1164 868");
        Assert.Equal(4, circle.Clicks);

        game.Pause();
        Play.Run("wait 0.3", "tap 1164 868");
        // While the game is paused, taps are ignored until WorkWhenPaused is set.
        container.WorkWhenPaused = true;
        Play.Run("wait 0.3", "tap 1164 868");
        Assert.Equal(5, circle.Clicks);
    }

    /// <summary>
    /// Builds a button with a single click event that calls the Counter's Click method by name.
    /// Width and height are passed through as given, so the circle in the test gets a height of 0.
    /// </summary>
    static NButton Button(ButtonType type, float x, float width, float height, Counter counter)
    {
        NButton button = new NButton();
        button.Type = type;
        button.X = x;
        button.Width = width;
        button.Height = height;
        button.ClickEvents = new[] { new NClickEvent() };
        button.ClickEvents[0].Behavior = counter;
        button.ClickEvents[0].Function = "Click";
        return button;
    }

    [Fact]
    public void CrossFadeSwapsTheGroupsAndToggleFadingWaitsItsDelay()
    {
        AudioCrossFade crossFade = null;
        Play.Scene(() =>
        {
            GameObject music = new GameObject("Music");
            crossFade = music.AddComponent<AudioCrossFade>();
            crossFade.Source1 = new[] { music.AddComponent<AudioSource>() };
            crossFade.Source2 = new[] { music.AddComponent<AudioSource>() };
            crossFade.Source1[0].volume = 0.8f;
            crossFade.Source2[0].volume = 0f;
            crossFade.Source1Max = 0.8f;
            crossFade.Source2Max = 0.8f;
            crossFade.Speed = 1f;
            crossFade.Delay = 0.5f;
        });
        AudioSource first = crossFade.Source1[0];
        AudioSource second = crossFade.Source2[0];
        // Both volumes sit at 0.4 after 0.5 s. Each source therefore moves 0.8 per second here,
        // and the swap ends by 1.1 s with the first source silent and the second at its maximum of
        // 0.8.
        crossFade.Turn2On();
        Play.Frames(0.5f);
        Play.Near(0.4f, first.volume);
        Play.Near(0.4f, second.volume);
        Play.Frames(0.6f);
        Assert.Equal(0f, first.volume);
        Assert.Equal(0.8f, second.volume);

        // With Delay 0.5, nothing has changed at 0.45 s. By 1.65 s the groups have swapped back.
        crossFade.ToggleFading();
        Play.Frames(0.45f);
        Assert.Equal(0.8f, second.volume);
        Play.Frames(1.2f);
        Assert.Equal(0.8f, first.volume);
        Assert.Equal(0f, second.volume);
    }

    [Fact]
    public void FadeInStopsAtItsLimitAndFadeOutAtSilence()
    {
        AudioFadeIn fadeIn = null;
        AudioFadeOut fadeOut = null;
        Play.Scene(() =>
        {
            GameObject music = new GameObject("Music");
            fadeIn = music.AddComponent<AudioFadeIn>();
            fadeIn.Source = music.AddComponent<AudioSource>();
            fadeIn.Source.volume = 0f;
            fadeIn.Speed = 1f;
            fadeIn.Limit = 0.6f;
            fadeOut = music.AddComponent<AudioFadeOut>();
            fadeOut.Source = fadeIn.Source;
            fadeOut.Speed = 2f;
        });
        // At Speed 1 the volume reaches 0.3 after 0.3 s. It is then held at the 0.6 Limit, and
        // _fadingIn turns false.
        fadeIn.BeginFading();
        Play.Frames(0.3f);
        Play.Near(0.3f, fadeIn.Source.volume);
        Play.Frames(0.4f);
        Assert.Equal(0.6f, fadeIn.Source.volume);
        Assert.False(fadeIn._fadingIn);
        // Fading 0.6 down at Speed 2 takes 0.3 s, so by 0.4 s the volume is 0 and _fadingOut is
        // false.
        fadeOut.BeginFading();
        Play.Frames(0.4f);
        Assert.Equal(0f, fadeOut.Source.volume);
        Assert.False(fadeOut._fadingOut);
    }

    [Fact]
    public void SocialReportsGoOneAtATimeScoresBeforeAchievements()
    {
        Play.Scene(() =>
        {
            GameObject social = new GameObject("Social");
            // The manager gets a provider and empty leaderboard and achievement lists before its
            // first frame runs.
            social.AddComponent<SocialManager>().GooglePlaySocialGamingProvider = social.AddComponent<ReignSocialGaming>();
            social.GetComponent<SocialManager>().Leaderboards = new SocialGamingLeaderboard[0];
            social.GetComponent<SocialManager>().Achievements = new SocialGamingAchievement[0];
        });
        Play.Frames(0.1f);
        // Reports are queued. The first score shows up at once, and the second only about 0.25 s
        // later. The achievement was reported before it but comes after both scores.
        SocialManager.ReportScore("HighScore", 5);
        SocialManager.ReportAchievement("10 Points");
        SocialManager.ReportScore("HighScore", 6);
        Assert.Equal(new[] { "HighScore 5" }, Reign.ScoreManager.Scores);
        Play.Frames(0.2f);
        Assert.Equal(new[] { "HighScore 5" }, Reign.ScoreManager.Scores);
        Play.Frames(0.05f);
        Assert.Equal(new[] { "HighScore 5", "HighScore 6" }, Reign.ScoreManager.Scores);
        Assert.Empty(Reign.ScoreManager.Achievements);
        Play.Frames(0.25f);
        Assert.Equal(new[] { "10 Points" }, Reign.ScoreManager.Achievements);
    }

    [Fact]
    public void AdManagerShowsOneAdByNameOrAtRandomLogsAnUnknownNameAndLoadsASecondTime()
    {
        // The same build runs twice. The second load goes through EngineHost.LoadScene without
        // Play.Reset, so the ad dictionaries filled by the first load are still there.
        System.Action build = () =>
        {
            string[] names = { "Chartboost", "Static1", "Static2" };
            AdProvider[] providers = new AdProvider[3];
            for (int i = 0; i < 3; i++)
            {
                providers[i] = new GameObject(names[i]).AddComponent<ChartboostProvider>();
                providers[i].Name = names[i];
                // Only the first provider offers video ads; the other two offer only static
                // interstitials.
                providers[i].ProvideVideoAds = i == 0;
                providers[i].ProvideStaticInterstitials = i > 0;
            }
            new GameObject("Ads").AddComponent<AdManager>().AdProviders = providers;
        };
        Play.Scene(build);
        Play.Frames(0.02f);
        EngineHost.LoadScene(build);
        Play.Frames(0.02f);
        AdManager.ShowVideoAd("Chartboost");
        Assert.True(Play.Saw("Ad: interstitial shown at Default"));
        // A name that exists but only offers the other kind of ad logs the same error as an
        // unknown name.
        AdManager.ShowStaticInterstitial("Chartboost");
        Assert.True(Play.Saw("ERROR no ad provider found with name Chartboost"));
        AdManager.ShowVideoAd("Nobody");
        Assert.True(Play.Saw("ERROR no ad provider found with name Nobody"));
        Play.Printed.Clear();
        // With no name, exactly one of the static providers must show an ad.
        AdManager.ShowStaticInterstitial();
        Assert.Single(Play.Printed, line => line.Contains("Ad: interstitial shown"));
    }
}
