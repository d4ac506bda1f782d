using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Gửi góp ý về ứng dụng
    /// </summary>
    public class AppFeedbackController : HttpAction<AppFeedbackRequest, AppFeedbackResponse>
    {
        public override string GetMethodName()
        {
            return MethodName.AppFeedback;
        }
    }

    /// <summary>
    /// Góp ý của khách hàng
    /// </summary>
    public class AppFeedbackRequest
    {
        [PropertyIndex(Index = 0)]
        public string PhoneNumber { get; set; }

        [PropertyIndex(Index = 1)]
        public string Password { get; set; }

        [PropertyIndex(Index = 2)]
        public string Title { get; set; }

        [PropertyIndex(Index = 3)]
        public string Content { get; set; }
    }

    /// <summary>
    /// Kết quả gửi góp ý
    /// </summary>
    public class AppFeedbackResponse
    {
        [PropertyIndex(Index = 0)]
        public bool Status { get; set; }
    }
}
