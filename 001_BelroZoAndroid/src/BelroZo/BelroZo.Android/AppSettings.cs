using System;
using System.IO;
using System.Text.Json;

namespace BelroZo.Droid
{
    /// <summary>
    /// The settings shipped with the app (Assets/appsettings.json next to the app): the address of the back end,
    /// registered as the major domain at start, and of the gateway.
    /// </summary>
    public static class AppSettings
    {
        private static ServerSettings _server;

        /// <summary>The back end's address; read from Assets/appsettings.json on first use (a host may set another).</summary>
        public static ServerSettings Server
        {
            get => _server ??= Load(Path.Combine(AppContext.BaseDirectory, "Assets", "appsettings.json"));
            set => _server = value;
        }

        private static ServerSettings Load(string path)
        {
            using (var json = JsonDocument.Parse(File.ReadAllText(path)))
            {
                return json.RootElement.GetProperty("Server").Deserialize<ServerSettings>();
            }
        }
    }

    public class ServerSettings
    {
        /// <summary>Host of the booking protocol (TCP)</summary>
        public string IpAddress { get; set; }

        /// <summary>Port of the booking protocol (TCP)</summary>
        public int Port { get; set; }

        /// <summary>Base URL of the Api</summary>
        public string Http { get; set; }

        /// <summary>Base URL of the web site</summary>
        public string Admin { get; set; }

        private string _gateway1, _gateway2;

        /// <summary>Base URL of the gateway (GateWayProcess.HttpGw1), which tells an app its company's servers; the Api's
        /// when the settings name none</summary>
        public string Gateway1
        {
            get => string.IsNullOrEmpty(_gateway1) ? Http : _gateway1;
            set => _gateway1 = value;
        }

        /// <summary>Base URL of the second gateway (GateWayProcess.HttpGw2), asked when the first does not answer</summary>
        public string Gateway2
        {
            get => string.IsNullOrEmpty(_gateway2) ? Gateway1 : _gateway2;
            set => _gateway2 = value;
        }
    }
}
