using Newtonsoft.Json;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Thẻ thành viên: số thẻ, mã QR, hạn dùng và số dư
    /// </summary>
    public class MemberCardModel
    {
        [JsonProperty("Serial")]
        public string Serial { get; set; }

        [JsonProperty("SummaryInfo")]
        public string SummaryInfo { get; set; }

        [JsonProperty("ExpireDate")]
        public long ExpireDate { get; set; }

        [JsonProperty("CurrentMoney")]
        public int CurrentMoney { get; set; }

        [JsonProperty("BonusMoney")]
        public int BonusMoney { get; set; }
    }
}
