// Stand-in for the game's servers: a plain web server on 127.0.0.1 (Kestrel, the framework's own
// server) that answers the web calls the scripts make, by the Host header and the path, from
// state it keeps in memory. The real servers are not available; nothing here is the real service.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using GameServer;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace GameServer
{
    public static class Program
    {
        /// <summary>dotnet run --project stubs/server -- [PORT] (default 5080); runs until killed.</summary>
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
            StubServer.Log = Console.Out;
            using (StubServerHandle server = StubServer.Start(port))
            {
                Console.WriteLine("Server stand-in listening on " + server.Origin + " (any Host header)");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}

/// <summary>
/// Starts the server stand-in. Every request is routed by its Host (without port) and path
/// (case-insensitive, trailing slash ignored) to a handler in <see cref="Routes"/>.
/// </summary>
public static class StubServer
{
    /// <summary>When set, one line per request is written here (the program sets Console.Out).</summary>
    public static TextWriter Log;

    static readonly object gate = new object();
    static bool mapped;

    /// <summary>Each game module registers its routes here, once. Add new modules to this list.</summary>
    static void MapModules()
    {
        Clock.Map();
        LoginMedia.Map();
        Status.Map();
        Thousand.Map();
        ResultsApp.Map();
        Horse.Map();
        // Later game modules go here, one call each: Card.Map(); Horse.Map(); Football.Map();
    }

    /// <summary>
    /// Starts a server on 127.0.0.1:port (0 picks a free port, see the handle's Port) with fresh
    /// state: clock offset 0, every balance back to its start, no tickets. The state is shared by
    /// the process, so run one server at a time. Dispose the handle to stop it.
    /// </summary>
    public static StubServerHandle Start(int port)
    {
        lock (gate)
        {
            if (!mapped)
            {
                MapModules();
                mapped = true;
            }
        }
        Reset();
        WebApplicationBuilder builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions
        {
            Args = new string[0],
            ContentRootPath = AppContext.BaseDirectory
        });
        builder.Logging.ClearProviders();
        // No console lifetime: the server takes no Ctrl+C/SIGTERM of its own, so a test process
        // or the program ends as usual when signalled.
        builder.Services.AddSingleton<IHostLifetime, NoLifetime>();
        builder.WebHost.ConfigureKestrel(o => o.Listen(IPAddress.Loopback, port));
        WebApplication app = builder.Build();
        app.Run(Dispatch);
        app.StartAsync().GetAwaiter().GetResult();
        string address = app.Services.GetRequiredService<Microsoft.AspNetCore.Hosting.Server.IServer>()
            .Features.Get<IServerAddressesFeature>().Addresses.First();
        return new StubServerHandle(app, new Uri(address).Port);
    }

    /// <summary>Clock offset 0, balances and tickets cleared.</summary>
    public static void Reset()
    {
        Clock.Reset();
        Ledger.Reset();
    }

    static async Task Dispatch(HttpContext context)
    {
        HttpRequest request = context.Request;
        string host = (request.Host.Host ?? "").ToLowerInvariant();
        string path = Routes.Normalize(request.PathBase.Value + request.Path.Value);
        IFormCollection form = request.HasFormContentType ? await request.ReadFormAsync() : null;
        Func<StubRequest, StubAnswer> handler = Routes.Find(request.Method, host, path);
        StubAnswer answer;
        if (handler == null)
        {
            answer = StubAnswer.Text(404, "No stand-in route for " + host + path);
        }
        else
        {
            try
            {
                answer = handler(new StubRequest(context, host, path, form));
            }
            catch (Exception e)
            {
                answer = StubAnswer.Text(500, e.GetType().Name + ": " + e.Message);
            }
        }
        Log?.WriteLine(request.Method + " " + host + request.Path + request.QueryString + " -> " + answer.Status);
        context.Response.StatusCode = answer.Status;
        context.Response.ContentType = answer.ContentType;
        await context.Response.Body.WriteAsync(answer.Body, 0, answer.Body.Length);
    }
}

sealed class NoLifetime : IHostLifetime
{
    public Task WaitForStartAsync(CancellationToken cancellationToken) => Task.CompletedTask;
    public Task StopAsync(CancellationToken cancellationToken) => Task.CompletedTask;
}

/// <summary>A running server stand-in; Dispose stops it.</summary>
public sealed class StubServerHandle : IDisposable, IAsyncDisposable
{
    readonly WebApplication app;
    int stopped;
    public int Port { get; }
    /// <summary>http://127.0.0.1:PORT, the value for GAME_SERVER.</summary>
    public string Origin => "http://127.0.0.1:" + Port;

    internal StubServerHandle(WebApplication app, int port)
    {
        this.app = app;
        Port = port;
    }

    public void Dispose() => DisposeAsync().AsTask().GetAwaiter().GetResult();

    public async ValueTask DisposeAsync()
    {
        if (Interlocked.Exchange(ref stopped, 1) == 1)
        {
            return;
        }
        await app.StopAsync();
        await app.DisposeAsync();
    }
}
