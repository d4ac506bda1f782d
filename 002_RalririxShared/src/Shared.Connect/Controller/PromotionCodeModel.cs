using Newtonsoft.Json;
using Shared.Connect.Constant;

namespace Shared.Connect.Controller
{
    /// <summary>
    /// Mã khuyến mại: mã, cách giảm và ảnh
    /// </summary>
    public class PromotionCodeModel
    {
        [JsonProperty("Code")]
        public string Code { get; set; }

        [JsonProperty("PromoteType")]
        public PromoteType PromoteType { get; set; }

        [JsonProperty("Banner")]
        public string Banner { get; set; }
    }
}
