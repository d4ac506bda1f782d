using Shared.Core.Utilities;

namespace Shared.Core.Extender
{
    public static partial class StringExtender
    {
        /// <summary>
        /// The text is a Vietnamese phone number (see PhoneNumberUtils.IsVnPhoneNumber).
        /// </summary>
        public static bool IsVnPhoneNumber(this string phoneNumber)
        {
            return PhoneNumberUtils.IsVnPhoneNumber(phoneNumber);
        }
    }
}
