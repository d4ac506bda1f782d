using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.Constant;
using Shared.Connect.Controller.Core;
using Shared.Connect.Http.Core;
using Shared.Connect.Model;
using Shared.Core;
using VehicleWithPrice = Shared.Connect.Model.VehicleWithPrice;
using Shared.Core.Model;

namespace Shared.Connect.Controller.OrderTrip
{
    /// <summary>
    /// The generic base supplies the common fields with vehicle rows typed as VehicleWithPriceV3.
    /// The two lists below are V5 additions. Either stays null, not empty, when the server leaves
    /// its key out.
    /// </summary>
    public class CheckPriceAndSaleOffCodeResponseV5 : CheckPriceAndSaleOffCodeResponse<VehicleWithPriceV3>
    {
        /// <summary>
        /// Thông tin tiện ích
        /// </summary>
        [JsonProperty("Utilities")]
        public List<UtilityItem> Utilities { get; set; }

        /// <summary>
		/// Thông tin danh sách giá tăng thêm theo loại xe
		/// </summary>
		[JsonProperty("CarTypeIncreasePrices")]
        public List<PriceCarTypeItem> CarTypeIncreasePrices { get; set; }
    }

    /// <summary>
    /// thông tin giá cơ bản theo loại xe
    /// </summary>
    public class VehicleWithPriceV3
    {
        /// <summary>
		/// Loại xe: 4, 7, 8 , 
		/// </summary>
		[JsonProperty("CarType")]
        public int CarType { get; set; }
        /// <summary>
        /// Giá trước khuyến mãi
        /// </summary>
        [JsonProperty("Price")]
        public int Price { get; set; }

        /// <summary>
		/// giá trị lớn nhất của giá này
		/// </summary>
		[JsonProperty("MaxPrice")]
        public int MaxPrice { get; set; }

        /// <summary>
        /// Giá mà tài xế nhận được  (nếu giá bằng null thì không hỗ trợ giá này)
        /// </summary>
        [JsonProperty("DriverPrice")]
        public int DriverPrice { get; set; }

        /// <summary>
		/// Giá mà tài xế nhận được khi có khoảng giá  (nếu giá bằng null thì không hỗ trợ giá này)
		/// </summary>
		[JsonProperty("DriverMaxPrice")]
        public int DriverMaxPrice { get; set; }


        /// <summary>
        /// số tiền giảm trừ
        /// </summary>
        [JsonProperty("MoneySale")]
        public int MoneySale { get; set; }

        /// <summary>
        /// Khuyến mãi theo phần trăm
        /// </summary>
        [JsonProperty("PercentSale")]
        public int PercentSale { get; set; }

        /// <summary>
        /// ValueSale : giá trị giảm trừ
        /// </summary>
        [JsonProperty("ValueSale")]
        public int ValueSale { get; set; }

        /// <summary>
        /// Mã khuyến mãi sẽ được sử dụng
        /// </summary>
        [JsonProperty("SuggestSaleCode")]
        public string SuggestSaleCode { get; set; }

        /// <summary>
        /// Tăng Giá theo phần trăm
        /// </summary>
        [JsonProperty("PercentAddition")]
        public int PercentAddition { get; set; }

        /// <summary>
        /// ValueAddition : giá trị tăng
        /// </summary>
        [JsonProperty("ValueAddition")]
        public int ValueAddition { get; set; }

        /// <summary>
        /// Loại khuyến mãi được hỗ trợ
        /// </summary>
        [JsonProperty("PromoteFormat")]
        public PromoteType PromoteFormat { get; set; }

        /// <summary>
        /// Loại giá xe
        /// </summary>
        [JsonProperty("PriceType")]
        public byte PriceType { get; set; }

        /// <summary>
        /// Thông tin thêm
        /// </summary>
        [JsonProperty("Description")]
        public string Description { get; set; }

        /// <summary>
        /// Phí chuyển nợ
        /// </summary>
        [JsonProperty("DebtFee")]
        public int DebtFee { get; set; }

        /// <summary>
        /// trạng thái giá có tăng hay không 
        /// </summary>
        [JsonProperty("IncreaseStatus")]
        public int IncreaseStatus { get; set; }

        /// <summary>
        /// Trạng thái loại xe con xuất hiện khi IncreaseStatus = 2
        /// </summary>
        [JsonProperty("SubCarTypeIds")]
        public List<int> SubCarTypeIds { get; set; }
    }

    /// <summary>
    /// Price range for one car type, plus the increase items that apply to it. Nothing here keeps
    /// CarType unique, so a repeated car type comes through as separate entries.
    /// </summary>
    public class PriceCarTypeItem
    {
        /// <summary>
        /// Plain int code. Any car-type value the server sends is accepted.
        /// </summary>
        [JsonProperty("CarType")]
        public int CarType { get; set; }

        /// <summary>
		/// Giá trị bắt đầu của khoảng giá
		/// </summary>
		[JsonProperty("Price")]
        public int Price { get; set; }

        /// <summary>
        /// Upper end of the range that starts at Price. A missing key leaves 0. A JSON null cannot
        /// go into an int and makes deserialization throw.
        /// </summary>
        [JsonProperty("MaxPrice")]
        public int MaxPrice { get; set; }

        /// <summary>
        /// Stays null when the key is absent, so check for null before enumerating.
        /// </summary>
        [JsonProperty("PriceIncreases")]
        public List<PriceIncreaseItem> PriceIncreases { get; set; }
    }

    /// <summary>
    /// One increase component. Each enum field reads either its number or its member name. An
    /// unknown number is still stored as an unnamed enum value.
    /// </summary>
    public class PriceIncreaseItem
    {
        /// <summary>
		/// Nhóm tăng giá
		/// </summary>
		[JsonProperty("IncreaseGroup")]
        public IncreaseGroupEnum IncreaseGroup { get; set; }

        /// <summary>
        /// Loại tăng giá
        /// </summary>
        [JsonProperty("IncreaseType")]
        public IncreaseTypeEnum IncreaseType { get; set; }

        /// <summary>
        /// Tăng theo %
        /// </summary>
        [JsonProperty("IncreasePercent")]
        public double IncreasePercent { get; set; }

        /// <summary>
        /// Giá tăng theo giá trực tiếp
        /// </summary>
        [JsonProperty("IncreaseMoney")]
        public int IncreaseMoney { get; set; }

        /// <summary>
        /// Giá tối đa của hạng mục tăng giá
        /// </summary>
        [JsonProperty("IncreaseMaxMoney")]
        public int IncreaseMaxMoney { get; set; }
    }
}
