/*
 * Defines the JSON registration call as an empty controller bound to its request and response
 * types, with every property named through JsonProperty instead of a PropertyIndex. Compared with
 * RegisterRequestV2, the request renames PhoneNumber to Phone and IMEI to Imei, and it adds
 * DateOfBirth and Gender. The response keeps the same four fields.
 */
using Newtonsoft.Json;
using Shared.Connect.Controller.Account.Model;
using Shared.Connect.Controller.Core;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Đăng ký tài khoản (V3, Json)
    /// </summary>
    public class RegisterV3Controller : HttpJsonAction<RegisterV3Request, RegisterV3Response>
    {
    }

    /// <summary>
    /// Thông tin đăng ký và thiết bị
    /// </summary>
    public class RegisterV3Request
    {
        /// <summary>
        /// Each JsonProperty name equals its property name, so renaming a property leaves the JSON
        /// key unchanged.
        /// </summary>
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

        /// <summary>
        /// Carried as a double, while Gender is an enum from the account model namespace; neither
        /// field exists in RegisterRequestV2.
        /// </summary>
        [JsonProperty("DateOfBirth")]
        public double DateOfBirth { get; set; }

        [JsonProperty("Gender")]
        public GenderEnum Gender { get; set; }

        [JsonProperty("Address")]
        public string Address { get; set; }

        [JsonProperty("Mrs")]
        public string Mrs { get; set; }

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
    }

    /// <summary>
    /// Kết quả đăng ký: Code là RegisterCode, Time là thời điểm hết khóa
    /// </summary>
    public class RegisterV3Response
    {
        /// <summary>
        /// Code stays a plain int here, whereas RegisterV5Response types the same key as the
        /// RegisterCode enum.
        /// </summary>
        [JsonProperty("Code")]
        public int Code { get; set; }

        [JsonProperty("Time")]
        public long Time { get; set; }

        [JsonProperty("Message")]
        public string Message { get; set; }

        [JsonProperty("Reference")]
        public string Reference { get; set; }
    }
}
