using Newtonsoft.Json;
using Shared.Connect.Constant;
using Shared.Connect.Controller.Account.Model;
using Shared.Connect.Controller.Core;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Đăng nhập bằng số điện thoại (V3, Json)
    /// </summary>
    public class CustLoginV3Controller : HttpJsonAction<CustLoginV3Request, CustLoginV3Response>
    {
    }

    /// <summary>
    /// Số điện thoại đăng nhập
    /// </summary>
    public class CustLoginV3Request
    {
        [JsonProperty("Phone")]
        public string Phone { get; set; }
    }

    /// <summary>
    /// Kết quả đăng nhập V3: RandomKey là Uuid của thiết bị, BanToDate là thời điểm hết khóa
    /// </summary>
    public class CustLoginV3Response
    {
        [JsonProperty("Code")]
        public RegisterCode Code { get; set; }

        [JsonProperty("Message")]
        public string Message { get; set; }

        [JsonProperty("BanToDate")]
        public long BanToDate { get; set; }

        [JsonProperty("RandomKey")]
        public string RandomKey { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Address")]
        public string Address { get; set; }

        [JsonProperty("Email")]
        public string Email { get; set; }

        [JsonProperty("RefId")]
        public string RefId { get; set; }

        [JsonProperty("ReferCode")]
        public string ReferCode { get; set; }

        [JsonProperty("ReferUser")]
        public string ReferUser { get; set; }

        [JsonProperty("DateOfBirth")]
        public double DateOfBirth { get; set; }

        [JsonProperty("Gender")]
        public GenderEnum Gender { get; set; }
    }
}
