using System.Collections.Generic;

namespace Shared.Business.Resources
{
    public sealed partial class Strings
    {
        public static string MyOrder => GetString(nameof(MyOrder), "Đơn hàng của tôi", "My orders", "我的订单");

        public static string EnterPasswordLabel => GetString(nameof(EnterPasswordLabel), "Nhập mật khẩu", "Enter password", "输入密码");

        public static string DevPassError => GetString(nameof(DevPassError), "Mật khẩu không đúng", "Wrong password", "密码错误");

        /// <summary>
        /// The text of the app's language, named by language.
        /// </summary>
        public static new T GetDefaultString<T>(T Vietnamese, T Other, T Chinese = default)
        {
            return Shared.Core.Resources.Strings.GetDefaultString(Vietnamese, Other, Chinese);
        }

        /// <summary>
        /// The texts under the key, or those of the app's language, named by language.
        /// </summary>
        public static new List<string> GetStrings(string keyName, string[] Vietnamese, string[] Other, string[] Chinese = null)
        {
            return StringExtended.GetStrings(keyName, Vietnamese, Other, Chinese);
        }
    }
}
