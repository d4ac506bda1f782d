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
    Complete,

    // Other names the code uses: aliases of the values above, or new values
    Wait = Processing,
    /// <summary>
    /// Wait and GROUP_BOOK both equal Processing (1), so they cannot be told apart from it.
    /// </summary>
    GROUP_BOOK = Processing,
}
