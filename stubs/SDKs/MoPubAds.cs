// Stand-in for the MoPub ads SDK: no ad network is reached. Each call writes what it was asked to do;
// once the remove-ads purchase has set _RemoveAdPrefs to 1, banners and interstitials are not shown.
using System;
using UnityEngine;

public enum MoPubAdPosition
{
    TopLeft
}

public static class MoPubAds
{
    public static string _bannerAdUnitId = "YOUR_BANNER_AD_UNIT_ID";
    public static string _interstitialOnStartId = "YOUR_START_INTERSTITIAL_AD_UNIT_ID";
    public static string _interstitialOnExit = "YOUR_EXIT_INTERSTITIAL_AD_UNIT_ID";
    public static string _interstitialOnGpEndId = "YOUR_GAME_END_INTERSTITIAL_AD_UNIT_ID";
    public static string _interstitialOnPause = "YOUR_PAUSE_INTERSTITIAL_AD_UNIT_ID";
    public static string _rewardedVideoAdId = "YOUR_REWARDED_VIDEO_AD_UNIT_ID";

    public static string _RemoveAdPrefs = "RemoveAds";

    /// <summary>
    /// MoPub itself never reads this PlayerPrefs key. Skipping ads on it happens only here.
    /// </summary>
    static bool adsRemoved
    {
        get { return PlayerPrefs.GetInt(_RemoveAdPrefs) == 1; }
    }

    static void Write(string request)
    {
        Console.WriteLine("MoPub: " + request);
    }

    public static void showLogs(bool enabled)
    {
        Write("showLogs " + enabled);
    }

    public static void initBanner(string adUnitId, MoPubAdPosition position)
    {
        if (!adsRemoved) Write("initBanner " + adUnitId + " " + position);
    }

    public static void showBanner()
    {
        if (!adsRemoved) Write("showBanner");
    }

    public static void hideBanner()
    {
        Write("hideBanner");
    }

    public static void destroyBanner()
    {
        Write("destroyBanner");
    }

    public static void loadAd(string adUnitId)
    {
        Write("loadAd " + adUnitId);
    }

    public static void showAd(string adUnitId)
    {
        if (!adsRemoved) Write("showAd " + adUnitId);
    }

    public static void initializeRewardVideo(string adUnitId)
    {
        Write("initializeRewardVideo " + adUnitId);
    }

    public static void requestRewardVideo(string adUnitId)
    {
        Write("requestRewardVideo " + adUnitId);
    }

    public static void showRewardVideo(string adUnitId)
    {
        Write("showRewardVideo " + adUnitId);
    }

    public static void initNativeAd(int width, int height, int x, int y, NativeAds.GRAVITY gravity)
    {
        Write("initNativeAd " + width + "x" + height + " at " + x + "," + y + " " + gravity);
    }

    public static void ShowNativeAd()
    {
        Write("ShowNativeAd");
    }

    public static void HideNativeAd()
    {
        Write("HideNativeAd");
    }
}
