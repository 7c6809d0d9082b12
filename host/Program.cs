// Starts the game: `dotnet run --project host [-- [--data DIR] [commands.txt]]`. Commands come from the
// file, else from standard input, one a line.
using System;
using System.IO;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string data = "save", file = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];
                else file = args[i];
            }
            GameHost host = new GameHost();
            host.Start(data);
            TextReader input = file != null ? new StreamReader(file) : Console.In;
            string line;
            while (!host.Quit && (line = input.ReadLine()) != null) host.Execute(line);
            return 0;
        }
    }
}
