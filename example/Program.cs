/*
 * Plays one scripted run through the game on the stub engine. Each step calls a handler found
 * among the active components, or sends OnTriggerEnter with a collider to a named trigger. It then
 * advances time so that Update, timed invokes and any scene load can run, and Show prints the
 * visible objects and saved progress. Application.LoadLevel only records the scene, so a step that
 * changes scene needs the Engine.Frame after it before the next FindObjectOfType sees the new
 * scene.
 */
using System.Linq;
using UnityEngine;

// The start: plays one run through the game, printing what a player would see after each step.
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Application.LoadLevel("MainMenu");
        Engine.Frame();
        Show("Main menu");

        Object.FindObjectOfType<MainMenueHandler>().PlayButtonClicked();
        Engine.Frame();
        Show("Play");

        var selection = Object.FindObjectOfType<VehicleSelectionHandler>();
        selection.LeftButtonClicked();
        selection.LeftButtonClicked();
        Engine.Frame();
        Show("Left twice");
        selection.SelectButtonClicked();
        Engine.Frame();
        Show("Select");

        Object.FindObjectOfType<LevelSelectionHandler>().LevelButtonClicked(1);
        // Run(1) is ten 0.1-second frames, so timed invokes due within that second fire.
        Engine.Run(1);
        Show("Level 1");

        Object.FindObjectOfType<GamePlayScript>().OkButtonClicked();
        Engine.Run(3);
        Show("OK");

        var bus = GameObject.FindWithTag("Player").GetComponent<Collider>();
        // No physics runs, so the bus reaching the stop is played by sending the trigger message
        // with its collider directly.
        GameObject.Find("ParkingPos").SendMessage("OnTriggerEnter", bus);
        Engine.Frame();
        Show("The bus parks at the stop");
        foreach (var name in new[] { "Passenger1", "Passenger2" })
        {
            GameObject.Find("ParkingEnd").SendMessage("OnTriggerEnter", GameObject.Find(name).GetComponent<Collider>());
        }
        Engine.Run(7);
        Show("The passengers board");

        GameObject.Find("FinalPos").SendMessage("OnTriggerEnter", bus);
        Engine.Frame();
        GameObject.Find("FinalEnd").SendMessage("OnTriggerEnter", GameObject.Find("Rider1").GetComponent<Collider>());
        Engine.Run(2);
        Show("The bus parks at the final position");

        Object.FindObjectOfType<GameCompleteScript>().NextButtonClicked();
        Engine.Frame();
        Show("Next");

        Object.FindObjectOfType<PauseDialogueHandler>().PauseButtonClicked();
        Engine.Frame();
        Show("Pause");
        Object.FindObjectOfType<PauseDialogueHandler>().HomeButtonClicked();
        Engine.Frame();
        Show("Home");

        Object.FindObjectOfType<MainMenueHandler>().ExitButtonClicked();
        Engine.Frame();
        Show("Exit");
        Object.FindObjectOfType<MainMenueHandler>().YesButtonClicked();
    }

    static void Show(string step)
    {
        // FindObjectsOfType returns only objects active in the hierarchy, so an inactive dialogue
        // or image is left out until something activates it.
        var shown = Object.FindObjectsOfType(typeof(Transform)).Select(t => ((Transform)t).gameObject.name)
            .Where(name => new[] { "Dialogue", "Image", "Camera", "Position" }.Any(name.EndsWith) || name.StartsWith("Bus"));
        System.Console.WriteLine("== " + step + ": scene " + Application.loadedLevelName + ", shown: " + string.Join(", ", shown)
            + ", cash " + PlayerPrefs.GetInt("UserCash") + ", levels unlocked " + PlayerPrefs.GetInt("totalLocks", 1));
        // Only the Mode scenes hold a GamePlayScript, so menu steps print no timer line.
        var game = Object.FindObjectOfType<GamePlayScript>();
        if (game != null)
        {
            System.Console.WriteLine("   timer " + game.TimeText.text + ", driving " + GameObject.FindWithTag("Player").name);
        }
    }
}
