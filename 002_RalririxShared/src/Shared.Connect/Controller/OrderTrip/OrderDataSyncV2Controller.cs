using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.Constant;
using Shared.Connect.Controller.Core;
using Shared.Connect.Http.Core;

namespace Shared.Connect.Controller.OrderTrip
{
    /// <summary>
    /// The only controller in these files that supplies its own method name instead of the one from
    /// the base.
    /// </summary>
    public class OrderDataSyncV2Controller : HttpJsonAction<OrderDataSyncRequestV2, OrderDataSyncResponseV2>
    {
		/// <summary>
		/// A constant, so every instance returns the same name from GetMethodName.
		/// </summary>
		private const string Method = "OrderDataSyncV2";

        protected override string GetMethodName()
        {
            return Method;
        }
    }

    /// <summary>
    /// CompanyId is the only input. It is sent as 0 if never set.
    /// </summary>
    public class OrderDataSyncRequestV2
    {
        [JsonProperty("CompanyId")]
        public int CompanyId { get; set; }
    }

    /// <summary>
    /// Any of the three lists is null when its key is missing, and MoneyTempFee is then 0.
    /// </summary>
    public class OrderDataSyncResponseV2
    {
        [JsonProperty("WeightTypes")]
        public List<ShipWeightConfigItemV2> WeightTypes { get; set; }

        [JsonProperty("PaymentTypes")]
        public List<ShipPaymentTypeItemV2> PaymentTypes { get; set; }

        [JsonProperty("GoodsTypes")]
        public List<ShipGoodsTypeItemV2> GoodsTypes { get; set; }

        /// <summary>
        /// phi luu nhang tam thoi
        /// </summary>
        [JsonProperty("MoneyTempFee")]
        public int MoneyTempFee { get; set; }
    }

    /// <summary>
    /// Thông tin khối lượng chuyến xe
    /// </summary>
    public class ShipWeightConfigItemV2
    {
        /// <summary>
        /// Weight ranges are half-open, (MinWeight, MaxWeight]. With rows 0–5 and 5–10, a weight of
        /// exactly 5 falls in the first row and 5.1 in the second.
        /// </summary>
        [JsonProperty("Id")]
        public int Id { get; set; }

        /// <summary>
        /// Lớn hơn MinWeight của khối lượng
        /// </summary>
        [JsonProperty("MinWeight")] 
        public float MinWeight { get; set; }

        /// <summary>
        /// Nhỏ hơn hoặc bằng MaxWeight
        /// </summary>
        [JsonProperty("MaxWeight")] 
        public float MaxWeight { get; set; }

        /// <summary>
        /// Tên của khối lượng
        /// </summary>
        [JsonProperty("Weight")] 
        public string Weight { get; set; }

        /// <summary>
        /// Phụ trội
        /// </summary>
        [JsonProperty("Surcharge")]
        public int Surcharge { get; set; }

        [JsonProperty("Description")]
        public string Description { get; set; }

        /// <summary>
        /// Loại tính giá theo khối lượng chuyến xe
        /// </summary>
        [JsonProperty("WeightFeeType")]
        public WeightFeeType WeightFeeType { get; set; }
    }

    /// <summary>
    /// A GroupType number with no named member still deserializes as an unnamed enum value.
    /// </summary>
    public class ShipPaymentTypeItemV2
    {
        /// <summary>
        /// Id của kiểu thanh toán
        /// </summary>
        [JsonProperty("Id")]
        public int Id { get; set; }

        /// <summary>
        /// Tên kiểu thanh toán
        /// </summary>
        [JsonProperty("PaymentType")]
        public string PaymentType { get; set; }

        [JsonProperty("Description")]
        public string Description { get; set; }

        /// <summary>
		/// Nhóm thanh toán trong trường hợp thanh toán cho tài xế (Payment=2)
		/// </summary>
		[JsonProperty("GroupType")]
        public PaymentGroupTypeEnum GroupType { get; set; }
    }

    /// <summary>
    /// Surcharge is an int, so only whole amounts come through.
    /// </summary>
    public class ShipGoodsTypeItemV2
    {
        /// <summary>
        /// Id của loại hàng
        /// </summary>
        [JsonProperty("Id")]
        public int Id { get; set; }

        /// <summary>
        /// Tên loại hàng
        /// </summary>
        [JsonProperty("GoodsType")]
        public string GoodsType { get; set; }

        /// <summary>
        /// Phụ phí
        /// </summary>
        [JsonProperty("Surcharge")]
        public int Surcharge { get; set; }

        [JsonProperty("Description")]
        public string Description { get; set; }
    }
}
