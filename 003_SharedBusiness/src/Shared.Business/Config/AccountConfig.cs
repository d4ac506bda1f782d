/*
 * Holds account settings that Newtonsoft.Json fills from the camelCase key named on each property.
 * Keys missing from the JSON keep the initializer values, so IsName, IsReference, IsMrs and
 * IsSignup start true and the other flags start false.
 */
using Newtonsoft.Json;

namespace Shared.Business.Config
{
    public class AccountConfig : IConstant
    {
        [JsonProperty("isName")]
        public bool IsName { get; set; } = true;

        /// <summary>
        /// Each Is flag and its IsRequired flag are separate properties, and nothing here makes a
        /// required flag depend on its matching flag.
        /// </summary>
        [JsonProperty("isRequiredName")]
        public bool IsRequiredName { get; set; } = false;

        [JsonProperty("isEmail")]
        public bool IsEmail { get; set; } = false;

        [JsonProperty("isRequiredEmail")]
        public bool IsRequiredEmail { get; set; } = false;

        [JsonProperty("isAddress")]
        public bool IsAddress { get; set; } = false;

        [JsonProperty("isRequiredAddress")]
        public bool IsRequiredAddress { get; set; } = false;

        [JsonProperty("isGender")]
        public bool IsGender { get; set; } = false;

        [JsonProperty("isDob")]
        public bool IsDob { get; set; } = false;

        [JsonProperty("isRequiredDob")]
        public bool IsRequiredDob { get; set; } = false;

        [JsonProperty("isReference")]
        public bool IsReference { get; set; } = true;

        [JsonProperty("isOverView")]
        public bool IsOverView { get; set; } = false;

        [JsonProperty("isMrs")]
        public bool IsMrs { get; set; } = true;

        [JsonProperty("isSignup")]
        public bool IsSignup { get; set; } = true;

        /// <summary>
        /// Defaults to 300 when the key is missing.
        /// </summary>
        [JsonProperty("waitSmsTime")]
        public int WaitSmsTime { get; set; } = 300;
    }
}
