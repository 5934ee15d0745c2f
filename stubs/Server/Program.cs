// Stands in for the game server: starts it on 127.0.0.1 at the port given (default 8765, the port of
// Resources/WebSocketProxySettings.json) and runs until Ctrl+C.
using System;
using System.Globalization;
using System.Threading;

namespace Server
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 8765;
            GameServer server = new GameServer(port);
            server.Start();
            Console.WriteLine("game server on 127.0.0.1:" + port);

            ManualResetEventSlim stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            stop.Wait();
            server.Stop();
            return 0;
        }
    }
}
