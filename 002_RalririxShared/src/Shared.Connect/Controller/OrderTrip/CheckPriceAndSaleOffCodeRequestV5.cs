/*
 * Extends the V4 price-check request with two more JSON fields: a flag saying the pickup address
 * changed, and a list of utilities, each sent as an id with an amount.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Shared.Connect.Controller.OrderTrip
{
    public class CheckPriceAndSaleOffCodeRequestV5 : CheckPriceAndSaleOffCodeRequestV4
    {
        /// <summary>
		/// Điểm đón thay đổi => Tính lại giá !!
		/// </summary>
		[JsonProperty("IsChangeAddress")]
        public bool IsChangeAddress { get; set; }

        /// <summary>
        /// Tiện ích 
        /// </summary>
        [JsonProperty("Utilities")]
        public List<UtilityRequestItem> Utilities { get; set; }
    }

    /// <summary>
    /// Amount is a double, so fractional quantities are sent as they are.
    /// </summary>
    public class UtilityRequestItem
    {
        [JsonProperty("UtilityId")]
        public int UtilityId { get; set; }

        [JsonProperty("Amount")]
        public double Amount { get; set; }
    }
}
