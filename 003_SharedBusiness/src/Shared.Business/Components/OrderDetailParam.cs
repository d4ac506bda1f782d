using Shared.Business.Storage;
using Shared.Connect.Controller.ApiHistory;
using Shared.Connect.Controller.OrderTrip;

namespace Shared.Business.Components
{
    /// <summary>
    /// The order shown by the driver / order detail popups: a finished order from the history, or the active
    /// booking, and the time line (title, time, status) to show.
    /// </summary>
    public class OrderDetailParam
    {
        public HistoryParserOrder HistoryParserOrder { get; set; }

        public ActiveBookedStore BookedHistory { get; set; }

        public TimeDuration TimeDuration { get; set; }
    }
}
