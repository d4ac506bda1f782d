using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.Controller.Core;
using Shared.Connect.Http;

namespace Shared.Connect.Controller
{
    /// <summary>
    /// Danh sách lý do đánh giá theo số sao (V2, Json)
    /// </summary>
    public class GetFeedbackMenuV2Controller : HttpJsonAction<GetFeedbackMenuRequest, GetFeedbackMenuV2Response>
    {
    }

    /// <summary>
    /// Lý do đánh giá theo số sao
    /// </summary>
    public class GetFeedbackMenuV2Response
    {
        [JsonProperty("Feedbacks")]
        public List<RatingStarModel> Feedbacks { get; set; }
    }
}
