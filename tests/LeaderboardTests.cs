using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Server;
using Xunit;

/// <summary>
/// The team leaderboard over the web socket, against the server stand-in started in-process on a
/// free loopback port.
/// </summary>
public class LeaderboardTests : GameTest
{
    private readonly int port = FreePort();
    private GameServer server;

    public LeaderboardTests()
    {
        WebSocketProxySettings.Instance.CurrentEntry.Port = port.ToString();
        StartServer();
    }

    public override void Dispose()
    {
        server?.Stop();
        base.Dispose();
    }

    [Fact]
    public void TwoWinsAndALossComeBackFromAFetch()
    {
        Report(4, 1, 0, 0);
        Report(4, 1, 0, 0);
        Report(4, 0, 0, 1);

        SRTLeaderboardEntry entry = new SRTLeaderboardEntry() { ID = 4 };
        SRTLeaderboardEntry updated = null;
        entry.OnUpdated = e => updated = e;
        entry.Fetch();
        WaitFor(() => updated != null);

        Assert.True(entry.Fetched);
        Assert.Equal(new[] { "3", "2", "0", "1" }, new[] { entry.Played, entry.Wins, entry.Draws, entry.Loses });
    }

    [Fact]
    public void AMessageWithNoCallbackIsDelivered()
    {
        Report(7, 0, 1, 0);

        // No frame runs: delivery does not wait for the main thread.
        Stopwatch clock = Stopwatch.StartNew();
        while (server.Leaderboard.Get(7).Played == 0 && clock.ElapsedMilliseconds < 5000)
        {
            Thread.Sleep(10);
        }
        Assert.Equal(1, server.Leaderboard.Get(7).Draws);
    }

    [Fact]
    public void WithoutTheServerAFetchLeavesTheEntryAndALaterOneSucceeds()
    {
        server.Stop();
        server = null;
        SRTLeaderboardEntry entry = new SRTLeaderboardEntry() { ID = 2 };
        bool updated = false;
        entry.OnUpdated = e => updated = true;
        entry.Fetch();
        Frames(30);
        Thread.Sleep(200);
        Frames(30);
        Assert.False(updated);

        StartServer();
        entry.Fetch();
        WaitFor(() => updated);
        Assert.Equal("0", entry.Played);
    }

    /// <summary>What SRTLeaderboard.Increase sends: method 2, id, played 1, wins, draws, loses, no callback.</summary>
    private static void Report(int team, int win, int draw, int lose)
    {
        WebSocketProxy.Send(null, new byte[] { SRTLeaderboardEntry.MethodAdd }, new[]
        {
            WebSocketProxy.Encode(team.ToString()), WebSocketProxy.Encode("1"), WebSocketProxy.Encode(win.ToString()),
            WebSocketProxy.Encode(draw.ToString()), WebSocketProxy.Encode(lose.ToString())
        });
    }

    private void StartServer()
    {
        server = new GameServer(port);
        server.Start();
    }

    /// <summary>Runs frames until the condition holds (the replies come on other threads).</summary>
    private static void WaitFor(Func<bool> condition)
    {
        Stopwatch clock = Stopwatch.StartNew();
        while (!condition() && clock.ElapsedMilliseconds < 5000)
        {
            Frames(1);
            Thread.Sleep(5);
        }
        Assert.True(condition());
    }

    private static int FreePort()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int free = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return free;
    }
}
