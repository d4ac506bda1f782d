/*
 * Asks for the membership perks of a phone number, reusing AppRequest's members, and gets back a
 * list of items, each with an icon, text and a URL.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.Controller.BaseRequest;

namespace Shared.Connect.Controller.Wallet
{
    public class GetMembershipPerkController : Core.HttpJsonAction<GetMembershipPerkRequest, GetMembershipPerkResponse>
    {
    }

    public class GetMembershipPerkRequest : AppRequest
    {
        [JsonProperty("PhoneNumber")] public string PhoneNumber { get; set; }
    }

    public class GetMembershipPerkResponse
    {
        /// <summary>
        /// Null, not empty, when the reply omits the key.
        /// </summary>
        [JsonProperty("Models")] public List<MembershipPerkItemModel> Models { get; set; }
    }

    public class MembershipPerkItemModel
    {
        [JsonProperty("Icon")] public string Icon { get; set; }

        [JsonProperty("Text")] public string Text { get; set; }

        [JsonProperty("Url")] public string Url { get; set; }
    }
}
