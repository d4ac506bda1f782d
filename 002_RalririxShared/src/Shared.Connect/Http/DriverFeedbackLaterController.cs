using System.Collections.Generic;
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Đánh giá tài xế từ lịch sử chuyến
    /// </summary>
    public class DriverFeedbackLaterController : HttpAction<BookingFeedbackRequestLater, BookingFeedbackResponseLater>
    {
        public override string GetMethodName()
        {
            return MethodName.DriverFeedbackLater;
        }
    }

    /// <summary>
    /// Đánh giá một chuyến trong lịch sử; BookingTime là số giây từ lúc đặt
    /// </summary>
    public class BookingFeedbackRequestLater
    {
        [PropertyIndex(Index = 0)]
        public string Phone { get; set; }

        [PropertyIndex(Index = 1)]
        public string Password { get; set; }

        [PropertyIndex(Index = 2)]
        public string BookCode { get; set; }

        [PropertyIndex(Index = 3)]
        public int CompanyId { get; set; }

        [PropertyIndex(Index = 4)]
        public byte RateNumber { get; set; }

        [PropertyIndex(Index = 5)]
        public string Notes { get; set; }

        [PropertyIndex(Index = 6)]
        public int BookingTime { get; set; }

        [PropertyIndex(Index = 7)]
        public int FeedbackTypeId { get; set; }

        [PropertyIndex(Index = 8)]
        public int RatingNoteId { get; set; }

        [PropertyIndex(Index = 9)]
        public List<FileUpload> Files { get; set; }
    }

    /// <summary>
    /// Kết quả đánh giá: Status là FeedbackLaterStatus (1 thành công)
    /// </summary>
    public class BookingFeedbackResponseLater
    {
        [PropertyIndex(Index = 0)]
        public int Status { get; set; }
    }
}
