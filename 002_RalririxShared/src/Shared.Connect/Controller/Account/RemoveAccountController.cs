using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Controller.Account
{
    /// <summary>
    /// Xóa tài khoản
    /// </summary>
    public class RemoveAccountController : HttpAction<RemoveAccountRequest, RemoveAccountResponse>
    {
    }

    /// <summary>
    /// Tài khoản cần xóa
    /// </summary>
    public class RemoveAccountRequest
    {
        [PropertyIndex(Index = 0)]
        public string PhoneNumber { get; set; }

        [PropertyIndex(Index = 1)]
        public string Password { get; set; }
    }

    /// <summary>
    /// Kết quả xóa tài khoản
    /// </summary>
    public class RemoveAccountResponse
    {
        [PropertyIndex(Index = 0)]
        public bool Status { get; set; }
    }
}
