/*
 * Plays the level scene end to end through the Play helpers. Each test reaches the level with
 * ToLevel or Drive, then sends UI messages by object name, fakes trigger contacts with Touch, and
 * advances the clock with Wait so that delayed effects settle. Assertions read the results back
 * from object visibility, component fields, PlayerPrefs, the cash balance and the captured console
 * text. Driven is looked up again on every use, so it follows whichever vehicle copy
 * VehicleSelector currently drives.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
    static GameObject Driven => VehicleSelector.instance.mainplayer;

    /// <summary>
    /// Touch sends OnTriggerEnter to the first object, carrying the second object's collider. The
    /// 0.1 s wait lets the effects of later frames happen before anything is asserted.
    /// </summary>
    static void Finish()
    {
        Touch("CompleteTrigger", Driven.name);
        Wait(0.1f);
    }

    [Fact]
    public void BuyingTheVehicleWithCashOrOpeningTheShopWhenShort()
    {
        ToLevel();
        // With 3000 the first buy only opens the shop. The final balance of 0 holds only if 3000
        // plus the free-cash reward equals Car3's price exactly.
        GameManager.AddCash(3000);
        Send("CashAssign", "OnBuyClick");
        Assert.True(Shown("Shop"));
        Assert.Equal("BUY", TextOf("pack1cost"));
        Send("Shop", "OnPack4Click");
        Assert.Contains("[billing] purchase of coinpack4 was not completed", Said);
        Send("Shop", "OnFreeCashClick");
        Send("Shop", "CloseClick");
        Assert.False(Shown("Shop"));
        Send("CashAssign", "OnBuyClick");
        Assert.Equal(0, Cash);
        Assert.True(GameManager.IsVUnLocked("Car3"));
    }

    [Fact]
    public void SevenVideosUnlockCar3()
    {
        ToLevel();
        // The loop checks both sides of the boundary: six clicks leave Car3 locked, and the
        // seventh unlocks it.
        for (int i = 0; i < 6; i++) Send("CashAssign", "OnWatchVideoToUnlockClick");
        Assert.False(GameManager.IsVUnLocked("Car3"));
        Send("CashAssign", "OnWatchVideoToUnlockClick");
        Assert.True(GameManager.IsVUnLocked("Car3"));
    }

    [Fact]
    public void EnteringAndLeavingTheVehicle()
    {
        ToLevel();
        Send("Car3", "DoorOpen");
        Wait(0.3f);
        // The precision argument rounds both values to one decimal place. The door reaches 50
        // degrees within 0.3 s and is back at 0 after another 0.6 s.
        Assert.Equal(50, Find("CarDoor").transform.eulerAngles.y, 1);
        Send("Car3", "DoorClose");
        Wait(0.6f);
        Assert.Equal(0, Find("CarDoor").transform.eulerAngles.y, 1);
        // Removing \r makes the two-line match work whatever line ending the console writer uses.
        Assert.Contains("[sound] DoorOpenClip\n[sound] DoorCloseClip", Said.Replace("\r", ""));
        Send("Car3", "ReadyToGo");
        Assert.True(Driven.activeInHierarchy && !Shown("Car3") && !Shown("character"));
        Assert.True(RCC_EnterExitCar.isPlayerIn && Shown("CurrentMobControls") && Shown("PauseButton"));
        // The driven copy is moved to x 12 before leaving. The parked Car3 reappears there, and
        // the character appears 4 units further along, at 16.
        Driven.transform.position = new Vector3(12, 1, 0);
        Send("RGameController", "ExitVehicleCLick");
        Wait(0.3f);
        Assert.False(Driven);
        Assert.Equal(12, Find("Car3").transform.position.x);
        Assert.Equal(16, Find("character").transform.position.x);
        Assert.True(Shown("Car3") && Shown("character") && Shown("PauseButton") && !RCC_EnterExitCar.isPlayerIn);
        // After leaving, Car3 no longer carries OnVehicleSelect.
        Assert.Null(Get<OnVehicleSelect>("Car3"));
    }

    [Fact]
    public void PauseResumeReplayAndHome()
    {
        Drive();
        Send("Pause", "PauseClick");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("PauseBg"));
        Send("Pause", "OnResume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("PauseBg"));
        // The reference is taken before the replay. Once the replay reloads the level, the old
        // object tests false even though the scene is still INGAME.
        var level = Find("UIChecker");
        Send("Pause", "OnReplayClick");
        Wait(0.1f);
        Assert.False(level);
        Assert.Equal("INGAME", Scene);
        Send("Pause", "OnHomeClick");
        Wait(0.1f);
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void CrashAfterACheckpointRespawnsThere()
    {
        Drive();
        // After the checkpoint is touched, the car is moved to x 30 and crashed. The respawn puts
        // it at x 20, not at the crash spot.
        Touch("CheckPointsTrigger", Driven.name);
        Driven.transform.position = new Vector3(30, 1, 0);
        Touch(Driven.name, "HammerMov");
        Touch(Driven.name, "HammerMov");
        Wait(0.6f);
        Assert.True(Shown("Respawn"));
        Send("Respawn", "RespawnClick");
        Assert.False(Shown("Respawn"));
        Assert.Equal(20, Driven.transform.position.x);
        // The crash flag must be clear again, or a later crash would not count.
        Assert.False(CrashTrigger._iscrashed);
    }

    [Fact]
    public void CrashWithoutACheckpointFailsAndTheFailPageGivesSocialRewardsOnce()
    {
        Drive();
        // Here the roles are reversed, with the checkpoint's collider sent to the vehicle. The
        // test expects this to record no checkpoint, so the crash leads to LevelFail instead of
        // Respawn.
        Touch(Driven.name, "CheckPointsTrigger");
        Touch(Driven.name, "AI");
        Wait(0.6f);
        Assert.False(Shown("Respawn"));
        Assert.True(Shown("LevelFail"));
        var fail = Get<Fail>("LevelFail");
        Wait(0.5f);
        // After another 0.5 s the black background has fully faded in.
        Assert.Equal(1, fail.blackbg.color.a);
        Send("LevelFail", "YouTube");
        Send("LevelFail", "Insta");
        // YouTube and Insta together add 500, and the used button is then hidden.
        Assert.Equal(500, Cash);
        Assert.Equal("500", fail.CashText.text);
        Assert.False(fail.SocialButtons[0].activeSelf);
        // While offline, Facebook and Twitter pay nothing and save no HTRFacebook key, so those
        // rewards stay unclaimed.
        Application.internetReachability = NetworkReachability.NotReachable;
        Send("LevelFail", "Facebook");
        Send("LevelFail", "Twitter");
        Assert.Equal(500, Cash);
        Assert.False(PlayerPrefs.HasKey("HTRFacebook"));
        Send("LevelFail", "OnReplayClick");
        Wait(0.1f);
        Send("Car3", "ReadyToGo");
        Touch(Driven.name, "AI");
        Wait(0.6f);
        // The fail page is looked up again after the replay. A button already used in the first
        // run shows at zero scale there.
        Assert.Equal(Vector3.zero, Get<Fail>("LevelFail").SocialButtons[0].transform.localScale);
    }

    [Fact]
    public void DippingIntoWaterSplashesAndOpensTheRespawnPage()
    {
        Drive();
        // At y -0.9 the car counts as dipped in water. The splash sound must appear once only,
        // although 0.6 s of frames run.
        Driven.transform.position = new Vector3(40, -0.9f, 0);
        Wait(0.6f);
        Assert.True(Shown("Respawn"));
        Assert.Single(Said.Split('\n'), "[sound] WaterDip");
        // The particle is placed at y -1 to three decimals, and the 2 s wait below lets it be
        // destroyed.
        Assert.Equal(-1, Find("DieParticle(Clone)").transform.position.y, 3);
        Send("Respawn", "RespawnCloseClick");
        Assert.True(Shown("LevelFail") && !Shown("Respawn"));
        Wait(2);
        Assert.Null(Find("DieParticle(Clone)"));
    }

    [Fact]
    public void CoinsAndTheLevelRewardAreCreditedAtTheFinish()
    {
        Drive();
        // The same coin is touched twice. The test expects it hidden and a collected total of 5.
        Touch("CoinCollect", Driven.name);
        Touch("CoinCollect", Driven.name);
        Assert.False(Shown("CoinCollect"));
        Finish();
        Assert.True(Shown("LevelComplete"));
        Assert.False(Driven.transform.GetChild(2).gameObject.activeSelf);
        int level = int.Parse(TextOf("LevelCash"));
        // The level reward is random, from 500 to 999, so it is read back from its text. For
        // example, 700 gives 705 at the finish and 1405 after doubling.
        Assert.InRange(level, 500, 999);
        Assert.Equal("5", TextOf("CollectedCash"));
        Assert.Equal(level + 5, Cash);
        Assert.Equal((level + 5).ToString(), TextOf("AllCashText"));
        Send("LevelComplete", "On2XRewardClick");
        Assert.Equal(2 * level + 5, Cash);
        Assert.Equal((2 * level + 5).ToString(), TextOf("AllCashText"));
        // The button is disabled after use, so the reward can be doubled only once.
        Assert.False(Get<Button>("DoubleRewardButton").interactable);
    }

    [Theory]
    [InlineData("OnRetryClick", 0)]
    [InlineData("OnNextClick", 1)]
    public void RetryReplaysAndNextGoesToTheNextPath(string click, int path)
    {
        Drive();
        Finish();
        Send("LevelComplete", click);
        Wait(0.1f);
        // PathNo starts at 0 because Play deletes all PlayerPrefs. Retry keeps it at 0, and Next
        // sets it to 1.
        Assert.Equal(path, PlayerPrefs.GetInt("PathNo"));
        Assert.False(Shown("LevelComplete"));
    }

    /// <summary>
    /// Path 2 offers sharing and an unrated path 3 offers rating. A rated player on path 3 gets no
    /// popup.
    /// </summary>
    [Theory]
    [InlineData(2, false, "share")]
    [InlineData(3, false, "rate")]
    [InlineData(3, true, null)]
    public void ShareAndRatePopupsAreChosenByPathAndPayTheirBonus(int path, bool rated, string popup)
    {
        PlayerPrefs.SetInt("PathNo", path);
        Drive();
        AdsManager.Instance.IsRated = rated;
        Finish();
        int cash = Cash;
        Send("LevelComplete", "OnNextClick");
        Assert.Equal(popup != null, Shown("RateNSharePopup"));
        if (popup == null) return;
        Assert.True(Shown(popup));
        Send("RateNSharePopup", popup == "rate" ? "OnRateClick" : "OnShareClick");
        // The 1.1 s wait lets the delayed 500 bonus arrive. PathNo then rises by one, for example
        // from 2 to 3.
        Wait(1.1f);
        Assert.Equal(cash + 500, Cash);
        Assert.Equal(popup == "rate", AdsManager.Instance.IsRated);
        Assert.Equal(path + 1, PlayerPrefs.GetInt("PathNo"));
    }

    [Fact]
    public void OfflineRateGivesNoBonusButGoesOn()
    {
        PlayerPrefs.SetInt("PathNo", 3);
        Drive();
        Finish();
        int cash = Cash;
        // While offline, rating pays no bonus, but the path still moves from 3 to 4.
        Application.internetReachability = NetworkReachability.NotReachable;
        Send("LevelComplete", "OnNextClick");
        Send("RateNSharePopup", "OnRateClick");
        Wait(1.1f);
        Assert.Equal(cash, Cash);
        Assert.Equal(4, PlayerPrefs.GetInt("PathNo"));
    }

    [Fact]
    public void TheHammerSwingsTheAiTouchIsLoggedAndKeyAPlaysTheParticle()
    {
        ToLevel();
        float before = Find("HammerMov").transform.eulerAngles.z;
        // Key A turns the hammer and plays the particle. The AI destination logs through LogError
        // only when the AI's collider touches it, not the hammer's.
        Host.Press(KeyCode.A);
        Wait(0.2f);
        Assert.NotEqual(before, Find("HammerMov").transform.eulerAngles.z);
        Assert.Contains("[particles] ParticleOnKey plays", Said);
        Touch("AIDestinationTouch", "HammerMov");
        Assert.DoesNotContain("CanDestroy", Said);
        Touch("AIDestinationTouch", "AI");
        Assert.Contains("Error: CanDestroy", Said);
    }
}
