/*
 * Connects the game's UI to Android ad, notification, analytics, purchase and Play Games code.
 * Awake builds the Java plugin object and hands it this GameObject's name and the current
 * activity. The public callback methods below are reached by that name from native code; each logs
 * and then raises its matching static event if anyone subscribed. Ad requests go straight to
 * MoPubAds, sign-in, leaderboard and achievement calls go to GooglePlayCenterWrapper, and purchase
 * calls go to IAPPlugin. The only state kept here is whether a rewarded video is ready.
 */
using System;
using UnityEngine;

public class GooglePlugin : MonoBehaviour
{
    public string ADMOB_APP_ID = "ca-app-pub-XXXXXXXXXXXXXXXX~XXXXXXXXXX";
    public string ADMOB_NATIVE_AD_ID = "ca-app-pub-3940256099942544/2247696110";
    public string REWARD_VIDEO_AD_ID = "YOUR_REWARDED_VIDEO_AD_UNIT_ID";


    /// <summary>
    /// Values match Android's Gravity.BOTTOM (80) and Gravity.TOP (48) constants.
    /// </summary>
    public enum GRAVITY
    {
        GRAVITY_BOTTOM = 80,
        GRAVITY_TOP = 48
    }
    
    public GRAVITY bannerGravity;
    public GRAVITY nativeGravity;

    /// <summary>
    /// Static, so one Java plugin instance is shared by every GooglePlugin; only Awake assigns it,
    /// and only on Android, so elsewhere it stays null.
    /// </summary>
    public static AndroidJavaObject pluginObject;
    public static AndroidJavaClass pluginClass;

    public Vector2 nativeAdSize;

    /// <summary>
    /// Set true by onRewardedVideoAdLoaded and false by onRewarded or by closing the ad, which
    /// uses it up. A failed load leaves it unchanged.
    /// </summary>
    private bool isRewardedAvailable;

    /// <summary>
    /// These events are static, so subscribers stay attached across scenes until they unsubscribe
    /// themselves; the callbacks skip raising an event that has no subscribers.
    /// </summary>
    public static event Action onPopulateAppInstallAdLoadedEvent;
    public static event Action onPopulateContentAdLoadedEvent;
    public static event Action onAdPausedEvent;
    public static event Action onAdResumedEvent;
    public static event Action onAdDestroyedEvent;

    public static event Action NativeonAdLoadedEvent;
    public static event Action NativeonAdFailedToLoadEvent;
    public static event Action NativeonAdOpenedEvent;
    public static event Action NativeonAdLeftApplicationEvent;
    public static event Action NativeonAdClosedEvent;

    public static event Action onRewardedVideoStartedEvent;
    public static event Action onRewardedVideoAdOpenedEvent;
    public static event Action onRewardedVideoAdLoadedEvent;
    public static event Action onRewardedVideoAdLeftApplicationEvent;
    public static event Action onRewardedVideoAdFailedToLoadEvent;
    public static event Action onRewardedVideoAdClosedEvent;

    public static event Action onRewardedEvent;

    private static Heyzap.HZIncentivizedAd.AdDisplayListener adDisplayListener ;



    /// <summary>
    /// Subscribes to IAPPlugin's static purchase event while this component is enabled. OnDisable
    /// removes the same handler, so a disabled or destroyed component is neither called nor kept
    /// alive by the static event.
    /// </summary>
    private void OnEnable()
    {
        IAPPlugin.onPurchaseSuccessfullEvent += PurchaseSuccessfullEvent;
     }


    private void OnDisable()
    {
        IAPPlugin.onPurchaseSuccessfullEvent -= PurchaseSuccessfullEvent;
       
    }

    private void Awake()
    {
        // NotificationManager is set up on every platform; the Java setup below runs only on
        // Android, so in the editor pluginObject remains null.
        NotificationManager.Instance();

        if (Application.platform == RuntimePlatform.Android )
        {
            pluginClass = new AndroidJavaClass("com.plugin.firebase.OziPlugin");
            pluginObject = pluginClass.CallStatic<AndroidJavaObject>("instance");
            // The Java side stores this GameObject's name as a string so its callbacks land on the
            // public methods of this component; renaming the object afterwards would leave the
            // plugin sending to the old name.
            pluginObject.Call("SetUnityCallbackListener", transform.name);
            AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            // The plugin gets the running Android activity as its context through
            // UnityPlayer.currentActivity.
            AndroidJavaObject activity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
            pluginObject.Call("setMainContext", activity);
            pluginObject.Call("setIsUnityBuild", true);

            MoPubAds.showLogs(true);
        }
    }
    /// <summary>
    /// Sets the notification caption and schedules a repeating daily notification that starts now;
    /// the numeric and boolean arguments are passed to NotificationManager as they stand. Start
    /// calls this, so it runs each time this component starts.
    /// </summary>
    public void RegisterNotification()
    {
        NotificationManager.Instance().SetCaptian("Super Bike Rider Stunt Racing");
        NotificationManager.Instance().RegisterNotification(new NotificationManager.NotificationTime(System.DateTime.Now),
                NotificationManager.INTERVAL_EVERY_DAY, 2,
            true, "Are You Skilled To Race Against World Finest Racers?");

    }

    public void QueryInventory()
    {
        IAPPlugin.QueryInventory();
    }

    public void BuyProduct(string skuId)
    {
        IAPPlugin.BuyProduct(skuId);
    }

    public void RestorePurchases()
    {
        IAPPlugin.RestorePurchases();
    }

    public void isDebugEnabled( bool isEnabled )
    {
        IAPPlugin.isDebugEnabled(isEnabled);
    }

  

    /// <summary>
    /// Handler for IAPPlugin.onPurchaseSuccessfullEvent; it only logs the SKU and grants nothing
    /// itself.
    /// </summary>
    public void PurchaseSuccessfullEvent(string skuId)
    {
        Debug.Log("*** Unity *** IAP  *** PurchaseSuccessfullEvent " + skuId);
    }

    private void Start()
    {
        RegisterNotification();
    }



    #region Banner Ad

    /// <summary>
    /// Creates the banner with the ad unit id held by MoPubAds at a fixed top-left position;
    /// ShowBanner and HideBanner then act on that banner.
    /// </summary>
    public void CreatBanner()
    {
		MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
    }

    public void ShowBanner()
    {
        MoPubAds.showBanner();
    }

    public void HideBanner()
    {
        MoPubAds.hideBanner();
    }
    #endregion

    #region Interstitial Ad

    /// <summary>
    /// Load and show use the same interstitial unit id, so LoadInterstitital has to run before
    /// ShowInterstitital has anything to display.
    /// </summary>
    public void LoadInterstitital()
    {
		MoPubAds.loadAd(MoPubAds._interstitialOnStartId);
    }

    public void ShowInterstitital()
    {
		MoPubAds.showAd(MoPubAds._interstitialOnStartId);
    }
    #endregion

    /// <summary>
    /// Sends one fixed event through GoogleAnalyticsV4, with the literal name, category and label
    /// strings and a value of 1.
    /// </summary>
    public void LogEvent()
    {
        GoogleAnalyticsV4.getInstance().LogEvent("<Event_Name>", "<Event_Category>", "<Event Label>", 1);
    }

    #region Rewarded Video

    /// <summary>
    /// Returns the cached flag rather than asking the SDK; the field comment on isRewardedAvailable
    /// says when it changes.
    /// </summary>
    public bool isRewardedVideoAvailable()
    {
        return isRewardedAvailable;
    }

    /// <summary>
    /// Initializes MoPub rewarded video for the configured unit and installs a Heyzap display
    /// listener. The listener only logs each state it receives and neither changes
    /// isRewardedAvailable nor raises any event, so reward handling rests on the callbacks below.
    /// </summary>
    public void InitRewardedVideoAd()
    {
		MoPubAds.initializeRewardVideo(MoPubAds._rewardedVideoAdId);
        Heyzap.HZIncentivizedAd.SetDisplayListener(new Heyzap.HZIncentivizedAd.AdDisplayListener((adState, adTag) => {
			// States are compared one after another. Because the strings differ, a state matches
			// at most one branch, and an unknown state falls through without any log.
			if (adState.Equals("show"))
			{
                Debug.Log("*** Unity ***  Heyzap Showed *** ");
			}
			if (adState.Equals("hide"))
			{
                Debug.Log("*** Unity ***  Heyzap Hide *** ");
				
			}
			if (adState.Equals("failed"))
			{
                Debug.Log("*** Unity ***  Heyzap Fail to Show *** ");
			}
			if (adState.Equals("available"))
			{
				//Ready to show an ad.
                Debug.Log("*** Unity ***  Heyzap Ad Available *** ");
			}
			if (adState.Equals("fetch_failed"))
			{
				//The ad failed to load.
                Debug.Log("*** Unity ***  Heyzap Ad Fetching Failed *** ");
			}
			if (adState.Equals("audio_starting"))
			{
				//The ad will begin to play.
                Debug.Log("*** Unity ***  Heyzap Audio Starting *** ");
			}
			if (adState.Equals("audio_finished"))
			{
				//The ad has finished playing.
                Debug.Log("*** Unity ***  Heyzap Audio Finished *** ");
			}
			if (adState.Equals("incentivized_result_complete"))
			{
				//The user has watched the entire video and should be given a reward.
                Debug.Log("*** Unity ***  Heyzap Incentivised Result Complete  *** ");
			}
			if (adState.Equals("incentivized_result_incomplete"))
			{
				//The user did not watch the entire video and should not be given a reward.
                Debug.Log("*** Unity ***  Heyzap Incentivised Result In-Complete  *** ");
			}
		}));
    }

    /// <summary>
    /// Only starts a request; isRewardedAvailable becomes true later, when native code calls
    /// onRewardedVideoAdLoaded.
    /// </summary>
    public void LoadRewardedVideo()
    {
        Debug.Log("*** Unity ***  Fetching Heyzap Ads ");
        MoPubAds.requestRewardVideo(MoPubAds._rewardedVideoAdId);
    }

    /// <summary>
    /// Shows without consulting isRewardedAvailable; callers that need to know whether an ad is
    /// loaded check isRewardedVideoAvailable first.
    /// </summary>
    public void ShowRewardedVideo()
    {
        MoPubAds.showRewardVideo(MoPubAds._rewardedVideoAdId);
        Debug.Log("*** Unity ***  Showing Heyzap Ads ");
    }

   
    public void onRewardedVideoAdLoaded()
    {
        Debug.Log("***** UnitySendMessage ****** onRewardedVideoAdLoaded");
        isRewardedAvailable = true;
        if (onRewardedVideoAdLoadedEvent != null)
            onRewardedVideoAdLoadedEvent();
    }

    public void onRewardedVideoAdOpened()
    {
        Debug.Log("***** UnitySendMessage ****** onRewardedVideoAdOpened");
        if (onRewardedVideoAdOpenedEvent != null)
            onRewardedVideoAdOpenedEvent();
    }

    public void onRewardedVideoStarted()
    {
        Debug.Log("***** UnitySendMessage ****** onRewardedVideoStarted");
        if (onRewardedVideoStartedEvent != null)
            onRewardedVideoStartedEvent();
    }

    public void onRewardedVideoAdClosed()
    {
        Debug.Log("***** UnitySendMessage ****** onRewardedVideoAdClosed");
        isRewardedAvailable = false;
        if (onRewardedVideoAdClosedEvent != null)
            onRewardedVideoAdClosedEvent();
    }

    /// <summary>
    /// onRewardedEvent carries no arguments, so the reward string from native code does not reach
    /// subscribers, and they decide the reward themselves.
    /// </summary>
    public void onRewarded(string reward)
    {
        Debug.Log("***** UnitySendMessage ****** onRewarded");
        isRewardedAvailable = false;
        if (onRewardedEvent != null)
            onRewardedEvent();
    }

    public void onRewardedVideoAdLeftApplication()
    {
        Debug.Log("***** UnitySendMessage ****** onRewardedVideoAdLeftApplication");
        if (onRewardedVideoAdLeftApplicationEvent != null)
            onRewardedVideoAdLeftApplicationEvent();
    }


    /// <summary>
    /// Subscribers learn only that the load failed and receive no error code.
    /// </summary>
    public void onRewardedVideoAdFailedToLoad(string errorCode)
    {
        Debug.Log("***** UnitySendMessage ****** onRewardedVideoAdFailedToLoad");
        if (onRewardedVideoAdFailedToLoadEvent != null)
            onRewardedVideoAdFailedToLoadEvent();
    }

    #endregion

    #region Native Ads
    public void InitNativeAd()
    {
        // Requests a native ad with fixed numeric arguments, passed as they stand, and top gravity
        // taken from NativeAds.GRAVITY.
        MoPubAds.initNativeAd(350,150, 0, 100, NativeAds.GRAVITY.GRAVITY_TOP);
    }

    public void ShowNativeAd()
    {
        MoPubAds.ShowNativeAd();
    }


    public void HideNativeAd()
    {
        MoPubAds.HideNativeAd();
    }


    /// <summary>
    /// NativeAds loads the ad content before subscribers are notified, so handlers run after
    /// LoadAdContent has returned.
    /// </summary>
    public void onPopulateAppInstallAdLoaded()
    {
        Debug.Log("***** UnitySendMessage ****** onPopulateAppInstallAdLoaded");
        NativeAds.Instance().LoadAdContent();
        if (onPopulateAppInstallAdLoadedEvent != null)
            onPopulateAppInstallAdLoadedEvent();
    }

    /// <summary>
    /// Handled like the app-install callback: content is loaded first, then the event is raised.
    /// </summary>
    public void onPopulateContentAdLoaded() 
    {
        Debug.Log("***** UnitySendMessage ****** onPopulateContentAdLoaded");
        NativeAds.Instance().LoadAdContent();
        if (onPopulateContentAdLoadedEvent != null)
            onPopulateContentAdLoadedEvent();
    }


    /// <summary>
    /// The Native* callbacks only log and raise their event; NativeonAdFailedToLoad does not pass
    /// on its error code.
    /// </summary>
    public void NativeonAdLoaded()
    {
        Debug.Log("***** UnitySendMessage ****** NativeonAdLoaded");
        if (NativeonAdLoadedEvent != null)
            NativeonAdLoadedEvent();
    }

    public void NativeonAdFailedToLoad(string errorCode)
    {
        Debug.Log("***** UnitySendMessage ****** NativeonAdFailedToLoad");
        if (NativeonAdFailedToLoadEvent != null)
            NativeonAdFailedToLoadEvent();
    }

    public void NativeonAdOpened()
    {
        Debug.Log("***** UnitySendMessage ****** NativeonAdOpened");
        if (NativeonAdOpenedEvent != null)
            NativeonAdOpenedEvent();
    }

    public void NativeonAdLeftApplication()
    {
        Debug.Log("***** UnitySendMessage ****** NativeonAdLeftApplication");
        if (NativeonAdLeftApplicationEvent != null)
            NativeonAdLeftApplicationEvent();
    }

    public void NativeonAdClosed()
    {
        Debug.Log("***** UnitySendMessage ****** NativeonAdClosed");
        if (NativeonAdClosedEvent != null)
            NativeonAdClosedEvent();
    }

    #endregion

    #region Google Play Service


    /// <summary>
    /// beginSignIn does nothing when the player is already signed in or the app is not running on
    /// Android.
    /// </summary>
    public void SignIn()
    {
        GooglePlayCenterWrapper.beginSignIn();
    }

    /// <summary>
    /// Sign-in is only started here, not awaited, so showLeaderboard is called at once whether or
    /// not sign-in has finished; ShowAcheivements works the same way.
    /// </summary>
    public void ShowLeadboard()
    {
        SignIn();
        GooglePlayCenterWrapper.showLeaderboard(GooglePlayCenterWrapper.leaderboard_id);
    }
    public void ShowAcheivements()
    {
        SignIn();
        GooglePlayCenterWrapper.showAcievements();
    }
    /// <summary>
    /// Submits to the single configured leaderboard id without starting sign-in first.
    /// </summary>
    public void SubmitScore(int score)
    {
        GooglePlayCenterWrapper.SubmitScore(GooglePlayCenterWrapper.leaderboard_id, score);
    }

    /// <summary>
    /// Each unlockAchievementN passes Achievement_BeginnerN to the wrapper, which forwards it only
    /// on Android.
    /// </summary>
    public void unlockAchievement1()
    {
        GooglePlayCenterWrapper.unlockAchievement(GooglePlayCenterWrapper.Achievement_Beginner1);
    }
    public void unlockAchievement2()
    {
        GooglePlayCenterWrapper.unlockAchievement(GooglePlayCenterWrapper.Achievement_Beginner2);
    }
    public void unlockAchievement3()
    {
        GooglePlayCenterWrapper.unlockAchievement(GooglePlayCenterWrapper.Achievement_Beginner3);
    }
    public void unlockAchievement4()
    {
        GooglePlayCenterWrapper.unlockAchievement(GooglePlayCenterWrapper.Achievement_Beginner4);
    }
    public void unlockAchievement5()
    {
        GooglePlayCenterWrapper.unlockAchievement(GooglePlayCenterWrapper.Achievement_Beginner5);
    }
    public void unlockAchievement6()
    {
        GooglePlayCenterWrapper.unlockAchievement(GooglePlayCenterWrapper.Achievement_Beginner6);
    }
    public void unlockAchievement7()
    {
        GooglePlayCenterWrapper.unlockAchievement(GooglePlayCenterWrapper.Achievement_Beginner7);
    }
    public void unlockAchievement8()
    {
        GooglePlayCenterWrapper.unlockAchievement(GooglePlayCenterWrapper.Achievement_Beginner8);
    }
    public void unlockAchievement9()
    {
        GooglePlayCenterWrapper.unlockAchievement(GooglePlayCenterWrapper.Achievement_Beginner9);
    }
    public void unlockAchievement10()
    {
            Debug.Log("i am Here");
        GooglePlayCenterWrapper.unlockAchievement(GooglePlayCenterWrapper.Achievement_Beginner10);
    }
    #endregion
}
