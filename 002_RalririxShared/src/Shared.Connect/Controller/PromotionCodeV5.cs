/*
 * Holds one promotion code for JSON: its name, a nested PromotionCodeModel, money amounts, end
 * time, usage counters, display flags, links and a brand list. Two properties, PromotionModel and
 * TimeLimited, read keys that differ from their C# names.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.Constant;
using Shared.Connect.Model;

namespace Shared.Connect.Controller
{
    public class PromotionCodeV5
    {
        [JsonProperty("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Bound to the key PromoteModel, so the C# name PromotionModel can change without touching
        /// the wire format.
        /// </summary>
        [JsonProperty("PromoteModel")]
        public PromotionCodeModel PromotionModel { get; set; }

        [JsonProperty("Money")]
        public int Money { get; set; }

        [JsonProperty("TimeEnd")]
        public long TimeEnd { get; set; }

        [JsonProperty("IsUsed")]
        public bool IsUsed { get; set; }

        /// <summary>
        /// Bound to the key LinmitTimeUse exactly as spelled. TimeLimited only renames it in C#, so
        /// the literal must stay as the sender writes it.
        /// </summary>
        [JsonProperty("LinmitTimeUse")]
        public int TimeLimited { get; set; }

        [JsonProperty("PromoteForCompanyIds")]
        public string PromoteForCompanyIds { get; set; }

        [JsonProperty("TimeUsed")]
        public int TimeUsed { get; set; }

        [JsonProperty("Image")]
        public string Image { get; set; }

        [JsonProperty("Highlight")]
        public bool Highlight { get; set; }

        [JsonProperty("LinkWebView")]
        public string LinkWebView { get; set; }

        [JsonProperty("IsDisplay")]
        public bool IsDisplay { get; set; }

        [JsonProperty("MaxMoney")]
        public int MaxMoney { get; set; }

        /// <summary>
        /// Null when the key is absent, so check for null before reading any brand.
        /// </summary>
        [JsonProperty("BrandList")]
        public List<string> BrandList { get; set; }
    }
}
