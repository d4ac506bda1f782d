using System.Collections.Generic;
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Điểm thưởng hiện có và lịch sử điểm thưởng (theo trang)
    /// </summary>
    public class BonusPointsController : HttpAction<BonusPointsRequest, BonusPointsResponse>
    {
        public override string GetMethodName()
        {
            return MethodName.CustGetRewardDetail;
        }
    }

    /// <summary>
    /// Khách hàng và trang cần lấy
    /// </summary>
    public class BonusPointsRequest
    {
        [PropertyIndex(Index = 0)]
        public string Username { get; set; }

        [PropertyIndex(Index = 1)]
        public int Page { get; set; }

        [PropertyIndex(Index = 2)]
        public int PageSize { get; set; }
    }

    /// <summary>
    /// Lịch sử và tổng điểm thưởng
    /// </summary>
    public class BonusPointsResponse
    {
        [PropertyIndex(Index = 0)]
        public List<BonusPointModel> BonusPointDetails { get; set; }

        [PropertyIndex(Index = 1)]
        public int CurrentPoints { get; set; }
    }

    /// <summary>
    /// Một lần cộng hoặc đổi điểm; SentTime tính bằng giây
    /// </summary>
    public class BonusPointModel
    {
        [PropertyIndex(Index = 0)]
        public long SentTime { get; set; }

        [PropertyIndex(Index = 1)]
        public RewardType RewardType { get; set; }

        [PropertyIndex(Index = 2)]
        public int BonusPoint { get; set; }

        [PropertyIndex(Index = 3)]
        public int NewPoint { get; set; }

        [PropertyIndex(Index = 4)]
        public string FromAddress { get; set; }

        [PropertyIndex(Index = 5)]
        public string ToAddress { get; set; }

        [PropertyIndex(Index = 6)]
        public string Description { get; set; }
    }
}
