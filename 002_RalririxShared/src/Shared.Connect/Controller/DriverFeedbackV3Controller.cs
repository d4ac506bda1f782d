/*
 * Defines the JSON contract for submitting driver feedback. The request names the booking by
 * BookCode and driver code and carries the caller's phone and password, a rating, notes and a list
 * of feedback type ids. The response returns a list of integers under BookingFeedback.
 */
using Newtonsoft.Json;
using Shared.Connect.Controller.Core;
using System.Collections.Generic;

namespace Shared.Connect.Controller
{
    public class DriverFeedbackV3Controller : HttpJsonAction<BookingFeedbackV3Request, BookingFeedbackV3Response>
    {
    }
    public class BookingFeedbackV3Request
    {

        [JsonProperty("Phone")]
        public string Phone { get; set; }

        [JsonProperty("Password")]
        public string Password { get; set; }

        [JsonProperty("BookCode")]
        public string BookCode { get; set; }

        [JsonProperty("StrDriverCode")]
        public string StrDriverCode { get; set; }

        [JsonProperty("CompanyId")]
        public int CompanyId { get; set; }

        /// <summary>
        /// RateNumber is a byte, so any rating must fall between 0 and 255.
        /// </summary>
        [JsonProperty("RateNumber")]
        public byte RateNumber { get; set; }

        [JsonProperty("Notes")]
        public string Notes { get; set; }

        [JsonProperty("BookingTime")]
        public int BookingTime { get; set; }

        [JsonProperty("FeedbackTypeIdList")]
        public List<int> FeedbackTypeIdList { get; set; }
    }

    public class BookingFeedbackV3Response
    {
        [JsonProperty("BookingFeedback")]
        public List<int> BookingFeedback { get; set; }
    }
}
