namespace Shared.Connect.Cipher
{
    /// <summary>
    /// Mã hóa nội dung tin TCP (BaMessage): XOR từng byte với khóa lặp lại; giải mã là cùng phép tính.
    /// Khóa là SessionKey do máy chủ cấp (AckLogin 2101, AckRelogin 2108) cho các loại tin CipherType.SessionKey,
    /// còn lại (CipherType.NotSessionKey, hoặc chưa có SessionKey) là khóa chung của ứng dụng bên dưới.
    /// </summary>
    public static class TcpCipher
    {
        /// <summary>
        /// Used when sessionKey is null or empty. Its 16 bytes set the repeat period.
        /// </summary>
        private static readonly byte[] AppKey =
        {
            0x06, 0x56, 0x10, 0x0F, 0x09, 0x10, 0x12, 0x3E, 0x24, 0x36, 0x59, 0x55, 0x69, 0x10, 0x5E, 0x1E
        };

        /// <param name="data">Nội dung</param>
        /// <param name="sessionKey">SessionKey; null hoặc rỗng thì dùng khóa chung</param>
        public static byte[] Crypt(byte[] data, byte[] sessionKey)
        {
            var key = sessionKey == null || sessionKey.Length == 0 ? AppKey : sessionKey;
            var result = new byte[data.Length];
            for (var i = 0; i < data.Length; i++)
            {
                // XOR with the same key twice restores the input. Index 16 reuses key[0] with a
                // 16-byte key. A null data throws.
                result[i] = (byte)(data[i] ^ key[i % key.Length]);
            }

            return result;
        }
    }
}
