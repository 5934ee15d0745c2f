// Stands in for the game server: one HTTP listener on 127.0.0.1 that takes the leaderboard web
// socket at "/". Tests start it in-process. (.NET's own listener: websocket-sharp's server drops a
// connection whose first frames arrive while it is still opening, as it hands them on through
// delegate BeginInvoke, which .NET does not run.)
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.WebSockets;
using System.Threading.Tasks;

namespace Server
{
    public class GameServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly List<WebSocket> sockets = new List<WebSocket>();

        /// <summary>The team stats the leaderboard stores, shared by every connection.</summary>
        public readonly TeamStatsStore Leaderboard = new TeamStatsStore();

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
                if (context.Request.IsWebSocketRequest)
                {
                    _ = Serve(context);
                }
                else
                {
                    context.Response.StatusCode = 404;
                    context.Response.Close();
                }
            }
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
                await new LeaderboardSession(socket, Leaderboard).Run();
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
