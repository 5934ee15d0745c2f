// Stands in for the game server: one HTTP listener on 127.0.0.1 that takes the leaderboard web
// socket at "/" and the crash reports posted to /api/projects/ID/crash_log. Tests start it in-process. (.NET's own listener: websocket-sharp's server drops a
// connection whose first frames arrive while it is still opening, as it hands them on through
// delegate BeginInvoke, which .NET does not run.)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Threading.Tasks;

namespace Server
{
    public class GameServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly List<WebSocket> sockets = new List<WebSocket>();

        /// <summary>The team stats the leaderboard stores, shared by every connection.</summary>
        public readonly TeamStatsStore Leaderboard = new TeamStatsStore();

        /// <summary>The last copy of each type of saved object.</summary>
        public readonly SaveStore Saves = new SaveStore();

        /// <summary>The crash reports posted to the server.</summary>
        public readonly CrashReportStore CrashReports = new CrashReportStore();

        public GameServer(int port)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Start()
        {
            listener.Start();
            Task.Run(Accept);
        }

        /// <summary>Stops listening and drops the open connections.</summary>
        public void Stop()
        {
            listener.Close();
            lock (sockets)
            {
                foreach (WebSocket socket in sockets)
                {
                    socket.Abort();
                }
                sockets.Clear();
            }
        }

        private async Task Accept()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException)
                {
                    return;
                }
                string project = CrashReportProject(context.Request);
                if (context.Request.IsWebSocketRequest)
                {
                    _ = Serve(context);
                }
                else if (project != null)
                {
                    _ = ReceiveCrashReport(context, project);
                }
                else
                {
                    context.Response.StatusCode = 404;
                    context.Response.Close();
                }
            }
        }

        /// <summary>The project id of a crash-report post (POST /api/projects/ID/crash_log); null for any other request.</summary>
        private static string CrashReportProject(HttpListenerRequest request)
        {
            string[] parts = request.Url.AbsolutePath.Trim('/').Split('/');
            bool crashPost = request.HttpMethod == "POST" && parts.Length == 4 && parts[0] == "api" && parts[1] == "projects" && parts[3] == "crash_log";
            return crashPost ? parts[2] : null;
        }

        /// <summary>Stores and prints the posted report (the game's JSON, as UTF-8 text).</summary>
        private async Task ReceiveCrashReport(HttpListenerContext context, string project)
        {
            string report;
            using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                report = await reader.ReadToEndAsync();
            }
            CrashReports.Add(project, report);
            Console.WriteLine("crash report for project " + project + ": " + report);
            context.Response.StatusCode = 200;
            context.Response.Close();
        }

        private async Task Serve(HttpListenerContext context)
        {
            WebSocket socket = (await context.AcceptWebSocketAsync(null)).WebSocket;
            lock (sockets)
            {
                sockets.Add(socket);
            }
            try
            {
                await new LeaderboardSession(socket, Leaderboard, Saves).Run();
            }
            catch (Exception e) when (e is WebSocketException || e is ObjectDisposedException || e is OperationCanceledException)
            {
                // The game went away or the server stopped.
            }
            finally
            {
                lock (sockets)
                {
                    sockets.Remove(socket);
                }
                socket.Dispose();
            }
        }
    }
}
