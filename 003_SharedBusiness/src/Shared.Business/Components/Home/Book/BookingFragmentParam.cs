/*
 * Keeps no state of its own: the constructor writes the trip state into SessionStore.ActiveBooked,
 * and State reads back whatever the session holds now.
 */
using Shared.Business.Storage;
using Shared.Business.Storage.Constant;

namespace Shared.Business.Components.Home.Book
{
    public class BookingFragmentParam
    {
        public BookingFragmentByTrip State => SessionStore.ActiveBooked.BookingFragmentByTrip;

        public BookingFragmentParam(BookingFragmentByTrip state = BookingFragmentByTrip.Start)
        {
            SessionStore.ActiveBooked.BookingFragmentByTrip = state;
        }
    }
}
