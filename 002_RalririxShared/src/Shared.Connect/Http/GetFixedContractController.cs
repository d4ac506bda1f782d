using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;
using Shared.Core.Interface;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Danh sách xe hợp đồng (biển số, số điện thoại)
    /// </summary>
    public class GetFixedContractController : HttpAction<GetFixedContractRequest, FixedContractResponse>
    {
        public override string GetMethodName()
        {
            return MethodName.GetFixedContract;
        }
    }

    /// <summary>
    /// Yêu cầu danh sách xe hợp đồng (không có tham số)
    /// </summary>
    public class GetFixedContractRequest
    {
    }

    /// <summary>
    /// Danh sách xe hợp đồng
    /// </summary>
    public class FixedContractResponse
    {
        [PropertyIndex(Index = 0)]
        public List<FixedCarMsg> List { get; set; }
    }

    /// <summary>
    /// Các dịch vụ web gọi bằng cách chờ kết quả (lỗi kết nối ném ngoại lệ)
    /// </summary>
    public static class HttpStorage
    {
        public static WebServices WebServices { get; } = new WebServices();
    }

    public class WebServices
    {
        /// <summary>
        /// Lấy danh sách xe hợp đồng
        /// </summary>
        public Task<FixedContractResponse> GetFixedContract()
        {
            return new HttpService(new GetFixedContractController().HttpParams).PostAsync<FixedContractResponse>(new GetFixedContractRequest());
        }
    }
}
