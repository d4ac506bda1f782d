using System.ComponentModel;

namespace Shared.Connect.Http.Core
{
    /// <summary>
    /// Danh sách mã lỗi
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>
        /// Trả về trạng thái thành công
        /// </summary>
        [Description("Trả về trạng thái thành công")]
        NoError = 0,

        /// <summary>
        /// Lỗi timeout không có kết quả
        /// </summary>
        [Description("Lỗi timeout không có kết quả")]
        TimeOut = int.MaxValue - 9,

        /// <summary>
        /// Lỗi api không tồn tại
        /// </summary>
        [Description("Api không tồn tại")]
        ApiNotFound404 = int.MaxValue - 8,

        /// <summary>
        /// Lỗi file không tồn tại
        /// </summary>
        [Description("File không tồn tại")]
        ProtocolError404 = int.MaxValue - 7,

        /// <summary>
        /// Lỗi trạng thái hủy request http
        /// </summary>
        [Description("Lỗi trạng thái trả về từ request http")]
        OperationCanceledException = int.MaxValue - 6,

        /// <summary>
        /// Lỗi trạng thái trả về từ request http
        /// </summary>
        [Description("Lỗi trạng thái trả về từ request http")]
        HttpState = int.MaxValue - 5,

        /// <summary>
        /// Lỗi trạng thái kiểm tra kết quả trả về không tồn tại
        /// </summary>
        [Description("Lỗi xảy ra khi kiểm tra dữ liệu không tồn tại")]
        DataNullableResult = int.MaxValue - 4,

        /// <summary>
        /// Lỗi trạng thái kiểm tra kết quả trả về không tồn tại
        /// </summary>
        [Description("Lỗi xảy ra khi kiểm tra dữ liệu không tồn tại")]
        NoResult = int.MaxValue - 3,

        /// <summary>
        /// Lỗi trạng thái kiểm tra kết quả trả về bị lỗi
        /// </summary>
        [Description("Lỗi xảy ra khi kiểm tra dữ liệu lỗi")]
        InvalidData = int.MaxValue - 2,

        /// <summary>
        /// Lỗi trạng thái kiểm tra kết quả trả về là null
        /// </summary>
        [Description("Lỗi xảy ra kết quả trả về không có giá trị")]
        NullableResult = int.MaxValue - 1,

        /// <summary>
        /// Lỗi xảy ra khi truy vấn bị lỗi
        /// </summary>
        [Description("Lỗi xảy ra khi không kết nối được với máy chủ")]
        Exception = int.MaxValue - 0,

        // Other names the code uses: aliases of the values above, or new values
        Ok = NoError,
        /// <summary>
        /// Ok and Success equal NoError (0), and only zero means success.
        /// </summary>
        Success = NoError,
        /// <summary>
        /// NoSubscribe shares ApiNotFound404's value: int.MaxValue - 8 = 2147483639.
        /// </summary>
        NoSubscribe = ApiNotFound404,
        /// <summary>
        /// HttpResourceNotFound is ProtocolError404: int.MaxValue - 7 = 2147483640.
        /// </summary>
        HttpResourceNotFound = ProtocolError404,
        /// <summary>
        /// NotRecognized is HttpState (2147483642). Local failure codes fill the top ten ints,
        /// 2147483638 to 2147483647, so a constant above Exception would overflow.
        /// </summary>
        NotRecognized = HttpState,
    }
}
