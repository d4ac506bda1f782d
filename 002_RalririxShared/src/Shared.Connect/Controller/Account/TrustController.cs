/*
 * Defines the account-update call on the byte protocol. TrustController sends an UpdateAccRequest
 * under MethodName.Trusted and reads back an UpdateAccResponse. Each field carries a PropertyIndex
 * number for SerializeByte, running from 0 to 8 without gaps, so a new field needs the next free
 * number.
 */
using Shared.Connect.Http;
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Controller.Account
{
    /// <summary>
    /// Cập nhật thông tin tài khoản
    /// </summary>
    public class TrustController : HttpAction<UpdateAccRequest, UpdateAccResponse>
    {
        public override string GetMethodName()
        {
            return MethodName.Trusted;
        }
    }

    /// <summary>
    /// Thông tin tài khoản mới
    /// </summary>
    public class UpdateAccRequest
    {
        [PropertyIndex(Index = 0)]
        public string PhoneNumber { get; set; }

        [PropertyIndex(Index = 1)]
        public string Password { get; set; }

        [PropertyIndex(Index = 2)]
        public string Name { get; set; }

        [PropertyIndex(Index = 3)]
        public string Email { get; set; }

        [PropertyIndex(Index = 4)]
        public string Address { get; set; }

        /// <summary>
        /// Language is held in a short, so its values must fit within 16 bits.
        /// </summary>
        [PropertyIndex(Index = 5)]
        public short Language { get; set; }

        [PropertyIndex(Index = 6)]
        public string CountryCode { get; set; }

        [PropertyIndex(Index = 7)]
        public string Uuid { get; set; }

        /// <summary>
        /// The image travels inside the request as a Base64 string, not as raw bytes.
        /// </summary>
        [PropertyIndex(Index = 8)]
        public string ImageBase64 { get; set; }
    }

    /// <summary>
    /// Kết quả cập nhật: Status 0 là thất bại
    /// </summary>
    public class UpdateAccResponse
    {
        [PropertyIndex(Index = 0)]
        public int Status { get; set; }
    }
}
