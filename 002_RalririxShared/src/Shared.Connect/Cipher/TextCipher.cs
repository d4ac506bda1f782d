using System;

namespace Shared.Connect.Cipher
{
    /// <summary>
    /// Đổi dữ liệu nhị phân của ByteSerializer sang chuỗi gửi trong HttpRequest.Param và ngược lại.
    /// The tree names no key and no algorithm for the "crypt" path, so the text is plain Base64: nothing is encrypted.
    /// </summary>
    public static class TextCipher
    {
        public static string Encode(byte[] data)
        {
            return Convert.ToBase64String(data);
        }

        public static byte[] Decode(string text)
        {
            return Convert.FromBase64String(text);
        }
    }
}
