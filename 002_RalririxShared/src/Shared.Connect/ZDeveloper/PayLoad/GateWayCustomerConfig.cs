/*
 * Customer-app settings of one partner company, held in GateWayPartnerCompany.CustomerConfig
 * inside GetAllCompResponse.Companies and read from JSON by Newtonsoft under the JsonProperty
 * names, which match the property names here.
 */
using Newtonsoft.Json;

namespace Shared.Connect.ZDeveloper.PayLoad
{
    /// <summary>
    /// Domain và gói ứng dụng khách hàng của một công ty
    /// </summary>
    public class GateWayCustomerConfig
    {
        /// <summary>
        /// TcpDomain and TcpPort give a TCP host and port, while HttpDomain and WebDomain are
        /// separate strings.
        /// </summary>
        [JsonProperty("TcpDomain")]
        public string TcpDomain { get; set; }

        [JsonProperty("TcpPort")]
        public int TcpPort { get; set; }

        [JsonProperty("HttpDomain")]
        public string HttpDomain { get; set; }

        [JsonProperty("WebDomain")]
        public string WebDomain { get; set; }

        [JsonProperty("PrimaryColor")]
        public string PrimaryColor { get; set; }

        [JsonProperty("IOSPackage")]
        public string IOSPackage { get; set; }

        [JsonProperty("AndroidPackage")]
        public string AndroidPackage { get; set; }
    }
}
