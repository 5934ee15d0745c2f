/*
 * Checks that an exception raised through the player's call command sends one crash report to an
 * in-process GameServer on a free loopback port. It also checks that a report whose upload failed
 * is kept and sent on the next boot. The constructor points the shared ComponentSettings crash
 * report URL at that port, and Dispose restores the asset's URL and stops the server. Each test
 * calls StartServer only at the point where uploads should start to succeed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Player;
using RalroRo.Settings.Component;
using Server;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Crash reports, posted to the server stand-in started in-process on a free loopback port.
/// </summary>
public class CrashReportTests : GameTest
{
    /// <summary>
    /// A shared ScriptableObject instance, so a change made here outlives the test unless Dispose
    /// undoes it.
    /// </summary>
    private readonly ComponentSettings settings = ScriptableObjectBase<ComponentSettings>.Instance;
    /// <summary>
    /// The URL the settings asset held before the constructor replaced it.
    /// </summary>
    private readonly string assetUrl;
    /// <summary>
    /// FreePort stops its listener before returning, so GameServer can bind this port later.
    /// </summary>
    private readonly int port = FreePort();
    private GameServer server;

    public CrashReportTests()
    {
        assetUrl = settings.CrashReportUrl;
        // The {0} placeholder is kept; the first test checks that the project the server recorded
        // equals CrashReportId.
        settings.CrashReportUrl = "http://127.0.0.1:" + port + "/api/projects/{0}/crash_log";
    }

    public override void Dispose()
    {
        settings.CrashReportUrl = assetUrl;
        // server is only set by StartServer, hence the null check.
        server?.Stop();
        base.Dispose();
    }

    [Fact]
    public void AnExceptionLoadsTheErrorSceneAndPostsOneReport()
    {
        StartServer();
        Boot();
        GamePlayer.Call("StringExtension.Generate", new[] { "-1" });
        // A second exception follows the first, yet Single below expects one report, so a later
        // crash must not post again.
        GamePlayer.Call("StringExtension.Generate", new[] { "-2" });
        WaitFor(() => server.CrashReports.All().Count > 0);
        // After the first report arrives, 60 more frames give any extra report time to land before
        // the count is checked.
        Frames(60);

        Assert.Equal("Error", SceneManager.GetActiveScene().name);
        (string project, string json) = server.CrashReports.All().Single();
        Dictionary<string, string> report = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
        Assert.Equal(settings.CrashReportId, project);
        Assert.Contains("capacity ('-1')", report["message"]);
        Assert.Contains("StringExtension.Generate", report["stack_trace"]);
        Assert.Equal("Exception", report["log_level"]);
        Assert.Equal(settings.AppBuild.ToString(), report["version"]);
    }

    [Fact]
    public void AFailedUploadKeepsTheReportAndTheNextStartSendsIt()
    {
        // No server is listening yet, so the upload fails and the report stays in
        // LogManagerData.PreviousMessage.
        Boot();
        GamePlayer.Call("StringExtension.Generate", new[] { "-1" });
        WaitFor(() => LogManagerData.Instance.PreviousMessage != null);
        string kept = Encoding.UTF8.GetString(LogManagerData.Instance.PreviousMessage);

        // The next start reads the saved report from its file.
        StartServer();
        StorageManager.ClearAll();
        Boot();
        // PreviousMessage turns null once the kept report has been sent.
        WaitFor(() => LogManagerData.Instance.PreviousMessage == null);

        Assert.Equal(kept, server.CrashReports.All().Single().Report);
        Assert.Contains("capacity ('-1')", kept);
    }

    private void StartServer()
    {
        server = new GameServer(port);
        server.Start();
    }
}
