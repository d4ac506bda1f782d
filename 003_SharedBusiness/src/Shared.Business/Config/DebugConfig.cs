/*
 * Developer settings read from the DEBUG JSON setting. The phone and reviewer lists are
 * comma-separated strings, matched without regard to case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Shared.Business.Storage.Bo;

namespace Shared.Business.Config
{
    public class DebugConfig : IConstant
    {
        [JsonProperty("password")] //Mật khẩu dùng cho các mục log
        public string Password { get; set; } = "<debug-password>";

        [JsonProperty("enable")]//Bật tắt debug log
        public bool Enable { get; set; }

        [JsonProperty("sdt")]//Tương ứng thuộc tính phone (Số 2 FakeGPS)
        public string Sdt { get; set; }

        [JsonProperty("phoneReview")]
        public string UserReview { get; set; } = PhoneReview;
        public const string PhoneReview = "0900000000";

        /// <summary>
        /// Splits Sdt on commas, trims and lowercases each entry, and drops blanks. For example, "
        /// 0901, ,ABC" gives ["0901", "abc"]. A null or blank Sdt gives an empty list.
        /// </summary>
        public List<string> GetPhone()
        {
            if (string.IsNullOrWhiteSpace(Sdt))
            {
                return new List<string>(1);
            }

            var arr = Sdt.Split(',');
            return arr.Select(s => s.Trim().ToLower()).Where(s => !string.IsNullOrWhiteSpace(s)).ToList();
        }

        public bool ContainPhone(string s)
        {
            var phones = GetPhone();
            // The input is trimmed and lowercased the same way, so null input matches nothing.
            return phones.Contains(s?.Trim().ToLower());
        }

        public bool IsUserNameReview(string username)
        {
            if (string.IsNullOrWhiteSpace(UserReview)) return false;
            // Unlike GetPhone, entries are not trimmed here, so "a, b" matches "a" and " b" but
            // not "b".
            var arr = UserReview.Split(',');
            return !string.IsNullOrWhiteSpace(arr.FirstOrDefault(s => s.Equals(username, StringComparison.InvariantCultureIgnoreCase)));
        }
    }
}
