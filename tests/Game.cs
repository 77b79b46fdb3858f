using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, as the engine's is: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the example's own scenes and commands.</summary>
static class Game
{
    /// <summary>Starts from fresh saved data holding only the given values, then loads the scene.</summary>
    public static void Load(string scene, params (string key, int value)[] prefs)
    {
        PlayerPrefs.DeleteAll();
        foreach ((string key, int value) in prefs) PlayerPrefs.SetInt(key, value);
        Time.timeScale = 1;
        AudioListener.pause = false;
        Do("load " + scene);
    }

    /// <summary>Loads a level with car 1 chosen; the given values come after and may change that.</summary>
    public static void LoadLevel(int level, params (string, int)[] prefs)
    {
        Load("Level1", new[] { ("car", 1), ("CurrentLevel", level) }.Concat(prefs).ToArray());
    }

    /// <summary>Loads a level, waits out the loading, starts and waits for the controls.</summary>
    public static GamePlay StartLevel(int level, params (string, int)[] prefs)
    {
        LoadLevel(level, prefs);
        Do("wait 9", "click StartTimer", "wait 9");
        return Find<GamePlay>("GamePlay");
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands) Player.Run(command);
    }

    public static string Output(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Do(commands);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

    public static bool Active(string name) { return GameObject.Find(name) != null; }

    /// <summary>Puts the helicopter where the named object is and lets a frame pass.</summary>
    public static void FlyInto(string name)
    {
        Find<HelicopterMovement>("Helicopter").transform.position = GameObject.Find(name).transform.position;
        Do("wait 0.1");
    }
}
