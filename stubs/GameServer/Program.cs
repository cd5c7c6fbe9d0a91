// Stand-in for the game server: starts it on 127.0.0.1.
// Usage: dotnet run --project stubs/GameServer -- PORT SEED.json
using System;
using System.Threading;

public static class Program
{
    public static void Main(string[] args)
    {
        GameServer server = new GameServer(args.Length > 1 ? args[1] : "sample-player.json");
        server.Start(args.Length > 0 ? int.Parse(args[0]) : 8710);
        Console.WriteLine("[GameServer] listening on " + server.Url);
        Thread.Sleep(Timeout.Infinite);
    }
}
