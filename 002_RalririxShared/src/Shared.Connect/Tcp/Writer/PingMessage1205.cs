namespace Shared.Connect.Tcp.Writer
{
    /// <summary>
    /// Nhịp tim giữ kết nối (máy chủ trả AckPing 2109)
    /// </summary>
    public class PingMessage1205 : AbstractSentMessage
    {
        public PingMessage1205() : base(BaMessageType.Ping)
        {
        }
    }
}
