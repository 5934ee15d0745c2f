using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: a fresh engine and save folder for each test, and the game's
/// BeforeSceneLoad initialisers run as the engine runs them.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected const float Frame = 1f / 60f;

    protected GameTest()
    {
        Engine.Reset();
        string data = Path.Combine(Path.GetTempPath(), "striker-tests", Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("PLAYER_DATA", data);
        foreach (MethodInfo m in typeof(ActionTweenRunner).Assembly.GetTypes()
                     .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                     .Where(m => m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>()?.loadType == RuntimeInitializeLoadType.BeforeSceneLoad))
        {
            m.Invoke(null, null);
        }
    }

    protected static void Frames(int count, float dt = Frame)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Step(dt);
        }
    }

    public virtual void Dispose()
    {
        Engine.Reset();
    }
}
