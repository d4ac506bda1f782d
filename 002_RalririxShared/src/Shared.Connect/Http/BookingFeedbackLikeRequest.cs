/*
 * Carries feedback on a booking. It holds the caller's Mobile and Password, the BookId and
 * DriverCode it concerns, a CompanyId, a byte Like value and a free-text Comment, numbered 0 to 6
 * with PropertyIndex in declaration order.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class BookingFeedbackLikeRequest
    {
        [PropertyIndex(Index = 0)]
        public string Mobile { get; set; }
        [PropertyIndex(Index = 1)]
        public string Password { get; set; }
        [PropertyIndex(Index = 2)]
        public string BookId { get; set; }
        [PropertyIndex(Index = 3)]
        public string DriverCode { get; set; }
        [PropertyIndex(Index = 4)]
        public int CompanyId { get; set; }
        [PropertyIndex(Index = 5)]
        public byte Like { get; set; }
        [PropertyIndex(Index = 6)]
        public string Comment { get; set; }
    }
}
