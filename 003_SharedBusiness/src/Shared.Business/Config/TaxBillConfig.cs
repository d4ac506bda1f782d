using Newtonsoft.Json;
using Shared.Business.Storage.Bo;

namespace Shared.Business.Config
{
    /// <summary>
    /// The SearchLink default applies whenever the JSON omits searchLink.
    /// </summary>
    public class TaxBillConfig : IConstant
    {
        /// <summary>
        /// Tra cứu hóa đơn theo URL giới hạn tra cứu trong 15 ngày
        /// </summary>
        [JsonProperty("searchLink")] public string SearchLink { get; set; } = "https://www.mifi.vn/tra-cuu/";
    }
}
