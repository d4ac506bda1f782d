namespace Shared.Connect.Constant
{
    /// <summary>
    /// Loại mục ở dải khuyến mại của trang chủ
    /// </summary>
    public enum DashboardBonusType
    {
        Promotion,
        Advertise
    }
}
