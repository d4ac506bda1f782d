/*
 * Declares two enums: ShapeIdType, which tells a point result from a street result, and
 * BAErrorCode, the error codes used under BASearch. Each error code carries a Vietnamese
 * Description attribute, which can be read through System.ComponentModel.
 */
using System.ComponentModel;

// ReSharper disable InconsistentNaming
namespace Shared.Connect.BASearch
{
    public enum ShapeIdType
    {
        /// <summary>
        /// Chưa khởi tạo
        /// </summary>
        None = 0,

        /// <summary>
        /// Điểm
        /// </summary>
        Place = 1,

        /// <summary>
        /// Đường
        /// </summary>
        Street = 2
    }

    /// <summary>
    /// Success is 0. Every failure counts down from int.MaxValue, so the ten failures run from
    /// TimeOut (2147483638) to Exception (2147483647) and stay clear of small codes.
    /// </summary>
    public enum BAErrorCode
    {
        [Description("Trả về trạng thái thành công")]
        NoError = 0,

        [Description("Lỗi timeout không có kết quả")]
        TimeOut = int.MaxValue - 9,

        [Description("Api không tồn tại")]
        ApiNotFound404 = int.MaxValue - 8,

        [Description("File không tồn tại")]
        ProtocolError404 = int.MaxValue - 7,

        [Description("Lỗi trạng thái trả về từ request http")]
        OperationCanceledException = int.MaxValue- 6,

        [Description("Lỗi trạng thái trả về từ request http")]
        HttpState = int.MaxValue - 5,

        [Description("Lỗi xảy ra khi kiểm tra dữ liệu không tồn tại")]
        DataNullableResult = int.MaxValue - 4,

        [Description("Lỗi xảy ra khi kiểm tra dữ liệu không tồn tại")]
        NoResult = int.MaxValue - 3,

        [Description("Lỗi xảy ra khi kiểm tra dữ liệu lỗi")]
        InvalidData = int.MaxValue - 2,

        [Description("Lỗi xảy ra kết quả trả về không có giá trị")]
        NullableResult = int.MaxValue - 1 ,

        [Description("Lỗi xảy ra khi không kết nối được với máy chủ")]
        Exception = int.MaxValue - 0,

        // Other names the code uses: aliases of the values above, or new values
        Success = NoError,
        /// <summary>
        /// Each alias has the same value as the member it names. For a shared value, Enum.ToString
        /// may return either name.
        /// </summary>
        NotFoundApi = ApiNotFound404,
        ExceptionHttpStatus = HttpState,
    }
}
