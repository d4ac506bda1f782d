namespace Shared.Connect.Http;

/// <summary>
/// Stored as a byte; Fail is 0, so a default result reads as failure.
/// </summary>
public enum ExchangeStatus : byte
{
    /// <summary>
    /// Thất bại
    /// </summary>
    Fail = 0,
    
    /// <summary>
    /// Thành công
    /// </summary>
    Success = 1,
    
    /// <summary>
    /// Thất bại do ko đủ điểm thường
    /// </summary>
    MinPoint = 2,
    
    /// <summary>
    /// Tài khoản hiện tại ko active
    /// </summary>
    NotActive = 3
}
