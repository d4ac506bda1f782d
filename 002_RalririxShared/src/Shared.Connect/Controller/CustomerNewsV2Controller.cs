/*
 * Defines the JSON request and response shapes for the second customer news endpoint and binds
 * them together with an empty HttpJsonAction subclass. The request sends a phone number, a company
 * id and a LastSyncTime. The response returns its own LastSyncTime alongside a list of
 * ArticleResV2 items, each carrying paired Vietnamese and English text fields.
 */
using Newtonsoft.Json;
using Shared.Connect.Controller.Core;
using System.Collections.Generic;
using Shared.Connect.Cipher;

namespace Shared.Connect.Controller
{
    public class CustomerNewsV2Controller : HttpJsonAction<ArticleRequestV2, ArticleResponseV2>
    {
    }

    #region ArticleRequest

    public class ArticleRequestV2
    {
        [JsonProperty("PhoneNumber")]
        public string PhoneNumber { get; set; }

        [JsonProperty("CompanyId")]
        public int CompanyId { get; set; }

        [JsonProperty("LastSyncTime")]
        public long LastSyncTime { get; set; }
    }


    public class ArticleResponseV2
    {
        [JsonProperty("LastSyncTime")]
        public long LastSyncTime { get; set; }

        /// <summary>
        /// The wire key is CustomerNews, not Articles. Renaming the C# property leaves the JSON
        /// unchanged, while editing the attribute string changes the contract.
        /// </summary>
        [JsonProperty("CustomerNews")]
        public List<ArticleResV2> Articles { get; set; }
    }

    public class ArticleResV2
    {
        [JsonProperty("NewsID")]
        public int NewsId { get; set; }

        [JsonProperty("Thumb")]
        public string Thumb { get; set; }

        /// <summary>
        /// Title and Content map to the Vi properties with no suffix, while the English fields use
        /// an _EN suffix on their keys.
        /// </summary>
        [JsonProperty("Title")]
        public string TitleVi { get; set; }

        [JsonProperty("Title_EN")]
        public string TitleEn { get; set; }

        [JsonProperty("Content")]
        public string ContentVi { get; set; }

        [JsonProperty("Content_EN")]
        public string ContentEn { get; set; }

        [JsonProperty("CreatedTime")]
        public long CreatedTime { get; set; }

        [JsonProperty("ExternalLink")]
        public string ExternalLink { get; set; }

        [JsonProperty("ExternalLink_EN")]
        public string ExternalLinkEN { get; set; }

        [JsonProperty("IsMessageRead")]
        public bool IsMessageRead { get; set; }

        [JsonProperty("SecondTitleVi")]
        public string SecondTitleVi { get; set; }

        [JsonProperty("SecondTitleEn")]
        public string SecondTitleEn { get; set; }
    }

    #endregion
}
