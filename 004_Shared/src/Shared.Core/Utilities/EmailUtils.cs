/*
 * Validates email addresses with one regular expression; IsValid adds the required/optional rule
 * and names the failure through an optional callback.
 */
using System;
using System.Text.RegularExpressions;

namespace Shared.Core.Utilities
{
    public class EmailUtils
    {
        public static bool IsValid(string email, bool isRequired = false, Action<EmailError> action = null)
        {
            if (isRequired && string.IsNullOrWhiteSpace(email))
            {
                action?.Invoke(EmailError.Empty);
                return false;
            }

            // A blank value that is not required passes, so optional fields may stay empty.
            if (!string.IsNullOrWhiteSpace(email) && !IsEmail(email))
            {
                action?.Invoke(EmailError.Pattern);
                return false;
            }

            return true;
        }

        public static bool IsEmail(string email)
        {
            if (string.IsNullOrWhiteSpace(email))
            {
                return false;
            }

            // Local part: dot-separated runs without brackets, commas, spaces or @, or any quoted
            // text; domain: a bracketed four-part numeric address or letter-digit-hyphen labels
            // ending in two or more letters.
            var m =
                @"^(([^<>()\[\]\\.,;:\s@""]+(\.[^<>()\[\]\\.,;:\s@""]+)*)|("".+""))@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\])|(([a-zA-Z\-0-9]+\.)+[a-zA-Z]{2,}))$";

            var regex = new Regex(m);
            return regex.IsMatch(email);
        }
    }
}
