// Runs the example's scenes through the stand-in engine as the example does, with the test's own input.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Engine, PlayerPrefs, Time and Console are shared statics, which is why the assembly turns off
/// parallel tests.
/// </summary>
public static class Play
{
    public static StringWriter Console;

    static Play()
    {
        Scenes.Register();
    }

    public static void Load(int scene, int seed = 1, int reachedLevel = 0, int sound = 0)
    {
        // Prefs, time scale and seed are reset before each load, because an earlier test may have
        // paused or muted.
        PlayerPrefs.SetInt("ReachedLevel", reachedLevel);
        PlayerPrefs.SetInt("sound", sound);
        Time.timeScale = 1;
        Random.InitState(seed);
        Console = new StringWriter();
        System.Console.SetOut(Console);
        Engine.Load(scene);
        // One frame runs so that every test starts from a scene that has already run once.
        Engine.Frame(Program.FrameLength);
    }

    public static void Run(params string[] commands)
    {
        // Command gives "" on success; any other text fails the test.
        foreach (var command in commands) Assert.Equal("", Program.Command(command));
    }

    // Runs frames until the condition holds, for at most that many seconds.
    public static bool Until(float seconds, System.Func<bool> condition)
    {
        for (float t = 0; t < seconds && !condition(); t += Program.FrameLength) Engine.Frame(Program.FrameLength);
        // Checks once more after the last frame, and gives false if time ran out.
        return condition();
    }

    public static T Find<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static bool Active(string name)
    {
        // Relies on GameObject.Find skipping inactive objects, so a hidden panel counts as absent.
        return GameObject.Find(name) != null;
    }

    // The cells of the falling shape, as "x,y" in order.
    public static string[] Cells()
    {
        return Find<Board>("Board").Shapes.Select(s => Mathf.RoundToInt(s.position.x) + "," + Mathf.RoundToInt(s.position.y)).OrderBy(c => c).ToArray();
    }
}
