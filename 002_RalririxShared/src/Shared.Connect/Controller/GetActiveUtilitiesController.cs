/*
 * Defines the JSON contract for fetching utilities. The request sends a single IsCheckActive flag,
 * and the response lists UtilityItem entries, each with a name, details, an amount, a company id,
 * an on-board index and two separate price fields.
 */
using Newtonsoft.Json;
using Shared.Connect.Controller.Core;
using System.Collections.Generic;

namespace Shared.Connect.Controller
{
    public class GetActiveUtilitiesController : HttpJsonAction<GetActiveUtilitiesRequest, GetActiveUtilitiesResponse>
    {
    }
    public class GetActiveUtilitiesRequest
    {
        [JsonProperty("IsCheckActive")]
        public bool IsCheckActive { get; set; }
    }

    public class GetActiveUtilitiesResponse
    {
        [JsonProperty("Utilities")]
        public List<UtilityItem> Utilities { get; set; }
    }

    public class UtilityItem
    {
        [JsonProperty("Id")]
        public int Id { get; set; }

        [JsonProperty("UtilityName")]
        public string UtilityName { get; set; }

        /// <summary>
        /// UtilityPrice and Price are distinct double fields mapped to distinct JSON keys. Nothing
        /// here derives one from the other, so each must be filled on its own.
        /// </summary>
        [JsonProperty("UtilityPrice")]
        public double UtilityPrice { get; set; }

        [JsonProperty("UtilityDetails")]
        public string UtilityDetails { get; set; }

        [JsonProperty("UtilitiesAmount")]
        public int UtilitiesAmount { get; set; }

        [JsonProperty("CompanyId")]
        public int CompanyId { get; set; }

        [JsonProperty("OnBoardIndex")]
        public int OnBoardIndex { get; set; }

        [JsonProperty("Price")]
        public double Price { get; set; }
    }
}
