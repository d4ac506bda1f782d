using System.Collections.Generic;
using Newtonsoft.Json;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Nội dung của một mức sao và các lý do của nó
    /// </summary>
    public class RatingStarModel
    {
        [JsonProperty("Rating")]
        public int Rating { get; set; }

        [JsonProperty("Title")]
        public string Title { get; set; }

        [JsonProperty("Content")]
        public string Content { get; set; }

        [JsonProperty("TextCommand")]
        public string TextCommand { get; set; }

        [JsonProperty("IsReasonListShow")]
        public bool IsReasonListShow { get; set; }

        [JsonProperty("NoteList")]
        public List<RateNoteModel> NoteList { get; set; }
    }
}
