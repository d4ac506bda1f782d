namespace Shared.Connect.Controller;

/// <summary>
/// Danh sách nhóm phân loại thao tác điểm
/// </summary>
public enum PointExchangeType : int
{
    /// <summary>
    /// Thu thêm điểm của 1 chuyến xe
    /// </summary>
    GainPoint = 0,
    
    /// <summary>
    /// Tiêu điểm để nhận 1 phần thưởng
    /// </summary>
    SpendPoint = 1,

    // Other names the code uses: aliases of the values above, or new values
    Increase = GainPoint,
    /// <summary>
    /// Increase and Decrease equal GainPoint (0) and SpendPoint (1), so they are extra names, not
    /// new kinds.
    /// </summary>
    Decrease = SpendPoint,
}
