/*
 * Holds autocomplete search settings mapped from JSON, and the initializer defaults stay for any
 * missing key; the type key fills the property named State.
 */
using Newtonsoft.Json;

namespace Shared.Business.Config
{
    public class AutoSearchType : IConstant
    {
        [JsonProperty("type")]
        public SearchAutoCompleteType State { get; set; } = SearchAutoCompleteType.ValneFen;

        [JsonProperty("url")]
        public string Url { get; set; } = "http://geocode.example:5600";

        [JsonProperty("keys")]
        public string Keys { get; set; }

        /// <summary>
        /// The JSON key keygg maps to KeyGoogle.
        /// </summary>
        [JsonProperty("keygg")]
        public string KeyGoogle { get; set; }

        [JsonProperty("keyVietMap")]
        public string KeyVietMap { get; set; }

        /// <summary>
        /// The defaults are 5 for size, 5000 for distance, 50000 for toDistance and 1000 for
        /// timerRequest; no unit is fixed here.
        /// </summary>
        [JsonProperty("size")]
        public int Size { get; set; } = 5;

        [JsonProperty("distance")]
        public int Distance { get; set; } = 5000;

        [JsonProperty("toDistance")]
        public int ToDistance { get; set; } = 50000;

        [JsonProperty("isHighLight")]
        public bool IsHighLight { get; set; }

        [JsonProperty("isCurrentLocation")]
        public bool IsCurrentLocation { get; set; }

        [JsonProperty("isToolbarPin")]
        public bool IsToolbarPin { get; set; } = true;

        /// <summary>
        /// Kept as a string and defaults to 1.1.
        /// </summary>
        [JsonProperty("apiVietMapVersion")]
        public string ApiVietMapVersion { get; set; } = "1.1";

        [JsonProperty("timerRequest")]
        public int TimerRequest { get; set; } = 1000;
    }
}
