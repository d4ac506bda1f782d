/*
 * Defines the JSON payloads for the company promotion status call. The request sends a user name,
 * a password and a list of company IDs. The response returns a list of items, each pairing a
 * company ID with a CompanyPromotionStatusEnum value.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Shared.Connect.Controller.ApiPromotion
{
    public class CompanyPromotionStatusRequest
    {
        [JsonProperty("UserName")]
        public string UserName { get; set; }
        [JsonProperty("Password")]
        public string Password { get; set; }
        [JsonProperty("CompanyIds")]
        public List<int> CompanyIds { get; set; }
    }

    public class CompanyPromotionStatusResponse
    {
        [JsonProperty("CompanyPromotionStatusItems")]
        public List<CompanyPromotionStatusItem> CompanyPromotionStatusItems { get; set; }
    }
    public class CompanyPromotionStatusItem
    {
        [JsonProperty("CompanyId")]
        public int CompanyId { get; set; }
        [JsonProperty("Status")]
        public CompanyPromotionStatusEnum Status { get; set; }
    }
}
