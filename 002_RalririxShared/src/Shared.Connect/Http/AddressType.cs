namespace Shared.Connect.Http
{
    /// <summary>
    /// Danh sách loại địa chỉ của 1 khách hàng
    /// </summary>
    public enum AddressType
    {
        /// <summary>
        /// Địa điểm gần nhà
        /// </summary>
        Home = 0,

        /// <summary>
        /// Địa điểm gần công ty
        /// </summary>
        Company,

        /// <summary>
        /// Địa điểm khác
        /// </summary>
        Other
    }
}
