using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Reader
{
    /// <summary>
    /// Trả lời Relogin 1252
    /// </summary>
    public class AckReloginMessage2108
    {
        [PropertyIndex(Index = 0)]
        public bool Success { get; set; }

        /// <summary>
        /// Khóa của phiên; chữ UTF-8 "WrongPass" khi sai mật khẩu
        /// </summary>
        [PropertyIndex(Index = 1)]
        public byte[] SessionKey { get; set; }

        /// <summary>
        /// ReloginModel (ByteSerializer.SerializeToBytes)
        /// </summary>
        [PropertyIndex(Index = 2)]
        public byte[] Data { get; set; }

        /// <summary>
        /// Trạng thái cuốc xe trong Data
        /// </summary>
        public ReloginModel Parse()
        {
            return (ReloginModel)ByteSerializer.DeserializeBytes(Data, typeof(ReloginModel));
        }
    }
}
