using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// drives the example's scenes through the stand-in's player, as a user would
static class Game
{
    static readonly string prefs = Path.Combine(Path.GetTempPath(), "program-tests-prefs.txt");

    // a fresh install with these saved values, then a launch on the scene
    public static void Start(string scene, params (string key, float value)[] saved)
    {
        File.Delete(prefs);
        PlayerPrefs.Path = prefs;
        foreach (var (key, value) in saved) PlayerPrefs.SetFloat(key, value);
        Scenes.Register();
        Engine.Start(scene);
        Engine.Step();
    }

    public static GameObject Find(string name) => Engine.Find(name);

    public static string Text(string name) => Find(name).GetComponent<Text>().text;

    // a click, then a frame
    public static void Click(string name)
    {
        Assert.True(Engine.Click(name), "no active button " + name);
        Engine.Step();
    }

    // a press that lasts one frame
    public static void Tap(string button)
    {
        Input.Press(button);
        Engine.Step();
        Input.Release(button);
    }

    // what the game prints while the action runs
    public static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
