/*
 * Holds one rating reason read from JSON: a numeric feedback type and its Vietnamese and English
 * names, listed in RatingStarModel.NoteList.
 */
using Newtonsoft.Json;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Một lý do đánh giá
    /// </summary>
    public class RateNoteModel
    {
        [JsonProperty("FeedbackTypeId")]
        public int FeedbackTypeId { get; set; }

        [JsonProperty("NameVi")]
        public string NameVi { get; set; }

        [JsonProperty("NameEn")]
        public string NameEn { get; set; }
    }
}
