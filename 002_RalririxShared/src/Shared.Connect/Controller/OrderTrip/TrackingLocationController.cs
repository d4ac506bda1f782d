using Newtonsoft.Json;
using Shared.Connect.Controller.Core;

namespace Shared.Connect.Controller.OrderTrip
{
    /// <summary>
    /// Vị trí xe và trạng thái của một đơn giao hàng
    /// </summary>
    public class TrackingLocationController : HttpJsonAction<TrackingLocationRequest, TrackingLocationResponse>
    {
    }

    /// <summary>
    /// Đơn cần theo dõi
    /// </summary>
    public class TrackingLocationRequest
    {
        [JsonProperty("PhoneNumber")]
        public string PhoneNumber { get; set; }

        [JsonProperty("Password")]
        public string Password { get; set; }

        [JsonProperty("BookCode")]
        public string BookCode { get; set; }

        [JsonProperty("Plate")]
        public string Plate { get; set; }

        [JsonProperty("ShippingMark")]
        public string ShippingMark { get; set; }
    }

    /// <summary>
    /// Vị trí xe và trạng thái đơn
    /// </summary>
    public class TrackingLocationResponse
    {
        [JsonProperty("Lat")]
        public double Lat { get; set; }

        [JsonProperty("Lng")]
        public double Lng { get; set; }

        [JsonProperty("OrderStatus")]
        public OrderStatus OrderStatus { get; set; }
    }
}
