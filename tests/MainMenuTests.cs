/*
 * Checks the main menu: ads starting and a single ads object that persists across scenes, moving
 * on to vehicle selection, store links, the escape exit dialogue, and the settings for sound,
 * quality and controls. Ad, URL and quit calls are checked in the text returned by Printed().
 * Printed() is called with its result dropped just before an action, so the next check looks at
 * what that action wrote.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MainMenuTests : GameTest
{
    [Fact]
    public void OpeningStartsAdsAndKeepsOneAdsObject()
    {
        // timeScale is zeroed before loading, so the later check shows that opening the menu
        // restores it to 1.
        Time.timeScale = 0;
        Load("MainMenu");
        Assert.True(Advertisement.IsReady());
        Assert.False(Find<MainMenueHandler>().RateDialogue.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("AdMob: banner shown at Top", Printed());
        // The Chartboost interstitial is delayed: it is absent at 1.9 s and shown by 2.1 s.
        Engine.Run(1.9f);
        Assert.DoesNotContain("Chartboost", Printed());
        Engine.Run(0.2f);
        Assert.Contains("Chartboost: interstitial shown at MainMenu", Printed());

        var ads = Find<GoogleMobileAdsDemoScript>();
        // Each of the two ShowInterstitial calls must print its own line.
        ads.ShowInterstitial();
        Assert.Contains("AdMob: interstitial shown", Printed());
        ads.ShowInterstitial();
        Assert.Contains("AdMob: interstitial shown", Printed());
        // The ads object keeps its identity through VehicleSelection. Returning to MainMenu must
        // not add a second one, and Assert.Single requires exactly one.
        Application.LoadLevel("VehicleSelection");
        Engine.Frame();
        Assert.Same(ads, Find<GoogleMobileAdsDemoScript>());
        Application.LoadLevel("MainMenu");
        Engine.Frame();
        Assert.Same(ads, Assert.Single(Object.FindObjectsOfType(typeof(GoogleMobileAdsDemoScript))));
    }

    [Fact]
    public void PlayLoadsVehicleSelection()
    {
        Load("MainMenu");
        Find<MainMenueHandler>().PlayButtonClicked();
        Engine.Frame();
        Assert.Equal("VehicleSelection", Application.loadedLevelName);
    }

    [Fact]
    public void StoreButtonsOpenTheirPages()
    {
        Load("MainMenu");
        var menu = Find<MainMenueHandler>();
        menu.RateUsButtonClicked();
        menu.MoreButtonClicked();
        menu.PromoButtonClicked();
        menu.Promo2ButtonClicked();
        // Four buttons each open one Play Store page. Splitting on the URL prefix gives five
        // pieces for four occurrences.
        Assert.Equal(5, Printed().Split("Open URL: https://play.google.com/store/apps/").Length);
    }

    [Fact]
    public void EscapeAsksToExitWithAnAd()
    {
        Load("MainMenu");
        var menu = Find<MainMenueHandler>();
        Printed();
        // Escape opens the exit dialogue together with a rewarded video. No closes the dialogue
        // and Yes quits the application.
        Engine.PressKey(KeyCode.Escape);
        Assert.True(menu.ExitDialogue.activeSelf);
        Assert.Contains("Unity Ads: rewardedVideo shown", Printed());
        menu.NoButtonClicked();
        Assert.False(menu.ExitDialogue.activeSelf);
        menu.YesButtonClicked();
        Assert.Contains("Application quit", Printed());
    }

    [Fact]
    public void SettingsOpenAndClose()
    {
        Load("MainMenu");
        var settings = Find<SettingScript>();
        settings.SettingBtnClicked();
        Assert.True(settings.SettingDialogue.activeSelf && settings.backbtn.activeSelf);
        Assert.False(settings.Settingbtn.activeSelf);
        settings.SettingBackbtnClicked();
        Assert.False(settings.SettingDialogue.activeSelf || settings.backbtn.activeSelf);
        Assert.True(settings.Settingbtn.activeSelf);
    }

    [Fact]
    public void SoundTurnsOffAndOn()
    {
        Load("MainMenu");
        var settings = Find<SettingScript>();
        settings.SoundOFFBtnClicked();
        Assert.Equal(0, AudioListener.volume);
        settings.soundONBtnClicked();
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void QualityButtonsSetTheLevel()
    {
        Load("MainMenu");
        var settings = Find<SettingScript>();
        // High, medium and low map to quality levels 5, 3 and 1.
        settings.HighQualityBtnClicked();
        Assert.Equal(5, QualitySettings.GetQualityLevel());
        settings.MediumQualityBtnClicked();
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        settings.LowQualityBtnClicked();
        Assert.Equal(1, QualitySettings.GetQualityLevel());
    }

    [Fact]
    public void ControlsAreStoredAndTicked()
    {
        // Controls 2 means steering is ticked. Tilt stores 3, the button option 1 and steering 2,
        // and each ticks only its own box.
        PlayerPrefs.SetInt("Controls", 2);
        Load("MainMenu");
        var settings = Find<SettingScript>();
        Assert.True(settings.TickSteering.activeSelf);
        Assert.False(settings.TickBtn.activeSelf || settings.TickTilt.activeSelf);
        settings.TiltClicked();
        Assert.Equal(3, PlayerPrefs.GetInt("Controls"));
        Assert.True(settings.TickTilt.activeSelf);
        Assert.False(settings.TickSteering.activeSelf);
        settings.BtnOptionClicked();
        Assert.Equal(1, PlayerPrefs.GetInt("Controls"));
        Assert.True(settings.TickBtn.activeSelf);
        settings.SteeringClicked();
        Assert.Equal(2, PlayerPrefs.GetInt("Controls"));
        Assert.False(settings.TickBtn.activeSelf);
    }
}
