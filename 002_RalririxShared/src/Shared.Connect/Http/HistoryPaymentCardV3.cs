/*
 * Describes one member-card transaction read from JSON: its transaction type, creation time, two
 * money amounts, a note, and the driver and vehicle involved.
 */
using Newtonsoft.Json;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Một giao dịch của thẻ thành viên
    /// </summary>
    public class HistoryPaymentCardV3
    {
        /// <summary>
        /// Each JsonProperty name equals its property name, which pins the JSON key even if a
        /// property is renamed.
        /// </summary>
        [JsonProperty("Status")]
        public TransactionType Status { get; set; }

        [JsonProperty("CreatedDate")]
        public long CreatedDate { get; set; }

        [JsonProperty("Money")]
        public int Money { get; set; }

        [JsonProperty("NewMoney")]
        public int NewMoney { get; set; }

        [JsonProperty("Note")]
        public string Note { get; set; }

        [JsonProperty("DriverName")]
        public string DriverName { get; set; }

        [JsonProperty("VehiclePlate")]
        public string VehiclePlate { get; set; }
    }
}
