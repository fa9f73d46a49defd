// Stand-in for the game servers: starts GameServer on this machine.
// dotnet run --project stubs/GameServer -- [--port 5080] [--draw-seconds 300] [--payout 10] [--users users.csv]
using System;
using System.IO;
using System.Threading;

string Setting(string name, string fallback)
{
    int at = Array.IndexOf(args, "--" + name);
    return at >= 0 && at + 1 < args.Length ? args[at + 1] : fallback;
}

var server = new GameServer(Setting("users", Path.Combine(AppContext.BaseDirectory, "users.csv")),
    int.Parse(Setting("draw-seconds", "300")), float.Parse(Setting("payout", "10")));
int port = int.Parse(Setting("port", "5080"));
server.Start(port);
Console.WriteLine($"Game server stand-in on http://localhost:{port}/ (a draw every {server.drawSeconds} s, a win pays {server.payout} times)");
Thread.Sleep(Timeout.Infinite);
