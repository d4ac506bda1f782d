/*
 * Defines the JSON contract for requesting promotion codes. The request carries the caller's phone
 * and password, origin and destination coordinates, a distance, a request kind, a sort type and a
 * company id. The response returns PromotionCodeV5 entries under SaleOffCodes, along with a list
 * of AdvertiseModelV2 items.
 */
using Newtonsoft.Json;
using Shared.Connect.Controller.Core;
using System.Collections.Generic;

namespace Shared.Connect.Controller
{
    public class GetSaleOffCodeV5Controller : HttpJsonAction<GetSaleOffCodeV5Request, GetSaleOffCodeV5Response>
    {
    }
    public class GetSaleOffCodeV5Request
    {
        [JsonProperty("PhoneNumber")]
        public string PhoneNumber { get; set; }

        [JsonProperty("Password")]
        public string Password { get; set; }

        [JsonProperty("CoordinateLat")]
        public float CoordinateLat { get; set; }

        [JsonProperty("CoordinateLong")]
        public float CoordinateLong { get; set; }

        [JsonProperty("ToCoordinateLat")]
        public float ToCoordinateLat { get; set; }

        [JsonProperty("ToCoordinateLong")]
        public float ToCoordinateLong { get; set; }

        [JsonProperty("Distance")]
        public int Distance { get; set; }

        [JsonProperty("SaleOffCodeRequest")]
        public SaleOffCodeRequestEnum SaleOffCodeRequest { get; set; }

        /// <summary>
        /// SortType is a raw byte, not an enum, so nothing in this class limits it to particular
        /// values.
        /// </summary>
        [JsonProperty("SortType")]
        public byte SortType { get; set; }

        [JsonProperty("CompanyId")]
        public int CompanyId { get; set; }
    }

    public class GetSaleOffCodeV5Response
    {
        /// <summary>
        /// The C# name PromotionList maps to the JSON key SaleOffCodes.
        /// </summary>
        [JsonProperty("SaleOffCodes")]
        public List<PromotionCodeV5> PromotionList { get; set; }

        [JsonProperty("Advertises")]
        public List<AdvertiseModelV2> Advertises { get; set; }
    }
}
