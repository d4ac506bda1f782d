using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.Constant;

namespace Shared.Connect.Controller.OrderTrip
{
    /// <summary>
    /// The JSON key BookState fills Trips. It stays null if the server omits it.
    /// </summary>
    public class InitMultiTripResponse
    {
        /// <summary>
        /// Danh sách trạng thái từng BookId
        /// </summary>
        [JsonProperty("BookState")] 
        public List<InitMultiTripBookStateItem> Trips { get; set; }
    }

    /// <summary>
    /// Match results to requested trips by BookId. Nothing here promises the same order as the
    /// request.
    /// </summary>
    public class InitMultiTripBookStateItem
    {
        [JsonProperty("BookId")] 
        public string BookId { get; set; }
        
        /// <summary>
        /// Thông báo thành công hay thất bại
        /// </summary>
        [JsonProperty("Msg")] 
        public string Msg { get; set; }

        /// <summary>
        /// Trạng thái đơn hàng đã trả về
        /// </summary>
        [JsonProperty("OrderStatus")]
        public OrderStatus OrderStatus { get; set; }

        /// <summary>
        /// Mã chuyến xe trả về
        /// </summary>
        [JsonProperty("OrderCode")]
        public string OrderCode { get; set; }

        /// <summary>
        /// Mô tả trạng thái chi tiết bằng text
        /// </summary>
        [JsonProperty("OrderStatusText")]
        public string OrderStatusText { get; set; }
        
        /// <summary>
        /// Nhóm trạng thái hiển thị khi thay đổi trạng thái đồ
        /// </summary>
        [JsonProperty("OrderGroupStatus")]
        public OrderGroupStatus OrderGroupStatus { get; set; }
    }
}
