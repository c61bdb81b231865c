/*
 * Tests that the game-services, ad, notification and analytics wrappers pass their calls to the
 * Java or ad side, each checked by the line it writes to captured standard output. Messages that
 * would come back from the Java side are simulated with SendMessage on the object that receives
 * them. The counting lambdas are removed again within each test because the events are static and
 * would otherwise stay subscribed into later tests.
 */
using System;
using UnityEngine;
using Xunit;

public class PluginTests : Play
{
    [Fact]
    public void GameServicesReachTheJavaSideAndTheSignInMessagesRaiseTheirEvents()
    {
        // Cleared before the scene is built, and the first frame is then expected to register the
        // handler name GooglePlayCenter.
        GooglePlayCenterWrapper.callbackName = string.Empty;
        Level level = new Level(3);
        Engine.Frame(0.1f);
        Assert.Contains("com.sdk.unity.google.gamecenter.GoogleGameCenter.SetCallbackHandlerName(GooglePlayCenter)", Output);
        level.googlePlugin.SignIn();
        level.googlePlugin.ShowLeadboard();
        level.googlePlugin.ShowAcheivements();
        level.googlePlugin.SubmitScore(42);
        foreach (string call in new[] { "isSignedIn()", "beginSignIn()", "ShowScore(YOUR_LEADERBOARD_ID)", "ShowAchievements()", "SubmitScore(YOUR_LEADERBOARD_ID, 42)" })
            Assert.Contains("GoogleGameCenter." + call, Output);

        // Each of the three sign-in messages is expected to raise its own static event once, three
        // in all.
        int raised = 0;
        Action count = () => raised++;
        GooglePlayCenterWrapper.onSignInSucceededEvent += count;
        GooglePlayCenterWrapper.onSignInFailedEvent += count;
        GooglePlayCenterWrapper.hasSignInErrorEvent += count;
        foreach (string message in new[] { "onSignInSucceededEventListener", "onSignInFailedEventListener", "hasSignInErrorEventListener" })
            level.gameServices.gameObject.SendMessage(message);
        GooglePlayCenterWrapper.onSignInSucceededEvent -= count;
        GooglePlayCenterWrapper.onSignInFailedEvent -= count;
        GooglePlayCenterWrapper.hasSignInErrorEvent -= count;
        Assert.Equal(3, raised);
    }

    [Fact]
    public void AdCallsReachTheAdSdkAndItsMessagesSetTheRewardedAndNativeState()
    {
        GooglePlugin plugin = new Level(3).googlePlugin;
        plugin.CreatBanner();
        plugin.ShowBanner();
        plugin.HideBanner();
        plugin.LoadInterstitital();
        plugin.ShowInterstitital();
        plugin.InitRewardedVideoAd();
        plugin.LoadRewardedVideo();
        plugin.ShowRewardedVideo();
        plugin.InitNativeAd();
        plugin.ShowNativeAd();
        plugin.HideNativeAd();
        foreach (string request in new[] { "initBanner " + MoPubAds._bannerAdUnitId + " TopLeft", "showBanner", "hideBanner",
            "loadAd " + MoPubAds._interstitialOnStartId, "showAd " + MoPubAds._interstitialOnStartId,
            "initializeRewardVideo " + MoPubAds._rewardedVideoAdId, "requestRewardVideo " + MoPubAds._rewardedVideoAdId,
            "showRewardVideo " + MoPubAds._rewardedVideoAdId, "initNativeAd 350x150 at 0,100 GRAVITY_TOP", "ShowNativeAd", "HideNativeAd" })
            Assert.Contains("MoPub: " + request, Output);

        // A loaded message makes the rewarded video available, and a reward makes it unavailable
        // again.
        plugin.gameObject.SendMessage("onRewardedVideoAdLoaded");
        Assert.True(plugin.isRewardedVideoAvailable());
        plugin.gameObject.SendMessage("onRewarded", "coins");
        Assert.False(plugin.isRewardedVideoAvailable());

        int loaded = 0;
        Action count = () => loaded++;
        GooglePlugin.onPopulateContentAdLoadedEvent += count;
        // The content-loaded message raises the static event once and writes the native-ad load
        // line.
        plugin.gameObject.SendMessage("onPopulateContentAdLoaded");
        GooglePlugin.onPopulateContentAdLoadedEvent -= count;
        Assert.Equal(1, loaded);
        Assert.Contains("NativeAds: LoadAdContent", Output);

        // Calls the static listener directly with the complete state, so only the complete line is
        // written.
        Heyzap.HZIncentivizedAd.displayListener("incentivized_result_complete", "default");
        Assert.Contains("Heyzap Incentivised Result Complete", Output);
        Assert.DoesNotContain("Heyzap Incentivised Result In-Complete", Output);
    }

    [Fact]
    public void AFailedLoadLeavesTheVideosAvailabilityAndClosingItClearsIt()
    {
        GooglePlugin plugin = new Level(3).googlePlugin;
        // A failed load leaves availability as it was, false staying false and true staying true,
        // and only closing the video clears it.
        plugin.gameObject.SendMessage("onRewardedVideoAdFailedToLoad", "3");
        Assert.False(plugin.isRewardedVideoAvailable());
        plugin.gameObject.SendMessage("onRewardedVideoAdLoaded");
        plugin.gameObject.SendMessage("onRewardedVideoAdFailedToLoad", "3");
        Assert.True(plugin.isRewardedVideoAvailable());
        plugin.gameObject.SendMessage("onRewardedVideoAdClosed");
        Assert.False(plugin.isRewardedVideoAvailable());
    }

    [Fact]
    public void StartRegistersTheDailyReminderAndLogEventSendsItsEvent()
    {
        Level level = new Level(3);
        Engine.Frame(0.1f);
        // The first frame registers reminder 2 with a period of 86400 s, one day, and the game's
        // title text.
        Assert.Contains("Notification 2 every 86400 s from", Output);
        Assert.Contains("Super Bike Rider Stunt Racing - Are You Skilled To Race Against World Finest Racers?", Output);
        level.googlePlugin.LogEvent();
        // LogEvent sends its placeholder name, category and label with the value 1.
        Assert.Contains("Analytics: event <Event_Name>, <Event_Category>, <Event Label>, 1", Output);
    }
}
