using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine, PlayerPrefs folder and static state, and drives the scene
/// that the start builds with its own commands.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        EngineLoop.Reset();
        Resources.Root = Path.Combine(AppContext.BaseDirectory, "Resources");
        Application.dataPath = Directory.CreateTempSubdirectory("game").FullName;
        UnityEngine.Random.InitState(1);
        TypeEventSystem.Clear();
        WaterPoints.ReferrerPoint.Clear();
        foreach (var field in typeof(GameManager).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        {
            if (!field.IsLiteral) field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        }
    }

    public void Dispose()
    {
        EngineLoop.Reset();
        Directory.Delete(Application.dataPath, true);
    }

    /// <summary>
    /// Builds the start's scene and lets the level appear behind the home screen.
    /// </summary>
    protected static void StartGame()
    {
        GameScene.Build();
        Wait(0.1f);
    }

    protected static void Wait(float seconds)
    {
        Program.Wait(seconds);
    }

    protected static void Click(string name, int n = 1)
    {
        Program.Click(name, n);
    }

    protected static void Drag(string name, float dx)
    {
        Program.Drag(name, dx);
    }

    protected static void Tap(float x, float y)
    {
        Program.Run(FormattableString.Invariant($"tap {x} {y}"));
    }

    /// <summary>
    /// What the game prints while it does the given work.
    /// </summary>
    protected static string Logged(Action work)
    {
        var output = Console.Out;
        var text = new StringWriter();
        Console.SetOut(text);
        work();
        Console.SetOut(output);
        return text.ToString();
    }

    /// <summary>
    /// What the start's `show` prints.
    /// </summary>
    protected static string Show()
    {
        return Logged(Program.Show);
    }
}
