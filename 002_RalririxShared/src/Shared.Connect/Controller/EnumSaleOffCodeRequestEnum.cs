namespace Shared.Connect.Controller
{
    /// <summary>
    /// Enum quản lý danh sách loại khuyến mại
    /// </summary>
    public enum SaleOffCodeRequestEnum
    {
        /// <summary>
        /// Lấy hết khuyến mại tồn tại trong hệ thống
        /// </summary>
        All = 0,

        /// <summary>
        /// Chi lấy khuyến mại thường
        /// </summary>
        Promotion = 1,

        /// <summary>
        /// Chỉ lấy khuyến mại của quyền lợi nổi bật
        /// </summary>
        PromotionHighLight = 2,

        /// <summary>
        /// Chỉ lấy Quà tặng
        /// </summary>
        Ads = 3,

        // Other names the code uses: aliases of the values above, or new values
        LIST = All,
    }
}
