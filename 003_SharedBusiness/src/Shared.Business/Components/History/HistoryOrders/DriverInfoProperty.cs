/*
 * Holds the bindable driver details of an order for its detail view. These are the visibility of
 * the block and of the expanded driver details, the avatar link, name, rating, vehicle kind and
 * plate, plus the call and detail commands. All values are set from outside, and each property
 * setter notifies bindings through SetProperty.
 */
using Shared.Core.MVVM;

namespace Shared.Business.Components.History.HistoryOrders
{
    /// <summary>
    /// The driver block of an order's detail: who drives, the vehicle, the rating, and the call / detail actions.
    /// </summary>
    public class DriverInfoProperty : BindableBase
    {
        private bool _isVisible;
        private bool _isVisibleDetailDriverInfo;
        private string _linkAvatar;
        private string _driverName;
        /// <summary>
        /// The rating is kept as ready-made text, not as a number, so whoever fills it chooses its
        /// format.
        /// </summary>
        private string _ratingNumber;
        private string _vehicleKind;
        private string _vehiclePlate;

        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }

        public bool IsVisibleDetailDriverInfo
        {
            get => _isVisibleDetailDriverInfo;
            set => SetProperty(ref _isVisibleDetailDriverInfo, value);
        }

        public string LinkAvatar
        {
            get => _linkAvatar;
            set => SetProperty(ref _linkAvatar, value);
        }

        public string DriverName
        {
            get => _driverName;
            set => SetProperty(ref _driverName, value);
        }

        public string RatingNumber
        {
            get => _ratingNumber;
            set => SetProperty(ref _ratingNumber, value);
        }

        public string VehicleKind
        {
            get => _vehicleKind;
            set => SetProperty(ref _vehicleKind, value);
        }

        public string VehiclePlate
        {
            get => _vehiclePlate;
            set => SetProperty(ref _vehiclePlate, value);
        }

        /// <summary>
        /// Both commands are plain auto-properties that raise no change notice. They must be
        /// assigned before a view binds to this object, or the view keeps the old command.
        /// </summary>
        public DelegateCommand CallDriverCommand { get; set; }

        public DelegateCommand DetailDriverInfoCommand { get; set; }
    }
}
