/*
 * Maps one trip of the history list from JSON, with each property bound to the key of the same
 * name. Status uses HistoryStatus, and both addresses use the Address model. HistoryOrderTrip
 * nests the delivery details. Keys missing from the JSON leave numbers at zero, booleans false and
 * strings and objects null.
 */
using Newtonsoft.Json;
using Shared.Connect.Http.ApiHistory;
using Shared.Connect.Model;

namespace Shared.Connect.Controller.ApiHistory
{
    /// <summary>
    /// Một chuyến trong lịch sử (OnlineHistoryV3), có thể kèm đơn giao hàng
    /// </summary>
    public class HistoryParserOrder
    {
        [JsonProperty("BookCode")]
        public string BookCode { get; set; }

        /// <summary>
        /// BookTime stays a raw long and is not turned into a DateTime here.
        /// </summary>
        [JsonProperty("BookTime")]
        public long BookTime { get; set; }

        [JsonProperty("Status")]
        public HistoryStatus Status { get; set; }

        [JsonProperty("FromAddress")]
        public Address FromAddress { get; set; }

        [JsonProperty("ToAddress")]
        public Address ToAddress { get; set; }

        [JsonProperty("CompanyId")]
        public int CompanyId { get; set; }

        [JsonProperty("CompanyName")]
        public string CompanyName { get; set; }

        [JsonProperty("CarTypeId")]
        public int CarTypeId { get; set; }

        /// <summary>
        /// The car type name arrives in two forms, Vi and En, held side by side.
        /// </summary>
        [JsonProperty("CarTypeVi")]
        public string CarTypeVi { get; set; }

        [JsonProperty("CarTypeEn")]
        public string CarTypeEn { get; set; }

        [JsonProperty("Plate")]
        public string Plate { get; set; }

        [JsonProperty("CarNo")]
        public string CarNo { get; set; }

        [JsonProperty("NameDrive")]
        public string NameDrive { get; set; }

        [JsonProperty("PhoneNumber")]
        public string PhoneNumber { get; set; }

        [JsonProperty("ImageLink")]
        public string ImageLink { get; set; }

        [JsonProperty("AvatarLink")]
        public string AvatarLink { get; set; }

        /// <summary>
        /// Rating is a float, the only fractional number of the trip.
        /// </summary>
        [JsonProperty("Rating")]
        public float Rating { get; set; }

        /// <summary>
        /// TransportFee, WaitingFee, AdditionFee and Discount are separate int amounts, and this
        /// type computes no total from them.
        /// </summary>
        [JsonProperty("TransportFee")]
        public int TransportFee { get; set; }

        [JsonProperty("WaitingFee")]
        public int WaitingFee { get; set; }

        [JsonProperty("AdditionFee")]
        public int AdditionFee { get; set; }

        [JsonProperty("Discount")]
        public int Discount { get; set; }

        [JsonProperty("PromoCode")]
        public string PromoCode { get; set; }

        [JsonProperty("UserNote")]
        public string UserNote { get; set; }

        [JsonProperty("TrackingLog")]
        public string TrackingLog { get; set; }

        [JsonProperty("TotalSecond")]
        public int TotalSecond { get; set; }

        [JsonProperty("Distance")]
        public int Distance { get; set; }

        [JsonProperty("EInvoiceInfo")]
        public string EInvoiceInfo { get; set; }

        [JsonProperty("VehicleName")]
        public string VehicleName { get; set; }

        [JsonProperty("VehicleColor")]
        public string VehicleColor { get; set; }

        [JsonProperty("VehicleImage")]
        public string VehicleImage { get; set; }

        [JsonProperty("SeatNumber")]
        public int SeatNumber { get; set; }

        /// <summary>
        /// IsEnableRate reads false when its key is missing.
        /// </summary>
        [JsonProperty("IsEnableRate")]
        public bool IsEnableRate { get; set; }

        /// <summary>
        /// The fee charged to the main account and to the promotion account arrive as two separate
        /// int amounts.
        /// </summary>
        [JsonProperty("MainAccountFee")]
        public int MainAccountFee { get; set; }

        [JsonProperty("PromotionAccountFee")]
        public int PromotionAccountFee { get; set; }

        /// <summary>
        /// Null when the JSON has no HistoryOrderTrip key, so callers must check it before reading
        /// delivery details.
        /// </summary>
        [JsonProperty("HistoryOrderTrip")]
        public HistoryOrderTrip HistoryOrderTrip { get; set; }
    }
}
