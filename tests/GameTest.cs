using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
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
        // A new start of the game: its first menu stays on the home page (MainMenuGUI.cs:17-22).
        MainMenuGUI.First = true;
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

    /// <summary>Runs frames until the condition holds: server replies, pings and uploads come on other threads.</summary>
    protected static void WaitFor(Func<bool> condition)
    {
        Stopwatch clock = Stopwatch.StartNew();
        while (!condition() && clock.ElapsedMilliseconds < 5000)
        {
            Frames(1);
            Thread.Sleep(5);
        }
        Assert.True(condition());
    }

    /// <summary>A loopback port nothing listens on, for a server a test starts.</summary>
    protected static int FreePort()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int free = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return free;
    }

    public virtual void Dispose()
    {
        Engine.Reset();
    }
}
