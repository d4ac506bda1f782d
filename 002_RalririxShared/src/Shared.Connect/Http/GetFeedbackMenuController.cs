using System.Collections.Generic;
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Danh sách lý do đánh giá tài xế
    /// </summary>
    public class GetFeedbackMenuController : HttpAction<GetFeedbackMenuRequest, GetFeedbackMenuResponse>
    {
        public override string GetMethodName()
        {
            return MethodName.GetFeedbackMenu;
        }
    }

    /// <summary>
    /// Phiên bản danh sách lý do đang có trên máy (cũng gửi bằng Json cho bản V2)
    /// </summary>
    public class GetFeedbackMenuRequest
    {
        [PropertyIndex(Index = 0)]
        public string UserName { get; set; }

        [PropertyIndex(Index = 1)]
        public int CurrentVersion { get; set; }
    }

    /// <summary>
    /// Danh sách lý do đánh giá
    /// </summary>
    public class GetFeedbackMenuResponse
    {
        [PropertyIndex(Index = 0)]
        public List<FeedbackMenuItem> Feedbacks { get; set; }
    }

    /// <summary>
    /// Một lý do đánh giá cho một số sao
    /// </summary>
    public class FeedbackMenuItem
    {
        [PropertyIndex(Index = 0)]
        public int FeedbackTypeId { get; set; }

        [PropertyIndex(Index = 1)]
        public string NameVi { get; set; }

        [PropertyIndex(Index = 2)]
        public string NameEn { get; set; }

        [PropertyIndex(Index = 3)]
        public string ImageLink { get; set; }

        [PropertyIndex(Index = 4)]
        public byte LikeDislike { get; set; }

        [PropertyIndex(Index = 5)]
        public byte Rating { get; set; }

        [PropertyIndex(Index = 6)]
        public string ExtendJson { get; set; }
    }
}
