using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Reader
{
    /// <summary>
    /// Vị trí xe (định kỳ)
    /// </summary>
    public class ServerViewCarMessage2115
    {
        [PropertyIndex(Index = 0)]
        public float Lat { get; set; }

        [PropertyIndex(Index = 1)]
        public float Lng { get; set; }

        /// <summary>
        /// Trạng thái xe
        /// </summary>
        [PropertyIndex(Index = 2)]
        public int Status { get; set; }
    }
}
