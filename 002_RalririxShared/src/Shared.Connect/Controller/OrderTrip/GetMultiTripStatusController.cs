/*
 * Declares the action and JSON shapes for asking the status of several trips in one call. The
 * request carries the mobile credentials, a position and a list of trip ids. The response returns
 * a position plus a list of trip entries, each with its order state, driver details and vehicle
 * details.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.Controller.Core;
using Shared.Connect.Http.Core;

namespace Shared.Connect.Controller.OrderTrip
{
    /// <summary>
    /// The subclass is empty, so its generic arguments alone bind these request and response types
    /// to the inherited action.
    /// </summary>
    public class GetMultiTripStatusController : HttpJsonAction<GetMultiTripStatusRequest, GetMultiTripStatusResponse>
    {
    }

    public class GetMultiTripStatusRequest
    {
        /// <summary>
        /// Mobile and Password go in the JSON body of every call, as they do in the other
        /// multi-trip requests in this namespace.
        /// </summary>
        [JsonProperty("Mobile")]
        public string Mobile { get; set; }
        
        [JsonProperty("Password")]
        public string Password { get; set; }
        
        /// <summary>
        /// Toạ độ tài xế / Tự phục vụ
        /// </summary>
        [JsonProperty("Lat")]
        public double Lat { get; set; }
        
        /// <summary>
        /// Lat and Lng are doubles here and in the top-level response, while each response trip
        /// item uses floats for its own coordinates.
        /// </summary>
        [JsonProperty("Lng")]
        public double Lng { get; set; }

        /// <summary>
		/// Danh sách chuyến xe cần lấy trạng thái
		/// </summary>
		[JsonProperty("Trips")]
        public List<GetMultiTripRequestItem> Trips { get; set; }
    }

    public class GetMultiTripRequestItem
    {
        /// <summary>
        /// BookId is the only field in each entry, so each trip is identified by this string alone.
        /// </summary>
        [JsonProperty("BookId")]
        public string BookId { get; set; }
    }
    
    public class GetMultiTripStatusResponse
    {
        [JsonProperty("Trips")]
        public List<GetMultiTripResponseItem> Trips { get; set; }

        [JsonProperty("Lat")]
        public double Lat { get; set; }

        [JsonProperty("Lng")]
        public double Lng { get; set; }
    }

    public class GetMultiTripResponseItem
    {
        [JsonProperty("BookId")]
        public string BookId { get; set; }

        [JsonProperty("OrderCode")]
        public string OrderCode { get; set; }

        /// <summary>
        /// The JSON key "OrderState" differs from the property name OrderStatus, so the property
        /// can be renamed but the key must stay as it is.
        /// </summary>
        [JsonProperty("OrderState")]
        public OrderStatus OrderStatus { get; set; }

        [JsonProperty("OrderStatusText")]
        public string OrderStatusText { get; set; }

        [JsonProperty("OrderGroupStatus")]
        public OrderGroupStatus OrderGroupStatus { get; set; }
        
        /// <summary>
        /// If the JSON omits DriverInfo or VehicleInfo, the property is left null, so callers must
        /// check it before reading the nested fields.
        /// </summary>
        [JsonProperty("DriverInfo")]
        public GetMultiTripResponseItemDriverInfo DriverInfo { get; set; }

        [JsonProperty("VehicleInfo")]
        public GetMultiTripResponseItemVehicleInfo VehicleInfo { get; set; }

        [JsonProperty("Lat")]
        public float Lat { get; set; }

        [JsonProperty("Lng")]
        public float Lng { get; set; }
    }

    public class GetMultiTripResponseItemDriverInfo
    {
        [JsonProperty("DriverName")]
        public string DriverName { get; set; }

        [JsonProperty("DriverMobile")]
        public string DriverMobile { get; set; }

        [JsonProperty("Rating")]
        public float Rating { get; set; }

        [JsonProperty("DriverCode")]
        public string DriverCode { get; set; }

        [JsonProperty("ImageLink")]
        public string ImageLink { get; set; }
    }

    public class GetMultiTripResponseItemVehicleInfo
    {
        [JsonProperty("VehiclePlate")]
        public string VehiclePlate { get; set; }

        [JsonProperty("PrivateCode")]
        public string PrivateCode { get; set; }

        [JsonProperty("ImageLink")]
        public string ImageLink { get; set; }

        [JsonProperty("SCarType")]
        public int SCarType { get; set; }

        [JsonProperty("VehicleType")]
        public string VehicleType { get; set; }

        /// <summary>
        /// The JSON key "VehicleName" maps to VehicleTypeName, a separate value from the
        /// VehicleType string above it.
        /// </summary>
        [JsonProperty("VehicleName")]
        public string VehicleTypeName { get; set; }

        [JsonProperty("Color")]
        public string Color { get; set; }

        /// <summary>
        /// Số chỗ ngồi của xe
        /// </summary>
        [JsonProperty("Seat")]
        public byte Seat { get; set; }
    }
}
