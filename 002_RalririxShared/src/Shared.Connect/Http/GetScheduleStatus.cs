namespace Shared.Connect.Http;

/// <summary>
/// The enum is backed by byte, so values must stay within 0 to 255. HaveSchedule is Exits (1).
/// </summary>
public enum GetScheduleStatus : byte
{
    /// <summary>
    /// 0: Lỗi
    /// </summary>
    Error = 0,
    
    /// <summary>
    /// 1: Đã tồn tại lịch
    /// </summary>
    Exits = 1,
    
    /// <summary>
    /// 2: Chưa tồn tại lịch cần hủy
    /// </summary>
    NotExits = 2,

    // Other names the code uses: aliases of the values above, or new values
    HaveSchedule = Exits,
}
