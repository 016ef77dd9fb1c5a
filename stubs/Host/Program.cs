// Example host: does the engine player's part. Reads commands (step, tap, click, type, slide, show,
// quit) from standard input, one a line; `--server` also starts the game server stand-in.
using System;
using System.Linq;

public static class Program
{
    public static int Main(string[] args)
    {
        GameServer server = null;
        if (args.Contains("--server"))
        {
            server = new GameServer();
            server.Start();
            // The engine's WWW sends every request through this proxy.
            UnityEngine.EngineHost.ServerProxy = "http://127.0.0.1:" + server.Port;
            Console.WriteLine("server: 127.0.0.1:" + server.Port);
        }
        var shell = new Shell();
        string line;
        while (!shell.Done && (line = Console.ReadLine()) != null)
            Console.Write(shell.Run(line));
        if (!shell.Done)
            Console.Write(shell.Run("quit"));
        server?.Stop();
        return 0;
    }
}
