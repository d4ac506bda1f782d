using Shared.Business.Storage.Constant;

namespace Shared.Business
{
    /// <summary>
    /// Bit tests of a BookingFragmentByTrip (the state of BookingFragmentParam)
    /// </summary>
    public static class BookingFragmentByTripExtender
    {
        public static bool IsFlag(this BookingFragmentByTrip state, BookingFragmentByTrip flag)
        {
            return (state & flag) == flag;
        }
    }
}
