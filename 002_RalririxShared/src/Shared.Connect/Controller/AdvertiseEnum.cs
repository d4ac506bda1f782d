namespace Shared.Connect.Controller
{
    /// <summary>
    /// Enum quản lý các loại thông báo được hiển thị trên màn chính
    /// </summary>
    public enum AdvertiseEnum
    {
        /// <summary>
        /// Quảng cáo
        /// </summary>
        Advertisement = 0,

        /// <summary>
        /// Giới thiệu
        /// </summary>
        Introduction = 1,

        /// <summary>
        /// Khuyến mại
        /// </summary>
        Promotion = 2,

        // Other names the code uses: aliases of the values above, or new values
        Advertise = Advertisement,
        /// <summary>
        /// Slide and SlideAdv are aliases of 1 and 2, not new types. ToString of such a value may
        /// give either name.
        /// </summary>
        Slide = Introduction,
        SlideAdv = Promotion,
    }
}
