/*
 * Builds the two scenes by creating objects, adding components and setting their fields in code.
 * Load registers the game scene as a deferred builder under index 1 and builds the loader scene at
 * once. Small helpers each add one configured piece and return it: a positioned object, a tagged
 * collider, a white graphic of a given alpha, an alpha fade, a slide, a one-event button or an
 * audio source. Loader and Game wire the returned references into one another, and Game ends by
 * handing its references to SkillShot.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's two scenes, built out of objects as the scene files would lay them out: scene 0 the
/// loader, scene 1 the game. Each object gets the fields that the code reads; art and sound are
/// blank placeholders. World (x, y) shows at screen pixel (x + 1024, y + 768).
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Loader turns each entry into one achievement, using the same string as both its ID and its
    /// Description, in this order; there are 13.
    /// </summary>
    public static readonly string[] AchievementIDs =
    {
        "15", "60", "120", "10 Points", "25 Points", "50 Points", "100 Points", "200 Points",
        "The floor is lava!", "The floor is lava! Redux", "Jack of jugglers", "Queen of jugglers", "King of jugglers"
    };

    /// <summary>
    /// Builds scene 0 and registers scene 1 for NewtLoader's LoadLevelAdditiveAsync(1).
    /// </summary>
    public static void Load()
    {
        // Registering a lambda defers Game until index 1 is requested, and registering before
        // Loader runs puts the builder in place before scene 0 can ask for it.
        EngineHost.RegisterScene(1, () => EngineHost.LoadScene(Game));
        EngineHost.LoadScene(Loader);
    }

    static GameObject Make(string name, float x, float y, Transform parent = null)
    {
        // Every object gets a RectTransform, so UI and world objects are built the same way.
        GameObject gameObject = new GameObject(name, typeof(RectTransform));
        gameObject.transform.parent = parent;
        // Position is set after the parent, so x and y are world coordinates. MusicButton made at
        // (-1300, -80) under Music at the same point sits at local zero.
        gameObject.transform.position = new Vector3(x, y, 0f);
        return gameObject;
    }

    static GameObject Collider(string name, string tag, float x, float y, Transform parent = null)
    {
        GameObject gameObject = Make(name, x, y, parent);
        // The tag is what Commands.Report matches when it simulates contacts, as in "hit Ball
        // Vertical".
        gameObject.tag = tag;
        gameObject.AddComponent<Collider2D>();
        return gameObject;
    }

    static Sprite Blank(string name)
    {
        Sprite sprite = new Sprite();
        sprite.name = name;
        return sprite;
    }

    static T Graphic<T>(GameObject gameObject, float alpha) where T : Graphic, new()
    {
        T graphic = gameObject.AddComponent<T>();
        // The colour is always white, and only alpha varies; texts made with alpha 0 start
        // invisible until something raises it.
        graphic.color = new Color(1f, 1f, 1f, alpha);
        return graphic;
    }

    static AlphaChange Fade(Graphic graphic, float targetAlpha, float speed)
    {
        // The AlphaChange sits on the graphic's own object and points back at that graphic.
        AlphaChange change = graphic.gameObject.AddComponent<AlphaChange>();
        change.ToChange = graphic;
        change.TargetAlpha = targetAlpha;
        change.Speed = speed;
        return change;
    }

    static Moving Slide(GameObject gameObject, float dx, float dy)
    {
        Moving moving = gameObject.AddComponent<Moving>();
        moving.DeltaPos = new Vector2(dx, dy);
        // Every slide starts at speed 2000, and callers lower it where needed, as HighScore does
        // to 300.
        moving.Speed = 2000f;
        moving.Changes = new AlphaChange[0];
        moving.Changes2 = new SpriteAlphaChange[0];
        return moving;
    }

    static NButtonContainer Button(GameObject gameObject, ButtonType type, float width, float height, MonoBehaviour behaviour, string function)
    {
        NButton button = new NButton();
        button.Type = type;
        button.Width = width;
        button.Height = height;
        // Each container holds exactly one button with one click event, which calls the named
        // function on the given behaviour with an empty parameter.
        button.ClickEvents = new NClickEvent[] { new NClickEvent() };
        button.ClickEvents[0].Behavior = behaviour;
        button.ClickEvents[0].Function = function;
        button.ClickEvents[0].Parameter = string.Empty;
        NButtonContainer container = gameObject.AddComponent<NButtonContainer>();
        container.Buttons = new NButton[] { button };
        return container;
    }

    static AudioSource Audio(string name, float volume)
    {
        // Each source sits on its own object at the origin, named so Show can find it.
        AudioSource source = Make(name, 0f, 0f).AddComponent<AudioSource>();
        source.volume = volume;
        return source;
    }

    static void Loader()
    {
        Image background = Graphic<Image>(Make("SplashBackground", 0f, 0f), 1f);
        GameObject splashObject = Make("Splash", 0f, 0f);
        Graphic<Image>(splashObject, 1f);
        NewtSplash splash = splashObject.AddComponent<NewtSplash>();
        splash.TimeOpaque = 1f;
        splash.TimeFading1 = 0.5f;
        splash.TimeFading2 = 0.5f;
        // The splash gets the background made just above so it can act on both images.
        splash.Background = background;
        // Per Load's summary, NewtLoader asks for scene 1 and so triggers the builder registered
        // there.
        splashObject.AddComponent<NewtLoader>();

        Rigidbody2D[] balls = new Rigidbody2D[3];
        splash.ToDeactivate = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // The balls line up at x = -100, 0 and 100, all at y = -42, above the floor at -100.
            GameObject ball = Make("LoadingBall" + (i + 1), -100f + 100f * i, -42f);
            balls[i] = ball.AddComponent<Rigidbody2D>();
            // Only the first ball has gravity (scale 100); the other two start with none.
            balls[i].gravityScale = i == 0 ? 100f : 0f;
            ball.AddComponent<LoadingBall>();
            splash.ToDeactivate[i] = ball;
        }
        // LoadingDelay sits on the first ball and holds the other two bodies.
        LoadingDelay delay = balls[0].gameObject.AddComponent<LoadingDelay>();
        delay.Sphere2 = balls[1];
        delay.Sphere3 = balls[2];
        Collider("LoadingFloor", "LoadingFloor", 0f, -100f);

        ChartboostProvider chartboost = Make("Chartboost", 0f, 0f).AddComponent<ChartboostProvider>();
        chartboost.Name = "Chartboost";
        chartboost.ProvideVideoAds = true;
        chartboost.ProvideStaticInterstitials = true;
        // The ad manager gets exactly one provider, the one made just above.
        Make("AdManager", 0f, 0f).AddComponent<AdManager>().AdProviders = new AdProvider[] { chartboost };

        GameObject socialObject = Make("SocialManager", 0f, 0f);
        ReignSocialGaming reignSocial = socialObject.AddComponent<ReignSocialGaming>();
        // Provider and manager share one object, and the manager holds the provider as its Google
        // Play one.
        SocialManager social = socialObject.AddComponent<SocialManager>();
        social.GooglePlaySocialGamingProvider = reignSocial;
        SocialGamingLeaderboard leaderboard = new SocialGamingLeaderboard();
        leaderboard.ID = "HighScore";
        leaderboard.Description = "High score";
        social.Leaderboards = new SocialGamingLeaderboard[] { leaderboard };
        // The array is sized from AchievementIDs, so adding an ID adds an achievement.
        social.Achievements = new SocialGamingAchievement[AchievementIDs.Length];
        for (int i = 0; i < AchievementIDs.Length; i++)
        {
            social.Achievements[i] = new SocialGamingAchievement();
            social.Achievements[i].ID = AchievementIDs[i];
            social.Achievements[i].Description = AchievementIDs[i];
        }

        GameObject iapObject = Make("IAPManager", 0f, 0f);
        ReignIAPProvider reignIAP = iapObject.AddComponent<ReignIAPProvider>();
        IAPManager iap = iapObject.AddComponent<IAPManager>();
        iap.IOSIAPProvider = reignIAP;
        MultiPlatformIAP noAds = new MultiPlatformIAP();
        noAds.Name = "No Ads";
        noAds.GooglePlayIdentifier = "com.galvetra.skillshotnoads";
        // Only one purchase is offered, and only a Google Play identifier is set on it.
        iap.IAPs = new MultiPlatformIAP[] { noAds };
    }

    static void Game()
    {
        GameObject cameraObject = Make("Camera", 0f, 0f);
        cameraObject.tag = "MainCamera";
        cameraObject.AddComponent<Camera>();
        // Target aspect 4:3, about 1.333.
        cameraObject.AddComponent<GameCamera>().TargetAspect = 4f / 3f;

        // Sound: the menu music plays at first and cross-fades with the game music; the music
        // button fades the menu music.
        AudioSource menuMusic = Audio("MenuBGMLoop", 0.8f);
        // The game music starts silent and is raised by the cross-fade up to Source2Max 0.8;
        // StartAudio also starts at 0.
        AudioSource gameMusic = Audio("BGMLoop", 0f);
        AudioSource startAudio = Audio("StartAudio", 0f);
        AudioSource wallHit = Audio("WallHit", 1f);
        AudioSource floorHit = Audio("FloorHit", 1f);
        GameObject musicFade = Make("MusicFade", 0f, 0f);
        // Both fades act on the menu music and share one object; the fade-in limit 0.8 equals the
        // menu music's starting volume.
        AudioFadeIn fadeIn = musicFade.AddComponent<AudioFadeIn>();
        fadeIn.Source = menuMusic;
        fadeIn.Speed = 1f;
        fadeIn.Limit = 0.8f;
        AudioFadeOut fadeOut = musicFade.AddComponent<AudioFadeOut>();
        fadeOut.Source = menuMusic;
        fadeOut.Speed = 2f;
        AudioCrossFade crossFade = Make("CrossFade", 0f, 0f).AddComponent<AudioCrossFade>();
        crossFade.Source1 = new AudioSource[] { menuMusic };
        crossFade.Source2 = new AudioSource[] { gameMusic };
        crossFade.Source1Max = 0.8f;
        crossFade.Source2Max = 0.8f;
        crossFade.Speed = 1f;
        // The cross-fade swaps menu and game music at speed 1 after a 0.5 delay, each side capped
        // at 0.8.
        crossFade.Delay = 0.5f;

        // Scripts whose Start SkillShot's Start relies on come first.
        GameObject highScoreObject = Make("HighScore", -47f, -585f);
        // The high score text starts at alpha 0; highScoreAlpha raises it to 1 at speed 2.
        Text highScoreText = Graphic<Text>(highScoreObject, 0f);
        highScoreText.alignment = TextAnchor.LowerRight;
        Moving highScoreVertical = Slide(highScoreObject, 0f, 30f);
        highScoreVertical.Speed = 300f;
        AlphaChange highScoreAlpha = Fade(highScoreText, 1f, 2f);
        HighScore highScore = highScoreObject.AddComponent<HighScore>();
        highScore.VerticalMoving = highScoreVertical;
        highScore.AlphaChange = highScoreAlpha;
        highScore.Speed = 1000f;
        // A 600 by 150 rectangle that calls HighScore.ButtonClick; circle buttons elsewhere pass
        // 70 and 0.
        NButtonContainer highScoreButton = Button(highScoreObject, ButtonType.Rect, 600f, 150f, highScore, "ButtonClick");

        // Index 0 is the on sprite, and it is the one shown at first.
        Sprite[] musicSprites = { Blank("MusicOn"), Blank("MusicOff") };
        // Like every left menu item, Music starts at x = -1300 and slides 340 to x = -960.
        Moving music = Slide(Make("Music", -1300f, -80f), 340f, 0f);
        GameObject musicIcon = Make("MusicButton", -1300f, -80f, music.transform);
        Graphic<Image>(musicIcon, 1f).sprite = musicSprites[0];
        MusicButton musicButton = musicIcon.AddComponent<MusicButton>();
        musicButton.MusicOnTex = musicSprites[0];
        musicButton.MusicOffTex = musicSprites[1];
        musicButton.FadeIn = fadeIn;
        musicButton.FadeOut = fadeOut;
        NButtonContainer musicContainer = Button(musicIcon, ButtonType.Circle, 70f, 0f, musicButton, "ToggleMusic");

        Moving sound = Slide(Make("Sound", -1300f, -240f), 340f, 0f);
        GameObject soundIcon = Make("SoundButton", -1300f, -240f, sound.transform);
        Sprite soundOn = Blank("SoundOn");
        Graphic<Image>(soundIcon, 1f).sprite = soundOn;
        SoundButton soundButton = soundIcon.AddComponent<SoundButton>();
        // The sound button holds the wall and floor hit sources, the same ones the ball plays.
        soundButton.SoundSource1 = wallHit;
        soundButton.SoundSource2 = floorHit;
        soundButton.MusicOnTex = soundOn;
        soundButton.MusicOffTex = Blank("SoundOff");
        NButtonContainer soundContainer = Button(soundIcon, ButtonType.Circle, 70f, 0f, soundButton, "ToggleSound");

        GameObject purchaseText = Make("PurchaseText", 600f, 480f);
        Graphic<Text>(purchaseText, 0f).alignment = TextAnchor.UpperRight;
        // This text is later given the remove-ads and restore containers.
        PurchasePendingText purchasePending = purchaseText.AddComponent<PurchasePendingText>();

        GameObject ratePopup = Make("RatePopup", 0f, 0f);
        NewtPopup popup = ratePopup.AddComponent<NewtPopup>();
        GameObject darkener = Make("Darkener", 0f, 0f, ratePopup.transform);
        Graphic<Image>(darkener, 0.6f);
        // The darkener and the yes/no panel both start inactive under RatePopup.
        darkener.SetActive(false);
        GameObject boolPopup = Make("Bool", 0f, 0f, ratePopup.transform);
        Graphic<Text>(Make("Text", 0f, 100f, boolPopup.transform), 1f);
        // WorkWhenPaused keeps Yes and No usable while the game is paused; they call the popup's
        // Success and Fail.
        Button(Make("Yes", 150f, -200f, boolPopup.transform), ButtonType.Circle, 100f, 0f, popup, "Success").WorkWhenPaused = true;
        Button(Make("No", 450f, -200f, boolPopup.transform), ButtonType.Circle, 100f, 0f, popup, "Fail").WorkWhenPaused = true;
        boolPopup.SetActive(false);

        GameObject gameObject = Make("Game", 0f, 0f);
        SkillShot game = gameObject.AddComponent<SkillShot>();
        GameButtons gameButtons = gameObject.AddComponent<GameButtons>();
        gameButtons.Game = game;
        // SkillShot is only created here, after the objects above, so both wirings to it happen
        // now.
        highScore.Game = game;

        // The playfield: the tap area on the left, the wall (the vertical bar) on the right.
        GameObject background = Make("Background", 0f, 0f);
        ColorChangeBackground colorChange = background.AddComponent<ColorChangeBackground>();
        Graphic<Image>(background, 1f);
        colorChange.Game = game;
        colorChange.StartColor = new HSBColor(0.55f, 0.6f, 0.5f);
        colorChange.Speed = 0.01f;
        colorChange.BrightSub = 1f;
        colorChange.HueAdd = 0.12f;
        // The high score text is recoloured with the background; the sprite list is empty, not
        // null.
        colorChange.Graphics = new Graphic[] { highScoreText };
        colorChange.Sprites = new SpriteRenderer[0];

        GameObject triangleMosaic = Make("TriangleMosaic", 0f, 0f);
        // Each mosaic gets a MeshFilter and a MeshRenderer before its script is added.
        triangleMosaic.AddComponent<MeshFilter>();
        triangleMosaic.AddComponent<MeshRenderer>();
        triangleMosaic.AddComponent<TriangleMosaic>();
        GameObject singleMosaic = Make("SingleTriangleMosaic", 0f, 0f);
        singleMosaic.AddComponent<MeshFilter>();
        singleMosaic.AddComponent<MeshRenderer>();
        singleMosaic.AddComponent<SingleTriangleMosaic>();
        GameObject bounceMosaic = Make("SingleTriangleMosaicBounce", 0f, 0f);
        bounceMosaic.AddComponent<MeshFilter>();
        bounceMosaic.AddComponent<MeshRenderer>();
        bounceMosaic.AddComponent<SingleTriangleMosaicBounce>().BG = Graphic<Image>(Make("MosaicBackground", 0f, 0f), 1f);

        GameObject walls = Make("Walls", 560f, -405f);
        GameObject barObject = Make("VerticalBar", 560f, 0f, walls.transform);
        VerticalBar verticalBar = barObject.AddComponent<VerticalBar>();
        MovingPlatform platform = barObject.AddComponent<MovingPlatform>();
        platform.Speed = 50f;
        platform.StartPos = new Vector2(800f, -100f);
        // The platform runs between (800, -100) and (800, -350), 250 units straight down.
        platform.EndPos = new Vector2(800f, -350f);
        barObject.AddComponent<ZRotate>();
        GameObject bar = Collider("Bar", "Vertical", 560f, 50f, barObject.transform);
        // The bar starts stretched to 2.25 in y, and StepTransform's target scale is the same.
        bar.transform.localScale = new Vector3(1f, 2.25f, 1f);
        StepTransform step = bar.AddComponent<StepTransform>();
        step.MoveSpeed = 800f;
        step.ScaleSpeed = 4f;
        step.TargetScale = new Vector3(1f, 2.25f, 1f);
        // The bar's world (560, 50) under its parent at (560, 0) is local (0, 50, 0), the same as
        // this target position.
        step.TargetPosition = new Vector3(0f, 50f, 0f);
        verticalBar.Bar = step;
        // The circles sit 480 units above and below the bar's y of 50, at 530 and -430, and both
        // refer to the bar.
        Make("UpperCircle", 560f, 530f, barObject.transform).AddComponent<UpperCircle>().Bar = bar;
        Make("LowerCircle", 560f, -430f, barObject.transform).AddComponent<LowerCircle>().Bar = bar;

        // The horizontal bar, tagged Horizontal, starts at y = -900 and slides up 340 to -560.
        Moving horizontalBar = Slide(Collider("HorizontalBar", "Horizontal", 0f, -900f), 0f, 340f);
        // TapArea sits at (-500, -80), where TapUI is also placed.
        Collider("TapArea", "TapArea", -500f, -80f);
        Collider("Bounds", "Bounds", 0f, 0f);
        Collider("DeleteArea", "DeleteArea", 0f, -740f);

        // The ball, its impacts and sounds.
        GameObject wallImpact = Make("WallImpact", 0f, 0f);
        GameObject floorImpact = Make("FloorImpact", 0f, 0f);
        foreach (GameObject impactObject in new[] { wallImpact, floorImpact })
        {
            // Each impact starts invisible, then runs from alpha 1 and scale 1 to scale 2 over a
            // 0.5 lifetime.
            impactObject.AddComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
            Impact impact = impactObject.AddComponent<Impact>();
            impact.StartAlpha = 1f;
            impact.AlphaSpeed = 2f;
            impact.StartScale = 1f;
            impact.TargetScale = 2f;
            impact.ScaleSpeed = 2f;
            impact.LifeTime = 0.5f;
        }
        GameObject enterImpact = Make("BallEnterImpact", 0f, 0f);
        // The entry and tap impacts use a CanvasRenderer instead of a SpriteRenderer, and the
        // entry impact grows to scale 3 from alpha 0.5.
        enterImpact.AddComponent<CanvasRenderer>();
        BallEnterTapAreaImpact ballEnterImpact = enterImpact.AddComponent<BallEnterTapAreaImpact>();
        ballEnterImpact.StartAlpha = 0.5f;
        ballEnterImpact.AlphaSpeed = 1f;
        ballEnterImpact.StartScale = 1f;
        ballEnterImpact.TargetScale = 3f;
        ballEnterImpact.ScaleSpeed = 2f;
        ballEnterImpact.LifeTime = 0.5f;
        for (int i = 1; i <= 2; i++)
        {
            GameObject tapImpactObject = Make("TapImpact" + i, 0f, 0f);
            tapImpactObject.AddComponent<CanvasRenderer>();
            CanvasImpact tapImpact = tapImpactObject.AddComponent<CanvasImpact>();
            tapImpact.StartAlpha = 1f;
            tapImpact.AlphaSpeed = 2f;
            tapImpact.StartScale = 1f;
            tapImpact.TargetScale = 2f;
            tapImpact.ScaleSpeed = 2f;
            tapImpact.LifeTime = 0.5f;
        }

        GameObject ballObject = Make("Ball", -125f, 50f);
        // The ball starts at (-125, 50) with gravity scale 450.
        ballObject.AddComponent<Rigidbody2D>().gravityScale = 450f;
        Sprite circle = Blank("Circle");
        ballObject.AddComponent<SpriteRenderer>().sprite = circle;
        TrailRenderer trail = ballObject.AddComponent<TrailRenderer>();
        ballObject.AddComponent<CircleCollider2D>();
        Ball ball = ballObject.AddComponent<Ball>();
        ball.Game = game;
        // GetComponent fetches the Impact added in the loop above.
        ball.WallImpact = wallImpact.GetComponent<Impact>();
        ball.FloorImpact = floorImpact.GetComponent<Impact>();
        ball.WallHit = wallHit;
        ball.FloorHit = floorHit;
        ball.Circle = circle;
        ball.Ring = Blank("Ring");
        ball.ToMove = new Vector2(300f, 0f);
        ball.Speed = 600f;
        BallTap ballTap = ballObject.AddComponent<BallTap>();
        ballTap.Game = game;
        ballTap.Ball = ball;

        // Texts and their fades.
        GameObject scoreObject = Make("ScoreText", 0f, 600f);
        Text scoreText = Graphic<Text>(scoreObject, 1f);
        scoreText.alignment = TextAnchor.LowerRight;
        AlphaChange scoreAlpha = Fade(scoreText, 1f, 2f);
        // The tap hint starts hidden and fades only to 0.1. The three title texts start at 1 and
        // fade to 0, while the playstyle text fades from 0 to 1.
        AlphaChange tapUI = Fade(Graphic<Image>(Make("TapUI", -500f, -80f), 0f), 0.1f, 1f);
        AlphaChange galvetra = Fade(Graphic<Text>(Make("Galvetra", 0f, 300f), 1f), 0f, 2f);
        AlphaChange wallBall = Fade(Graphic<Text>(Make("WallBall", 0f, 150f), 1f), 0f, 2f);
        AlphaChange tapToStart = Fade(Graphic<Text>(Make("TapToStart", 0f, -300f), 1f), 0f, 2f);
        AlphaChange playstyle = Fade(Graphic<Text>(Make("RecommendedPlaystyle", 0f, -450f), 0f), 1f, 2f);
        colorChange.ScoreText = scoreText;
        // ToChange returns the TapToStart text, so the colour change gets the graphic itself.
        colorChange.TapToStart = tapToStart.ToChange;

        // The menu: Movings that start off-screen and slide on-screen by their DeltaPos.
        Moving leaderboard = Slide(Make("Leaderboard", -1300f, 560f), 340f, 0f);
        NButtonContainer leaderboardButton = Button(Make("LeaderboardButton", -1300f, 560f, leaderboard.transform), ButtonType.Circle, 70f, 0f, gameButtons, "ShowLeaderboard");
        Moving achievements = Slide(Make("Achievements", -1300f, 400f), 340f, 0f);
        NButtonContainer achievementsButton = Button(Make("AchievementsButton", -1300f, 400f, achievements.transform), ButtonType.Circle, 70f, 0f, gameButtons, "ShowAchievements");
        Moving help = Slide(Make("Help", -1300f, 240f), 340f, 0f);
        GameObject helpIcon = Make("HelpButton", -1300f, 240f, help.transform);
        Sprite helpSprite = Blank("Help");
        Graphic<Image>(helpIcon, 1f).sprite = helpSprite;
        TutorialButton tutorialButton = helpIcon.AddComponent<TutorialButton>();
        NButtonContainer helpButton = Button(helpIcon, ButtonType.Circle, 70f, 0f, tutorialButton, "Tutorial");
        Moving settings = Slide(Make("Settings", -1300f, 80f), 340f, 0f);
        // The gear turns 360 degrees a second, and its button sits on the sliding object itself
        // rather than on a child.
        RotateIndef gear = settings.gameObject.AddComponent<RotateIndef>();
        gear.RotSpeed = 360f;
        NButtonContainer settingsButton = Button(settings.gameObject, ButtonType.Circle, 70f, 0f, gameButtons, "SettingsToggle");
        Moving swap = Slide(Make("Swap", -1300f, -400f), 340f, 0f);
        NButtonContainer swapButton = Button(Make("SwapButton", -1300f, -400f, swap.transform), ButtonType.Circle, 70f, 0f, gameButtons, "FlipUI");
        // Music, sound and swap begin with their buttons disabled.
        musicContainer.ButtonsEnabled = false;
        soundContainer.ButtonsEnabled = false;
        swapButton.ButtonsEnabled = false;

        // The no-ads group starts at y = 1000 and slides down 380 to 620.
        Moving noAds = Slide(Make("NoAds", 800f, 1000f), 0f, -380f);
        Rotate noAdsRotater = Make("NoAdsBar", 800f, 1000f, noAds.transform).AddComponent<Rotate>();
        noAdsRotater.Speed = 400f;
        // Its three buttons sit at x = 440, 620 and 800 along the bar.
        GameObject noAdsObject = Make("NoAdsButton", 440f, 1000f, noAds.transform);
        noAdsObject.AddComponent<NoAdsButton>();
        NButtonContainer noAdsButton = Button(noAdsObject, ButtonType.Circle, 70f, 0f, gameButtons, "RotateAdsBar");
        GameObject removeAds = Make("RemoveAdsButton", 620f, 1000f, noAds.transform);
        NButtonContainer removeButton = Button(removeAds, ButtonType.Circle, 70f, 0f, gameButtons, "BuyRemoveAds");
        GameObject restore = Make("RestorePurchaseButton", 800f, 1000f, noAds.transform);
        NButtonContainer restoreButton = Button(restore, ButtonType.Circle, 70f, 0f, gameButtons, "RestoreIAPs");
        purchasePending.ContainersToDeactivate = new NButtonContainer[] { removeButton, restoreButton };

        Moving highScoreMove = Slide(Make("HighScoreMove", -47f, -900f), 0f, 250f);
        GameObject copyrightObject = Make("CopyrightNotice", 0f, -900f);
        Moving copyright = Slide(copyrightObject, 0f, 200f);
        copyright.UseAlphaChange = true;
        copyright.Changes = new AlphaChange[] { Fade(Graphic<Text>(copyrightObject, 0f), 1f, 2f) };
        GameObject arrowObject = Make("TutorialArrow", -760f, 900f);
        // The arrow slides from y = 900 down 660 to 240, fading in from 0.
        Moving tutorialArrow = Slide(arrowObject, 0f, -660f);
        Text arrowText = Graphic<Text>(arrowObject, 0f);
        arrowText.alignment = TextAnchor.LowerLeft;
        AlphaChange arrowAlpha = Fade(arrowText, 1f, 2f);

        GameObject screenMask = Make("ScreenMask", 0f, 0f);
        Graphic<Image>(screenMask, 1f);

        LocalRotate vertRotater = Make("VertRotater", 0f, 0f).AddComponent<LocalRotate>();
        // 90 degrees at 180 degrees a second is a half-second turn.
        vertRotater.DeltaRotation = 90f;
        vertRotater.RotationSpeed = 180f;
        vertRotater.ShortWay = true;

        // The tutorial: three frames, three animated hands with their checks, and five texts.
        GameObject tutorial = Make("Tutorial", 0f, 0f);
        // The three frames sit at x = -640, 0 and 640 and slide up 50.
        Moving frame1 = Slide(Make("TutFrame1", -640f, -161f, tutorial.transform), 0f, 50f);
        Moving frame2 = Slide(Make("TutFrame2", 0f, -161f, tutorial.transform), 0f, 50f);
        Moving frame3 = Slide(Make("TutFrame3", 640f, -161f, tutorial.transform), 0f, 50f);
        GameObject frame1Pixel = Make("TutFrame1Pixel", -640f, 7f, tutorial.transform);
        GameObject frame3Pixel = Make("TutFrame3Pixel", 640f, 7f, tutorial.transform);
        Sprite hand = Blank("Hand");
        Sprite handTap = Blank("HandTap");
        GameObject[] hands = new GameObject[3];
        AutoMaster[] masters = new AutoMaster[3];
        for (int i = 0; i < 3; i++)
        {
            hands[i] = Make("Hand" + (i + 1), -640f + 640f * i, -300f, tutorial.transform);
            hands[i].AddComponent<SpriteRenderer>().sprite = hand;
            masters[i] = hands[i].AddComponent<AutoMaster>();
        }
        GameObject[] checks = new GameObject[2];
        AutoSpriteAlphaChange[] checkFades = new AutoSpriteAlphaChange[2];
        for (int i = 0; i < 2; i++)
        {
            // Only two checks, under the first two hands at x = -640 and 0, starting invisible.
            checks[i] = Make("Check" + (i + 1), -640f + 640f * i, -100f, tutorial.transform);
            checks[i].AddComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
            checkFades[i] = checks[i].AddComponent<AutoSpriteAlphaChange>();
            checkFades[i].TargetAlpha = 1f;
            checkFades[i].Speed = 2f;
        }
        AutoPosition press = hands[0].AddComponent<AutoPosition>();
        press.DeltaPosition = new Vector2(0f, 100f);
        // 100 units at 200 a second takes 0.5 seconds, the same as the first tap's delay.
        press.MoveSpeed = 200f;
        press.WaitAtEnd = true;
        AutoRotation turn = hands[1].AddComponent<AutoRotation>();
        turn.DeltaRotation = 45f;
        // 45 degrees at 90 degrees a second also takes 0.5 seconds.
        turn.RotationSpeed = 90f;
        turn.ShortWay = true;
        AutoPosition swipe = hands[2].AddComponent<AutoPosition>();
        swipe.DeltaPosition = new Vector2(-100f, 0f);
        swipe.MoveSpeed = 200f;
        // The third hand swipes 100 to the left and back again.
        swipe.BackAndForth = true;
        AutoAction[] moves = { press, turn };
        for (int i = 0; i < 2; i++)
        {
            AutoChangeSprite tap = hands[i].AddComponent<AutoChangeSprite>();
            tap.BeginSprite = hand;
            tap.ChangeSprite = handTap;
            masters[i].Repeat = true;
            masters[i].RepeatDelay = 2f;
            // Delays 0, 0.5, 0.5, 1, 1 and 1.5: move, tap and check, then move, tap and check
            // again, with the whole list repeating after 2 seconds.
            masters[i].Events = new[]
            {
                Event(moves[i], 0f), Event(tap, 0.5f), Event(checkFades[i], 0.5f), Event(moves[i], 1f), Event(tap, 1f), Event(checkFades[i], 1.5f)
            };
        }
        // The third hand has only the swipe event and no Repeat setting.
        masters[2].Events = new[] { Event(swipe, 0f) };
        // The tutorial is built fully and then deactivated.
        tutorial.SetActive(false);

        GameObject textTut = Make("TextTut", 0f, 0f);
        AlphaChange[] textFades = new AlphaChange[5];
        GameObject[] textElements = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // Texts spread across x = -640, -320, 0, 320 and 640 at y = 350, each fading from 0 to
            // 1.
            textElements[i] = Make("TutText" + (i + 1), -640f + 320f * i, 350f, textTut.transform);
            textFades[i] = Fade(Graphic<Text>(textElements[i], 0f), 1f, 2f);
        }
        textTut.SetActive(false);

        tutorialButton.Game = game;
        tutorialButton.Master1 = masters[0];
        tutorialButton.Master2 = masters[1];
        tutorialButton.Master3 = masters[2];
        tutorialButton.TutorialGO = tutorial;
        tutorialButton.Frame1 = frame1;
        tutorialButton.Frame2 = frame2;
        tutorialButton.Frame3 = frame3;
        tutorialButton.Sprite1 = helpSprite;
        // The help button switches between the plain help sprite and this pulsating one.
        tutorialButton.Sprite2 = Blank("HelpPulsating");

        musicButton.BGMSource1 = menuMusic;
        musicButton.BGMSource2 = gameMusic;

        gameButtons.Rotate = noAdsRotater;
        gameButtons.Settings = gear;
        gameButtons.Music = music;
        gameButtons.Sound = sound;
        gameButtons.Swap = swap;

        game.Music = music;
        game.Swap = swap;
        game.Sound = sound;
        game.Leaderboard = leaderboard;
        game.NoAds = noAds;
        game.Achievements = achievements;
        game.Settings = settings;
        game.Help = help;
        game.HighScoreMove = highScoreMove;
        game.HighScoreAlphaChange = highScoreAlpha;
        game.ScoreAlphaChange = scoreAlpha;
        game.NoAdsButton = noAdsObject.transform;
        game.RestorePurchaseButton = restore.transform;
        game.RemoveAdsButton = removeAds.transform;
        game.NoAdsRotater = noAdsRotater;
        // The thresholds rise, and the last is int.MaxValue, which no int score can exceed.
        game.LevelThresholds = new int[] { 2, 4, 6, 8, 10, 15, 20, int.MaxValue };
        game.Ball = ball;
        game.VertBar = verticalBar;
        game.ScoreText = scoreText;
        game.HighScoreText = highScoreText;
        game.CopyrightNotice = copyright;
        game.HorizontalBar = horizontalBar;
        game.TapUI = tapUI;
        game.Galvetra = galvetra;
        game.WallBall = wallBall;
        game.TapToStart = tapToStart;
        game.RecommendedPlaystyle = playstyle;
        // Settings and the tutorial arrow are the slides listed as moved after the intro.
        game.MovedAfterIntro = new Moving[] { settings, tutorialArrow };
        game.ScreenMask = screenMask;
        game.TrailRenderer = trail;
        game.CrossFade = crossFade;
        game.VertRotater = vertRotater;
        game.MusicButton = musicButton;
        game.SoundButton = soundButton;
        game.Hand1 = hands[0];
        game.Hand2 = hands[1];
        game.Hand3 = hands[2];
        game.Check1 = checks[0];
        game.Check2 = checks[1];
        // All 11 button containers made in this scene.
        game.ButtonContainers = new NButtonContainer[]
        {
            leaderboardButton, achievementsButton, helpButton, settingsButton, musicContainer, soundContainer, swapButton,
            noAdsButton, removeButton, restoreButton, highScoreButton
        };
        // DisableAtStart leaves out music, sound, swap and high score. DisableAtTutorial is the
        // same list without the help button, so help stays usable in the tutorial.
        game.DisableAtStart = new NButtonContainer[] { leaderboardButton, achievementsButton, helpButton, settingsButton, noAdsButton, removeButton, restoreButton };
        game.DisableAtTutorial = new NButtonContainer[] { leaderboardButton, achievementsButton, settingsButton, noAdsButton, removeButton, restoreButton };
        game.TextTut = textTut;
        game.TextTutAC = textFades;
        game.TutorialArrowAC = arrowAlpha;
        game.TutorialArrowMove = tutorialArrow;
        game.TextTutElements = textElements;
        game.TutFrame1 = frame1.gameObject;
        game.TutFrame3 = frame3.gameObject;
        game.TutFrame1Pixel = frame1Pixel;
        game.TutFrame3Pixel = frame3Pixel;
        game.RatePopup = ratePopup;
        game.PurchaseText = purchaseText;
        game.StartAudioSource = startAudio;
    }

    /// <summary>
    /// Pairs one action with its delay for the AutoMaster event lists above.
    /// </summary>
    static AutoEvent Event(AutoObject action, float delay)
    {
        AutoEvent autoEvent = new AutoEvent();
        autoEvent.Action = action;
        autoEvent.Delay = delay;
        return autoEvent;
    }
}
