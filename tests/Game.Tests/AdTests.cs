/*
 * Checks the ad flow by driving the game through GameTest's Do steps and reading back counted log
 * lines, shown objects, texts and money. The tests cover setup once per run, fullscreen ad
 * callbacks, reward payout and cooldown, the half-pay fallback to a fullscreen ad, load requests
 * made while an ad is loading or already held, and the back key. Money starts at 10000 in each
 * test, and "network off" stops a used ad from being replaced.
 */
using System.Collections.Generic;
using AdManagement;
using AdManagement.StartApp;
using Xunit;

public class AdTests : GameTest
{
    [Fact]
    public void A1_AdsAreSetUpOncePerRunAndLoadAFullscreenAdAndARewardVideo()
    {
        // These counts are read right after the first scene opens and again after the menu scene
        // is reopened, so a second init or a second load would show as 2.
        Assert.Equal(1, Count("StartApp: init"));
        Assert.Equal(1, Count("FullscreenAd: onReceiveAd"));
        Assert.Equal(1, Count("RewardVideo: onReceiveAd"));

        Do("MainButtons.OpenMenuScane");
        Assert.Equal(1, Count("StartApp: init"));
        Assert.Equal(1, Count("FullscreenAd: onReceiveAd"));
    }

    [Fact]
    public void A2_AFullscreenAdShowsWithItsCallbacksAndTheNextLoads()
    {
        List<string> calls = new List<string>();
        // Each callback becomes four words: whether a manager came, then the displayed, clicked
        // and hidden flags. A shown ad is expected to give one displayed call and one hidden call,
        // in that order.
        FullscreenAdAction record = (manager, displayed, clicked, hidden) => calls.Add((manager != null) + " " + displayed + " " + clicked + " " + hidden);
        AdManager.ShowFullscreenAd(record);
        Assert.Equal(new[] { "True True False False", "True False False True" }, calls);
        // After a show, a new fullscreen ad is already held, because the network is still on.
        Assert.True(AdManager.HasFullscreenAd());

        // This second show uses up the held ad, and with the network off none replaces it. The
        // next request then gets a single all-false call with no manager.
        Do("network off", "AdManager.Event_ShowFullscreenAd");
        Assert.Equal(2, Count("StartApp: showing a fullscreen ad"));
        calls.Clear();
        AdManager.ShowFullscreenAd(record);
        Assert.Equal(new[] { "False False False False" }, calls);
    }

    [Fact]
    public void A3_AWatchedRewardVideoPaysTellsTheListenersAndRestartsTheCooldown()
    {
        // The watch pays 1000 (10000 to 11000), logs the managing class once, hides the button and
        // starts the countdown at five minutes.
        Do("RewardVideoWatch.Event_ShowRewardVideo");
        Assert.Equal("11000 $", Find<MoneyControl>().MoneyText.text);
        Assert.Equal(1, Logged("para ver: AdManagement.StartApp.StartAppAdManager"));
        Assert.False(Shown("RewardButton"));
        Assert.Equal("05:00", Find<OdulluReklamZamani>().TextSaniyesi.text);

        // A video shown through AdManager's own event still plays, but money stays at 11000, so
        // only the watch button's path pays.
        Do("AdManager.Event_ShowRewardVideo");
        Assert.Equal(2, Count("StartApp: showing a rewarded video"));
        Assert.Equal(11000f, MoneyControl.Money);
    }

    [Fact]
    public void WithoutARewardVideoAFullscreenAdPaysHalfAndWithNeitherNothingHappens()
    {
        // With the network off, these steps leave neither ad held, so the next watch pays nothing
        // and keeps the button shown.
        Do("network off", "RewardVideoWatch.Event_ShowRewardVideo", "AdManager.Event_ShowFullscreenAd");
        Assert.False(AdManager.HasFullscreenAd());
        Do("RewardVideoWatch.Event_ShowRewardVideo");
        Assert.Equal(10000f, MoneyControl.Money);
        Assert.True(Shown("RewardButton"));

        Do("network on");
        // Only a fullscreen ad is reloaded, so the watch falls back to it and pays half the
        // reward, 500 (10000 to 10500), then hides the button.
        AdManager.LoadFullscreenAds();
        Do("RewardVideoWatch.Event_ShowRewardVideo");
        Assert.Equal(10500f, MoneyControl.Money);
        Assert.False(Shown("RewardButton"));
    }

    [Fact]
    public void AnAdAskedForWhileOneIsLoadingFailsAtOnceAndAHeldOneSucceedsAtOnce()
    {
        List<string> results = new List<string>();
        AdLoadAction record = (manager, success, exception) => results.Add(success + " " + (exception != null));
        // A manager whose loading flags are set answers each new request at once with failure and
        // an exception, and gains no ad.
        StartAppAdManager loading = new StartAppAdManager { LoadingFullscreenAd = true, LoadingRewardVideo = true };
        loading.LoadFullscreenAd(record);
        loading.LoadRewardVideo(record);
        Assert.False(loading.HasFullscreenAd || loading.HasRewardVideo);

        // A manager that already holds ads answers success with no exception, even with the
        // network off. The results list keeps call order: the two failures first, then the two
        // successes.
        StartAppAdManager held = new StartAppAdManager { HasFullscreenAd = true, HasRewardVideo = true };
        Do("network off");
        held.LoadFullscreenAd(record);
        held.LoadRewardVideo(record);
        Assert.Equal(new[] { "False True", "False True", "True False", "True False" }, results);
    }

    [Fact]
    public void A4_TheRewardButtonWaitsOutTheCooldownWithACountdown()
    {
        Assert.True(Shown("RewardButton"));
        // Marking the video as shown starts the cooldown: the button hides and the text reads
        // 05:00, then 04:59 after the next step.
        Do("OdulluReklamZamani.RewardVideoShowed");
        Assert.False(Shown("RewardButton"));
        Assert.Equal("05:00", Find<OdulluReklamZamani>().TextSaniyesi.text);
        Do("frames 1 1");
        Assert.Equal("04:59", Find<OdulluReklamZamani>().TextSaniyesi.text);

        // The button stays hidden across a scene load, so the cooldown survives it. The text
        // starts again from 05:00 in the new scene.
        Do("MainButtons.OpenMenuScane");
        Assert.False(Shown("RewardButton"));
        Assert.Equal("05:00", Find<OdulluReklamZamani>().TextSaniyesi.text);
        // Once the cooldown has run out, the button is back and the countdown is hidden.
        Do("frames 300 1");
        Assert.True(Shown("RewardButton") && !Shown("RewardCountdown"));

        Do("frames 1", "OdulluReklamZamani.OdulDakikasi");
        Assert.Equal("04:59", Find<OdulluReklamZamani>().TextSaniyesi.text);
    }

    [Fact]
    public void A5_TheBackButtonShowsAHeldAdElseQuits()
    {
        // With an ad held, Escape shows it and does not quit. After that ad is used with the
        // network off, no ad is held, so Escape quits and the show count stays at 1.
        Do("key Escape");
        Assert.Equal(1, Count("StartApp: showing a fullscreen ad"));
        Assert.Equal(0, Count("Application.Quit"));

        Do("network off", "key Escape");
        Assert.Equal(1, Count("StartApp: showing a fullscreen ad"));
        Assert.Equal(1, Count("Application.Quit"));
    }
}
