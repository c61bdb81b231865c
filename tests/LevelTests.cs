/*
 * Tests for the level canvas: pause, resume, complete, fail and reload, the main menu and its
 * buttons, the in-app store, and the HUD timer, distance, hearts, speedometer and brake light.
 * Each test builds a scene with new Level(n). The analytics lines show 1 as MainMenu, 2 as
 * CarSelection and 3 as Level. Ad, billing and game-service calls are checked by searching the
 * captured standard output for the lines the plugins write. Scene loads are read back from
 * Application.loadedLevel and loadedLevelName, and points and unlocks from PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelFlowTests : Play
{
    /// <summary>
    /// Sets the game mode, the level number and the last unlocked level before the scene is built,
    /// then runs one 0.1 s frame before the test acts.
    /// </summary>
    Level StartLevel(int mode, int levelNumber, int lastUnlocked)
    {
        ConstantClass.gameMode = mode;
        ConstantClass.LevelNumber = levelNumber;
        PlayerPrefs.SetInt(ConstantClass.Level_Last_Unlock, lastUnlocked);
        Level level = new Level(3);
        Engine.Frame(0.1f);
        return level;
    }

    [Fact]
    public void PauseResumeCompleteAndReload()
    {
        Level level = StartLevel(0, 2, 2);
        CanvasScript canvas = level.canvas;

        // Pausing stops time and the gameplay sound, hides the HUD, sets isLevelPaused and
        // requests the pause interstitial.
        canvas.levelPause();
        Assert.True(canvas.levelPausedPopUp.activeSelf && ConstantClass.isLevelPaused);
        Assert.False(canvas.GameplaySound.isPlaying || level.hud.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("MoPub: showAd " + MoPubAds._interstitialOnPause, Output);

        // The HUD and the sound are checked only after showObjects follows resumeLevel.
        canvas.resumeLevel();
        canvas.showObjects();
        Assert.True(canvas.GameplaySound.isPlaying && level.hud.activeSelf);
        Assert.False(ConstantClass.isLevelPaused);
        Assert.Equal(1, Time.timeScale);

        // Completing level 2 in mode 0 with 2 unlocked raises the saved unlock to 3 and requests
        // the end-of-play interstitial.
        canvas.levelComplete();
        Assert.True(canvas.levelCompetedPopUp.activeSelf && canvas.LevelCompleteSound.isPlaying && ConstantClass.isLevelCompleted);
        Assert.False(level.hud.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt(ConstantClass.Level_Last_Unlock));
        Assert.Contains("MoPub: showAd " + MoPubAds._interstitialOnGpEndId, Output);
        // Time still runs after 1.8 s and has stopped after 2.1 s, so completion freezes time
        // after a delay that ends between the two.
        Engine.Frame(1.8f);
        Assert.Equal(1, Time.timeScale);
        Engine.Frame(0.3f);
        Assert.Equal(0, Time.timeScale);

        // Reloading is expected to load the scene named Level1 by name and clear isLevelCompleted.
        canvas.reloadLevel();
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.False(ConstantClass.isLevelCompleted);
    }

    /// <summary>
    /// Mode 1 at the last unlocked level and mode 0 at an earlier level both leave the saved unlock
    /// at 2. Only mode 0 played at the last unlocked level moves it on, as the test above shows.
    /// </summary>
    [Theory]
    [InlineData(1, 2)]
    [InlineData(0, 1)]
    public void CompletingUnlocksOnlyInModeZeroFromTheLastUnlockedLevel(int mode, int levelNumber)
    {
        StartLevel(mode, levelNumber, 2).canvas.levelComplete();
        Assert.Equal(2, PlayerPrefs.GetInt(ConstantClass.Level_Last_Unlock));
    }

    [Fact]
    public void FailingShowsItsPopUpHidesTheCarsAndUnlocksNothing()
    {
        Level level = StartLevel(0, 2, 2);
        // Failing hides GPM and Carss as well as the HUD, leaves the unlock at 2 and requests the
        // same interstitial as completing.
        level.canvas.levelFail();
        Assert.True(level.canvas.levelFailedPopUp.activeSelf && level.canvas.LevelFailedSound.isPlaying && ConstantClass.isLevelFailed);
        Assert.False(level.canvas.GPM.activeSelf || level.canvas.Carss.activeSelf || level.hud.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt(ConstantClass.Level_Last_Unlock));
        Assert.Contains("MoPub: showAd " + MoPubAds._interstitialOnGpEndId, Output);
    }
}

public class MenuTests : Play
{
    [Fact]
    public void MainMenuStartsTheAdsAndEscapeOpensTheExitPopUp()
    {
        // The main menu's first frame starts the banner, shows the start interstitial and reports
        // the MainMenu screen.
        Level level = new Level(1);
        Engine.Frame(0.1f);
        Assert.Contains("MoPub: initBanner " + MoPubAds._bannerAdUnitId, Output);
        Assert.Contains("MoPub: showAd " + MoPubAds._interstitialOnStartId, Output);
        Assert.Contains("Analytics: screen MainMenu", Output);

        // Escape on the main menu opens ExitPopUp with its sound and requests the exit
        // interstitial.
        Engine.PressKey(KeyCode.Escape);
        Engine.Frame(0.1f);
        Assert.True(level.canvas.ExitPopUp.activeSelf && level.canvas.PopUpSound.isPlaying);
        Assert.Contains("MoPub: showAd " + MoPubAds._interstitialOnExit, Output);
    }

    [Fact]
    public void EscapeOutsideTheMainMenuOpensNothing()
    {
        // In a level scene Escape opens nothing and no banner is started, so both belong to the
        // main menu only.
        Level level = new Level(3);
        Engine.PressKey(KeyCode.Escape);
        Engine.Frame(0.1f);
        Assert.False(level.canvas.ExitPopUp.activeSelf);
        Assert.Contains("Analytics: screen Level", Output);
        Assert.DoesNotContain("initBanner", Output);
    }

    [Fact]
    public void MenuButtons()
    {
        Level level = new Level(2);
        Engine.Frame(10);
        CanvasScript canvas = level.canvas;
        Assert.Contains("Analytics: screen CarSelection", Output);

        canvas.gameMode(1);
        canvas.SetValueLevel(4);
        Assert.Equal(1, ConstantClass.gameMode);
        Assert.Equal(4, ConstantClass.LevelNumber);
        // setObjectActive plays the click sound as well as showing the object.
        canvas.setObjectActive(canvas.ExitPopUp);
        Assert.True(canvas.ExitPopUp.activeSelf && canvas.ClickSound.isPlaying);
        canvas.setObjectDeActive(canvas.ExitPopUp);
        canvas.hideObjects();
        Assert.False(canvas.ExitPopUp.activeSelf || level.hud.activeSelf);
        // objectScaleUp sets the scale to 1.15 and objectScaleNormal back to 1, both compared to
        // three decimal places.
        canvas.objectScaleUp(level.hud);
        Assert.Equal(1.15f, level.hud.transform.localScale.x, 3);
        canvas.objectScaleNormal(level.hud);
        Assert.Equal(1f, level.hud.transform.localScale.x, 3);
        canvas.openUrl("market://details?id=game");
        canvas.appliactionQuit();
        Assert.Contains("Application.OpenURL market://details?id=game", Output);
        Assert.Contains("Application.Quit", Output);

        // showLoading shows nothing until getChioce has stored a scene name, and selectedChoice
        // then loads that scene by name.
        canvas.showLoading();
        Assert.False(canvas.Loading.activeSelf);
        canvas.getChioce("Level1");
        canvas.showLoading();
        Assert.True(canvas.Loading.activeSelf);
        canvas.selectedChoice();
        Assert.Equal("Level1", Application.loadedLevelName);
        // loadLevelNo loads by index and loadLevelName by name, and the stub records whichever was
        // used last.
        canvas.loadLevelNo(2);
        Assert.Equal(2, Application.loadedLevel);
        canvas.loadLevelName("GameOver");
        Assert.Equal("GameOver", Application.loadedLevelName);
    }
}

public class StoreTests : Play
{
    [Fact]
    public void PurchasesGoToTheJavaBillingAndItsMessageAddsThePoints()
    {
        Level level = new Level(3);
        Engine.Frame(0.1f);
        // The first frame registers the remove-ads product as nonconsumable but not the test
        // product.
        Assert.Contains("AndroidInAppBilling.AddProduct(gu.sbrsr.removeads, nonconsumable)", Output);
        Assert.DoesNotContain("AddProduct(android.test.purchased", Output);

        // Buying and restoring only reach the Java billing class, and no points arrive until the
        // success message is sent.
        level.canvas.IAP("gu.sbrsr.sbrsr_2");
        level.canvas.IAPRestore();
        Assert.Contains("com.google.inapp.AndroidInAppBilling.LaunchPurchase(gu.sbrsr.sbrsr_2)", Output);
        Assert.Contains("com.google.inapp.AndroidInAppBilling.getPurchases()", Output);
        Assert.Equal(0, SavedPoints);

        // The success message sent to the canvas object adds 10000 points for sbrsr_2.
        level.canvas.gameObject.SendMessage("PurchaseSuccessfullEvent", "gu.sbrsr.sbrsr_2");
        Assert.Equal(10000, SavedPoints);

        // Sent to the billing plugin's own object, the message's log line appears twice but no
        // points are added, so points come only through the canvas object.
        level.iapPlugin.gameObject.SendMessage("PurchaseSuccessfullEvent", "gu.sbrsr.sbrsr_1");
        Assert.Equal(2, Output.Split("*** Unity *** IAP  *** PurchaseSuccessfullEvent gu.sbrsr.sbrsr_1").Length - 1);
        Assert.Equal(10000, SavedPoints);
    }

    /// <summary>
    /// Pack sizes are 5000, 10000 (checked above), 25000 and 50000. An unknown SKU adds nothing,
    /// and no pack touches the remove-ads preference.
    /// </summary>
    [Theory]
    [InlineData("gu.sbrsr.sbrsr_1", 5000)]
    [InlineData("gu.sbrsr.sbrsr_3", 25000)]
    [InlineData("gu.sbrsr.sbrsr_4", 50000)]
    [InlineData("gu.sbrsr.unknown", 0)]
    public void EachPointsPackAddsItsOwnPoints(string sku, int points)
    {
        new Level(3).canvas.gameObject.SendMessage("PurchaseSuccessfullEvent", sku);
        Assert.Equal(points, SavedPoints);
        Assert.Equal(0, PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs));
    }

    /// <summary>
    /// The store SKU and the test SKU both remove the ads: the banner is destroyed at once, and a
    /// main menu built afterwards neither starts a banner nor shows any interstitial, the pause one
    /// included.
    /// </summary>
    [Theory]
    [InlineData("gu.sbrsr.removeads")]
    [InlineData("android.test.purchased")]
    public void RemovingTheAdsKeepsThemOff(string sku)
    {
        new Level(1).canvas.gameObject.SendMessage("PurchaseSuccessfullEvent", sku);
        Assert.Contains("MoPub: destroyBanner", Output);

        Level level = new Level(1);
        Engine.Frame(0.1f);
        level.canvas.levelPause();
        Assert.DoesNotContain("initBanner", Output);
        Assert.DoesNotContain("showAd", Output);
        Assert.Equal(0, SavedPoints);
    }
}

public class HudTests : Play
{
    [Fact]
    public void TimerShowsMinutesAndSecondsAndFailsTheLevelWhenTimeRunsOut()
    {
        Level level = new Level(3);
        // 125.8 s, or 125.7 s after the frame, shows as 02:05: 2 whole minutes and 5 whole
        // seconds.
        level.timer.mytime = 125.8f;
        Engine.Frame(0.1f);
        Assert.Equal("02:05", level.timer.GetComponent<Text>().text);
        Engine.Frame(125.4f);
        Assert.False(ConstantClass.isLevelFailed);
        Engine.Frame(0.1f);
        Assert.True(ConstantClass.isLevelFailed && level.canvas.levelFailedPopUp.activeSelf);
    }

    [Fact]
    public void DistanceScoresPointsAndSavesFivePerHundredUnits()
    {
        Level level = new Level(3);
        Engine.Frame(0.1f);
        // At z 250.4 the distance shows 251, and the points show 10.
        level.car.transform.position = new Vector3(0, 0, 250.4f);
        Engine.Frame(0.1f);
        Assert.Equal("251", level.distance.dist.text);
        Assert.Equal("10", level.distance.points.text);
        // The saved total reaches the shown 10 over later frames, 5 at a time, and the score of 10
        // is submitted to the leaderboard.
        Assert.Equal(5, SavedPoints);
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        Assert.Equal(10, SavedPoints);
        Assert.Contains("GoogleGameCenter.SubmitScore(YOUR_LEADERBOARD_ID, 10)", Output);

        // AchievementCheck at this distance is expected to unlock achievements 1 to 10.
        level.distance.AchievementCheck();
        for (int i = 1; i <= 10; i++)
            Assert.Contains("GoogleGameCenter.UnlockAchievement(YOUR_ACHIEVEMENT_ID_" + i + ")", Output);
    }

    [Fact]
    public void ThreeCrashesHideTheHeartsAndLoadGameOver()
    {
        Level level = new Level(3);
        GameObject[] hearts = level.car.GetComponent<userplayerhealth>().health;
        // Each crash hides the last visible heart, from index 2 down to 0. The third crash saves
        // "Crashed" under the GameOver key and loads the GameOver scene.
        Collision wall = new Collision(new GameObject("Wall", typeof(Collider)));
        level.car.SendMessage("OnCollisionEnter", wall);
        Assert.False(hearts[2].activeSelf);
        Assert.True(hearts[1].activeSelf);
        level.car.SendMessage("OnCollisionEnter", wall);
        level.car.SendMessage("OnCollisionEnter", wall);
        Assert.False(hearts[0].activeSelf);
        Assert.Equal("GameOver", Application.loadedLevelName);
        Assert.Equal("Crashed", PlayerPrefs.GetString("GameOver"));
    }

    [Fact]
    public void HitsOnLayersNineAndTenOrOnEnemiesAndPlayersCostNoHeart()
    {
        Level level = new Level(3);
        GameObject layer9 = new GameObject("Ramp") { layer = 9 };
        GameObject layer10 = new GameObject("Ground") { layer = 10 };
        GameObject enemy = new GameObject("Enemy") { tag = "Enemy" };
        GameObject player = new GameObject("Other") { tag = "Player" };
        // Objects on layers 9 and 10 and objects tagged Enemy or Player all hit the car, and heart
        // stays at 2.
        foreach (GameObject other in new[] { layer9, layer10, enemy, player })
            level.car.SendMessage("OnCollisionEnter", new Collision(other));
        Assert.Equal(2, level.car.GetComponent<userplayerhealth>().heart);
    }

    [Fact]
    public void SpeedometerFollowsTheCar()
    {
        Level level = new Level(3);
        // A speed of 100.6 shows as 100 with the fraction dropped, and the needle turns to -76.2
        // degrees, checked to one decimal place.
        level.carController.CurrentSpeed = 100.6f;
        Engine.Frame(0.1f);
        Assert.Equal("100", level.speedometer.speedText.text);
        Assert.Equal(-76.2f, level.speedometer.needle.eulerAngles.z, 1);
    }

    [Fact]
    public void BrakeLightFollowsTheBrake()
    {
        Level level = new Level(3);
        // A brake input of 0.5 lights the brake light after the next frame, and 0 turns it off
        // again.
        level.carController.BrakeInput = 0.5f;
        Engine.Frame(0.1f);
        Assert.True(level.brakeLight.enabled);
        level.carController.BrakeInput = 0;
        Engine.Frame(0.1f);
        Assert.False(level.brakeLight.enabled);
    }
}
