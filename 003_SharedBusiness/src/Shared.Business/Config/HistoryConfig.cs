using Newtonsoft.Json;
using Shared.Business.Storage.Bo;

namespace Shared.Business.Config
{
    /// <summary>
    /// The JSON key isPriceEqZero maps to IsPrice; both flags default to true.
    /// </summary>
    public class HistoryConfig : IConstant
    {

        [JsonProperty("isContract")] public bool IsContract { get; set; } = true;

        // Lịch sử cho phép view chi tiết nếu giá = 0 (trang thái hoàn thành)
        [JsonProperty("isPriceEqZero")] public bool IsPrice { get; set; } = true;
    }
}
