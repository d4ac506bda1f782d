using Newtonsoft.Json;

namespace Shared.Connect.ZDeveloper.PayLoad
{
    /// <summary>
    /// Một công ty đối tác
    /// </summary>
    public class GateWayPartnerCompany
    {
        [JsonProperty("CompanyName")]
        public string CompanyName { get; set; }

        [JsonProperty("CustomerConfig")]
        public GateWayCustomerConfig CustomerConfig { get; set; }
    }
}
