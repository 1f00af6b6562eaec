// A stand-in for the game server (a host program that is not rebuilt): the console entry point.
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        /// <summary>Arguments: [--port N] (0 = a free port) [--stdin] (stop when standard input ends).</summary>
        public static int Main(string[] args)
        {
            ServerSettings settings = ServerSettings.Load(Path.Combine(AppContext.BaseDirectory, "settings.xml"));
            int port = settings.Port;
            bool untilStdinEnds = false;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port" && i + 1 < args.Length && int.TryParse(args[i + 1], out port))
                    i++;
                else if (args[i] == "--stdin")
                    untilStdinEnds = true;
                else
                {
                    Console.Error.WriteLine("usage: GameServer [--port N] [--stdin]");
                    return 2;
                }
            }
            var server = new StandInServer(settings, Console.Out);
            port = server.Start(port);
            Console.Out.WriteLine("GameServer listening on 127.0.0.1:" + port);
            Console.Out.Flush();
            if (!untilStdinEnds)
                Thread.Sleep(Timeout.Infinite);
            while (Console.In.ReadLine() != null) { }
            server.Stop();
            return 0;
        }
    }
}
