// Starts the game: `dotnet run --project host [-- [--data DIR] [--odds W1,...,W8] [commands.txt]]`.
// Commands come from the file, else from standard input, one a line. --odds sets the server's wheel
// weights for award ids 1-8.
using System;
using System.IO;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string data = "save", file = null;
            int[] odds = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];
                else if (args[i] == "--odds" && i + 1 < args.Length) odds = Array.ConvertAll(args[++i].Split(','), int.Parse);
                else file = args[i];
            }
            GameHost host = new GameHost();
            host.Start(data);
            if (odds != null) GameHost.Server.Weights = odds;
            TextReader input = file != null ? new StreamReader(file) : Console.In;
            string line;
            while (!host.Quit && (line = input.ReadLine()) != null) host.Execute(line);
            return 0;
        }
    }
}
