/*
 * Defines the V5 JSON registration call as an empty controller bound to its request and response
 * types. The request matches RegisterV3Request except that it drops Address and adds
 * ActionCommandType and Password. The response types Code as RegisterCode and keeps Time and
 * Message. In place of Reference it carries RefId, ReferUser and ReferCode.
 */
using Newtonsoft.Json;
using Shared.Connect.Constant;
using Shared.Connect.Controller.Account.Model;
using Shared.Connect.Controller.Core;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Đăng ký, cập nhật tài khoản hoặc gửi lại SMS (V5, Json) theo ActionCommandType
    /// </summary>
    public class RegisterV5Controller : HttpJsonAction<RegisterV5Request, RegisterV5Response>
    {
    }

    /// <summary>
    /// Thông tin tài khoản, thiết bị và mật khẩu của thiết bị
    /// </summary>
    public class RegisterV5Request
    {
        [JsonProperty("Language")]
        public short Language { get; set; }

        [JsonProperty("Phone")]
        public string Phone { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Email")]
        public string Email { get; set; }

        [JsonProperty("Reference")]
        public string Reference { get; set; }

        [JsonProperty("DateOfBirth")]
        public double DateOfBirth { get; set; }

        [JsonProperty("Gender")]
        public GenderEnum Gender { get; set; }

        [JsonProperty("Mrs")]
        public string Mrs { get; set; }

        /// <summary>
        /// New relative to RegisterV3Request, which has no action field, and typed as an enum from
        /// Shared.Connect.Constant.
        /// </summary>
        [JsonProperty("ActionCommandType")]
        public ActionCommandType ActionCommandType { get; set; }

        [JsonProperty("Uuid")]
        public string Uuid { get; set; }

        [JsonProperty("Model")]
        public string Model { get; set; }

        [JsonProperty("Manufacture")]
        public string Manufacture { get; set; }

        [JsonProperty("VersionRelease")]
        public string VersionRelease { get; set; }

        [JsonProperty("NetworkOperatorName")]
        public string NetworkOperatorName { get; set; }

        [JsonProperty("Device")]
        public string Device { get; set; }

        [JsonProperty("Imei")]
        public string Imei { get; set; }

        [JsonProperty("CountryCode")]
        public string CountryCode { get; set; }

        /// <summary>
        /// Also new in V5; Address from RegisterV3Request has no counterpart in this request.
        /// </summary>
        [JsonProperty("Password")]
        public string Password { get; set; }
    }

    /// <summary>
    /// Kết quả đăng ký V5
    /// </summary>
    public class RegisterV5Response
    {
        /// <summary>
        /// Typed as the RegisterCode enum, where the RegisterV2 and RegisterV3 responses carry an
        /// int under the same key.
        /// </summary>
        [JsonProperty("Code")]
        public RegisterCode Code { get; set; }

        [JsonProperty("Time")]
        public long Time { get; set; }

        [JsonProperty("Message")]
        public string Message { get; set; }

        /// <summary>
        /// Takes the place of Reference from the earlier responses and is sent under a different
        /// JSON key, RefId.
        /// </summary>
        [JsonProperty("RefId")]
        public string RefId { get; set; }

        [JsonProperty("ReferUser")]
        public string ReferUser { get; set; }

        [JsonProperty("ReferCode")]
        public string ReferCode { get; set; }
    }
}
