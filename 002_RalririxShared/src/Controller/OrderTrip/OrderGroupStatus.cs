namespace Shared.Connect.Controller.OrderTrip;

public enum OrderGroupStatus
{
    /// <summary>
    /// Mới tạo
    /// </summary>
    New,
    
    /// <summary>
    /// Đang thực hiện
    /// </summary>
    Processing,
    
    /// <summary>
    /// Hoàn thành
    /// </summary>
    Complete
}
