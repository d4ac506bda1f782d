/*
 * Defines the JSON contract for listing highlighted addresses of one type. The request extends
 * PagingRequest with a HighLightAddressTypeEnum filter. The response returns HighLightAddressItem
 * entries that repeat that same enum in their own AddressType field.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.Controller.BaseRequest;
using Shared.Connect.Controller.Core;

namespace Shared.Connect.Controller
{
    public class GetHighLightAddressByTypeController : HttpJsonAction<GetHighLightAddressByTypeRequest, GetHighLightAddressByTypeResponse>
    { 
    }

    public class GetHighLightAddressByTypeRequest : PagingRequest
    {
        [JsonProperty("AddressType")]
        public HighLightAddressTypeEnum AddressType { get; set; }

    }

    public class GetHighLightAddressByTypeResponse
    {
        [JsonProperty("HighlightAddressList")]
        public List<HighLightAddressItem> HighlightAddressList { get; set; }
    }

    public class HighLightAddressItem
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
        /// Coordinates, discount and rating are doubles here, while the similar
        /// DashboardHighLightModel uses float coordinates and an int SaleOff. Copying a value from
        /// this model into that one therefore needs an explicit narrowing cast.
        /// </summary>
        [JsonProperty("Lat")]
        public double Lat { get; set; }

        [JsonProperty("Lng")]
        public double Lng { get; set; }

        [JsonProperty("Saleoff")]
        public double Saleoff { get; set; }

        [JsonProperty("Imagelink")]
        public string Imagelink { get; set; }

        [JsonProperty("Rating")]
        public double Rating { get; set; }

        [JsonProperty("IsActive")]
        public bool IsActive { get; set; }

        [JsonProperty("CompanyId")]
        public int CompanyId { get; set; }

        [JsonProperty("AddressType")]
        public HighLightAddressTypeEnum AddressType { get; set; }
    }
}
