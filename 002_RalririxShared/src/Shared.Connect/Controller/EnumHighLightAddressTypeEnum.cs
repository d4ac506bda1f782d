using System.ComponentModel;

namespace Shared.Connect.Controller
{
    /// <summary>
    /// Enum quản lý danh sách loại điểm đánh dấu được mở bổ sung của 1 khách hàng
    /// </summary>
    public enum HighLightAddressTypeEnum
    {
        /// <summary>
        /// Điểm thường
        /// </summary>
        [Description("Điểm thường")]
        Normal = 0,

        /// <summary>
        /// Điểm môi giới
        /// </summary>
        [Description("Điểm môi giới")]
        BrokeragePoints = 1,

        // Other names the code uses: aliases of the values above, or new values
        Home = 2,
    }
}
