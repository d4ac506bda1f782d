using System;
using Shared.Business.Resources;
using Shared.Connect.Controller.Account.Model;
using Shared.Data.Interface;

namespace Shared.Business.Storage.Bo
{
    /// <summary>
    /// Thông tin Khách hàng
    /// </summary>
    public class UserRealmEntity : IRealmEntity
    {
        #region Get Set    

        public int Id { get; set; }
        /// <summary>
        /// Implemented explicitly, so CreateDate can be reached only through an IRealmEntity
        /// reference, not through UserRealmEntity or User.
        /// </summary>
        DateTimeOffset? IRealmEntity.CreateDate { get; set; }

        public DateTimeOffset? UpdateDate { get; set; }

        /// <summary>
        /// Nếu null thì là từ User khác gọi đến; Nếu ko phải null thì là từ User hiện tại gọi
        /// </summary>
        public string Phone { get; set; }

        public string Email { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string ClientId { get; set; }

        public Country NaCode { get; set; }

        /// <summary>
        /// Thời điểm bị cấm gọi xe
        /// </summary>
        public long LiftBanTime { get; set; }

        public string Password { get; set; }
        public string MyRefId { get; set; }
        public string ReferUser { get; set; }
        public string ReferCode { get; set; }
        public string RefIdTemp { get; set; }
        public bool IsActive { get; set; }
        public long CreateTime { get; set; }

        /// <summary>
        /// Đồng ý Điều khoản sử dụng hay chưa
        /// </summary>
        public bool IsCheckRule { get; set; }

        public string ProfileImageLocal { get; set; }
        public string ProfileImageBase64 { get; set; }
        public string Uuid { get; set; }
        public GenderEnum Gender { get; set; }
        public double DateOfBirth { get; set; }

        /// <summary>
        /// ko để dạng int, có thể lưu lại vào Setting
        /// </summary>
        public int State { get; set; }
        #endregion
    }

    public class User : UserRealmEntity
    {
        #region Get Set    

        /// <summary>
        /// TH1: Nếu là mod thanh toán TIỀN ĐỈNH, thì lưu TRUE
        /// TH2: Mod khác, luôn lưu FALSE
        /// </summary>
        public bool IsPayWithCard { get; set; }

        public string Mrs { get; set; }

        #endregion

        /// <summary>
        /// Mô phỏng nếu đăng ký bằng số điện thoại và mật khẩu thì là TRUE
        /// </summary>
        /// <returns></returns>
        public bool IsRegister()
        {
            // Both Password and Phone must be non-blank. A whitespace-only value counts as
            // missing.
            return !string.IsNullOrWhiteSpace(Password) && !string.IsNullOrWhiteSpace(Phone);
        }

        /// <summary>
        /// Là User đăng nhập bằng bằng điện thoại (ko nhất thiết là password)
        /// </summary>
        /// <returns></returns>
        public bool IsPhone()
        {
            // Ignores Password, so every user for whom IsRegister is true is also IsPhone.
            return !string.IsNullOrWhiteSpace(Phone);
        }

        public User ShallowCopy()
        {
            // Copies fields only. NaCode and other reference members stay shared with the
            // original.
            return (User) MemberwiseClone();
        }

        public User DeepCopy()
        {
            User cpyUser = ShallowCopy();
            // Only NaCode gets its own copy, and a null NaCode stays null. Its CallingCodes array
            // is still shared, because Country.ShallowCopy is also a memberwise clone.
            cpyUser.NaCode = NaCode?.ShallowCopy();
            return cpyUser;
        }
    }

    /// <summary>
    /// Thông tin Quốc gia
    /// </summary>
    public class Country
    {
        #region Get Set

        public string Name { get; set; }
        public string Alpha2Code { get; set; }
        public string[] CallingCodes { get; set; }
        public string IconName { get; set; }
        public string SearchText { get; set; }
        #endregion

        public static Country GetDefaultCountry()
        {
            // Builds a new instance on every call, so callers can change the result without
            // affecting later calls.
            var country = new Country();
            country.Name = "Viet Nam";
            country.Alpha2Code = "VN";
            country.CallingCodes = new[] {"84"};
            country.IconName = "vn";
            country.SearchText = "viet nam 84 vn";

            return country;
        }

        public Country ShallowCopy()
        {
            return (Country) MemberwiseClone();
        }
    }
}
