// Stands in for the engine's player: the start of the game. Reads commands from standard input or from the file given.
using System;
using System.IO;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
            GamePlayer.Boot();
            string line;
            while ((line = input.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                Console.WriteLine("> " + line);
                if (!GamePlayer.Command(line))
                {
                    return 0;
                }
            }
            GamePlayer.Command("quit");
            return 0;
        }
    }
}
