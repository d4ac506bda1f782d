using System.Collections.Generic;
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Đánh giá tài xế khi kết thúc chuyến
    /// </summary>
    public class DriverFeedbackController : HttpAction<BookingFeedbackRequest, BookingFeedbackResponse>
    {
        public override string GetMethodName()
        {
            return MethodName.DriverFeedback;
        }
    }

    /// <summary>
    /// Đánh giá một chuyến: số sao, ghi chú, lý do; BookingTime là số giây từ lúc đón
    /// </summary>
    public class BookingFeedbackRequest
    {
        [PropertyIndex(Index = 0)]
        public string Phone { get; set; }

        [PropertyIndex(Index = 1)]
        public string Password { get; set; }

        [PropertyIndex(Index = 2)]
        public string BookCode { get; set; }

        [PropertyIndex(Index = 3)]
        public string StrDriverCode { get; set; }

        [PropertyIndex(Index = 4)]
        public int CompanyId { get; set; }

        [PropertyIndex(Index = 5)]
        public byte RateNumber { get; set; }

        [PropertyIndex(Index = 6)]
        public string Notes { get; set; }

        [PropertyIndex(Index = 7)]
        public int BookingTime { get; set; }

        [PropertyIndex(Index = 8)]
        public int FeedbackTypeId { get; set; }

        [PropertyIndex(Index = 9)]
        public int RatingNoteID { get; set; }

        [PropertyIndex(Index = 10)]
        public List<FileUpload> Files { get; set; }
    }

    /// <summary>
    /// Lý do đánh giá đã ghi nhận
    /// </summary>
    public class BookingFeedbackResponse
    {
        [PropertyIndex(Index = 0)]
        public List<int> BookingFeedback { get; set; }
    }
}
