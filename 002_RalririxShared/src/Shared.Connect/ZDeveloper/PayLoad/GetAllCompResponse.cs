using System.Collections.Generic;
using Newtonsoft.Json;

namespace Shared.Connect.ZDeveloper.PayLoad
{
    /// <summary>
    /// Danh sách công ty đối tác
    /// </summary>
    public class GetAllCompResponse
    {
        [JsonProperty("Companies")]
        public List<GateWayPartnerCompany> Companies { get; set; }
    }
}
