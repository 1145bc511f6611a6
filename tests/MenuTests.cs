/*
 * Covers the splash and menu scenes. Tests wait out the splash, seed PlayerPrefs before the menu
 * loads to steer the daily bonus, click menu and store buttons by name, and press keys, then check
 * text, visibility, audio mute state, saved values and the console log.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void SplashHandsOverToTheMenu()
    {
        // At 0.5 s the splash is still active, and by 1.5 s the menu has loaded, which is why
        // ToMenu waits 1.5 s.
        Wait(0.5f);
        Assert.Equal("Splash", Scene);
        Wait(1);
        Assert.Equal("Menu", Scene);
        Assert.NotNull(Find("Menu"));
        Assert.NotNull(Find("HillTopAudio"));
    }

    [Fact]
    public void MenuShowsCashAndPlaysMusicAndClicksWithSoundOn()
    {
        // Cash is added before the menu loads, so the menu shows 700 when it starts.
        GameManager.AddCash(700);
        ToMenu();
        Assert.Equal("700", TextOf("TotalCashText"));
        Assert.Contains("[sound] MenuClip", Said);
        Assert.False(HillTopAudio.instance.MenuBG.mute);
        Send("Menu", "MoreGames");
        Assert.Contains("[sound] ButtonClick", Said);
        Assert.Contains("[ads] more games page", Said);
    }

    [Fact]
    public void SoundToggleSilencesAndRestoresTheMenu()
    {
        ToMenu();
        Send("Menu", "SFXONOFF");
        // The first toggle switches AudioStatus from its default of 0 to 1, which means sound off.
        Assert.Equal(1, PlayerPrefs.GetInt("AudioStatus"));
        Assert.True(Shown("SFXOFF") && !Shown("SFXON"));
        Assert.True(HillTopAudio.instance.MenuBG.mute);
        Send("Menu", "Home");
        Wait(0.1f);
        // The mute survives reloading the menu through Home, and the second toggle restores it.
        Assert.True(HillTopAudio.instance.ButtonClickSource.mute);
        Send("Menu", "SFXONOFF");
        Assert.Equal(0, PlayerPrefs.GetInt("AudioStatus"));
        Assert.False(HillTopAudio.instance.ButtonClickSource.mute);
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void SettingsOpenAndClose()
    {
        ToMenu();
        Send("Menu", "Settings");
        Assert.True(Shown("SettingsBg"));
        Send("Menu", "SettingsClose");
        Assert.False(Shown("SettingsBg"));
    }

    [Fact]
    public void ClaimingTheDailyBonusOfDayThreeAfter24Hours()
    {
        // A count of 2 offers the third day's button, ClaimButtons2. The saved time is 25 hours
        // ago, past the 24-hour wait, and the claim pays 2000 and raises the count to 3.
        PlayerPrefs.SetInt("DailyBonusCount", 2);
        PlayerPrefs.SetString("DailyBonusTime", DateTime.Now.AddHours(-25).ToString());
        ToMenu();
        Assert.True(Get<Button>("ClaimButtons2").interactable);
        Send("DailyBonusObj", "clickNo", 2);
        Assert.Equal(2000, Cash);
        Assert.Equal("2000", TextOf("TotalCashText"));
        Assert.Equal(3, PlayerPrefs.GetInt("DailyBonusCount"));
        Assert.False(Shown("DailyBonusObj"));
        Assert.Contains("[toast] 2000 Cash added successfully", Said);
    }

    [Theory]
    [InlineData(0, 0, "ClaimButtons0")]
    [InlineData(3, 23, null)]
    [InlineData(9, 24.5, "ClaimButtons6")]
    public void DailyBonusShowsOnFirstRunAndAfter24HoursWithTheLastDayAfterTheSeventh(int count, double hoursAgo, string claimable)
    {
        // A count of 0 saves no time and still shows day one. A count of 3 at 23 hours hides the
        // bonus. A count of 9, past the seventh day, at 24.5 hours offers the last button,
        // ClaimButtons6.
        PlayerPrefs.SetInt("DailyBonusCount", count);
        if (count > 0) PlayerPrefs.SetString("DailyBonusTime", DateTime.Now.AddHours(-hoursAgo).ToString());
        ToMenu();
        Assert.Equal(claimable != null, Shown("DailyBonusObj"));
        if (claimable != null) Assert.True(Get<Button>(claimable).interactable);
    }

    [Fact]
    public void StoreAnswersPurchasesUnpaidAndGivesCashForAVideo()
    {
        ToMenu();
        Send("Menu", "StoreClick");
        Wait(0.1f);
        Assert.Equal("BUY", TextOf("NoadsCost"));
        // The unlock-all purchase is refused, so Car11 stays locked, while the free-cash video
        // adds the 500 shown at the end.
        Send("Store", "UnLockAllVehiclesBuy");
        Assert.Contains("[billing] purchase of unlockallvehicles was not completed", Said);
        Assert.False(GameManager.IsVUnLocked("Car11"));
        Send("Store", "OnFreeCashClick");
        Send("Store", "CloseClick");
        Assert.False(Shown("Store"));
        Assert.Equal("500", TextOf("TotalCashText"));
    }

    [Fact]
    public void StartLoadsTheLevel()
    {
        ToMenu();
        Send("Menu", "StartClick");
        // After 1.6 s the Yes animation and sound have played and Loading is shown. The level
        // follows one second later, and LoadingPro hides 1.5 s after that.
        Wait(1.6f);
        Assert.Contains("[animator] a: Yes", Said);
        Assert.Contains("[sound] YesSound", Said);
        Assert.True(Shown("Loading"));
        Wait(1);
        Assert.Equal("INGAME", Scene);
        Assert.Null(Find("Menu"));
        Assert.True(Shown("Car3") && Shown("LoadingPro"));
        Wait(1.5f);
        Assert.False(Shown("LoadingPro"));
    }

    [Fact]
    public void SpaceForgetsThePathAndEAdvancesIt()
    {
        PlayerPrefs.SetInt("PathNo", 4);
        ToMenu();
        // Both keys are pressed before a single frame runs. Space deletes PathNo, and E sets Path
        // from its default of 0 to 1.
        Host.Press(KeyCode.Space);
        Host.Press(KeyCode.E);
        Host.Frame();
        Assert.False(PlayerPrefs.HasKey("PathNo"));
        Assert.Equal(1, PlayerPrefs.GetInt("Path"));
    }
}
