using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Reader
{
    /// <summary>
    /// Cuốc xe hoàn tất
    /// </summary>
    public class DoneInfoMessage2110
    {
        [PropertyIndex(Index = 0)]
        public DoneInfo DoneInfo { get; set; }
    }
}
