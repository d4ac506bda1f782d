/*
 * String helpers: accent folding and accent-insensitive matching, email and GUID pattern checks,
 * pass-phrase encryption with the salt and IV stored beside the ciphertext, enum attribute lookup,
 * and lenient number parsing that returns 0 on bad input. Blank input is mostly answered early
 * with empty, false, true or 0, depending on the method.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

namespace Shared.Core.Extender
{
    public static partial class StringExtender
    {
        /// <summary>
        /// Row 0 holds the plain letters; each character of row i (i &gt;= 1) is replaced by
        /// chars[0][i - 1], so row 1 maps to 'a', row 2 to 'A' and row 12 to 'D'. The row order
        /// must stay aligned with row 0.
        /// </summary>
        private static readonly string[] chars =
        {
            "aAeEoOuUiIdDyY",
            "áàạảãâấầậẩẫăắằặẳẵ",
            "ÁÀẠẢÃÂẤẦẬẨẪĂẮẰẶẲẴ",
            "éèẹẻẽêếềệểễ",
            "ÉÈẸẺẼÊẾỀỆỂỄ",
            "óòọỏõôốồộổỗơớờợởỡ",
            "ÓÒỌỎÕÔỐỒỘỔỖƠỚỜỢỞỠ",
            "úùụủũưứừựửữ",
            "ÚÙỤỦŨƯỨỪỰỬỮ",
            "íìịỉĩ",
            "ÍÌỊỈĨ",
            "đ",
            "Đ",
            "ýỳỵỷỹ",
            "ÝỲỴỶỸ"
        };

        public static string Unsign(this string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return string.Empty;
            }

            var s = str.Trim();
            for (var i = 1; i < chars.Length; i++)
            {
                for (var j = 0; j < chars[i].Length; j++)
                {
                    // One Replace for each listed character; the ToLower afterwards also folds the
                    // upper-case targets, so "Đà" becomes "da".
                    s = s.Replace(chars[i][j], chars[0][i - 1]);
                }
            }

            return s.ToLower();
        }

        public static bool ContainsUnsign(this string source, string compare)
        {
            // A blank search term matches anything; a null source folds to empty and so matches no
            // non-blank term.
            if (string.IsNullOrWhiteSpace(compare)) return true;
            var a = Unsign(source);
            var b = Unsign(compare);
            return a.Contains(b);
        }

        /// <summary>
        /// The reverse of ContainsUnsign: true when any source string, once folded, contains the
        /// folded compare; null entries fold to empty.
        /// </summary>
        public static bool InContainsUnsign(this string compare, params string[] source)
        {
            if (string.IsNullOrWhiteSpace(compare)) return true;
            if (source == null || source.Length == 0) return false;
            var a = Unsign(compare);
            foreach (var s in source)
            {
                var b = Unsign(s);
                if (b.Contains(a))
                {
                    return true;
                }
            }

            return false;
        }

        public static bool IsEmail(this string email)
        {
            if (string.IsNullOrEmpty(email))
            {
                return false;
            }

            const string pattern =
                @"^(([^<>()\[\]\\.,;:\s@""]+(\.[^<>()\[\]\\.,;:\s@""]+)*)|("".+""))@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\])|(([a-zA-Z\-0-9]+\.)+[a-zA-Z]{2,}))$";
            var reg = new Regex(pattern);   
            return reg.IsMatch(email);
        }

        /// <summary>
        /// Sizes are in bits; /8 gives the 32-byte key, salt and IV lengths that Decrypt relies on
        /// to split its input.
        /// </summary>
        private const int Keysize = 256;
        private const int BlockSize = 256;
        private const int DerivationIterations = 1000;

        public static string Encrypt(this string plainText, string passPhrase)
        {
            // A fresh random salt and IV on each call, so the same text and pass phrase encrypt
            // differently each time.
            var saltStringBytes = Generate256BitsOfRandomEntropy();
            var ivStringBytes = Generate256BitsOfRandomEntropy();
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            // Rfc2898DeriveBytes (PBKDF2) stretches the pass phrase with the salt over 1000
            // iterations into the key.
            using (var password = new Rfc2898DeriveBytes(passPhrase, saltStringBytes, DerivationIterations))
            {
                var keyBytes = password.GetBytes(Keysize / 8);
                using (var symmetricKey = new RijndaelManaged())
                {
                    // Rijndael with a 256-bit block, so the IV is 32 bytes; Decrypt must use the
                    // same block size, mode and padding.
                    symmetricKey.BlockSize = BlockSize;
                    symmetricKey.Mode = CipherMode.CBC;
                    symmetricKey.Padding = PaddingMode.PKCS7;
                    using (var encryptor = symmetricKey.CreateEncryptor(keyBytes, ivStringBytes))
                    {
                        using (var memoryStream = new MemoryStream())
                        {
                            using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                            {
                                cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                                cryptoStream.FlushFinalBlock();

                                // Output is salt (32 bytes) + IV (32 bytes) + ciphertext, then
                                // Base64; Decrypt splits at offsets 32 and 64.
                                var cipherTextBytes = saltStringBytes;
                                cipherTextBytes = cipherTextBytes.Concat(ivStringBytes).ToArray();
                                cipherTextBytes = cipherTextBytes.Concat(memoryStream.ToArray()).ToArray();

                                memoryStream.Close();
                                cryptoStream.Close();

                                return Convert.ToBase64String(cipherTextBytes);
                            }
                        }
                    }
                }
            }
        }

        public static string Decrypt(this string cipherText, string passPhrase)
        {
            // Text that is not valid Base64 throws FormatException here.
            var cipherTextBytesWithSaltAndIv = Convert.FromBase64String(cipherText);
            var saltStringBytes = cipherTextBytesWithSaltAndIv.Take(Keysize / 8).ToArray();
            var ivStringBytes = cipherTextBytesWithSaltAndIv.Skip(Keysize / 8).Take(Keysize / 8).ToArray();
            var cipherTextBytes = cipherTextBytesWithSaltAndIv
                .Skip(Keysize / 8 * 2)
                .Take(cipherTextBytesWithSaltAndIv.Length - (Keysize / 8 * 2))
                .ToArray();

            using (var password = new Rfc2898DeriveBytes(passPhrase, saltStringBytes, DerivationIterations))
            {
                var keyBytes = password.GetBytes(Keysize / 8);
                using (var symmetricKey = new RijndaelManaged())
                {
                    symmetricKey.BlockSize = BlockSize;
                    symmetricKey.Mode = CipherMode.CBC;
                    symmetricKey.Padding = PaddingMode.PKCS7;
                    using (var decryptor = symmetricKey.CreateDecryptor(keyBytes, ivStringBytes))
                    {
                        using (var memoryStream = new MemoryStream(cipherTextBytes))
                        {
                            using (var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                            {
                                // The plaintext is never longer than the ciphertext, so this
                                // buffer is large enough; only decryptedByteCount bytes are
                                // decoded.
                                var plainTextBytes = new byte[cipherTextBytes.Length];
                                var decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);
                                memoryStream.Close();
                                cryptoStream.Close();

                                return System.Text.Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);
                            }
                        }
                    }
                }
            }
        }

        private static byte[] Generate256BitsOfRandomEntropy()
        {
            var randomBytes = new byte[32]; // 32 Bytes will give us 256 bits.
            using (var rngCsp = new RNGCryptoServiceProvider())
            {
                // Fill the array with cryptographically secure random bytes.
                rngCsp.GetBytes(randomBytes);
            }

            return randomBytes;
        }

        /// <summary>
        /// Not an extension method. Accepts only the bare 8-4-4-4-12 hex form, so braces or 32
        /// digits without hyphens fail.
        /// </summary>
        public static bool IsGuid(string expression)
        {
            if (string.IsNullOrWhiteSpace(expression))
            {
                return false;
            }

            const string pattern = @"^(([0-9a-fA-F]){8}-([0-9a-fA-F]){4}-([0-9a-fA-F]){4}-([0-9a-fA-F]){4}-([0-9a-fA-F]){12})$";
            var reg = new Regex(pattern);
            return reg.IsMatch(expression);
        }

        public static byte[] GetBytes(this string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                // Whitespace-only text also yields an empty array rather than its UTF-8 bytes.
                return new byte[0];
            }

            return System.Text.Encoding.UTF8.GetBytes(value);
        }

        public static string GetStringAttributeValue<T>(this T p)
        {
            // Enum.GetName returns null for a value with no named member, which gives empty here;
            // a T that is not an enum makes GetName throw.
            var itemName = Enum.GetName(typeof(T), p);
            if (string.IsNullOrWhiteSpace(itemName))
            {
                return string.Empty;
            }

            var memInfo = typeof(T).GetField(itemName);
            // Reads the StringAttribute on the enum field and returns its Value, or empty when the
            // member has none.
            var attributeValue = Attribute.GetCustomAttribute(memInfo, typeof(StringAttribute)) as StringAttribute;
            return attributeValue != null ? attributeValue.Value : string.Empty;
        }
        
        /// <summary>
        /// Checks only for the ordinary space character, not tabs or other whitespace.
        /// </summary>
        public static bool HasSpace(this string s) => s.Contains(" ");

        public static string CapitalizeFirstChar(this string input)
        {
            if (string.IsNullOrWhiteSpace(input))
            {
                return string.Empty;
            }

            // Only the first char changes: "hello world" becomes "Hello world", while a leading
            // space leaves the text unchanged.
            return input.Length == 1 ? input.ToUpper() : char.ToUpper(input[0]) + input.Substring(1);
        }

        public static string Formats(this string s, string value)
        {
            // s is the format string, so it needs a {0} placeholder; the double overload formats
            // with the current culture.
            return string.Format(s, value);
        }

        public static string Formats(this string s, double value)
        {
            return string.Format(s, value);
        }

        public static double Parse(this string source)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(source))
                {
                    return 0;
                }
                // TryParse uses the current culture and leaves temp at 0 on failure, so "abc"
                // returns 0.
                double.TryParse(source, out var temp);
                return temp;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public static double ParseMoney(this string data)
        {
            if (string.IsNullOrWhiteSpace(data))
            {
                return 0;
            }
            try
            {
                var str = string.Empty;
                double myDouble = 0;
                // Keeps only digits, dropping separators, signs and decimal points: "$1,234.50"
                // becomes "123450" and returns 123450, and "-5" returns 5.
                foreach (var c in data)
                {
                    if (char.IsDigit(c))
                        str += c.ToString();
                }
                if (str.Length > 0)
                    myDouble = double.Parse(str);

                return myDouble;
            }
            catch (Exception ex)
            {
                // Parse failures are logged and give 0.
                Log.Logger.Debug("ReadDouble", ex);
                return 0;
            }
        }


        public static string RemoveLetter(this string data)
        {
            if (string.IsNullOrWhiteSpace(data))
            {
                return string.Empty;
            }
            var str = string.Empty;
            // Drops every character that is not a digit, so "A1-B2" gives "12".
            foreach (var c in data)
            {
                if (char.IsDigit(c))
                    str += c.ToString();
            }

            return str;
        }

        public static double ParseDouble(this string text)
        {
            try
            {
                // Null or malformed text makes double.Parse throw, and each such case returns 0.
                var data = double.Parse(text);
                return data;
            }
            catch (Exception)
            {
                return 0;
            }
        }
        public static int ParseInt(this string text)
        {
            // The cast truncates toward zero: "3.9" gives 3, "-3.9" gives -3.
            return (int)ParseDouble(text);
        }

        
    }
}
