using Shared.Connect.Http;
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Controller.Account
{
    /// <summary>
    /// Đăng xuất: máy chủ xóa mật khẩu của thiết bị
    /// </summary>
    public class DeleteController : HttpAction<RemoveAccRequest, RemoveAccResponse>
    {
        public override string GetMethodName()
        {
            return MethodName.Delete;
        }
    }

    /// <summary>
    /// Tài khoản đăng xuất
    /// </summary>
    public class RemoveAccRequest
    {
        [PropertyIndex(Index = 0)]
        public string PhoneNumber { get; set; }

        [PropertyIndex(Index = 1)]
        public string Password { get; set; }

        [PropertyIndex(Index = 2)]
        public string CountryCode { get; set; }
    }

    /// <summary>
    /// Kết quả đăng xuất: Status 0 là thất bại
    /// </summary>
    public class RemoveAccResponse
    {
        [PropertyIndex(Index = 0)]
        public int Status { get; set; }
    }
}
