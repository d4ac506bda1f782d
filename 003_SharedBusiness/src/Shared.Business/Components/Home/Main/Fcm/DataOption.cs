/*
 * Maps the JSON data payload of a push notification onto a model. Each property reads one key, and
 * Type is read into the NotificationType enum.
 */
using Newtonsoft.Json;
using System;

namespace Shared.Business.Components.Home.Main.Fcm
{
    public class DataOptionModel
    {
        [JsonProperty("vehiclePlate")]
        public string VehiclePlate { get; set; }

        [JsonProperty("privateCode")]
        public string PrivateCode { get; set; }

        [JsonProperty("driverName")]
        public string DriverName { get; set; }

        [JsonProperty("driverMobile")]
        public string DriverMobile { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("linkNotify")]
        public string LinkNotify { get; set; }

        [JsonProperty("linkImage")]
        public string LinkImage { get; set; }

        [JsonProperty("promotionCode")]
        public string PromotionCode { get; set; }

        [JsonProperty("bookId")]
        public string BookId { get; set; }

        [JsonProperty("type")]
        public NotificationType Type { get; set; }

        /// <summary>
        /// Unlike the camelCase keys above, the last three keys are capitalized. The property
        /// SenderPaymentId reads the key PaymentId, so renaming either side breaks deserialization.
        /// </summary>
        [JsonProperty("SenderPayment")]
        public int SenderPayment { get; set; }

        [JsonProperty("PaymentId")]
        public int SenderPaymentId { get; set; }

        [JsonProperty("ShippingMark")]
        public string ShippingMark { get; set; }
    }
}
