/*
 * Surcharge groups, each with a Vietnamese Description for display. None (0) and Other (999) share
 * the same description text but keep different values, and 7 to 998 are unused.
 */
using System.ComponentModel;

namespace Shared.Connect.Controller.OrderTrip;

/// <summary>
/// Danh sách loại phí phụ thu
/// </summary>
public enum IncreaseGroupEnum
{
    [Description("Khác")]
    None = 0,
    
    [Description("Thời tiết")]
    Weather = 1,
    
    [Description("Khối lượng")]
    Weight = 2,
    
    [Description("Khung giờ")]
    Time = 3,
    
    [Description("Thu hộ")]
    Debit = 4,
    
    [Description("Loại hàng hóa")]
    ProductType = 5,
    
    [Description("Theo vùng")]
    Landmark = 6,
    
    [Description("Khác")]
    Other = 999
}
