// Stands in for the game server's leaderboard and saved data: one web-socket connection of the game. Reads the
// game's framing (WSMessage: a header frame whose first byte is the method, a one-byte count frame,
// one frame an argument) and answers in it (a one-byte reply code, then the reply frames).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Server
{
    public class LeaderboardSession
    {
        /// <summary>Adds a result: id, played, wins, draws, loses (SRTLeaderboard.Increase).</summary>
        public const byte MethodAdd = 2;

        /// <summary>A team's stats: id (SRTLeaderboardEntry.Get).</summary>
        public const byte MethodGet = 3;

        /// <summary>Keeps a saved object: type, serializer version, bytes (StorageManager.SaveToCloud).</summary>
        public const byte MethodSave = 4;

        // Reply codes as WSMessage reads them.
        private const byte ReplyError = 1;
        private const byte ReplyOK = 2;
        private const byte ReplyMultipart = 3;

        private readonly WebSocket socket;
        private readonly TeamStatsStore store;
        private readonly SaveStore saves;

        public LeaderboardSession(WebSocket socket, TeamStatsStore store, SaveStore saves)
        {
            this.socket = socket;
            this.store = store;
            this.saves = saves;
        }

        /// <summary>Reads messages until the game closes the connection.</summary>
        public async Task Run()
        {
            byte[] header = null;
            int count = -1;
            List<byte[]> args = new List<byte[]>();
            byte[] frame;
            while ((frame = await Receive()) != null)
            {
                if (header == null)
                {
                    header = frame;
                }
                else if (count < 0)
                {
                    count = frame[0];
                }
                else
                {
                    args.Add(frame);
                }

                if (count >= 0 && args.Count == count)
                {
                    await Answer(header[0], args.ToArray());
                    header = null;
                    count = -1;
                    args.Clear();
                }
            }
        }

        /// <summary>One whole frame of the game, or null when the connection closes.</summary>
        private async Task<byte[]> Receive()
        {
            MemoryStream data = new MemoryStream();
            byte[] buffer = new byte[4096];
            WebSocketReceiveResult result;
            do
            {
                result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                if (result.MessageType == WebSocketMessageType.Close)
                {
                    await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None);
                    return null;
                }
                data.Write(buffer, 0, result.Count);
            }
            while (!result.EndOfMessage);
            return data.ToArray();
        }

        private async Task Answer(byte method, byte[][] args)
        {
            string[] values = Array.ConvertAll(args, Encoding.UTF8.GetString);
            try
            {
                switch (method)
                {
                    case MethodAdd:
                        int id = Number(values[0]);
                        TeamStats added = store.Add(id, Number(values[1]), Number(values[2]), Number(values[3]), Number(values[4]));
                        Console.WriteLine("report team " + id + ": " + added);
                        await Send(ReplyOK);
                        break;
                    case MethodGet:
                        int team = Number(values[0]);
                        TeamStats stats = store.Get(team);
                        Console.WriteLine("fetch team " + team + ": " + stats);
                        // The request (method, team) and then the stats: SRTLeaderboardEntry reads frames 2 to 5.
                        int[] frames = { method, team, stats.Played, stats.Wins, stats.Draws, stats.Loses };
                        await Send(ReplyMultipart);
                        await Send((byte)frames.Length);
                        foreach (int value in frames)
                        {
                            await Send(value.ToString(CultureInfo.InvariantCulture));
                        }
                        break;
                    case MethodSave:
                        saves.Keep(values[0], args[1][0], args[2]);
                        Console.WriteLine("save " + values[0] + ": " + args[2].Length + " bytes");
                        await Send(ReplyOK);
                        break;
                    default:
                        await SendError("unknown method " + method);
                        break;
                }
            }
            catch (Exception e) when (e is FormatException || e is OverflowException || e is IndexOutOfRangeException)
            {
                await SendError("bad arguments for method " + method + ": " + e.Message);
            }
        }

        private static int Number(string value)
        {
            return int.Parse(value, CultureInfo.InvariantCulture);
        }

        private async Task SendError(string text)
        {
            Console.WriteLine(text);
            await Send(ReplyError);
            await Send(text);
        }

        /// <summary>A one-byte binary frame (a reply code or a count).</summary>
        private Task Send(byte value)
        {
            return socket.SendAsync(new ArraySegment<byte>(new[] { value }), WebSocketMessageType.Binary, true, CancellationToken.None);
        }

        /// <summary>A text frame: the game reads these through MessageEventArgs.Data.</summary>
        private Task Send(string text)
        {
            return socket.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(text)), WebSocketMessageType.Text, true, CancellationToken.None);
        }
    }
}
