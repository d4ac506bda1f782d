/*
 * Accepts phone numbers of 10 or 11 ASCII digits after trimming the ends, reporting the result as
 * an error value or as a bool plus callback.
 */
using System;
using System.Text.RegularExpressions;

namespace Shared.Core.Utilities
{
    public class PhoneNumberUtils
    {
        public static PhoneNumberError IsValid(string phoneNumber)
        {
            // Only null or "" counts as Empty; whitespace-only input reaches the pattern check and
            // yields Pattern.
            if (string.IsNullOrEmpty(phoneNumber))
            {
                return PhoneNumberError.Empty;
            }

            if (!IsVnPhoneNumber(phoneNumber))
            {
                return PhoneNumberError.Pattern;
            }

            return PhoneNumberError.None;
        }

        public static bool IsValid(string phoneNumber, Action<PhoneNumberError> action)
        {
            var error = IsValid(phoneNumber);
            if (error != PhoneNumberError.None)
            {
                action?.Invoke(error);
                return false;
            }

            return true;
        }

        public static bool IsVnPhoneNumber(string phoneNumber)
        {
            if (string.IsNullOrWhiteSpace(phoneNumber))
            {
                return false;
            }

            // Only the ends are trimmed, so " 0912345678 " passes but inner spaces or dashes fail.
            phoneNumber = phoneNumber.Trim();
            const string pattern = "^[0-9]{10,11}$";
            var re = new Regex(pattern);
            return re.IsMatch(phoneNumber);
        }
    }
}
