namespace Shared.Connect.Tcp
{
    /// <summary>
    /// Nội dung của một tin ứng dụng gửi (12xx)
    /// </summary>
    public abstract class AbstractSentMessage
    {
        protected AbstractSentMessage(BaMessageType messageType)
        {
            MessageType = messageType;
        }

        public BaMessageType MessageType { get; }
    }
}
