using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Static wrapper over the Java game-services object. Every call goes through googlePlayObject,
/// which Instance creates on Android only.
/// </summary>
public class GooglePlayCenterWrapper: MonoBehaviour

{

public static string app_id="YOUR_PLAY_GAMES_APP_ID";
public static string leaderboard_id = "YOUR_LEADERBOARD_ID";
public static string Achievement_Beginner1 = "YOUR_ACHIEVEMENT_ID_1";
public static string Achievement_Beginner2 = "YOUR_ACHIEVEMENT_ID_2";
public static string Achievement_Beginner3 = "YOUR_ACHIEVEMENT_ID_3"; 
public static string Achievement_Beginner4 = "YOUR_ACHIEVEMENT_ID_4";
public static string Achievement_Beginner5 = "YOUR_ACHIEVEMENT_ID_5"; 
public static string Achievement_Beginner6 = "YOUR_ACHIEVEMENT_ID_6";
public static string Achievement_Beginner7 = "YOUR_ACHIEVEMENT_ID_7";
public static string Achievement_Beginner8 = "YOUR_ACHIEVEMENT_ID_8"; 
public static string Achievement_Beginner9 = "YOUR_ACHIEVEMENT_ID_9";
public static  string Achievement_Beginner10 = "YOUR_ACHIEVEMENT_ID_10";

    /// <summary>
    /// Start fills this list in order, so index 0 holds Achievement_Beginner1 and index 9 holds
    /// Achievement_Beginner10.
    /// </summary>
    public static ArrayList achievementList;
	public static AndroidJavaObject googlePlayObject;
	public static AndroidJavaClass googlePlayClass;
	
	public static string callbackName=string.Empty;

	public static event Action onSignInSucceededEvent;
	public static event Action onSignInFailedEvent;
	public static event Action hasSignInErrorEvent;
	
	
	// Use this for initialization
	void Start()
	{
		callbackName = transform.name;
		Instance();
        achievementList = new ArrayList();
        achievementList.Add(Achievement_Beginner1);
        achievementList.Add(Achievement_Beginner2);
        achievementList.Add(Achievement_Beginner3);
        achievementList.Add(Achievement_Beginner4);
        achievementList.Add(Achievement_Beginner5);
        achievementList.Add(Achievement_Beginner6);
        achievementList.Add(Achievement_Beginner7);
        achievementList.Add(Achievement_Beginner8);
        achievementList.Add(Achievement_Beginner9);
        achievementList.Add(Achievement_Beginner10);

    }

    public static void Instance()
	{
		if (Application.platform == RuntimePlatform.Android )
		{          		
			googlePlayClass= new AndroidJavaClass("com.sdk.unity.google.gamecenter.GoogleGameCenter");
			googlePlayObject=googlePlayClass.CallStatic<AndroidJavaObject>("instance");
            // Gives the Java side the name of the object that receives the sign-in callbacks
            // below.
            SetCallbackHandler(callbackName);
        }
        // This is logged on every platform, including when nothing was created.
        Debug.Log("*** Unity : GooglePlayCenter Initializing () ");
	}

    /// <summary>
    /// Calling this again sends later callbacks to another object. It needs googlePlayObject to
    /// exist.
    /// </summary>
    public static void SetCallbackHandler(string handlerName)
    {
        googlePlayObject.Call("SetCallbackHandlerName", handlerName);
    }


    /// <summary>
    /// This request is send when user sign in successfully.
    /// </summary>
    public void onSignInSucceededEventListener()
    {
        // The Java side calls these listeners by name. Each one only logs and raises its static
        // event, which may have no subscribers.
        Debug.Log(" *** Unity :  Google Sign-In Successfull");

        if (onSignInSucceededEvent != null)
            onSignInSucceededEvent();
    }
    /// <summary>
    /// This is request is send when user failed to sign in into GooglePlay. 
    /// User must perform sig-In action.
    /// </summary>
    public void onSignInFailedEventListener()
    {
        Debug.Log(" *** Unity :  Google Sign-In Failed");

        if (onSignInFailedEvent != null)
            onSignInFailedEvent();

    }

    /// <summary>
    /// This callback request is called when there is any sign in error occurred.
    /// </summary>
    public void hasSignInErrorEventListener()
    {
        Debug.Log(" *** Unity :  Has Sign In Failed Event Listener");

        if (hasSignInErrorEvent != null)
            hasSignInErrorEvent();
    }

    /// <summary>
    /// Check whether user is sign in.
    /// </summary>
	public static bool isSignedIn()
	{
		// The state is asked of the Java object on each call; nothing is cached on the Unity side.
		// Without the Java object (off Android) nobody is signed in.
		return googlePlayObject != null && googlePlayObject.Call<bool>("isSignedIn");
	}
    /// <summary>
    /// Begins the sign in.
    /// </summary>
    public static void beginSignIn()
	{
		// Does nothing when already signed in, so callers may call it before every leaderboard or
		// achievement view.
		if (!isSignedIn())
		{
            if (Application.platform == RuntimePlatform.Android )
			{
                googlePlayObject.Call("beginSignIn");
				Debug.Log("####### Begin Sign-In");
			}
		}
	}
	
    /// <summary>
    /// Shows the acievements.
    /// </summary>
    public static void showAcievements()
	{
        if (Application.platform == RuntimePlatform.Android )
		{
			googlePlayObject.Call("ShowAchievements");
		}
    }


    /// <summary>
    /// Shows the leaderboard.
    /// </summary>
    /// <param name="leaderboardId">Pass Unique LeaderboardId</param>
    public static void showLeaderboard(string leaderboardId)
	{

        if (Application.platform == RuntimePlatform.Android )
		{
			googlePlayObject.Call("ShowScore" , leaderboardId);
		}
    }

	/// <summary>
    /// Unlocks the achievement.
    /// </summary>
    /// <param name="achievementId">Pass  Unique AchievementID</param>
    public static void unlockAchievement(string achievementId)
	{

        if (Application.platform == RuntimePlatform.Android)
        {
            googlePlayObject.Call("UnlockAchievement", achievementId);
            Debug.Log("*** UNITY *** Unlocking Achievement");
        }
    }

    /// <summary>
    /// Submits the score.
    /// </summary>
    /// <param name="leaderBoardId">Leader board identifier.</param>
    /// <param name="score">Score.</param>
    public static void SubmitScore(string leaderBoardId, int score )
	{
        if (Application.platform == RuntimePlatform.Android )
		{
			// The score is passed as an int, so it is limited to the int range.
			googlePlayObject.Call("SubmitScore" , leaderBoardId , score );
		}
    }

}
