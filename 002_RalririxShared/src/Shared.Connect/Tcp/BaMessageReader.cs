using System;
using Shared.Connect.Common;
using Shared.Core.Binary;
using Shared.Core.Log;

namespace Shared.Connect.Tcp
{
    /// <summary>
    /// Tách dòng byte nhận được thành các BaMessage (ReceivedMessage), với SessionKey của kết nối.
    /// Dùng ở phía máy chủ; ứng dụng dùng AbstractProcessedMessage của Shared.Business.
    /// </summary>
    public class BaMessageReader : ReceivedMessage
    {
        private readonly Func<byte[]> _sessionKey;
        private readonly Action<BaMessage> _received;

        /// <param name="sessionKey">SessionKey hiện tại của kết nối (null nếu chưa có)</param>
        /// <param name="received">Nhận từng tin đọc được</param>
        public BaMessageReader(Func<byte[]> sessionKey, Action<BaMessage> received) : base(BaMessage.MessageHeader)
        {
            _sessionKey = sessionKey;
            _received = received;
        }

        public override object OnUnpacketize(byte[] bs)
        {
            var message = BaMessage.Convert(bs, _sessionKey());
            if (message != null)
            {
                _received(message);
            }

            return message;
        }

        public override void OnChecksumError(byte[] bs)
        {
            Logger.Binary(bs);
        }

        public override int GetMinMessageLength()
        {
            return BaMessage.MinMessageLength;
        }

        public override int GetDataLength(byte[] pk)
        {
            return BinaryHelper.GetInt(pk, BaMessage.LengthOffset);
        }
    }
}
