/*
 * Holds the vehicle image, scheduled time and driver text for one booked-schedule item, each
 * stored through the base SetProperty so that bound views can follow the changes.
 */
using Shared.Core.MVVM;

namespace Shared.Business.Components.Dashboard
{
    public class BookScheduleViewModel : LabelViewModel
    {
        private string _vehicleImage;
        public string VehicleImage
        {
            get => _vehicleImage;
            set => SetProperty(ref _vehicleImage, value);
        }

        private string _bookScheduleTime;
        public string BookScheduleTime
        {
            get => _bookScheduleTime;
            set => SetProperty(ref _bookScheduleTime, value);
        }

        private string _driverInfo;
        public string DriverInfo
        {
            get => _driverInfo;
            set => SetProperty(ref _driverInfo, value);
        }

        /// <summary>
        /// Both arguments are optional (no action, delay 500) and are passed unchanged to
        /// LabelViewModel.
        /// </summary>
        public BookScheduleViewModel
        (
            System.Action action = null,
            long timeDelayForSecondTap = 500
        ) : base(action, timeDelayForSecondTap)
        {

        }
    }
}
