using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Đăng nhập bằng số điện thoại (V1): máy chủ gửi mã SMS
    /// </summary>
    public class CustLoginController : HttpAction<SignInRequest, SignInResponse>
    {
        public override string GetMethodName()
        {
            return MethodName.CustLogin;
        }
    }

    /// <summary>
    /// Số điện thoại đăng nhập
    /// </summary>
    public class SignInRequest
    {
        [PropertyIndex(Index = 0)]
        public string PhoneNumber { get; set; }
    }

    /// <summary>
    /// Kết quả đăng nhập: Code là RegisterCode, Time là thời điểm hết khóa (nếu bị khóa)
    /// </summary>
    public class SignInResponse
    {
        [PropertyIndex(Index = 0)]
        public int Code { get; set; }

        [PropertyIndex(Index = 1)]
        public long Time { get; set; }

        [PropertyIndex(Index = 2)]
        public string Message { get; set; }

        [PropertyIndex(Index = 3)]
        public string Uuid { get; set; }

        [PropertyIndex(Index = 4)]
        public string Name { get; set; }

        [PropertyIndex(Index = 5)]
        public string Address { get; set; }

        [PropertyIndex(Index = 6)]
        public string Email { get; set; }

        [PropertyIndex(Index = 7)]
        public string Reference { get; set; }
    }
}
