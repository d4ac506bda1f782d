using Newtonsoft.Json;
using Shared.Business.Storage.Bo;

namespace Shared.Business.Config
{
    public class OrderConfig : IConstant
    { 
        /**
         * Xử lý button tính tiền mặt người gửi chuyến, có hiển thị hay không
         * Tiền mặt người gửi 
         * Dòng ở Dialog nhập thông tin chuyến
         * Tạm thời bỏ nó chủ yếu dành cho người nhận trả
         * Trên My Left nó vẫn là tiền mặt người gửi
         * Để nhất quán nên gọi là COD
        **/
        [JsonProperty("isSenderInputCod")] public bool IsSenderInputCod { get; set; } = true;

        /// <summary>
        /// Each of these flags defaults to true, so an omitted key keeps it enabled.
        /// </summary>
        [JsonProperty("isName")] public bool IsName { get; set; } = true;

        [JsonProperty("isPhone")] public bool IsPhone { get; set; } = true;

        [JsonProperty("isBuild")] public bool IsBuild { get; set; } = true;

        [JsonProperty("isGoodsPrice")] public bool IsGoodsPrice { get; set; } = true;

        /// <summary>
        /// This has no initializer, so Weight is 0 when the key is omitted.
        /// </summary>
        [JsonProperty("weight")] public double Weight { get; set; }

        /// <summary>
        /// This defaults to false, unlike the flags above.
        /// </summary>
        [JsonProperty("isMultiOrder")] public bool IsMultiOrder { get; set; }
    }
}
