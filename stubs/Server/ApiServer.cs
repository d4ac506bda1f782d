// Stand-in for the taxi company's back end (not to be had): answers the app's calls, written from the project's
// callers and its own DTOs (Shared.Connect), so both ends speak one format.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace BelroZo.Server
{
    /// <summary>
    /// The server on 127.0.0.1 (ASP.NET Core's own web server): POST api/&lt;Method&gt; for stacks A and B, the search
    /// paths for stack C. Start it in-process (tests) or from Program (dotnet run).
    /// </summary>
    public class ApiServer
    {
        private readonly WebApplication _app;
        private readonly TcpBooking _tcp;

        public ServerState State { get; }

        public Api Api { get; }

        /// <summary>The HTTP base URL, e.g. http://127.0.0.1:5080</summary>
        public string Url => State.Http;

        public int Port { get; }

        /// <summary>The simulated driver's timings, read at each tick (a test may slow the driver down).</summary>
        public DriverTimings Timings => _tcp.Timings;

        /// <summary>Cancelled when the host stops: SIGTERM or Ctrl+C (the host's console lifetime takes both signals).</summary>
        public System.Threading.CancellationToken Stopping => _app.Lifetime.ApplicationStopping;

        private ApiServer(WebApplication app, TcpBooking tcp, ServerState state, Api api, int port)
        {
            _app = app;
            _tcp = tcp;
            State = state;
            Api = api;
            Port = port;
        }

        /// <summary>Starts on 127.0.0.1:port (0 takes a free port) with the seed file shipped next to the server.
        /// The booking protocol listens on tcpPort (0: the HTTP port + 1, or a free port when port is 0 too), with the
        /// driver's timings given (null: the defaults of DriverTimings).</summary>
        public static ApiServer Start(int port, int tcpPort = 0, string seedPath = null, DriverTimings timings = null)
        {
            timings ??= new DriverTimings();
            var state = new ServerState(Seed.Load(seedPath ?? Path.Combine(AppContext.BaseDirectory, "seed.json")));
            var api = new Api(state);
            Gateway.Register(api, state);
            Accounts.Register(api, state);
            Sync.Register(api, state);
            Places.Register(api, state);
            Promotions.Register(api, state);
            Booking.Register(api, state);
            History.Register(api, state);
            Wallet.Register(api, state);
            News.Register(api, state);
            Delivery.Register(api, state, timings);
            FixedLists.Register(api, state);

            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseKestrel(k => k.Listen(IPAddress.Loopback, port));
            var app = builder.Build();
            app.Run(context => Answer(context, api, state));
            app.StartAsync().GetAwaiter().GetResult();

            var bound = new Uri(app.Services.GetRequiredService<Microsoft.AspNetCore.Hosting.Server.IServer>()
                .Features.Get<IServerAddressesFeature>().Addresses.First()).Port;
            state.Http = "http://127.0.0.1:" + bound;
            var tcp = new TcpBooking(state, timings, tcpPort > 0 ? tcpPort : port > 0 ? bound + 1 : 0);
            state.TcpPort = tcp.Port;
            Log.Write($"listening on {state.Http} and TCP {state.Host}:{state.TcpPort} (booking)");
            return new ApiServer(app, tcp, state, api, bound);
        }

        private static async Task Answer(HttpContext context, Api api, ServerState state)
        {
            context.Response.Headers["TimeNow"] = ServerState.Now.ToString();
            if (!HttpMethods.IsPost(context.Request.Method))
            {
                context.Response.StatusCode = 404;
                return;
            }

            var text = await new StreamReader(context.Request.Body).ReadToEndAsync();
            var path = context.Request.Path.Value ?? "";
            (int Status, string Body) answer;
            try
            {
                answer = api.CallPath(path, Api.ReadBody(text));
            }
            catch (Exception e) when (e is Newtonsoft.Json.JsonException || e is FormatException || e is InvalidDataException
                                          || e is EndOfStreamException || e is ArgumentException)
            {
                Log.Write($"{path}: unreadable request ({e.Message})");
                answer = (400, null);
            }
            catch (Exception e)
            {
                Log.Write($"{path}: failed: {e}");
                answer = (500, null);
            }

            context.Response.StatusCode = answer.Status;
            if (answer.Body == null)
            {
                Log.Write($"{path}: {answer.Status}");
                return;
            }

            context.Response.ContentType = "application/json; charset=utf-8";
            await context.Response.WriteAsync(answer.Body);
        }

        public void Stop()
        {
            _tcp.Stop();
            _app.StopAsync().GetAwaiter().GetResult();
            _app.DisposeAsync().AsTask().GetAwaiter().GetResult();
        }
    }
}
