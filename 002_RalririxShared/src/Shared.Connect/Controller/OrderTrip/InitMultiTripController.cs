using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.Constant;
using Shared.Connect.Controller.Core;
using Shared.Connect.Http.Core;
using Shared.Connect.Model;
using Shared.Core.Model;

namespace Shared.Connect.Controller.OrderTrip
{
    public class InitMultiTripController : HttpJsonAction<InitMultiTripRequest, InitMultiTripResponse>
    {
    }

    /// <summary>
    /// The Plates key is bound to VehiclePlates. Every trip in Trips goes in one request with one
    /// set of credentials.
    /// </summary>
    public class InitMultiTripRequest
    {
        [JsonProperty("Mobile")]
        public string Mobile { get; set; }
        
        [JsonProperty("Password")]
        public string Password { get; set; }

        /// <summary>
		/// Danh sách request book từng chuyến xe
		/// </summary>
		[JsonProperty("Trips")]
        public List<InitMultiTripItem> Trips { get; set; }

        /// <summary>
        /// Biển số xe được chọn
        /// </summary>
        [JsonProperty("Plates")]
        public List<string> VehiclePlates { get; set; }
    }

    /// <summary>
    /// One booking per trip. The byte fields (CountCar, BookType, Priority, SearchType) only hold 0
    /// to 255. A larger value does not compile as a constant, and an unchecked cast wraps it, e.g.
    /// 300 becomes 44.
    /// </summary>
    public class InitMultiTripItem
    {
        /// <summary>
        /// Mã chuyến
        /// </summary>
        [JsonProperty("BookId")]
        public string BookId { get; set; }

        /// <summary>
		/// Mã công ty
		/// </summary>
		[JsonProperty("CompanyId")]
        public int CompanyId { get; set; }
        
        /// <summary>
        /// The wire key is spelled CatchedTime. Keep it, because the property name does not decide
        /// the JSON name.
        /// </summary>
        [JsonProperty("CatchedTime")]
        public double CaughtTime { get; set; }
        
        [JsonProperty("FromAddress")]
        public Address FromAddress { get; set; }
        
        [JsonProperty("ToAddress")]
        public Address ToAddress { get; set; }
        
        [JsonProperty("CurrentLatLng")]
        public LatLng CurrentLatLng { get; set; }
        
        [JsonProperty("CountCar")]
        public byte CountCar { get; set; }
        
        [JsonProperty("CarType")]
        public int CarType { get; set; }
        
        [JsonProperty("BookType")]
        public byte BookType { get; set; }
        
        [JsonProperty("Priority")]
        public byte Priority { get; set; }
        
        [JsonProperty("IsReceivedCall")]
        public bool IsReceivedCall { get; set; }
        
        [JsonProperty("Comment")]
        public string Comment { get; set; }
        
        [JsonProperty("SaleOffCode")]
        public string SaleOffCode { get; set; }

        /// <summary>
        /// Unset lists are sent as JSON null, not as an empty array, under default Newtonsoft
        /// settings.
        /// </summary>
        [JsonProperty("VehiclesDeny")]
        public List<string> VehiclesDeny { get; set; }
        
        [JsonProperty("RouteId")]
        public int RouteId { get; set; }
        
        [JsonProperty("SearchType")]
        public byte SearchType { get; set; }
        
        [JsonProperty("CompanyIdsFavorite")]
        public List<int> CompanyIdsFavorite { get; set; }
        
        /// <summary>
        /// Kept independent of CompanyIdsFavorite. Nothing here stops the same company id from
        /// appearing in both lists.
        /// </summary>
        [JsonProperty("CompanyIdsDeny")]
        public List<int> CompanyIdsDeny { get; set; }
        
        [JsonProperty("OldBookId")]
        public string OldBookId { get; set; }
        
        [JsonProperty("Distance")]
        public float Distance { get; set; }

        [JsonProperty("BookTripType")]
        public BookTripType BookTripType { get; set; }

        /// <summary>
        /// Bắt buộc nếu Sinh phương pháp WhereCarType = 2
        /// </summary>
        [JsonProperty("TripPrices")]
        public List<MultiVehicleWithPrice> TripPrices { get; set; }

        /// <summary>
        /// Địa điểm
        /// </summary>
        [JsonProperty("OtherAddress")]
        public Address OtherAddress { get; set; }

        /// <summary>
        /// Gửi đồ
        /// </summary>
        [JsonProperty("IsOrderTrip")]
        public bool IsOrderTrip { get; set; }

        /// <summary>
        /// Thông tin gửi đồ
        /// </summary>
        [JsonProperty("OrderTrip")]
        public NewOrderTrip OrderTrip { get; set; }
    }

    /// <summary>
    /// Price here is documented as the customer price after promotion. VehicleWithPriceV3.Price is
    /// documented as the price before promotion, so copy the matching value.
    /// </summary>
    public class MultiVehicleWithPrice
    {
        /// <summary>
		/// Cho phép sử dụng loại xe: 4, 7, 8 , 
		/// </summary>
		[JsonProperty("CarType")]
        public int CarType { get; set; }

        /// <summary>
        /// Giá sau khuyến mại cho khách
        /// </summary>
        [JsonProperty("Price")]
        public int Price { get; set; }

        /// <summary>
		/// Phân loại giá
		/// </summary>
		[JsonProperty("PriceType")]
        public byte PriceType { get; set; }

        /// <summary>
        /// Giá dự kiến (trong khoảng giá sẽ là giá thấp nhất)
        /// </summary>
        [JsonProperty("DriverPrice")]
        public int DriverPrice { get; set; }
    }
    
    /// <summary>
    /// Ids and their display names (GoodsTypeId/GoodsTypeName, WeightId/WeightName,
    /// PaymentMethod/PaymentMethodName) are sent side by side. Nothing here keeps each pair
    /// consistent.
    /// </summary>
    public class NewOrderTrip
    {
        /// <summary>
        /// Giá đồ
        /// </summary>
        [JsonProperty("GoodsPrice")]
        public int GoodsPrice { get; set; }

        [JsonProperty("ToName")]
        public string ToName { get; set; }

        [JsonProperty("ToPhone")]
        public string ToPhone { get; set; }

        [JsonProperty("GoodsTypeId")]
        public int GoodsTypeId { get; set; }

        [JsonProperty("WeightId")]
        public int WeightId { get; set; }

        [JsonProperty("GoodsNote")]
        public string GoodsNote { get; set; }

        [JsonProperty("PaymentGroupType")]
        public int PaymentGroupType { get; set; }

        /// <summary>
        /// Money fields are ints, so only whole amounts can be sent.
        /// </summary>
        [JsonProperty("DebtMoney")]
        public int DebtMoney { get; set; }

        [JsonProperty("PaymentMethod")]
        public int PaymentMethod { get; set; }

        [JsonProperty("PaymentMethodName")]
        public string PaymentMethodName { get; set; }

        [JsonProperty("WeightName")]
        public string WeightName { get; set; }

        [JsonProperty("GoodsTypeName")]
        public string GoodsTypeName { get; set; }

        /// <summary>
		/// Số căn hộ
		/// </summary>
		[JsonProperty("ApartmentNumber")]
        public string ApartmentNumber { get; set; }

        /// <summary>
		/// Id dịch vụ áp dụng (khi chọn hoả tốc thì truyền SvcId = 2)
		/// </summary>
		[JsonProperty("ServiceId")]
        public int ServiceId { get; set; }

        /// <summary>
		/// Tên dịch vụ
		/// </summary>
		[JsonProperty("ServiceName")]
        public string ServiceName { get; set; }

        /// <summary>
		/// Giá trị dịch vụ
		/// </summary>
		[JsonProperty("ServiceValue")]
        public int ServiceValue { get; set; }

        /// <summary>
		/// Phí chuyển nợ
		/// </summary>
		[JsonProperty("DebtMoneyFee")]
        public int DebtMoneyFee { get; set; }

        /// <summary>
		/// Khối lượng (WeightName)
		/// </summary>
		[JsonProperty("WeightValue")]
        public double WeightValue { get; set; }

        /// <summary>
		/// Danh sách tuỳ chọn phiếu giao hàng
		/// </summary>
		[JsonProperty("OrderOption")]
        public string OrderOption { get; set; }
    }
}
