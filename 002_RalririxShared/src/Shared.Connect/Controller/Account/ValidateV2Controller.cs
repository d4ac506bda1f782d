using Newtonsoft.Json;
using Shared.Connect.Controller.Core;

namespace Shared.Connect.Controller.Account
{
    /// <summary>
    /// Xác thực mã SMS và đăng ký mật khẩu của thiết bị (V2, Json)
    /// </summary>
    public class ValidateV2Controller : HttpJsonAction<ValidateV2Request, ValidateV2Response>
    {
    }

    /// <summary>
    /// Mã SMS, số điện thoại và mật khẩu mới của thiết bị
    /// </summary>
    public class ValidateV2Request
    {
        [JsonProperty("VerifyCode")]
        public string VerifyCode { get; set; }

        [JsonProperty("CountryCode")]
        public string CountryCode { get; set; }

        [JsonProperty("Phone")]
        public string Phone { get; set; }

        [JsonProperty("Password")]
        public string Password { get; set; }

        [JsonProperty("Uuid")]
        public string Uuid { get; set; }
    }
}
