using System;
using System.IO;
using Player;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: a fresh engine and save folder for each test, and the game's
/// BeforeSceneLoad initialisers run as the player runs them.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected const float Frame = 1f / 60f;

    protected GameTest()
    {
        Engine.Reset();
        // One save folder for the run (the game keeps its file names), emptied for each test.
        string data = Path.Combine(Path.GetTempPath(), "game-tests", Environment.ProcessId.ToString());
        if (Directory.Exists(data))
        {
            foreach (string file in Directory.GetFiles(data, "*", SearchOption.AllDirectories))
            {
                File.Delete(file);
            }
        }
        Environment.SetEnvironmentVariable("PLAYER_DATA", data);
        StorageManager.ClearAll();
        GameManager.BetweenSceneLoad(false);
        GamePlayer.RunInitializers(RuntimeInitializeLoadType.BeforeSceneLoad);
    }

    /// <summary>Starts the whole game through the player, as `dotnet run --project stubs/Player` does.</summary>
    protected static void Boot()
    {
        GamePlayer.Boot();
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
