using System;
using System.IO;
using System.Text.Json;

namespace BelroZo.Droid
{
    /// <summary>
    /// The settings shipped with the app (Assets/appsettings.json next to the app): the address of the back end,
    /// registered as the major domain at start.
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
    }
}
