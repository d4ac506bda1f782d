/*
 * Reply to a domain-sync request, with JSON names set by JsonProperty. GateWayProcess.UpdateHosts
 * saves the company fields only when TcpDomain is non-blank, and saves Gateway1Domain and
 * Gateway2Domain each as its own host entry only when that value is non-blank. The only thing it
 * reports back to the caller is whether TcpDomain changed.
 */
namespace Shared.Business.GetWay
{
    using Newtonsoft.Json;
    using Shared.Connect.Constant;

    public class CustomerSyncDomainResponse 
    {
        #region Implement Property
        [JsonProperty("CompanyId")]
        public int CompanyId { get; set; }

        [JsonProperty("TcpDomain")]
        public string TcpDomain { get; set; }

        [JsonProperty("TcpPort")]
        public int TcpPort { get; set; }

        [JsonProperty("HttpDomain")]
        public string HttpDomain { get; set; }

        [JsonProperty("WebDomain")]
        public string WebDomain { get; set; }

        [JsonProperty("CompanyName")]
        public string CompanyName { get; set; }

        [JsonProperty("PrimaryColor")]
        public string PrimaryColor { get; set; }

        [JsonProperty("SecondColor")]
        public string SecondColor { get; set; }

        [JsonProperty("Gateway1Domain")]
        public string Gateway1Domain { get; set; }

        [JsonProperty("Gateway2Domain")]
        public string Gateway2Domain { get; set; }

        [JsonProperty("UseBackupServer")]
        public bool UseBackupServer { get; set; }
        #endregion
    }
}
