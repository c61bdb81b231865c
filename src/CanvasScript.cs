/*
 * Drives the menus, level flow, ads, analytics and in-app purchases for a scene, storing its own
 * instance in the static Instance once Start runs. Start unfreezes time, clears the shared level
 * flags in ConstantClass, and then picks the ad and analytics calls by build index. UI buttons
 * call the level methods. Complete, fail and pause each show a popup, hide the listed gameplay
 * objects and show an interstitial; pause freezes time at once, while complete and fail freeze it
 * two seconds later. Purchase results come back through PurchaseSuccessfullEvent, which writes
 * points or the remove-ads flag to PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;
using UnityStandardAssets.Vehicles.Ball;
using UnityStandardAssets.Cameras;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
using Facebook.Unity;

public class CanvasScript : MonoBehaviour
{
    //Static instance of this class
    public static CanvasScript Instance;

    //GameObjects
    public GameObject levelCompetedPopUp, levelFailedPopUp, levelPausedPopUp, ExitPopUp, Loading;

    //Audio Sources
    public AudioSource PopUpSound, ClickSound, LevelPauseSound, LevelCompleteSound, LevelFailedSound, GameplaySound;

    //GameObject
    public GameObject[] ObjectsToBeHideAndShow;

    //Game Choice
    public string gameChoice=string.Empty;
    public GameObject GPM ,Carss;
    /// <summary>
    /// Each matching SKU adds a fixed amount to the stored points total and saves at once. Either
    /// of the two ad-removal SKUs sets the remove-ads flag and destroys the banner. An SKU that
    /// matches none of these changes nothing.
    /// </summary>
    public void PurchaseSuccessfullEvent(string skuId)
    {
        Debug.Log("PurchaseHandler.onSuccess: " + skuId);
        if (skuId == "gu.sbrsr.sbrsr_1")
        {
            // This reads, adds and writes back, so a stored 1200 becomes 6200; a missing key reads
            // as 0.
            PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, (PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs)) + 5000);
            PlayerPrefs.Save();
        }
        
        if (skuId == "gu.sbrsr.sbrsr_2")
        {
            PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, (PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs)) + 10000);
            PlayerPrefs.Save();
        }
        if (skuId == "gu.sbrsr.sbrsr_3")
        {
            PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, (PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs)) + 25000);
            PlayerPrefs.Save();
        }
        if (skuId == "gu.sbrsr.sbrsr_4")
        {
            PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, (PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs)) + 50000);
            PlayerPrefs.Save();
        }
        if (skuId == "gu.sbrsr.removeads")
        {
            PlayerPrefs.SetInt(MoPubAds._RemoveAdPrefs, 1);
            PlayerPrefs.Save();
            MoPubAds.destroyBanner();
        }
        if (skuId == "android.test.purchased")
        {
            PlayerPrefs.SetInt(MoPubAds._RemoveAdPrefs, 1);
            PlayerPrefs.Save();
            MoPubAds.destroyBanner();
        }
    }

	public void IAPRestore() {
		IAPPlugin.RestorePurchases ();
	}
	public void IAP(string skuID)
	{
		IAPPlugin.BuyProduct (skuID);
	}

	/// <summary>
	/// The interstitials are loaded here so that the later show calls in the start, pause, game-end
	/// and exit methods have an ad ready. The purchase plugin is given this GameObject's name as
	/// its callback target.
	/// </summary>
	void Awake(){

        AllLoadAds();

        IAPPlugin.SetUnityCallbackListener(transform.name);
    }

    public void AllLoadAds()
    {
        MoPubAds.loadAd(MoPubAds._interstitialOnStartId);
        MoPubAds.loadAd(MoPubAds._interstitialOnExit);
        MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
        MoPubAds.loadAd(MoPubAds._interstitialOnPause);
    }

    public void StartAdAndBannerAndFlurry()
    {
        MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
        MoPubAds.showBanner();
        MoPubAds.showAd(MoPubAds._interstitialOnStartId);

    }

    public void PauseAd()
    {
        MoPubAds.showAd(MoPubAds._interstitialOnPause);
    }

    public void SelectionAd()
    {

    }

    public void GameEndAd()
    {
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
    }

    public void ExitAd()
    {
        MoPubAds.showAd(MoPubAds._interstitialOnExit);
    }


    public void BannerHide()
    {
        MoPubAds.hideBanner();
    }

    /// <summary>
    /// Code that reads CanvasScript.Instance cannot rely on it being set until this Start has run.
    /// gameStart matters because an earlier scene may have left timeScale at 0.
    /// </summary>
    void Start () {

        Instance = this;

        gameStart();

        // Build index 1 is treated as the main menu, so the banner and the start interstitial are
        // shown on each load of it.
        if (Application.loadedLevel == 1)
        {
            StartAdAndBannerAndFlurry();
        }

        if (Application.loadedLevel == 1)
        {
            GoogleAnalyticsV4.getInstance().LogScreen(@"MainMenu");
        }

        if (Application.loadedLevel == 2)
        {
            GoogleAnalyticsV4.getInstance().LogScreen(@"CarSelection");
        }

        if (Application.loadedLevel == 3)
        {
            GoogleAnalyticsV4.getInstance().LogScreen(@"Level");
        }


    }

	/// <summary>
	/// This registers the callback target again every time the object is enabled.
	/// </summary>
	void OnEnable() {
        IAPPlugin.SetUnityCallbackListener(transform.name);
    }

	/// <summary>
	/// A timeScale of 0 halts physics and anything else that runs on scaled time.
	/// </summary>
	public void gameStop()
	{
		Time.timeScale = 0;
	}

	public void gameStart()
	{
		Time.timeScale = 1;
        ConstantClass.isLevelPaused = false;
        ConstantClass.isLevelCompleted = false;
        ConstantClass.isLevelFailed = false;
    }

	void Update () {
		// Escape opens the exit popup only on build index 1.
		if (Input.GetKeyDown (KeyCode.Escape) && Application.loadedLevel == 1) {
            PopUpSound.Play();
            ExitPopUp.SetActive(true);
            ExitAd();
		}
	
	}

    public void loadLevelNo(int levelNo)
    {
        ClickSound.Play();
        Application.LoadLevel (levelNo);
    }

    public void loadLevelName(string levelName)
    {
        ClickSound.Play();
        Application.LoadLevel (levelName);
    }

    public void setObjectActive(GameObject obj)
    {
        ClickSound.Play();
        obj.SetActive (true);

    }

    public void setObjectDeActive(GameObject obj)
    {
        ClickSound.Play();
        obj.SetActive (false);
    }

    public void openUrl(string url)
    { 
        ClickSound.Play();
        Application.OpenURL (url);
    }

    public void appliactionQuit()
    {
        ClickSound.Play();
        Application.Quit ();
    }

    /// <summary>
    /// The unlock index moves on only in mode 0, and only when the finished level equals the last
    /// unlocked one. For example, finishing level 3 with a last unlock of 3 stores 4, while
    /// replaying level 2 leaves it at 3.
    /// </summary>
    public void nextLevelUnlock()
    {
        if (ConstantClass.gameMode == 0)
        {
            Debug.Log(ConstantClass.LevelNumber + "  " +
                                                 PlayerPrefs.GetInt(ConstantClass.Level_Last_Unlock));
            if (ConstantClass.LevelNumber == PlayerPrefs.GetInt(ConstantClass.Level_Last_Unlock))
            {
                Debug.Log("This");
                PlayerPrefs.SetInt(ConstantClass.Level_Last_Unlock, (PlayerPrefs.GetInt(ConstantClass.Level_Last_Unlock) + 1));

                PlayerPrefs.Save();
            }  
        }
    }

    public void levelComplete()
    {
        Debug.Log ("Success");
        GameplaySound.Stop ();
        LevelCompleteSound.Play ();
        ConstantClass.isLevelCompleted = true;
        levelCompetedPopUp.SetActive (true);
        nextLevelUnlock ();
        hideObjects ();

        // Time is frozen two seconds later so the popup can animate first.
        StartCoroutine (WaitGE (2f));
        GameEndAd();
    }

    public void levelFail()
    {
        Debug.Log ("Fail");
        GameplaySound.Stop ();
        LevelFailedSound.Play ();
        ConstantClass.isLevelFailed = true;

        levelFailedPopUp.SetActive (true);

        StartCoroutine (WaitGE (2f));
        hideObjects ();
        GameEndAd();
        // Unlike levelComplete, a failure also turns off GPM and Carss.
        GPM.SetActive(false);
        Carss.SetActive(false);
    }

    public void SetValueLevel(int LevelValue)
    {
        ConstantClass.LevelNumber = LevelValue;
    }

    public void levelPause()
    {
        ClickSound.Play ();
        GameplaySound.Stop ();
        ConstantClass.isLevelPaused = true;
        levelPausedPopUp.SetActive (true);
        gameStop ();
        hideObjects ();
        PauseAd();
    }

    //Small Delay e.g, so we can play animations to make announcement that level is completed
    IEnumerator WaitGE(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        gameStop ();
    }
        
    public void hideObjects()
    {
        // Every entry is switched off; showObjects switches the same set back on.
        for (int a = 0; a < ObjectsToBeHideAndShow.Length; a++) 
        {
            ObjectsToBeHideAndShow[a].SetActive(false);
        }
    }

    public void showObjects()
    {
        for (int a = 0; a < ObjectsToBeHideAndShow.Length; a++) 
        {
            ObjectsToBeHideAndShow[a].SetActive(true);
        }
    }

    /// <summary>
    /// This always loads "Level1", whatever the current scene is. The flags are cleared after the
    /// call, but that still happens before the new scene starts, because LoadScene finishes at the
    /// end of the frame.
    /// </summary>
    public void reloadLevel()
    {
        ClickSound.Play ();
        ConstantClass.EnemiesDead = 0;
        SceneManager.LoadScene ("Level1");
        ConstantClass.isLevelPaused = false;
        ConstantClass.isLevelCompleted = false;
        ConstantClass.isLevelFailed = false;
    }

    public void resumeLevel()
    {
        ClickSound.Play ();
        GameplaySound.Play ();
        // gameStart restores timeScale 1 and also clears the completed and failed flags.
        gameStart ();
        ConstantClass.isLevelPaused = false;
    }

    public void getChioce(string choice)
    {
        ClickSound.Play ();
        // The stored name is later used by selectedChoice as the scene to load and by showLoading
        // as a sign that a choice was made.
        gameChoice=choice;
    }

    public void selectedChoice()
    {
        ClickSound.Play ();
        Debug.Log("your choice"+gameChoice);
        Application.LoadLevel (gameChoice);
    }

    public void gameMode(int mode)
    {
        ConstantClass.gameMode = mode;
    }

    public void showLoading()
    {
        // The loading panel appears only after getChioce has stored a non-empty choice.
        if (gameChoice != string.Empty) 
        {
            Loading.SetActive (true);
        }
    }

    public void objectScaleUp(GameObject obj)
    {
        // The blend factor is Time.time/10, which Lerp clamps to 1, so 10 seconds after start the
        // first pass jumps straight to 1.15. Earlier, the five passes add up: with t = 0.1, each
        // pass closes 10% of the remaining gap, taking a scale of 1 to about 1.061.
        for (int a = 0; a < 5; a++) 
        {
            obj.GetComponent<RectTransform> ().localScale = Vector3.Lerp (obj.GetComponent<RectTransform>().localScale,new Vector3 (1.15f, 1.15f, 1.15f),Time.time /10);
        }
    }

    public void objectScaleNormal(GameObject obj)
    {
        // With t = Time.time clamped to 1, any call after the first second sets the scale to 1 at
        // once.
        obj.GetComponent<RectTransform> ().localScale = Vector3.Lerp (obj.GetComponent<RectTransform>().localScale,new Vector3 (1f, 1f, 1f),Time.time /1);
    }

    public void AllUrls()
    {
    }

}
