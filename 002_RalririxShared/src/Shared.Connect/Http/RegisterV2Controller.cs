/*
 * Defines the PropertyIndex-numbered registration call. The controller returns its MethodName
 * entry. The request carries language, contact, referral, address, country and device details. The
 * response returns a code, a time, a message and a reference. RegisterV3Controller and
 * RegisterV5Controller cover registration over JSON, with renamed and added fields.
 */
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Đăng ký tài khoản (V2): máy chủ gửi mã SMS
    /// </summary>
    public class RegisterV2Controller : HttpAction<RegisterRequestV2, RegisterResponse>
    {
        /// <summary>
        /// Returns MethodName.RegisterV2; the JSON versions have no such override.
        /// </summary>
        public override string GetMethodName()
        {
            return MethodName.RegisterV2;
        }
    }

    /// <summary>
    /// Thông tin đăng ký và thiết bị
    /// </summary>
    public class RegisterRequestV2
    {
        /// <summary>
        /// Indices run 0 to 14 without gaps. PhoneNumber and IMEI here are named Phone and Imei in
        /// the JSON versions.
        /// </summary>
        [PropertyIndex(Index = 0)]
        public short Language { get; set; }

        [PropertyIndex(Index = 1)]
        public string PhoneNumber { get; set; }

        [PropertyIndex(Index = 2)]
        public string Name { get; set; }

        [PropertyIndex(Index = 3)]
        public string Email { get; set; }

        [PropertyIndex(Index = 4)]
        public string Reference { get; set; }

        [PropertyIndex(Index = 5)]
        public string Address { get; set; }

        [PropertyIndex(Index = 6)]
        public string CountryCode { get; set; }

        [PropertyIndex(Index = 7)]
        public string IMEI { get; set; }

        [PropertyIndex(Index = 8)]
        public string Mrs { get; set; }

        [PropertyIndex(Index = 9)]
        public string Uuid { get; set; }

        [PropertyIndex(Index = 10)]
        public string Model { get; set; }

        [PropertyIndex(Index = 11)]
        public string Manufacture { get; set; }

        [PropertyIndex(Index = 12)]
        public string VersionRelease { get; set; }

        [PropertyIndex(Index = 13)]
        public string NetworkOperatorName { get; set; }

        [PropertyIndex(Index = 14)]
        public string Device { get; set; }
    }

    /// <summary>
    /// Kết quả đăng ký: Code là RegisterCode, Time là thời điểm hết khóa
    /// </summary>
    public class RegisterResponse
    {
        /// <summary>
        /// The same four fields appear in RegisterV3Response under JSON names, and Code stays a
        /// plain int here.
        /// </summary>
        [PropertyIndex(Index = 0)]
        public int Code { get; set; }

        [PropertyIndex(Index = 1)]
        public long Time { get; set; }

        [PropertyIndex(Index = 2)]
        public string Message { get; set; }

        [PropertyIndex(Index = 3)]
        public string Reference { get; set; }
    }
}
