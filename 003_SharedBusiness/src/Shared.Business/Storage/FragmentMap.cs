/*
 * Bit flags naming which booking-page fragment to show next, with a helper that tests them.
 */
using System;

namespace Shared.Business.Storage
{
    /// <summary>
    /// Which fragment the booking page opens next (ParameterStoreKey.FragmentBookingView)
    /// </summary>
    [Flags]
    public enum FragmentMap
    {
        History = 1,
        Maps = 2,
        MapsDelivery = 4,
        ConfirmHome = 8,
        ConfirmOrder = 16,
        /// <summary>
        /// ConfirmHistory is 9; IsFlag(History) and IsFlag(ConfirmHome) are both true for it.
        /// </summary>
        ConfirmHistory = ConfirmHome | History,
        ConfirmOrderHistory = ConfirmOrder | History
    }

    public static class FragmentMapExtender
    {
        public static bool IsFlag(this FragmentMap value, FragmentMap flag)
        {
            return (value & flag) == flag;
        }
    }
}
