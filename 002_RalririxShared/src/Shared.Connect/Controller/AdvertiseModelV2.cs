/*
 * Holds one advertisement as a JSON object: company and advert ids, a title, a web link, an image
 * string and an AdvertiseEnum type, each key spelled as its property name.
 */
using System;
using Newtonsoft.Json;
using Shared.Connect.Constant;

namespace Shared.Connect.Controller
{
    public class AdvertiseModelV2
    {
        [JsonProperty("PK_AdvertiseId")]
        public int PK_AdvertiseId { get; set; }
        [JsonProperty("FK_CompanyId")]
        public int FK_CompanyId { get; set; }
        [JsonProperty("Title")]
        public string Title { get; set; }
        [JsonProperty("LinkWeb")]
        public string LinkWeb { get; set; }
        [JsonProperty("Image")]
        public string Image { get; set; }
        [JsonProperty("Type")]
        public AdvertiseEnum Type { get; set; }
    }
}
