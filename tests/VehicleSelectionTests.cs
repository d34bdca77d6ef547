/*
 * Covers the vehicle selection scene: cash display, browsing one vehicle at a time with the
 * buttons that fit each end, storing the chosen vehicle, cash for a finished video, and the back
 * and promo actions. The shown vehicle is read from which entry of selection.vehicles is active.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class VehicleSelectionTests : GameTest
{
    [Fact]
    public void OpeningShowsCashAndTheFirstVehicleWithEveryBusUnlocked()
    {
        PlayerPrefs.SetInt("UserCash", 1200);
        // Bus4UnLocked is set to 0 first, yet after opening every key from Bus2 to Bus6 reads 1.
        // Enumerable.Range(2, 5) yields 2 to 6.
        PlayerPrefs.SetInt("Bus4UnLocked", 0);
        Load("MainMenu");
        // timeScale is zeroed after MainMenu has loaded, so the check shows that the selection
        // scene itself restores it.
        Time.timeScale = 0;
        Application.LoadLevel("VehicleSelection");
        Engine.Frame();
        var selection = Find<VehicleSelectionHandler>();
        Assert.Equal("1200", selection.userCash.text);
        Assert.Equal(new[] { true, false, false, false, false, false, false }, selection.vehicles.Select(v => v.activeSelf));
        Assert.All(Enumerable.Range(2, 5), i => Assert.Equal(1, PlayerPrefs.GetInt("Bus" + i + "UnLocked")));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void BrowsingShowsOneVehicleAndTheButtonsThatApply()
    {
        Application.LoadLevel("VehicleSelection");
        Engine.Frame();
        Engine.Frame();
        var selection = Find<VehicleSelectionHandler>();
        // At the first vehicle the video and right buttons are hidden, while left and select are
        // shown.
        Assert.False(selection.VideoButton.activeSelf);
        Assert.False(selection.rightButton.activeSelf);
        Assert.True(selection.leftButton.activeSelf && selection.Select.activeSelf);
        // Ads are initialised before moving left, and after the move the video button is expected
        // to show.
        Advertisement.Initialize("test", true);
        selection.LeftButtonClicked();
        Engine.Frame();
        Assert.True(selection.VideoButton.activeSelf && selection.rightButton.activeSelf);
        Assert.Equal(new[] { false, true, false, false, false, false, false }, selection.vehicles.Select(v => v.activeSelf));
        selection.RightButtonClicked();
        Assert.True(selection.vehicles[0].activeSelf);
        Assert.False(selection.vehicles[1].activeSelf);
        // After the right move back to index 0, six left moves reach index 6, the last vehicle,
        // where the left button hides. None of them shows the lock.
        for (int i = 0; i < 6; i++)
        {
            selection.LeftButtonClicked();
            Assert.False(selection.Lock.activeSelf);
        }
        Engine.Frame();
        Assert.True(selection.vehicles[6].activeSelf);
        Assert.False(selection.leftButton.activeSelf);
        // An active lock hides the select button on the next frame.
        selection.Lock.SetActive(true);
        Engine.Frame();
        Assert.False(selection.Select.activeSelf);
    }

    [Fact]
    public void SelectStoresTheShownVehicle()
    {
        Load("VehicleSelection");
        var selection = Find<VehicleSelectionHandler>();
        // Two left moves reach index 2, which is stored as SelectedVehicle 3, so the stored value
        // is the index plus one.
        selection.LeftButtonClicked();
        selection.LeftButtonClicked();
        selection.SelectButtonClicked();
        Engine.Frame();
        Assert.Equal(3, PlayerPrefs.GetInt("SelectedVehicle"));
        Assert.Equal("LevelSelection", Application.loadedLevelName);
    }

    [Fact]
    public void FinishedVideoAddsCash()
    {
        PlayerPrefs.SetInt("UserCash", 1200);
        Load("VehicleSelection");
        var selection = Find<VehicleSelectionHandler>();
        // A finished video adds 500, so 1200 becomes 1700 in both the stored prefs and the cash
        // text.
        selection.VideoButtonClicked();
        Assert.Equal(1700, PlayerPrefs.GetInt("UserCash"));
        Assert.Equal("1700", selection.userCash.text);
    }

    [Fact]
    public void BackGoesHomeWithAnAdAndPromoOpensItsPage()
    {
        Load("VehicleSelection");
        var selection = Find<VehicleSelectionHandler>();
        Printed();
        selection.PromoButtonClicked();
        Assert.Contains("Open URL: https://play.google.com/store/apps/", Printed());
        // Back returns to MainMenu and shows a rewarded video.
        selection.BackButtonClicked();
        Engine.Frame();
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Contains("Unity Ads: rewardedVideo shown", Printed());
    }
}
