/*
 * Holds one vehicle type's price read from JSON for the V4 price check. It extends the fields of
 * VehicleWithPrice with sale, addition, promotion format, description, debt fee and increase
 * status values. Unlike VehicleWithPrice, it names each field through JsonProperty and calls the
 * driver price DriverPrice instead of PriceDriver.
 */
using Newtonsoft.Json;

namespace Shared.Connect.Model
{
    /// <summary>
    /// Giá của một loại xe (CheckPriceAndSaleOffCodeV4)
    /// </summary>
    public class VehicleWithPriceV2
    {
        [JsonProperty("CarType")]
        public int CarType { get; set; }

        [JsonProperty("Price")]
        public int Price { get; set; }

        [JsonProperty("DriverPrice")]
        public int DriverPrice { get; set; }

        /// <summary>
        /// MoneySale, PercentSale and ValueSale are plain ints, as are PercentAddition and
        /// ValueAddition; this class does no arithmetic with any of them.
        /// </summary>
        [JsonProperty("MoneySale")]
        public int MoneySale { get; set; }

        [JsonProperty("PercentSale")]
        public int PercentSale { get; set; }

        [JsonProperty("ValueSale")]
        public int ValueSale { get; set; }

        [JsonProperty("SuggestSaleCode")]
        public string SuggestSaleCode { get; set; }

        [JsonProperty("PercentAddition")]
        public int PercentAddition { get; set; }

        [JsonProperty("ValueAddition")]
        public int ValueAddition { get; set; }

        [JsonProperty("PromoteFormat")]
        public int PromoteFormat { get; set; }

        [JsonProperty("PriceType")]
        public byte PriceType { get; set; }

        [JsonProperty("Description")]
        public string Description { get; set; }

        [JsonProperty("DebtFee")]
        public int DebtFee { get; set; }

        [JsonProperty("IncreaseStatus")]
        public int IncreaseStatus { get; set; }
    }
}
