// Stand-in for the taxi company's back end (not to be had): answers the app's calls, written from the project's
// callers and its own DTOs (Shared.Connect), so both ends speak one format.
using System;
using System.Threading;
using Microsoft.Extensions.Configuration;

namespace BelroZo.Server
{
    /// <summary>dotnet run --project stubs/Server -- --port 5080 [--tcpPort 5081] [--seed path]; the port may also come
    /// from the setting "port" in appsettings.json or the environment variable BELROZO_port, the simulated driver's
    /// timings from its section "Driver" (e.g. BELROZO_Driver__TickMs).</summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var config = new ConfigurationBuilder()
                .AddJsonFile(System.IO.Path.Combine(AppContext.BaseDirectory, "appsettings.json"), optional: true)
                .AddEnvironmentVariables("BELROZO_")
                .AddCommandLine(args)
                .Build();
            var server = ApiServer.Start(config.GetValue("port", 5080), config.GetValue("tcpPort", 0), config["seed"],
                config.GetSection("Driver").Get<DriverTimings>());
            var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            AppDomain.CurrentDomain.ProcessExit += (s, e) => stop.Set();
            server.Stopping.Register(stop.Set);
            Console.WriteLine($"BelroZo stand-in server listening on {server.Url}, booking on TCP port {server.State.TcpPort} (Ctrl+C or SIGTERM stops it)");
            stop.Wait();
            server.Stop();
        }
    }
}
