using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.Controller.Core;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Thẻ thành viên và lịch sử giao dịch của thẻ (V3, Json)
    /// </summary>
    public class CustGetCardDetailV3Controller : HttpJsonAction<CustGetCardDetailV3Request, CustGetCardDetailV3Response>
    {
    }

    /// <summary>
    /// Khách hàng và trang lịch sử cần lấy
    /// </summary>
    public class CustGetCardDetailV3Request
    {
        [JsonProperty("Mobile")]
        public string Mobile { get; set; }

        [JsonProperty("Password")]
        public string Password { get; set; }

        [JsonProperty("Page")]
        public int Page { get; set; }

        [JsonProperty("PageSize")]
        public int PageSize { get; set; }
    }

    /// <summary>
    /// Thẻ và lịch sử; Status là CardPaymentStatus
    /// </summary>
    public class CustGetCardDetailV3Response
    {
        [JsonProperty("Status")]
        public int Status { get; set; }

        [JsonProperty("Message")]
        public string Message { get; set; }

        [JsonProperty("CardDetail")]
        public MemberCardModel CardDetail { get; set; }

        [JsonProperty("CardHistories")]
        public List<HistoryPaymentCardV3> CardHistories { get; set; }
    }
}
