/*
 * JSON model for a validate reply: the Code field maps to Status and AvartarLink to Avartar,
 * alongside Email and Name.
 */
namespace Shared.Connect.Controller.Account
{
    using Newtonsoft.Json;
    using Shared.Connect.Constant;

    public class ValidateV2Response
    {
        [JsonProperty("Code")]
        public ValidateCode Status { get; set; }

        [JsonProperty("Email")]
        public string Email { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("AvartarLink")]
        public string Avartar { get; set; }

    }

}
