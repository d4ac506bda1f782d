/*
 * Declares the Json request and response for a login that also registers a device password, sent
 * through HttpJsonAction rather than the indexed byte format the HttpAction controllers here use.
 * The controller body is empty, so it adds no method name of its own. What goes out comes from
 * CustLoginOnSignRequest, and what comes back is read into CustLoginOnSignResponse. Each property
 * has a JsonProperty name equal to its own name, so the Json names stay fixed even if a C#
 * property is renamed.
 */
using Newtonsoft.Json;
using Shared.Connect.Controller.Account.Model;
using Shared.Connect.Controller.Core;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Đăng nhập kèm đăng ký mật khẩu của thiết bị, không qua SMS (đối tác G7, Json)
    /// </summary>
    public class CustLoginOnSignController : HttpJsonAction<CustLoginOnSignRequest, CustLoginOnSignResponse>
    {
    }

    /// <summary>
    /// Thông tin tài khoản, thiết bị và mật khẩu mới của thiết bị
    /// </summary>
    public class CustLoginOnSignRequest
    {
        /// <summary>
        /// Language is sent as a Json number, since the property is a short.
        /// </summary>
        [JsonProperty("Language")]
        public short Language { get; set; }

        [JsonProperty("Phone")]
        public string Phone { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Email")]
        public string Email { get; set; }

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

        [JsonProperty("Reference")]
        public string Reference { get; set; }

        [JsonProperty("Password")]
        public string Password { get; set; }

        [JsonProperty("DateOfBirth")]
        public double DateOfBirth { get; set; }

        [JsonProperty("Gender")]
        public GenderEnum Gender { get; set; }
    }

    /// <summary>
    /// Tài khoản đã đăng nhập
    /// </summary>
    public class CustLoginOnSignResponse
    {
        /// <summary>
        /// The response is read only by these four Json names. Newtonsoft by default skips any
        /// other field the server sends that has no matching property.
        /// </summary>
        [JsonProperty("Mobile")]
        public string Mobile { get; set; }

        [JsonProperty("RefId")]
        public string RefId { get; set; }

        [JsonProperty("ReferUser")]
        public string ReferUser { get; set; }

        [JsonProperty("ReferCode")]
        public string ReferCode { get; set; }
    }
}
