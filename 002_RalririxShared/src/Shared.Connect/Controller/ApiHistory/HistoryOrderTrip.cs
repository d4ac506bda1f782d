/*
 * Holds the delivery-order part of a history trip as read from JSON. Each property is bound to the
 * key of the same name through JsonProperty. HistoryParserOrder carries one of these per trip, and
 * OrderStatus reuses the enum from the OrderTrip namespace.
 */
using Newtonsoft.Json;
using Shared.Connect.Controller.OrderTrip;

namespace Shared.Connect.Controller.ApiHistory
{
    /// <summary>
    /// Đơn giao hàng của một chuyến trong lịch sử
    /// </summary>
    public class HistoryOrderTrip
    {
        [JsonProperty("ShippingMark")]
        public string ShippingMark { get; set; }

        /// <summary>
        /// When the OrderStatus key is missing, the enum keeps its default value.
        /// </summary>
        [JsonProperty("OrderStatus")]
        public OrderStatus OrderStatus { get; set; }

        [JsonProperty("ServiceId")]
        public int ServiceId { get; set; }

        [JsonProperty("ServiceName")]
        public string ServiceName { get; set; }

        /// <summary>
        /// Fees, prices and debt amounts are ints and read 0 when their key is absent from the
        /// JSON.
        /// </summary>
        [JsonProperty("ServiceFee")]
        public int ServiceFee { get; set; }

        [JsonProperty("GoodsTypeId")]
        public int GoodsTypeId { get; set; }

        [JsonProperty("GoodsTypeName")]
        public string GoodsTypeName { get; set; }

        [JsonProperty("GoodsPrice")]
        public int GoodsPrice { get; set; }

        [JsonProperty("GoodsNote")]
        public string GoodsNote { get; set; }

        [JsonProperty("WeightId")]
        public int WeightId { get; set; }

        [JsonProperty("WeightName")]
        public string WeightName { get; set; }

        /// <summary>
        /// WeightValue is the only fractional number in this type.
        /// </summary>
        [JsonProperty("WeightValue")]
        public double WeightValue { get; set; }

        [JsonProperty("PaymentMethod")]
        public int PaymentMethod { get; set; }

        [JsonProperty("PaymentMethodName")]
        public string PaymentMethodName { get; set; }

        [JsonProperty("DebtMoney")]
        public int DebtMoney { get; set; }

        [JsonProperty("DebtMoneyFee")]
        public int DebtMoneyFee { get; set; }

        [JsonProperty("ReturnGoodsFee")]
        public int ReturnGoodsFee { get; set; }

        [JsonProperty("ApartmentNumber")]
        public string ApartmentNumber { get; set; }

        [JsonProperty("RecvFullName")]
        public string RecvFullName { get; set; }

        [JsonProperty("RecvPhone")]
        public string RecvPhone { get; set; }

        /// <summary>
        /// This Distance belongs to the order; HistoryParserOrder has a Distance of its own.
        /// </summary>
        [JsonProperty("Distance")]
        public int Distance { get; set; }
    }
}
