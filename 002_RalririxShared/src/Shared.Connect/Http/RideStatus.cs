using Shared.Connect.Http.ApiHistory;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Trạng thái chuyến trong lịch sử (HistoryParser.Status)
    /// </summary>
    public enum RideStatus
    {
        Success = (int)HistoryStatus.Success
    }
}
