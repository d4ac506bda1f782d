/*
 * Defines the JSON contract for listing highlighted locations by group. The request extends
 * PagingRequest with a GroupId, and the response pairs a MaxItem count with a list of
 * DashboardHighLightModel entries. Each entry nests a HighlightGroup object and carries an
 * ExtendJson string.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.Controller.BaseRequest;
using Shared.Connect.Controller.Core;
using Shared.Connect.Http.Sync.Model;

namespace Shared.Connect.Controller
{
    public class GetHighlightLocationController : HttpJsonAction<HighlightLocationRequest, HighlightLocationResponse>
    { 
    }

    public class HighlightLocationRequest : PagingRequest
    {
        [JsonProperty("GroupId")]
        public int GroupId { get; set; }
    }

    public class HighlightLocationResponse
    {
        [JsonProperty("MaxItem")]
        public int MaxItem { get; set; }

        [JsonProperty("HighlightAddressList")]
        public List<DashboardHighLightModel> HighlightAddressList { get; set; }
    }

    #region Model

    public class DashboardHighLightModel
    {
        [JsonProperty("Id")]
        public int Id { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Address")]
        public string Address { get; set; }

        [JsonProperty("Description")]
        public string Description { get; set; }

        /// <summary>
        /// Lat and Lng are floats, which keep about seven significant digits. A coordinate with
        /// three integer digits therefore keeps only roughly four to five decimals.
        /// </summary>
        [JsonProperty("Lat")]
        public float Lat { get; set; }

        [JsonProperty("Lng")]
        public float Lng { get; set; }

        [JsonProperty("SaleOff")]
        public int SaleOff { get; set; }

        [JsonProperty("ImageLink")]
        public string ImageLink { get; set; }

        [JsonProperty("Sort")]
        public int Sort { get; set; }

        [JsonProperty("Group")]
        public HighlightGroup Group { get; set; }

        /// <summary>
        /// ExtendJson is a plain string, so any JSON inside it arrives still encoded and has to be
        /// parsed separately.
        /// </summary>
        [JsonProperty("ExtendJson")]
        public string ExtendJson { get; set; }
    }
    #endregion
}
