namespace Shared.Connect.Controller.ApiHistory;

/// <summary>
/// Values are 0, 1, 2, 4 and 6, not consecutive; casting 3 or 5 gives an unnamed value.
/// </summary>
public enum HistoryFilterStateEnum
{
    /// <summary>
    /// Tất cả
    /// </summary>
    All = 0,
    
    /// <summary>
    /// Đang thực hiện
    /// </summary>
    OnGoing = 1,
    
    /// <summary>
    /// Chưa hoàn thành
    /// </summary>
    NoComplete = 2,
    
    /// <summary>
    /// Hoàn thành
    /// </summary>
    Complete = 4,
    
    /// <summary>
    /// Kết thúc
    /// </summary>
    Finish = 6
}
