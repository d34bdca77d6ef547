/*
 * Exercises the in-level trigger scripts: checkpoints, bus stop, final parking, finish line, fail
 * zone, traffic, control transfer, water, wheel model and the game timer. Each test calls the
 * script's trigger handler by name through SendMessage, then steps time with Engine.Frame or
 * Engine.Run and checks object states, physics and stored PlayerPrefs. Tests that build objects at
 * runtime add the components first and run one frame so the scripts' start-up code runs before any
 * trigger. Bus() returns the player vehicle, which serves as the trigger argument and supplies the
 * Rigidbody and position that are checked.
 */
using System.Linq;
using EVP;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelObjectTests : GameTest
{
    [Fact]
    public void CheckpointsShowOneAtATime()
    {
        Load("Mode1");
        var parent = new GameObject("Checkpoints");
        // Three checkpoints share one parent, and each script is given that parent as Parent, so
        // after the first frame only the first child should be active.
        var points = Enumerable.Range(1, 3).Select(i => new GameObject("Checkpoint" + i)).ToArray();
        foreach (var point in points)
        {
            point.transform.parent = parent.transform;
            point.AddComponent<CheckPointScript>().Parent = parent;
        }
        Engine.Frame();
        Assert.Equal(new[] { true, false, false }, points.Select(p => p.activeSelf));
        // Entering the first checkpoint with the bus hides it, and after the next frame the second
        // one shows while the third stays hidden.
        points[0].SendMessage("OnTriggerEnter", Bus());
        Engine.Frame();
        Assert.Equal(new[] { false, true, false }, points.Select(p => p.activeSelf));
    }

    [Fact]
    public void BusStopBoardsEveryPassengerThenShowsTheFinalPosition()
    {
        Load("Mode1");
        Find<GamePlayScript>().OkButtonClicked();
        var bus = Bus();
        var stop = GameObject.Find("ParkingPos");
        var end = GameObject.Find("ParkingEnd");
        var parking = stop.GetComponent<ParkingPositionScript>();
        // Entering ParkingPos makes the bus Rigidbody kinematic and moves it to x 10, z 20. Its y
        // coordinate is not compared.
        stop.SendMessage("OnTriggerEnter", bus);
        Assert.True(bus.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal((10f, 20f), (bus.transform.position.x, bus.transform.position.z));
        Assert.True(parking.ParkingCam.activeSelf);
        Assert.False(parking.MainCam.activeSelf);
        // Each passenger counts as boarding when its splineMove component is enabled.
        Assert.All(parking.Characters, c => Assert.True(c.GetComponent<SWS.splineMove>().enabled));
        // The first passenger to reach ParkingEnd is hidden, but FinalPosition stays off. The
        // second arrival shows it and switches from the parking camera back to the main one.
        end.gameObject.SendMessage("OnTriggerEnter", parking.Characters[0].GetComponent<Collider>());
        Assert.False(parking.Characters[0].activeSelf);
        Assert.False(parking.FinalPosition.activeSelf);
        end.gameObject.SendMessage("OnTriggerEnter", parking.Characters[1].GetComponent<Collider>());
        Assert.True(parking.FinalPosition.activeSelf && parking.MainCam.activeSelf);
        Assert.False(parking.ParkingCam.activeSelf);
        // The bus is released between 6.8 s and 7.1 s after the second arrival. It is still
        // kinematic at 6.8 s and free at 7.1 s, and by then the stop object is deactivated.
        Engine.Run(6.8f);
        Assert.True(bus.GetComponent<Rigidbody>().isKinematic);
        Engine.Run(0.3f);
        Assert.False(bus.GetComponent<Rigidbody>().isKinematic);
        Assert.False(stop.activeSelf);
    }

    [Fact]
    public void FinalPositionCompletesTheLevelOnTheLastParking()
    {
        Load("Mode1");
        var game = Find<GamePlayScript>();
        game.OkButtonClicked();
        // FinalPosition is activated directly and given one frame to start, so the test skips the
        // bus stop sequence.
        Find<ParkingPositionScript>().FinalPosition.SetActive(true);
        Engine.Frame();
        var bus = Bus();
        var spot = GameObject.Find("FinalPos");
        var end = GameObject.Find("FinalEnd").GetComponent<FinalPositionScript>();
        var parking = spot.GetComponent<FinalPositionScript>();
        // The final spot parks the bus at x 40, z 60, switches to the parking camera and activates
        // and starts every passenger.
        spot.SendMessage("OnTriggerEnter", bus);
        Assert.True(bus.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal((40f, 60f), (bus.transform.position.x, bus.transform.position.z));
        Assert.True(parking.ParkingCam.activeSelf);
        Assert.All(parking.Characters, c => Assert.True(c.activeSelf && c.GetComponent<SWS.splineMove>().enabled));
        // After 4.1 s the bus is free again, ParkingPos and the main camera are back on, and the
        // FinalPos spot itself is off.
        Engine.Run(4.1f);
        Assert.False(bus.GetComponent<Rigidbody>().isKinematic);
        Assert.True(parking.ParkingPos.activeSelf && parking.MainCam.activeSelf);
        Assert.False(spot.activeSelf);

        // With No_Of_Parking set to 2 on the FinalEnd script, the first arrival does not show the
        // complete image and the second does.
        end.No_Of_Parking = 2;
        end.gameObject.SendMessage("OnTriggerEnter", parking.Characters[0].GetComponent<Collider>());
        Assert.False(parking.Characters[1].activeSelf);
        Assert.False(game.CompleteImag.activeSelf);
        end.gameObject.SendMessage("OnTriggerEnter", parking.Characters[1].GetComponent<Collider>());
        Assert.True(game.CompleteImag.activeSelf);
        // The stored cash after completion must equal 500.
        Assert.Equal(500, PlayerPrefs.GetInt("UserCash"));
        // The complete dialogue follows the complete image within 1.6 s.
        Engine.Run(1.6f);
        Assert.True(game.CompleteDialogue.activeSelf);
    }

    [Fact]
    public void FinishLineCompletesAndTheCompleteDialogueMovesOn()
    {
        // CurrentLevel 8 with scene Mode8 makes the reward text read 4000 after one frame.
        PlayerPrefs.SetInt("CurrentLevel", 8);
        Load("Mode8");
        var game = Find<GamePlayScript>();
        game.OkButtonClicked();
        var line = new GameObject("FinishLine");
        var finish = line.AddComponent<GameCompleteScript>();
        finish.Reward = line.AddComponent<Text>();
        Engine.Frame();
        Assert.Equal("4000", finish.Reward.text);
        // Crossing the finish line stops time (timeScale 0), shows the complete image and sets
        // Bus5UnLocked to 1.
        line.SendMessage("OnTriggerEnter", Bus());
        Assert.Equal(0, Time.timeScale);
        Assert.True(game.CompleteImag.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Bus5UnLocked"));
        // Printed() is called with its result dropped just before the ad call, so the next check
        // is aimed at that call's own output.
        Printed();
        finish.GameCompleteAD();
        Assert.Contains("Unity Ads: rewardedVideo shown", Printed());

        // Next from Mode8 loads Mode9.
        finish.NextButtonClicked();
        Engine.Frame();
        Assert.Equal("Mode9", Application.loadedLevelName);
        // With CurrentLevel set to 10, Next from the new scene's complete dialogue goes to
        // MainMenu instead of another Mode scene.
        PlayerPrefs.SetInt("CurrentLevel", 10);
        var dialogue = Find<GamePlayScript>().CompleteDialogue.GetComponent<GameCompleteScript>();
        dialogue.NextButtonClicked();
        Engine.Frame();
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Load("Mode1");
        Printed();
        // Home from Mode1's complete dialogue returns to MainMenu and shows an AdMob interstitial.
        Find<GamePlayScript>().CompleteDialogue.GetComponent<GameCompleteScript>().HomeButtonClicked();
        Engine.Frame();
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Contains("AdMob: interstitial shown", Printed());
    }

    [Fact]
    public void FailZoneEndsTheGameOnceForThePlayerOnly()
    {
        Load("Mode1");
        var game = Find<GamePlayScript>();
        game.OkButtonClicked();
        var zone = new GameObject("FailZone");
        var fail = zone.AddComponent<GameFailScript>();
        fail.Reward = zone.AddComponent<Text>();
        Engine.Frame();
        // In Mode1 the fail reward text reads 0.
        Assert.Equal("0", fail.Reward.text);
        // A passenger collider does not fail the game. Only the bus does.
        zone.SendMessage("OnTriggerEnter", GameObject.Find("Passenger1").GetComponent<Collider>());
        Assert.False(game.FailedImg.activeSelf);
        zone.SendMessage("OnTriggerEnter", Bus());
        Assert.True(game.FailedImg.activeSelf);
        Engine.Run(1.6f);
        Assert.True(game.FailedDialogue.activeSelf);
        // A second bus entry must not show the failed image again, so the failure runs only once.
        zone.SendMessage("OnTriggerEnter", Bus());
        Assert.False(game.FailedImg.activeSelf);

        // Restart reloads Mode1, and the scene now has a different GamePlayScript instance from
        // the one found before.
        fail.RestartButtonClicked();
        Engine.Frame();
        Assert.Equal("Mode1", Application.loadedLevelName);
        Assert.NotSame(game, Find<GamePlayScript>());
        Printed();
        // Home from the failed dialogue returns to MainMenu with a rewarded video.
        Find<GamePlayScript>().FailedDialogue.GetComponent<GameFailScript>().HomeButtonClicked();
        Engine.Frame();
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Contains("Unity Ads: rewardedVideo shown", Printed());
    }

    [Fact]
    public void TrafficWaitsWhileThePlayerIsInside()
    {
        Load("Mode1");
        var car = new GameObject("TrafficCar");
        var mover = car.AddComponent<SWS.splineMove>();
        car.AddComponent<TrafficHandler>();
        // A passenger staying inside the traffic car's trigger leaves its spline mover running.
        // The bus staying pauses it, and the bus leaving resumes it.
        car.SendMessage("OnTriggerStay", GameObject.Find("Passenger1").GetComponent<Collider>());
        Assert.False(mover.paused);
        car.SendMessage("OnTriggerStay", Bus());
        Assert.True(mover.paused);
        car.SendMessage("OnTriggerExit", Bus());
        Assert.False(mover.paused);
    }

    [Fact]
    public void ControlsTransferToAnotherVehicle()
    {
        Load("Mode1");
        var manager = Find<VehicleManager>();
        var zone = new GameObject("TransferZone");
        var transfer = zone.AddComponent<TransferControlsScript>();
        transfer.vm = manager;
        transfer.newVehicle = manager.vehicles[1];
        transfer.TargetFixedPos = new GameObject("FixedPosition").transform;
        // Once the bus enters, the standard input, the camera target and the camera's fixed
        // position all point at the second vehicle and the given transform.
        zone.SendMessage("OnTriggerEnter", Bus());
        var follow = Camera.main.GetComponent<VehicleCameraController>();
        Assert.Same(manager.vehicles[1], manager.GetComponent<VehicleStandardInput>().target);
        Assert.Same(manager.vehicles[1].transform, follow.target);
        Assert.Same(transfer.TargetFixedPos, follow.targetFixedPosition);
    }

    [Fact]
    public void WaterSurfTogglesSprayAndWheels()
    {
        // SelectedVehicle 2 is stored before loading, and the spray is placed under Bus2, the
        // vehicle whose entry the test expects to turn it on.
        PlayerPrefs.SetInt("SelectedVehicle", 2);
        Load("Mode1");
        var spray = new GameObject("Spray");
        spray.transform.parent = GameObject.Find("Bus2").transform;
        spray.SetActive(false);
        // Four wheels named FL, FR, RL and RR each get a renderer and a hidden Surf child. The
        // script's wheels array starts as four null entries.
        var wheels = new[] { "FL", "FR", "RL", "RR" }.Select(name => new GameObject(name)).ToArray();
        foreach (var wheel in wheels)
        {
            wheel.AddComponent<MeshRenderer>();
            new GameObject("Surf").transform.parent = wheel.transform;
            wheel.transform.GetChild(0).gameObject.SetActive(false);
        }
        var water = new GameObject("Water");
        water.AddComponent<TurnWaterSurfOn>().wheels = new GameObject[4];
        Engine.Frame();
        // The first entry turns the spray on, hides each wheel renderer and shows its Surf child.
        // The second entry reverses all three, so entries toggle.
        water.SendMessage("OnTriggerEnter", Bus());
        Assert.True(spray.activeSelf);
        Assert.All(wheels, w => Assert.False(w.GetComponent<MeshRenderer>().enabled || !w.transform.GetChild(0).gameObject.activeSelf));
        water.SendMessage("OnTriggerEnter", Bus());
        Assert.False(spray.activeSelf);
        Assert.All(wheels, w => Assert.True(w.GetComponent<MeshRenderer>().enabled && !w.transform.GetChild(0).gameObject.activeSelf));
    }

    [Fact]
    public void WheelFollowsItsWheelRotation()
    {
        var wheel = new GameObject("Wheel");
        // (0, 0.6, 0, 0.8) has unit length (0.36 + 0.64 = 1), so it is a valid rotation. After one
        // frame the model's rotation must equal it.
        wheel.transform.rotation = new Quaternion(0, 0.6f, 0, 0.8f);
        var model = new GameObject("WheelModel");
        model.AddComponent<RotateWheelScript>().Wheel = wheel.transform;
        Engine.Frame();
        Assert.Equal(wheel.transform.rotation, model.transform.rotation);
    }

    [Fact]
    public void GameScriptEndsTwoSecondsAfterStart()
    {
        // isGameOver is static and is set to true first, so the check shows that starting a
        // GameScript resets it to false.
        GameScript.isGameOver = true;
        new GameObject("Game").AddComponent<GameScript>();
        Engine.Frame();
        Assert.False(GameScript.isGameOver);
        // The flag is still false 1.8 s after start and true once 2.0 s have passed.
        Engine.Run(1.8f);
        Assert.False(GameScript.isGameOver);
        Engine.Run(0.2f);
        Assert.True(GameScript.isGameOver);
    }
}
