namespace Shared.Connect.Constant
{
    /// <summary>
    /// None is 0, the value of an unset field, meaning no screen chosen.
    /// </summary>
    public enum PromoteSortType
    {
        /// <summary>
        /// Chưa khởi tạo
        /// </summary>
        None = 0,

        /// <summary>
        /// Sắp xếp ở màn hình dashboard
        /// </summary>
        Dashboard = 1,

        /// <summary>
        /// Sắp xếp ở màn hình booking
        /// </summary>
        Booking = 2
    }
}
