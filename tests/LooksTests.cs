/*
 * Checks the visual and audio effects: the background hue, the mosaic meshes and their scrolling,
 * the button hider's height animation, the pitch drop and the high-score text. Tests advance time
 * with Run waits or Play.Frames, and use Play.Near where frame steps make a value approximate.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LooksTests
{
    [Fact]
    public void TheBackgroundHueDriftsAndShiftsAfterAWallHit()
    {
        Play.Start();
        ColorChangeBackground background = ColorChangeBackground.Instance;
        float hue = background._currentColor.h;
        Play.Run("wait 1");
        // Idle drift is about 0.01 of hue per second. After a launch and a wall hit, the next
        // second shifts it about 0.0705, and the Background image's red must match the current
        // colour.
        Play.Near(0.01f, background._currentColor.h - hue, 0.002f);
        hue = background._currentColor.h;
        Play.Run("tap 600 700", "hit Ball Vertical", "wait 1");
        Play.Near(0.0705f, background._currentColor.h - hue, 0.003f);
        Play.Near(background._currentColor.ToColor().r, Play.Get<Image>("Background").color.r, 0.001f);
    }

    [Fact]
    public void TheMosaicsBuildTheirMeshesAndTheBouncingOneDriftsAndScrolls()
    {
        Play.Start();
        Mesh triangles = Play.Get<MeshFilter>("TriangleMosaic").mesh;
        Assert.Equal(120, triangles.vertices.Length);
        // The first six indices form the two triangles 0-10-11 and 0-11-1.
        Assert.Equal(new[] { 0, 10, 11, 0, 11, 1 }, triangles.indices[..6]);
        Mesh single = Play.Get<MeshFilter>("SingleTriangleMosaic").mesh;
        Assert.Equal(new Vector3(-0.5f, 1f, 0f), single.vertices[1]);
        Assert.Equal(single.vertices.Length, single.colors32.Length);
        Mesh bounce = Play.Get<MeshFilter>("SingleTriangleMosaicBounce").mesh;
        Assert.Equal(new Vector2(200f / 512f, 0f), bounce.uv[3]);

        Material material = Play.Get<Renderer>("SingleTriangleMosaicBounce").material;
        Image backdrop = Play.Get<Image>("MosaicBackground");
        float offset = material.mainTextureOffset.x;
        Color colour = backdrop.color;
        Play.Run("wait 1");
        // Over one second the x offset is expected to advance by 2/512 while the backdrop colour
        // changes.
        Play.Near(2f / 512f, material.mainTextureOffset.x - offset, 0.0001f);
        Assert.NotEqual(colour, backdrop.color);
    }

    [Fact]
    public void ButtonHiderGrowsToItsTargetHeightAfterItsDelayAndShrinksBack()
    {
        ButtonHider hider = null;
        Play.Scene(() =>
        {
            GameObject panel = new GameObject("Panel", typeof(RectTransform));
            ((RectTransform)panel.transform).sizeDelta = new Vector2(100f, 50f);
            hider = panel.AddComponent<ButtonHider>();
            hider.TargetHeight = 150f;
            hider.Speed = 200f;
        });
        RectTransform rect = (RectTransform)hider.transform;
        Play.Frames(0.02f);
        hider.MoveForwardDelay(0.2f);
        // Height holds at 50 during the 0.2 s delay, lies between 60 and 120 after 0.3 s more, and
        // reaches 150 after 0.5 s more. At speed 200, the 100 of growth takes 0.5 s: 0.25 s into
        // it the height is 100.
        Play.Frames(0.15f);
        Assert.Equal(50f, rect.sizeDelta.y);
        Play.Frames(0.3f);
        Assert.InRange(rect.sizeDelta.y, 60f, 120f);
        Play.Frames(0.5f);
        Assert.Equal(new Vector2(100f, 150f), rect.sizeDelta);
        hider.MoveBackward();
        Play.Frames(0.6f);
        Assert.Equal(50f, rect.sizeDelta.y);
    }

    [Fact]
    public void PitchDownLowersThePitchToItsLimit()
    {
        AudioPitchDown pitchDown = null;
        Play.Scene(() =>
        {
            GameObject crash = new GameObject("Crash");
            pitchDown = crash.AddComponent<AudioPitchDown>();
            pitchDown.Source = crash.AddComponent<AudioSource>();
            pitchDown.Speed = 0.5f;
            pitchDown.Limit = 0.7f;
        });
        pitchDown.Pitch();
        Play.Frames(0.3f);
        // At 0.5 per second, 0.3 s takes the pitch from 1 to about 0.85. The next 0.5 s would
        // carry it past 0.7, so it must stop exactly at the limit and clear Pitching.
        Play.Near(0.85f, pitchDown.Source.pitch);
        Play.Frames(0.5f);
        Assert.Equal(0.7f, pitchDown.Source.pitch);
        Assert.False(pitchDown.Pitching);
    }

    [Fact]
    public void LoadRandomHueShowsOneOfItsTextsSmaller()
    {
        Play.Start();
        HighScore highScore = Play.Get<HighScore>("HighScore");
        highScore.HUES = new[] { "NICE" };
        highScore.LoadRandomHUE();
        // With a single entry the pick is certain, and it is shown at font size 150.
        Assert.Equal("NICE", highScore.HighScoreText.text);
        Assert.Equal(150, highScore.HighScoreText.fontSize);
    }
}
