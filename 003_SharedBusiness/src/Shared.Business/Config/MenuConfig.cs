using Newtonsoft.Json;
using Shared.Business.Storage.Bo;

namespace Shared.Business.Config
{
    /// <summary>
    /// The JSON key for IsSupportInMenu is capitalized, unlike the other keys.
    /// </summary>
    public class MenuConfig:IConstant
    {
        /**
         * Menu-use có cho sử dụng điều khoản và chính sách
         * term-policy
         */
        [JsonProperty("isArticle")] public bool IsArticle { get; set; } = true;

        /**
         * Xử lý xóa menu thông tin khuyến mại  
         */
        [JsonProperty("isPromotion")] public bool IsPromotion { get; set; } = true;

        /// <summary>
        /// These three have no initializer and default to false, unlike the other menu flags here.
        /// </summary>
        [JsonProperty("isFixedRoute")] public bool IsFixedRoute { get; set; }
        [JsonProperty("isFixedTruck")] public bool IsFixedTruck { get; set; }
        [JsonProperty("isFixedContract")] public bool IsFixedContract { get; set; }

        /**
         * Xử lý ẩn Menu shareLink
         */
        [JsonProperty("isSwitchBoard")] public bool IsSwitchBoard { get; set; } = true;

        /**
         * Xử lý ẩn Button Hỗ trợ trong Menu
         */
        [JsonProperty("IsSupportInMenu")] public bool IsSupportInMenu { get; set; } = true;
    }
}
