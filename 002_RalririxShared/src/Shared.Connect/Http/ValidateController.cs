using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Xác thực mã SMS và đăng ký mật khẩu của thiết bị (V1)
    /// </summary>
    public class ValidateController : HttpAction<ValidateRequest, ValidateResponse>
    {
        public override string GetMethodName()
        {
            return MethodName.Validate;
        }
    }

    /// <summary>
    /// Mã SMS, số điện thoại và mật khẩu mới của thiết bị
    /// </summary>
    public class ValidateRequest
    {
        [PropertyIndex(Index = 0)]
        public string VerifyCode { get; set; }

        [PropertyIndex(Index = 1)]
        public string CountryCode { get; set; }

        [PropertyIndex(Index = 2)]
        public string Phone { get; set; }

        [PropertyIndex(Index = 3)]
        public string Password { get; set; }

        [PropertyIndex(Index = 4)]
        public string Uuid { get; set; }
    }

    /// <summary>
    /// Kết quả xác thực: Status 0 sai mã, 1 thành công, 2 thành công và tài khoản mới
    /// </summary>
    public class ValidateResponse
    {
        [PropertyIndex(Index = 0)]
        public int Status { get; set; }

        [PropertyIndex(Index = 1)]
        public string Email { get; set; }

        [PropertyIndex(Index = 2)]
        public string Name { get; set; }

        [PropertyIndex(Index = 3)]
        public string Avartar { get; set; }
    }
}
