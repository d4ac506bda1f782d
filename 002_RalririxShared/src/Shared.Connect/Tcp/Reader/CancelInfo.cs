using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Reader
{
    /// <summary>
    /// Lý do cuốc bị hủy (ReloginModel)
    /// </summary>
    public class CancelInfo
    {
        [PropertyIndex(Index = 0)]
        public bool Retryable { get; set; }

        [PropertyIndex(Index = 1)]
        public string Message { get; set; }
    }
}
