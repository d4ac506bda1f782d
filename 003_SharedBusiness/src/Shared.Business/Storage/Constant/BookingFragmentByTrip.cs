using System;

namespace Shared.Business.Storage.Constant
{
    /// <summary>
    /// Why the booking fragment is shown; the ways back from the view-car fragment share the BackFromViewCar bit
    /// </summary>
    [Flags]
    public enum BookingFragmentByTrip
    {
        Start = 1,
        BackFromViewCar = 2,
        BackFromViewCarWhenNoCar = BackFromViewCar | 4,
        BackFromViewCarWhenError = BackFromViewCar | 8,
        BackFromViewCarWhenCancel = BackFromViewCar | 16,
        BackWithDoneStateAndLoad = 32,
        BackToDashboardViewCarWhenNoCar = 64,
        BookAgainFromHistory = 128,
        BackFormConfirm = 256,
        TakeOrder = 512
    }
}
