namespace Shared.Connect.Constant
{
    public enum NewsType
    {
        /// <summary>
        /// Nội dung thông báo chứa link và ảnh
        /// </summary>
        LinkAndImage = 0,

        /// <summary>
        /// Nội dung thông báo chỉ chứa link
        /// </summary>
        Link = 1,

        /// <summary>
        /// Nội dung thông báo chỉ chứa ảnh
        /// </summary>
        Image = 2,

        /// <summary>
        /// Nội dung thông báo giao hàng
        /// </summary>
        MenuNews = 3,

        /// <summary>
        /// Nội dung thông báo Khuyến mại & Quảng cáo
        /// </summary>
        AdvLinkAndImage = 4,

        // Other names the code uses: aliases of the values above, or new values
        AdvertiseBackRouteBooking = AdvLinkAndImage,
        /// <summary>
        /// New value after AdvLinkAndImage (4), which AdvertiseBackRouteBooking also equals.
        /// </summary>
        Content = 5,
        NotifyAndPopup = 6,
        /// <summary>
        /// Shares 6 with NotifyAndPopup.
        /// </summary>
        UpdateApp = NotifyAndPopup,
    }
}
