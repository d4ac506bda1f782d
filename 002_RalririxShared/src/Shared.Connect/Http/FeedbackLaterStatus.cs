namespace Shared.Connect.Http;

/// <summary>
/// Unlike the byte status enums, this one is int; Fail is 0, so a default value reads as failure.
/// </summary>
public enum FeedbackLaterStatus
{
    /// <summary>
    /// Không có lý do xác định
    /// </summary>
    Fail = 0,
        
    /// <summary>
    /// Thêm thành công
    /// </summary>
    Success = 1,
    
    /// <summary>
    /// Ko thảo nhã được
    /// </summary>
    Late = 2,
    
    /// <summary>
    /// chuyến ko tồn tại
    /// </summary>
    BookNotExists = 3,
    
    /// <summary>
    /// Đã tồn tại đánh giá từ chuyến
    /// </summary>
    Duplicate = 4,
    
    /// <summary>
    /// Lỗi runtime
    /// </summary>
    Exception = 5
}
