using System.Collections.Generic;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Reader
{
    /// <summary>
    /// Trạng thái cuốc xe khi đăng nhập lại (AckReloginMessage2108.Parse)
    /// </summary>
    public class ReloginModel
    {
        [PropertyIndex(Index = 0)]
        public string BookId { get; set; }

        /// <summary>
        /// Bước của cuốc (TripStep)
        /// </summary>
        [PropertyIndex(Index = 1)]
        public byte TripStep { get; set; }

        /// <summary>
        /// Bước con (SubStep): 5 đã mời khách, 6 đã đón khách
        /// </summary>
        [PropertyIndex(Index = 2)]
        public byte SubStep { get; set; }

        [PropertyIndex(Index = 3)]
        public CarsInfoMessage2105 CarInfo { get; set; }

        [PropertyIndex(Index = 4)]
        public DoneInfo DoneInfo { get; set; }

        [PropertyIndex(Index = 5)]
        public CancelInfo CancelInfo { get; set; }

        /// <summary>
        /// Các lần điều xe thủ công
        /// </summary>
        [PropertyIndex(Index = 6)]
        public List<OperatorDispatchingMessage2116> OdList { get; set; }

        public bool IsHasCarInfo()
        {
            return CarInfo != null && CarInfo.HasCar && CarInfo.InfoMessages != null && CarInfo.InfoMessages.Count > 0;
        }
    }
}
