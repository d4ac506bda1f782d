using System;
using Shared.Connect.Cipher;
using Shared.Connect.Constant;
using Shared.Connect.SerializeByte;
using Shared.Core.Binary;
using Shared.Core.Log;

namespace Shared.Connect.Tcp
{
    /// <summary>
    /// Một tin của giao thức đặt xe qua TCP: loại tin, thời gian gửi và nội dung.
    ///
    /// Khung tin (số nguyên little-endian, BinaryHelper):
    ///   offset  size  field
    ///   0       6     MessageHeader: BA 5E 7C B0 0C E1 (ReceivedMessage tách dòng byte tại các header này)
    ///   6       1     khóa đã dùng: 0 = khóa chung của ứng dụng, 1 = SessionKey
    ///   7       4     loại tin (BaMessageType), int32
    ///   11      8     thời gian gửi, int64, giây unix theo đồng hồ bên gửi (máy chủ gửi giờ của nó;
    ///                 ứng dụng lấy CoreStore.DeltaTime từ đó)
    ///   19      4     độ dài nội dung n, int32
    ///   23      n     nội dung: ContentData qua ByteSerializer.SerializeToBytes, rồi TcpCipher.Crypt
    ///   23+n    1     checksum: tổng các byte 0 .. 22+n, &amp; 0xFF
    /// Khung ngắn nhất 24 byte (n = 0).
    ///
    /// Mã hóa (TcpCipher, XOR với khóa lặp lại): bên gửi dùng SessionKey khi loại tin có CipherType.SessionKey
    /// và có SessionKey; còn lại dùng khóa chung. Ứng dụng (ConnectionManager.Send) không dùng SessionKey khi
    /// IsSentNoSessionKey (đã gửi Login 1201 / Relogin 1252, chưa nhận được trả lời). Bên nhận đọc byte 6
    /// và giải mã bằng SessionKey của nó hoặc khóa chung.
    ///
    /// Nội dung là một đối tượng: lớp ghi 12xx (AbstractSentMessage) hoặc lớp đọc 21xx (BaMessageTypeAttribute).
    /// Convert đọc sẵn nội dung tin 21xx theo lớp đọc; tin khác đọc khi gọi GetContentData&lt;T&gt;().
    /// </summary>
    public class BaMessage
    {
        public static readonly byte[] MessageHeader = { 0xBA, 0x5E, 0x7C, 0xB0, 0x0C, 0xE1 };

        public const int LengthOffset = 19;
        public const int MinMessageLength = 24;

        private const int KeyOffset = 6;
        private const int TypeOffset = 7;
        private const int TimeOffset = 11;
        private const int DataOffset = 23;

        /// <summary>
        /// Nội dung đã giải mã của tin nhận được, chưa đọc thành đối tượng
        /// </summary>
        private byte[] _data;

        private BaMessage()
        {
        }

        /// <summary>
        /// Tin mang nội dung contentData; loại tin lấy từ nội dung, thời gian là bây giờ
        /// </summary>
        public BaMessage(object contentData)
        {
            ContentData = contentData;
            Type = contentData is AbstractSentMessage sentMessage
                ? sentMessage.MessageType
                : BaMessageTypeExtender.OfReaderType(contentData?.GetType());
            Time = DateTimeOffset.Now.ToUnixTimeSeconds();
        }

        public BaMessageType Type { get; set; }

        /// <summary>
        /// Thời gian gửi (giây)
        /// </summary>
        public long Time { get; set; }

        public object ContentData { get; set; }

        public Action<CallbackType, BaMessage> Callback { get; set; }

        public T GetContentData<T>()
        {
            if (ContentData is T content)
            {
                return content;
            }

            if (_data == null)
            {
                return default;
            }

            var value = (T)ByteSerializer.DeserializeBytes(_data, typeof(T));
            ContentData = value;
            return value;
        }

        /// <summary>
        /// Khung tin để gửi
        /// </summary>
        /// <param name="sessionKey">SessionKey của kết nối; null nếu chưa có</param>
        public byte[] ToBytes(byte[] sessionKey)
        {
            var useSessionKey = Type.GetCipherType() == CipherType.SessionKey && sessionKey != null && sessionKey.Length > 0;
            var data = TcpCipher.Crypt(ByteSerializer.SerializeToBytes(ContentData), useSessionKey ? sessionKey : null);

            var frame = new byte[DataOffset + data.Length + 1];
            Array.Copy(MessageHeader, frame, MessageHeader.Length);
            frame[KeyOffset] = (byte)(useSessionKey ? 1 : 0);
            BinaryHelper.SetInt(frame, TypeOffset, (int)Type);
            BinaryHelper.SetLong(frame, TimeOffset, Time);
            BinaryHelper.SetInt(frame, LengthOffset, data.Length);
            Array.Copy(data, 0, frame, DataOffset, data.Length);

            var sum = 0;
            for (var i = 0; i < frame.Length - 1; i++)
            {
                sum += frame[i];
            }

            frame[frame.Length - 1] = (byte)(sum & 0xFF);
            return frame;
        }

        /// <summary>
        /// Đọc một khung tin ứng dụng nhận được (SessionKey của ConnectionManager)
        /// </summary>
        public static BaMessage Convert(byte[] frame)
        {
            return Convert(frame, ConnectionManager.Instance.SessionKey);
        }

        /// <summary>
        /// Đọc một khung tin (đã qua checksum); null nếu không giải mã được
        /// </summary>
        public static BaMessage Convert(byte[] frame, byte[] sessionKey)
        {
            try
            {
                var useSessionKey = frame[KeyOffset] == 1;
                if (useSessionKey && (sessionKey == null || sessionKey.Length == 0))
                {
                    Logger.WriteFile(nameof(BaMessage), "Tin dùng SessionKey nhưng chưa có SessionKey");
                    return null;
                }

                var data = new byte[BinaryHelper.GetInt(frame, LengthOffset)];
                Array.Copy(frame, DataOffset, data, 0, data.Length);

                var message = new BaMessage
                {
                    Type = (BaMessageType)BinaryHelper.GetInt(frame, TypeOffset),
                    Time = BinaryHelper.GetLong(frame, TimeOffset),
                    _data = TcpCipher.Crypt(data, useSessionKey ? sessionKey : null)
                };

                var readerType = message.Type.GetReaderType();
                if (readerType != null)
                {
                    message.ContentData = ByteSerializer.DeserializeBytes(message._data, readerType);
                }

                return message;
            }
            catch (Exception e)
            {
                Logger.WriteFile(nameof(BaMessage), "Không đọc được tin", e);
                return null;
            }
        }
    }
}
