using System.Collections.Generic;
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Danh sách trang hỗ trợ khách hàng
    /// </summary>
    public class GetCustomerHelperController : HttpAction<GetCustomerHelperRequest, GetCustomerHelperResponse>
    {
        public override string GetMethodName()
        {
            return MethodName.GetCustomerHelper;
        }
    }

    /// <summary>
    /// Yêu cầu danh sách trang hỗ trợ (không có tham số)
    /// </summary>
    public class GetCustomerHelperRequest
    {
    }

    /// <summary>
    /// Danh sách trang hỗ trợ
    /// </summary>
    public class GetCustomerHelperResponse
    {
        [PropertyIndex(Index = 0)]
        public List<HelperNewResponse> Helpers { get; set; }
    }

    /// <summary>
    /// Một trang hỗ trợ: tiêu đề, biểu tượng và đường dẫn theo ngôn ngữ
    /// </summary>
    public class HelperNewResponse
    {
        [PropertyIndex(Index = 0)]
        public string TitleVi { get; set; }

        [PropertyIndex(Index = 1)]
        public string TitleEn { get; set; }

        [PropertyIndex(Index = 2)]
        public string IconVi { get; set; }

        [PropertyIndex(Index = 3)]
        public string IconEn { get; set; }

        [PropertyIndex(Index = 4)]
        public string LinkVi { get; set; }

        [PropertyIndex(Index = 5)]
        public string LinkEn { get; set; }
    }
}
