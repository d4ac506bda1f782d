/*
 * Answer to BookingFeedbackLikeRequest, holding only a Success flag at PropertyIndex 0.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class BookingFeedbackLikeResponse
    {
        [PropertyIndex(Index = 0)]
        public bool Success { get; set; }
    }
}
