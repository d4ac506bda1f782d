using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.Controller.Core;
using Shared.Connect.Http.Core;

namespace Shared.Connect.Controller.OrderTrip
{
    /// <summary>
    /// Reads the same GetMultiTripStatusResponse shape as the status poll, including the position
    /// and per-trip details.
    /// </summary>
    public class UpdateMultiTripStatusController : HttpJsonAction<UpdateMultiTripStatusRequest, GetMultiTripStatusResponse>
    {
    }

    public class UpdateMultiTripStatusRequest
    {
        [JsonProperty("Mobile")]
        public string Mobile { get; set; }

        [JsonProperty("Password")]
        public string Password { get; set; }

        /// <summary>
		/// Danh sách chuyến xe muốn sửa đổi trạng thái
		/// </summary>
		[JsonProperty("Trips")]
        public List<UpdateMultiTripStatusItem> Trips { get; set; }
    }

    /// <summary>
    /// Several trips can change state in one call, each with its own comment.
    /// </summary>
    public class UpdateMultiTripStatusItem
    {
        /// <summary>
        /// BookId / BookingReqId
        /// </summary>
        [JsonProperty("BookId")]
        public string BookId { get; set; }
        
        /// <summary>
        /// Trạng thái chuyến xe muốn update
        /// </summary>
        [JsonProperty("OrderState")]
        public OrderStatus OrderState { get; set; }

        /// <summary>
		/// Ghi chú (mục đích ghi chú: nếu trạng thái hủy xe là Ngoài vùng phục vụ thì không tính phí hủy)
		/// </summary>
		[JsonProperty("Comment")]
        public string Comment { get; set; }
    }

    public class UpdateMultiTripStatusResponse
    {
        [JsonProperty("Trips")]
        public List<UpdatedOrderTripsByMobileItem> Trips { get; set; }
    }

    /// <summary>
    /// BookId is a Guid here but a string in the requests. A value that is not GUID-formatted makes
    /// deserialization throw.
    /// </summary>
    public class UpdatedOrderTripsByMobileItem
    {
        [JsonProperty("BookId")]
        public Guid BookId { get; set; }
        
        [JsonProperty("OrderState")]
        public OrderStatus OrderState { get; set; }
        
        [JsonProperty("Comment")]
        public string Comment { get; set; }
    }
}
