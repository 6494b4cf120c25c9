using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using AdManagement;
using AdManagement.StartApp;
using UnityEngine;
using Xunit;

// The engine's state is static and shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a new run of the game from the example host: nothing saved, the network on, the
/// game's static state as a run starts it, Random seeded, and the game's log captured.
/// </summary>
public abstract class GameTest
{
    private static Host host;
    private readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(log);
        PlayerPrefs.DeleteAll();
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        UnityEngine.Random.InitState(1);
        AdManager.Initialized = false;
        typeof(AdManager).GetField("__AdManagers", BindingFlags.NonPublic | BindingFlags.Static)
            .SetValue(null, new List<IAdManager> { new StartAppAdManager() });
        Levels.TimeStart = false;
        LevelControl.RedLevelStart = false;
        LevelControl.WhiteLevelStart = false;
        TimeControl.LastTime = 1;
        ButtonsController.PartInfo = string.Empty;
        host = new Host();
    }

    protected string Log
    {
        get { return log.ToString(); }
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            host.Command(command);
        }
    }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    protected static GameObject Object(string name)
    {
        return PlayerLoop.SceneObjects.First(gameObject => Named(gameObject, name));
    }

    protected static bool Shown(string name)
    {
        return PlayerLoop.SceneObjects.Any(gameObject => Named(gameObject, name) && gameObject.activeInHierarchy);
    }

    /// <summary>
    /// The object of that name, or an instance of it, "name(Clone)".
    /// </summary>
    private static bool Named(GameObject gameObject, string name)
    {
        return gameObject.name == name || gameObject.name == name + "(Clone)";
    }

    protected static string[] ActiveCars()
    {
        return Enumerable.Range(0, Scenes.CarCount).Select(i => "Car" + i).Where(Shown).ToArray();
    }

    protected static CarModifiedStorageContainer Saved()
    {
        return PlayerPrefsCustom.Load<CarModifiedStorageContainer>("CarsStorageSet");
    }

    /// <summary>
    /// How many log lines are that line.
    /// </summary>
    protected int Count(string line)
    {
        return Log.Split('\n').Count(logged => logged.TrimEnd() == line);
    }

    /// <summary>
    /// How many log lines hold that text.
    /// </summary>
    protected int Logged(string text)
    {
        return Log.Split('\n').Count(logged => logged.Contains(text));
    }

    protected static void ToCity(params string[] garageCommands)
    {
        Do(garageCommands);
        Do("SceneLoad.UI_EVENT_CityScaneLoad");
    }
}
