/*
 * Tests the team leaderboard's web-socket traffic against a GameServer run in-process. Each test
 * takes a free loopback port, points the proxy settings' current entry at it and starts a server
 * in the constructor. Dispose stops any server still held, then the base resets the engine.
 * Replies come on other threads, so tests wait with WaitFor or a timed loop.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using Player;
using Server;
using UnityEngine;
using UnityEngine.UI;
using WebSocketSharp;
using Xunit;

/// <summary>
/// The team leaderboard over the web socket, against the server stand-in started in-process on a
/// free loopback port.
/// </summary>
public class LeaderboardTests : GameTest
{
    /// <summary>
    /// Field initialisers run before the constructor body, so the port is known when the settings
    /// and server use it.
    /// </summary>
    private readonly int port = FreePort();
    private GameServer server;

    public LeaderboardTests()
    {
        // Must be set before the game sends anything, or the game would not reach this test's
        // server.
        WebSocketProxySettings.Instance.CurrentEntry.Port = port.ToString();
        StartServer();
    }

    public override void Dispose()
    {
        server?.Stop();
        base.Dispose();
    }

    [Fact]
    public void TheLeaderboardRanksTheTeamsByWinsAndMarksThePlayersTeam()
    {
        int player = StrikerData.Instance.PlayerTeamIndex;
        // The modulo wraps past the last team, e.g. with 4 teams and player 3, other is 0.
        int other = (player + 1) % TeamCatalog.Instance.Teams.Count;
        GamePlayer.Call("SRTLeaderboard.ReportWin", new[] { other.ToString() });
        GamePlayer.Call("SRTLeaderboard.ReportWin", new[] { other.ToString() });
        // Two wins for the other team and one for the player's, so the other team should rank
        // first.
        GamePlayer.Call("SRTLeaderboard.ReportWin", new[] { player.ToString() });

        LeaderboardGUI page = (LeaderboardGUI)Placeholders.Build(typeof(LeaderboardGUI), "Leaderboard", new GameObject("Canvas", typeof(Canvas)).transform);
        // The rows are checked below by their RuntimeImage colour, so the template is given one.
        page.LeaderboardPool.Template.gameObject.AddComponent<RuntimeImage>();
        // The engine leaves a list of a non-serializable class null; the placeholder made one.
        page.SortedList = null;
        page.gameObject.SetActive(true);
        // Called after SetActive, since the page must be active when it starts its fetches.
        page.PanelBecameVisible();
        // The teams' replies come one after another; those two are enough to rank.
        WaitFor(() => page.SortedList.Exists(e => e.ID == player) && page.SortedList.Exists(e => e.ID == other));

        Assert.Equal(new[] { other, player }, page.SortedList.Take(2).Select(e => e.ID));
        LeaderboardEntryGUI first = page.LeaderboardPool.Container.Single(r => r.Rank.text == "1");
        LeaderboardEntryGUI second = page.LeaderboardPool.Container.Single(r => r.Rank.text == "2");
        Assert.Equal(new[] { "2", "1" }, new[] { first.Wins.text, second.Wins.text });
        Assert.Equal((string)TeamCatalog.Instance.Teams[player].Name, second.Country.text);
        Assert.Equal(LeaderboardEntryGUI.highlighColor, second.GetComponent<RuntimeImage>().color);
        Assert.Equal(LeaderboardEntryGUI.normalColor, first.GetComponent<RuntimeImage>().color);
    }

    [Fact]
    public void AMessageWithNoCallbackIsDelivered()
    {
        GamePlayer.Call("SRTLeaderboard.ReportDraw", new[] { "7" });

        // No frame runs: delivery does not wait for the main thread.
        Stopwatch clock = Stopwatch.StartNew();
        // Played turns nonzero once the server has recorded the report; the loop gives up after 5
        // seconds.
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
        // Nulled so Dispose skips the stopped server until StartServer replaces it.
        server = null;
        SRTLeaderboardEntry entry = new SRTLeaderboardEntry() { ID = 2 };
        bool updated = false;
        entry.OnUpdated = e => updated = true;
        entry.Fetch();
        // Frames, a pause and more frames give the failed fetch time to come back to the main
        // thread.
        Frames(30);
        Thread.Sleep(200);
        Frames(30);
        Assert.False(updated);

        StartServer();
        entry.Fetch();
        WaitFor(() => updated);
        Assert.Equal("0", entry.Played);
    }

    [Fact]
    public void AReplyCodeWithNoBodyReachesTheCallerAndEndsTheMessage()
    {
        // The pump that runs the callbacks starts with the first message sent.
        GamePlayer.Call("SRTLeaderboard.ReportDraw", new[] { "7" });
        WSCallback answer = null;
        string finished = null;
        WSMessage message = new WSMessage(c => answer = c, (error, data) => finished = error + " " + data, new byte[] { 3 }, "2");
        // A single byte: a reply code with no body.
        byte[] header = { (byte)WSResponseCodeEnum.ServerError };

        // The library makes the event of a received binary frame (opcode 2) only inside itself.
        ConstructorInfo frame = typeof(MessageEventArgs).GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic)
            .Single(c => c.GetParameters().Length == 2 && c.GetParameters()[1].ParameterType == typeof(byte[]));
        // Opcode 2 marks the frame as binary; the sender is not needed, so null is passed.
        message.OnMessage(null, (MessageEventArgs)frame.Invoke(new[] { Enum.ToObject(frame.GetParameters()[0].ParameterType, 2), header }));

        // The finishing callback has already run by the time OnMessage returns, while the answer
        // only comes later, so it is awaited.
        Assert.Equal("True ServerError", finished);
        WaitFor(() => answer != null);
        Assert.Equal(WSResponseCodeEnum.ServerError, answer.code);
    }

    private void StartServer()
    {
        server = new GameServer(port);
        server.Start();
    }
}
