// Test helper: one run of the start with the server stand-in in this process. It pins local time
// into the day's draw window, points the game's web calls at the server, keeps the data folder in
// a temporary directory, and drives the runner with commands, returning what they printed.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Session : IDisposable
{
    static Session()
    {
        // Local hour 13 whatever the hour here, so the code's 09:00-21:45 betting window is open.
        int offset = (13 - DateTime.UtcNow.Hour + 24) % 24;
        if (offset > 12)
        {
            offset -= 24;
        }
        Environment.SetEnvironmentVariable("TZ", "Etc/GMT" + (offset <= 0 ? "+" : "-") + Math.Abs(offset));
        TimeZoneInfo.ClearCachedData();
    }

    readonly IDisposable server;
    readonly StringWriter output = new StringWriter();
    public readonly string DataPath;

    public Session(string scene, string retailer = "1001", bool serverUp = true)
    {
        // Betting closes 15 s before each draw (advance draws earlier), and a test reads the next
        // draw from the clock: a test that would start in the last 30 s of a quarter hour starts in
        // the next one.
        double left = 900 - DateTime.Now.TimeOfDay.TotalSeconds % 900;
        if (left < 30)
        {
            System.Threading.Thread.Sleep(TimeSpan.FromSeconds(left + 1));
        }
        int port;
        using (var probe = new TcpListener(IPAddress.Loopback, 0))
        {
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
        }
        server = StubServer.Start(port);
        if (!serverUp)
        {
            server.Dispose();
        }
        Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:" + port);
        DataPath = Path.Combine(Path.GetTempPath(), "games-test-" + Guid.NewGuid().ToString("N"));
        foreach (string game in new[] { "thousand", "hockey", "future", "horse", "footBall" })
        {
            Directory.CreateDirectory(Path.Combine(DataPath, "printHistory", game));
        }
        Environment.SetEnvironmentVariable("UNITY_DATA_PATH", DataPath);
        Runner.Reset();
        Runner.Out = output;
        Scenes.Register();
        SignIn.retailer = retailer;
        Runner.Start(scene);
    }

    /// <summary>Runs the commands, one a line, and returns what they printed.</summary>
    public string Run(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (string command in commands)
        {
            Runner.Execute(command);
        }
        return output.ToString();
    }

    public void Dispose()
    {
        Runner.Reset();
        server.Dispose();
        Environment.SetEnvironmentVariable("GAME_SERVER", null);
        try
        {
            Directory.Delete(DataPath, true);
        }
        catch (IOException)
        {
        }
    }
}
