using System;

namespace Shared.Connect.Controller.OrderTrip
{
    /// <summary>
    /// Thời gian dự kiến hiển thị ở chi tiết đơn
    /// </summary>
    public class TimeDuration
    {
        public string Title { get; set; }

        public DateTime DateTime { get; set; }

        public string Status { get; set; }
    }
}
