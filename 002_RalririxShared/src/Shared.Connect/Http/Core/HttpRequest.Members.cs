using System;
using System.Threading.Tasks;

namespace Shared.Connect.Http.Core
{
    public partial class HttpRequest
    {
        /// <summary>
        /// Lấy danh sách xe tải cố định: isError báo kết quả lỗi, onError khi lỗi, onSuccess khi có dữ liệu
        /// </summary>
        public static Task GetFixedTruck(Predicate<GetFixedTruckResponse> isError,
            Action<ErrorCode, GetFixedTruckResponse> onError, Action<GetFixedTruckResponse> onSuccess)
        {
            return new GetFixedTruckController().OnSubscribe(new GetFixedTruckRequest())
                .IsError(isError)
                .OnError(onError)
                .OnComplete(onSuccess);
        }
    }
}
