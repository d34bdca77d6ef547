using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh engine with the example's scenes, and reads what the game printed.
public abstract class GameTest
{
    StringWriter log = new StringWriter();

    protected GameTest()
    {
        Engine.Reset();
        Scenes.Register();
        System.Console.SetOut(log);
    }

    // As in the game, every run starts at the main menu, which leaves the ads object for later scenes.
    protected static void Load(string scene)
    {
        Application.LoadLevel("MainMenu");
        Engine.Frame();
        if (scene != "MainMenu")
        {
            Application.LoadLevel(scene);
            Engine.Frame();
        }
    }

    protected static T Find<T>() where T : Object
    {
        return Object.FindObjectOfType<T>();
    }

    protected static Collider Bus()
    {
        return GameObject.FindWithTag("Player").GetComponent<Collider>();
    }

    protected string Printed()
    {
        string printed = log.ToString();
        log.GetStringBuilder().Clear();
        return printed;
    }
}
