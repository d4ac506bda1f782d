using System.Collections.Generic;
using Shared.Connect.Http;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Reader
{
    /// <summary>
    /// Trả về thông tin danh sách xe
    /// </summary>
    public interface ICarsInfoMessage
    {
        /// <summary>
        /// Có tìm thấy chuyến xe dù chỉ 1 cái trả về hay không
        /// </summary>
        bool HasCar { get; set; }

        /// <summary>
        /// Danh sách thông tin xe trả về
        /// </summary>
        [PropertyIndex(Index = 1)]
        List<CarInfoModel> InfoMessages { get; set; }
    }
}
