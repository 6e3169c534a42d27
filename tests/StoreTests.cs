/*
 * Tests of the store and ads as seen from the game. The remove-ads and restore buttons show a
 * pending text, lock both buttons and then answer according to the store's paid flag. Ads appear
 * at the end of a round once AdTimeDelta has passed, and the rate popup pauses the game after
 * enough play.
 */
using Reign;
using UnityEngine;
using Xunit;

public class StoreTests
{
    const string RemoveAds = "tap 1644 1388";
    const string Restore = "tap 1824 1388";

    [Theory]
    [InlineData(false, "Purchase failed!")]
    [InlineData(true, "Purchase successful!")]
    public void RemoveAdsPendsLocksThenAnswersAsTheStoreDoes(bool paid, string answer)
    {
        Play.Start();
        InAppPurchaseManager.MainInAppAPI.SetPaid(Play.NoAdsID, paid);
        SkillShot game = Play.Game;
        NButtonContainer remove = Play.Get<NButtonContainer>("RemoveAdsButton");
        // While the answer is pending, both buttons stay disabled. Once the answer comes, the
        // bought state is saved in both NoAdsBought and the "NoAds" pref.
        Play.Run(RemoveAds);
        Assert.Equal("Purchase pending...", PurchasePendingText.Instance.Text.text);
        Assert.False(remove.ButtonsEnabled);
        Assert.False(Play.Get<NButtonContainer>("RestorePurchaseButton").ButtonsEnabled);
        Play.Run("wait 0.2");
        Assert.Equal(answer, PurchasePendingText.Instance.Text.text);
        Assert.True(remove.ButtonsEnabled);
        Assert.Equal(paid ? 1 : 0, game.NoAdsBought);
        Assert.Equal(paid ? 1 : 0, PlayerPrefs.GetInt("NoAds"));
        Play.Run("wait 0.5");
        // A successful purchase moves the NoAds button to y = 1000; otherwise it stays at 620.
        Assert.Equal(paid ? 1000f : 620f, game.NoAds.transform.position.y);

        // With AdTimeDelta at 0, any round end qualifies for an ad, so only the purchase decides
        // whether one appears.
        game.AdTimeDelta = 0f;
        Play.Run("tap 600 700", "hit Ball Horizontal", "hit Ball Horizontal", "wait 1");
        Assert.Equal(!paid, Play.Saw("Ad: interstitial shown"));
        Assert.Equal(paid ? 1000f : 620f, game.NoAds.transform.position.y);
    }

    [Theory]
    [InlineData(false, "Restore failed!")]
    [InlineData(true, "Restore successful!")]
    public void RestorePendsThenAnswersAsTheStoreDoes(bool paid, string answer)
    {
        Play.Start();
        InAppPurchaseManager.MainInAppAPI.SetPaid(Play.NoAdsID, paid);
        Play.Run(Restore);
        Assert.Equal("Restore pending...", PurchasePendingText.Instance.Text.text);
        Assert.False(Play.Get<NButtonContainer>("RemoveAdsButton").ButtonsEnabled);
        Play.Run("wait 0.2");
        Assert.Equal(answer, PurchasePendingText.Instance.Text.text);
        Assert.Equal(paid ? 1 : 0, Play.Game.NoAdsBought);
        Assert.True(Play.Get<NButtonContainer>("RemoveAdsButton").ButtonsEnabled);
    }

    [Fact]
    public void AnAdShowsAtARoundEndOnceAdTimeDeltaHasPassedSinceTheFirstGame()
    {
        Play.Start();
        SkillShot game = Play.Game;
        Play.Round();
        Assert.False(Play.Saw("Ad: interstitial shown"));
        // The first round ends without an ad. After waiting 100 s, the next round end shows one,
        // sets LastAdTime to within the last 1.1 s and leaves AdCounter at 0.
        Play.Run("wait 100");
        Play.Round();
        Assert.True(Play.Saw("Ad: interstitial shown"));
        Assert.True(Play.Saw("showing ad by Chartboost"));
        Assert.InRange(game.LastAdTime, Time.time - 1.1f, Time.time);
        Assert.Equal(0, game.AdCounter);
    }

    [Theory]
    [InlineData("tap 1174 568", true)]
    [InlineData("tap 1474 568", false)]
    public void AfterEnoughPlayARoundEndPausesWithTheRatePopupUntilAnswered(string answer, bool opensStore)
    {
        // The preset prefs RoundsPlayed 25 and GameTime 900 make this round's end open the rate
        // popup.
        Play.Start("RoundsPlayed", 25, "GameTime", 900f);
        SkillShot game = Play.Game;
        Play.Run("tap 600 700", "hit Ball Horizontal", "hit Ball Horizontal", "wait 1");
        Assert.True(game.Paused);
        Assert.True(Play.Object("Darkener").activeSelf);
        Assert.StartsWith("Having fun?", Play.Get<UnityEngine.UI.Text>("Text").text);
        // A tap while the popup is up leaves the ball waiting instead of launching it.
        Play.Run("tap 600 700");
        Assert.True(game.Ball.Waiting);

        Play.Run(answer);
        Assert.False(game.Paused);
        Assert.False(Play.Object("Bool").activeSelf);
        // Only the first answer opens the store link. Either answer unpauses the game and saves
        // RatedGame as 1.
        Assert.Equal(opensStore, Play.Saw("URL opened: market://"));
        Assert.Equal(1, PlayerPrefs.GetInt("RatedGame"));
        Assert.Equal(1, game.RatedGame);
    }
}
