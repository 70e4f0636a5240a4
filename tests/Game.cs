using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// drives the example's scenes through the stand-in's player, as a user would
static class Game
{
    /// <summary>
    /// One prefs file is shared by all tests; Install deletes it, so tests must not run in
    /// parallel.
    /// </summary>
    static readonly string prefs = Path.Combine(Path.GetTempPath(), "program-tests-prefs.txt");

    // a fresh install with these saved values, then a launch on the scene and its first frame
    public static void Start(string scene, params (string key, float value)[] saved)
    {
        Launch(scene, saved);
        Engine.Step();
    }

    // the same with no waves: the mission script is stopped before it starts
    public static void StartQuiet(string scene, params (string key, float value)[] saved)
    {
        Launch(scene, saved);
        Quiet();
        Engine.Step();
    }

    static void Launch(string scene, (string key, float value)[] saved)
    {
        Install(saved);
        Engine.Start(scene);
    }

    // a fresh install with these saved values
    public static void Install(params (string key, float value)[] saved)
    {
        // Deleted before PlayerPrefs points at it, so no value from an earlier test survives; a
        // missing file is no error.
        File.Delete(prefs);
        PlayerPrefs.Path = prefs;
        foreach (var (key, value) in saved) PlayerPrefs.SetFloat(key, value);
        Scenes.Register();
    }

    public static GameObject Find(string name) => Engine.Find(name);

    public static string Text(string name) => Find(name).GetComponent<Text>().text;

    // a click, then a frame
    public static void Click(string name)
    {
        Assert.True(Engine.Click(name), "no active button " + name);
        Engine.Step();
    }

    // a click that loads a scene in the background, and the second (50 frames) the load takes
    public static void Open(string name)
    {
        Click(name);
        // Click already stepped one frame: 1 + 49 = 50.
        Engine.Step(49);
    }

    // what the player's show prints
    public static string Shown()
    {
        StringWriter output = new StringWriter();
        Engine.Show(output);
        return output.ToString();
    }

    // a press that lasts one frame
    public static void Tap(string button)
    {
        Input.Press(button);
        Engine.Step();
        Input.Release(button);
    }

    public static GameObject Player => Find("Player");

    public static MissionScript Mission => Find("Mission").GetComponent<MissionScript>();

    public static float Health => Player.GetComponent<PlayerHealth>().health;

    // no waves and no ground items: the mission script and its ground item creating point stop
    public static void Quiet()
    {
        Mission.enabled = false;
        Mission.groundItemCreatingPoint.enabled = false;
    }

    public static GameObject Spawn(GameObject prefab, float x, float y) => UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);

    // the shot of the first of the mission's enemies that has a weapon, fired at the player from close by
    public static void Shoot(int times)
    {
        // First(w => w) uses Object's bool conversion, skipping enemies whose
        // GetComponentInChildren gave null.
        GameObject shot = Mission.enemyCreatingPoints.Select(p => p.enemy.GetComponentInChildren<EnemyWeapon>()).First(w => w).shot;
        for (int i = 0; i < times; i++)
        {
            Spawn(shot, Player.transform.position.x + 1.5f, Player.transform.position.y);
            Engine.Step(10);
        }
    }

    // keeps the player at the left edge, steers it to the height of the nearest enemy and holds Fire1
    // (unless told not to fire) until the condition holds
    public static void Play(Func<bool> until, bool fire = true, int frames = 4000)
    {
        if (fire) Input.Press("Fire1");
        Input.Press("Horizontal", -1);
        for (int i = 0; i < frames && !until(); i++)
        {
            // The smallest x is the nearest, since the player is held at the left edge.
            GameObject target = Engine.Objects.Where(g => g.tag == "enemy" || g.tag == "mini_boss" || g.tag == "boss")
                .OrderBy(g => g.transform.position.x).FirstOrDefault();
            // Released each frame, so with no target the player does not keep climbing.
            Input.Release("Vertical");
            // Speed grows with the gap: a target 0.25 units above gives 0.5; half a unit or more
            // gives 1.
            if (target && Player) Input.Press("Vertical", Math.Clamp(2 * (target.transform.position.y - Player.transform.position.y), -1, 1));
            Engine.Step();
        }
        // Inputs are released before the assert, so a failing run leaves nothing held for the next
        // test.
        Input.Release("Fire1");
        Input.Release("Horizontal");
        Input.Release("Vertical");
        Assert.True(until(), "not reached in " + frames + " frames");
    }

    public static int Count(string name) => Engine.Objects.Count(g => g.name == name);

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
            // Restored in finally, so a throwing action does not leave the output captured.
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
