/*
 * Builds every scene's objects in code. Register pairs each scene name with a builder, and the
 * engine runs that builder when the scene loads, after destroying the previous scene's objects
 * that are not kept. Registration order fixes the indices Application.LoadLevel(int) uses:
 * MainMenu is 0, VehicleSelection 1, LevelSelection 2, and Mode1 to Mode10 are 3 to 12.
 */
using System.Linq;
using EVP;
using UnityEngine;
using UnityEngine.UI;

// The engine's part: each scene's objects built in code as the scene would hold them.
public static class Scenes
{
    public static void Register()
    {
        Engine.AddScene("MainMenu", MainMenu);
        Engine.AddScene("VehicleSelection", VehicleSelection);
        Engine.AddScene("LevelSelection", LevelSelection);
        // All ten level scenes share one builder, so Mode1 and Mode10 hold the same objects.
        for (int i = 1; i <= 10; i++)
        {
            Engine.AddScene("Mode" + i, Mode);
        }
    }

    /// <summary>
    /// The parent is set before SetActive, and an object counts as active only when its whole
    /// parent chain is, so the children of an inactive object stay hidden with it.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var go = new GameObject(name);
        go.tag = tag;
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        return go;
    }

    static Text MakeText(string name, GameObject parent)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    public static void MainMenu()
    {
        var ads = Make("Ads");
        // Only the main menu builds the Ads object, and loading another scene destroys every
        // object not marked kept, so later scenes have it only if it was kept.
        ads.AddComponent<DontDestroyOnLoad>();
        ads.AddComponent<GoogleMobileAdsDemoScript>();

        var canvas = Make("MainMenu");
        var menu = canvas.AddComponent<MainMenueHandler>();
        menu.RateDialogue = Make("RateDialogue", canvas);
        menu.ExitDialogue = Make("ExitDialogue", canvas, false);

        var settings = canvas.AddComponent<SettingScript>();
        settings.sound = Make("Music").AddComponent<AudioSource>();
        settings.SettingDialogue = Make("SettingDialogue", canvas, false);
        settings.Settingbtn = Make("SettingButton", canvas);
        settings.backbtn = Make("BackButton", canvas, false);
        settings.TickBtn = Make("TickButtons", settings.SettingDialogue);
        settings.TickSteering = Make("TickSteering", settings.SettingDialogue);
        settings.TickTilt = Make("TickTilt", settings.SettingDialogue);
    }

    public static void VehicleSelection()
    {
        var canvas = Make("VehicleSelection");
        var handler = canvas.AddComponent<VehicleSelectionHandler>();
        handler.vehicles = Enumerable.Range(1, 7).Select(i => Make("Bus" + i)).ToArray();
        handler.Lock = Make("Lock", canvas, false);
        handler.Select = Make("SelectButton", canvas);
        handler.VideoButton = Make("VideoButton", canvas);
        handler.rightButton = Make("RightButton", canvas);
        handler.leftButton = Make("LeftButton", canvas);
        handler.buspriceText = MakeText("PriceText", canvas);
        handler.userCash = MakeText("UserCash", canvas);
    }

    public static void LevelSelection()
    {
        var canvas = Make("LevelSelection");
        canvas.AddComponent<LevelSelectionHandler>().Loading = Make("Loading", canvas, false);
    }

    public static void Mode()
    {
        var ui = Make("GamePlay");
        var game = ui.AddComponent<GamePlayScript>();
        // The order matters: tests read these buttons by position as left, right, steering wheel,
        // accelerate, brake.
        game.Buttons = new[] { "LeftButton", "RightButton", "SteeringWheel", "AccelerateButton", "BrakeButton" }
            .Select(name => Make(name, ui)).ToArray();
        game.ObjectiveDialogue = Make("ObjectiveDialogue", ui);
        game.CompleteDialogue = Make("CompleteDialogue", ui, false);
        game.CompleteDialogue.AddComponent<GameCompleteScript>().Reward = MakeText("CompleteReward", game.CompleteDialogue);
        game.FailedDialogue = Make("FailedDialogue", ui, false);
        game.FailedDialogue.AddComponent<GameFailScript>().Reward = MakeText("FailedReward", game.FailedDialogue);
        game.gameplaysound = Make("GamePlaySound", ui).AddComponent<AudioSource>();
        game.gamecompsound = Make("CompleteSound", ui).AddComponent<AudioSource>();
        game.CompleteImag = Make("CompleteImage", ui, false);
        game.FailedImg = Make("FailedImage", ui, false);
        game.bikeControls = Make("BikeControls", ui, false);
        // Ninety seconds, which the timer text shows as 01:30.
        game.Timer = 90;
        game.TimeText = MakeText("TimeText", ui);
        ui.AddComponent<PauseDialogueHandler>().PauseDialogue = Make("PauseDialogue", ui, false);

        // Tagged MainCamera so that Camera.main, which looks up that tag, finds it.
        var mainCam = Make("MainCamera", null, true, "MainCamera");
        mainCam.AddComponent<Camera>();
        mainCam.AddComponent<VehicleCameraController>();
        var parkingCam = Make("ParkingCamera", null, false);
        parkingCam.AddComponent<Camera>();

        // All seven buses carry the Player tag and start active, so FindWithTag("Player") returns
        // the first one still active in scene order.
        var vehicles = Enumerable.Range(1, 7).Select(i => Make("Bus" + i, null, true, "Player")).ToArray();
        foreach (var vehicle in vehicles)
        {
            vehicle.AddComponent<Rigidbody>();
            vehicle.AddComponent<Collider>();
            vehicle.AddComponent<VehicleController>();
        }
        Make("MyVehicleManager").AddComponent<MyVehicleManager>().vehicles = vehicles;
        var manager = Make("VehicleManager");
        // Both managers get the same seven buses in the same order, one as GameObjects and one as
        // their VehicleController components.
        manager.AddComponent<VehicleManager>().vehicles = vehicles.Select(v => v.GetComponent<VehicleController>()).ToArray();
        manager.AddComponent<VehicleStandardInput>();

        var stop = Make("StopPosition");
        var passengers = new[] { Passenger("Passenger1", stop, true), Passenger("Passenger2", stop, true) };
        var final = Make("FinalPosition");
        var riders = new[] { Passenger("Rider1", final, false), Passenger("Rider2", final, false) };
        var next = Make("NextParkingPosition", null, false);
        foreach (var tag in new[] { "ParkingPos", "ParkingEnd" })
        {
            // Two triggers under the stop, named and tagged ParkingPos and ParkingEnd, share the
            // same cameras, passengers and final position; the passenger count comes from the
            // array.
            var parking = Make(tag, stop, true, tag).AddComponent<ParkingPositionScript>();
            parking.ParkingCam = parkingCam;
            parking.MainCam = mainCam;
            parking.Characters = passengers;
            parking.FinalPosition = final;
            parking.Total_no_of_char = passengers.Length;
        }
        foreach (var tag in new[] { "FinalPos", "ParkingEnd" })
        {
            // The second final trigger is tagged ParkingEnd but named FinalEnd, so
            // GameObject.Find("ParkingEnd") reaches only the stop's trigger, and "FinalEnd"
            // reaches this one.
            var parking = Make(tag == "FinalPos" ? tag : "FinalEnd", final, true, tag).AddComponent<FinalPositionScript>();
            parking.ParkingPos = next;
            parking.Characters = riders;
            parking.ParkingCam = parkingCam;
            parking.MainCam = mainCam;
            parking.No_Of_Parking = 1;
        }
        GameObject.Find("ParkingPos").transform.position = new Vector3(10, 0, 20);
        GameObject.Find("FinalPos").transform.position = new Vector3(40, 0, 60);
    }

    static GameObject Passenger(string name, GameObject parent, bool active)
    {
        var passenger = Make(name, parent, active, "Passengers");
        passenger.AddComponent<Collider>();
        passenger.AddComponent<Animator>();
        // The spline mover starts disabled, so the engine neither starts nor updates it until
        // something enables it.
        passenger.AddComponent<SWS.splineMove>().enabled = false;
        return passenger;
    }
}
