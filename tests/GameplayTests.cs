/*
 * Plays the game's scenes through the stub engine and checks what the scripts leave behind:
 * PlayerPrefs values, active objects, the time scale, the loaded scene and the printed ad lines.
 * Each test loads its scene through the base class, triggers handlers or keys, and advances game
 * time with Engine.Run in 0.1-second frames. Printed() empties the log, so calling it just before
 * an action limits the next check to what that action printed.
 */
using System.Linq;
using EVP;
using UnityEngine;
using Xunit;

public class GameplayTests : GameTest
{
    [Fact]
    public void ChoosingALevelLoadsItsSceneLater()
    {
        Load("LevelSelection");
        var levels = Find<LevelSelectionHandler>();
        Printed();
        levels.LevelButtonClicked(3);
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.True(levels.Loading.activeSelf);
        Assert.Contains("AdMob: interstitial shown", Printed());
        // Run(0.6f) is six frames, so 0.6 s after the click the level has not loaded yet; two more
        // frames, 0.8 s in all, must have loaded Mode3.
        Engine.Run(0.6f);
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("Mode3", Application.loadedLevelName);
    }

    [Fact]
    public void BackFromLevelsGoesToVehicleSelectionWithAnAd()
    {
        Load("LevelSelection");
        Printed();
        Find<LevelSelectionHandler>().BackButtonClicked();
        // LoadLevel only records the scene, which loads at the end of this frame.
        Engine.Frame();
        Assert.Equal("VehicleSelection", Application.loadedLevelName);
        Assert.Contains("AdMob: interstitial shown", Printed());
    }

    [Fact]
    public void LevelOpensPausedOnItsObjectiveWithTheSelectedVehicle()
    {
        PlayerPrefs.SetInt("CurrentLevel", 2);
        PlayerPrefs.SetInt("SelectedVehicle", 3);
        Load("Mode2");
        var game = Find<GamePlayScript>();
        // Clones are named after the loaded path plus "(Clone)", so this finds the level object
        // loaded from the path Mode2.
        Assert.NotNull(GameObject.Find("Mode2(Clone)"));
        Assert.True(game.ObjectiveDialogue.activeSelf);
        Assert.All(game.Buttons, b => Assert.False(b.activeSelf));
        // With timeScale 0 a frame adds no game time, so no invoke delay passes during the three
        // seconds run below; the 2.1 seconds after OK do count.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("01:30", game.TimeText.text);
        Assert.Equal("Bus3", GameObject.FindWithTag("Player").name);
        Assert.Same(GameObject.Find("Bus3").transform, Find<VehicleCameraController>().target);
        Printed();
        Engine.Run(3);
        Assert.DoesNotContain("Chartboost", Printed());
        game.OkButtonClicked();
        Engine.Run(2.1f);
        Assert.Contains("Chartboost: interstitial shown", Printed());
    }

    [Fact]
    public void OkStartsTheCountdownWithTheChosenControls()
    {
        PlayerPrefs.SetInt("Controls", 2);
        Load("Mode1");
        var game = Find<GamePlayScript>();
        game.OkButtonClicked();
        Assert.False(game.ObjectiveDialogue.activeSelf);
        Assert.Equal(1, Time.timeScale);
        // With Controls set to 2, the left and right buttons stay hidden while steering wheel,
        // accelerate and brake show, in the order Scenes builds them.
        Assert.Equal(new[] { false, false, true, true, true }, game.Buttons.Select(b => b.activeSelf));
        Engine.Run(0.5f);
        Assert.Equal("01:29", game.TimeText.text);

        // Bus5 is expected to switch to the bike controls and hide all five buttons.
        PlayerPrefs.SetInt("SelectedVehicle", 5);
        Application.LoadLevel("Mode1");
        Engine.Frame();
        game = Find<GamePlayScript>();
        game.OkButtonClicked();
        Assert.True(game.bikeControls.activeSelf);
        Assert.All(game.Buttons, b => Assert.False(b.activeSelf));
    }

    [Fact]
    public void TimeUpFailsTheLevel()
    {
        Load("Mode1");
        var game = Find<GamePlayScript>();
        game.Timer = 2;
        game.OkButtonClicked();
        // From a 2-second timer, twelve frames must reach 00:00 and the failed image; the failed
        // dialogue appears only after fifteen more.
        Engine.Run(1.2f);
        Assert.Equal("00:00", game.TimeText.text);
        Assert.True(game.FailedImg.activeSelf);
        Assert.False(game.FailedDialogue.activeSelf);
        Engine.Run(1.5f);
        Assert.True(game.FailedDialogue.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PauseDialogueResumesRestartsAndGoesHome()
    {
        Load("Mode1");
        var game = Find<GamePlayScript>();
        var pause = Find<PauseDialogueHandler>();
        game.OkButtonClicked();
        Printed();
        Engine.PressKey(KeyCode.Escape);
        Assert.True(pause.PauseDialogue.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("Unity Ads: video shown", Printed());
        pause.ResumeButtonClicked();
        Assert.False(pause.PauseDialogue.activeSelf);
        Assert.Equal(1, Time.timeScale);
        pause.RestartButtonClicked();
        Engine.Frame();
        Assert.Equal("Mode1", Application.loadedLevelName);
        // A restart rebuilds the scene, so the script found now is a new instance.
        Assert.NotSame(game, Find<GamePlayScript>());
        Find<PauseDialogueHandler>().HomeButtonClicked();
        Engine.Frame();
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void CompletingALevelUnlocksTheNextOnceAndPays()
    {
        PlayerPrefs.SetInt("CurrentLevel", 2);
        PlayerPrefs.SetInt("totalLocks", 2);
        PlayerPrefs.SetInt("UserCash", 100);
        Load("Mode2");
        var game = Find<GamePlayScript>();
        game.OkButtonClicked();
        game.ShowGameComplete();
        Assert.True(game.CompleteImag.activeSelf);
        Assert.True(game.gamecompsound.isPlaying);
        // Completing level 2 with two levels open raises totalLocks to 3 and adds 1000 to the cash
        // of 100; a second completion must not raise totalLocks again.
        Assert.Equal(3, PlayerPrefs.GetInt("totalLocks"));
        Assert.Equal(1100, PlayerPrefs.GetInt("UserCash"));
        Assert.Equal(1, PlayerPrefs.GetInt("Bus2UnLocked"));
        game.ShowGameComplete();
        Assert.Equal(3, PlayerPrefs.GetInt("totalLocks"));
        game.GameCompleteAD();
        Assert.True(game.CompleteDialogue.activeSelf);
        Assert.False(game.CompleteImag.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }
}
