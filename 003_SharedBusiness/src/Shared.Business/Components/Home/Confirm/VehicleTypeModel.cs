/*
 * Wraps one vehicle type as a selectable row in the booking confirmation list, holding its image,
 * name, price and badge state for binding. The constructor fills image, tint and name from booking
 * resources. Setting Description or PromotionCode also flips the matching visibility flag.
 * UpdateActive and UpdateVisibleCostDetail return the same instance, so callers can chain them
 * when building rows and can run them again when the active vehicle or booking data changes.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Components.Home.Main;
using Xamarin.Forms;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core.MVVM;

namespace Shared.Business.Components.Home.Confirm
{
    public class VehicleTypeModel : ViewViewModel<VehicleType>
    {
        private LabelLabelViewModel<string, string, double> _priceEstimate;
        private string _vehicleName;
        private string _vehicleImage;
        private string _distance;
        private string _originPrice;
        private bool _showOriginPrice;
        private bool _isPromotion;
        private bool _isDescription;
        private string _promotionCode;
        private string _description;
        private bool _isVisibleDistance;
        private bool _isVisibleCostDetail;
        private bool _isPriceRange;
        private bool _isHaveIncreasePrice;
        private Color _tintColor;

        public LabelLabelViewModel<string, string, double> PriceEstimate
        {
            get => _priceEstimate;
            set => SetProperty(ref _priceEstimate, value);
        }

        public string Distance
        {
            get => _distance;
            set => SetProperty(ref _distance, value);
        }
        public bool IsVisibleDistance
        {
            get => _isVisibleDistance;
            set => SetProperty(ref _isVisibleDistance, value);
        }
        public bool IsVisibleCostDetail
        {
            get => _isVisibleCostDetail;
            set => SetProperty(ref _isVisibleCostDetail, value);
        }
        public bool IsHaveIncreasePrice
        {
            get => _isHaveIncreasePrice;
            set => SetProperty(ref _isHaveIncreasePrice, value);
        }
        public bool ShowOriginPrice
        {
            get => _showOriginPrice;
            set => SetProperty(ref _showOriginPrice, value);
        }

        public string OriginPrice
        {
            get => _originPrice;
            set => SetProperty(ref _originPrice, value);
        }

        public string VehicleName
        {
            get => _vehicleName;
            set => SetProperty(ref _vehicleName, value);
        }

        public string VehicleImage
        {
            get => _vehicleImage;
            set => SetProperty(ref _vehicleImage, value);
        }

        public bool IsPromotion
        {
            get => _isPromotion;
            set => SetProperty(ref _isPromotion, value);
        }

        public bool IsDescription
        {
            get => _isDescription;
            set => SetProperty(ref _isDescription, value);
        }

        public string Description
        {
            get => _description;
            // IsDescription follows the text: null or empty hides the description, and any other
            // value shows it.
            set
            {
                SetProperty(ref _description, value);
                IsDescription = !string.IsNullOrEmpty(value);
            }
        }

        public bool IsPriceRange
        {
            get => _isPriceRange;
            set => SetProperty(ref _isPriceRange, value);
        }

        public string PromotionCode
        {
            get => _promotionCode;
            // Same pattern as Description: a non-empty code turns IsPromotion on, and null or
            // empty turns it off.
            set
            {
                SetProperty(ref _promotionCode, value);
                IsPromotion = !string.IsNullOrEmpty(value);
            }
        }

        /// <summary>
        /// Hides the inherited member of the same name, so code that holds this object as the base
        /// type reads the base member instead.
        /// </summary>
        public new Color TintColor
        {
            get => _tintColor;
            set => SetProperty(ref _tintColor, value);
        }

        public LabelViewModel IconViewModel { get; set; }

        public DelegateCommand ErrorCommand { get; set; }

        public List<int> SubCarTypeIds { get; set; }

        /// <summary>
        /// Reads the resource pair directly, with Item1 as the image and Item2 as the tint, so
        /// GetVehicleResource must return a pair here. The icon label starts hidden.
        /// </summary>
        public VehicleTypeModel(VehicleType vehicle) : base()
        {
            _tintColor = Color.Transparent;
            Model = vehicle;
            var seatData = BookingUtils.GetVehicleResource(vehicle);
            TintColor = seatData.Item2;
            VehicleImage = seatData.Item1;
            VehicleName = BookingUtils.GetName(vehicle, SessionStore.Current.Language) ?? Strings.CarTypeAll;
            ErrorCommand = new DelegateCommand(SetDefaultVehicleImage);
            IconViewModel = new LabelViewModel
            {
                IsVisible = false
            };
        }

        /// <summary>
        /// Replaces the image with an icon chosen by the vehicle's seat count and switches the tint
        /// to the primary color.
        /// </summary>
        private void SetDefaultVehicleImage()
        {
            TintColor = Shared.Core.Resources.Colors.Primary;
            VehicleImage = BookingUtils.GetIconBySeatNumber(Model.Seat);
        }

        /// <summary>
        /// A null active vehicle leaves every row inactive. Otherwise only the row whose VehicleId
        /// equals the active one gets the active background: active ID 4 highlights the row for ID
        /// 4 and gives all others the light background.
        /// </summary>
        public VehicleTypeModel UpdateActive(VehicleType activeVehicle)
        {
            var isActive = activeVehicle != null && activeVehicle.VehicleId == Model.VehicleId;
            BgColor = isActive ? Colors.JalbeTorActiveFavBg : Colors.BgLight;
            return this;
        }

        public VehicleTypeModel UpdateVisibleCostDetail(ActiveBookedStore activeBooked)
        {
            // Takes the first increase entry whose CarType equals this vehicle's ID. A missing
            // list or no match gives null.
            var details = activeBooked.CarTypeIncreasePrices?.FirstOrDefault(item => item.CarType == Model.VehicleId);
            // A null entry makes the lifted comparison null > 0, which is false, so the flag turns
            // off. An entry with 2 increases turns it on.
            IsHaveIncreasePrice = details?.PriceIncreases.Count > 0;
            // Cost detail shows only when the booked distance is positive; a distance of 0 hides
            // it.
            IsVisibleCostDetail = activeBooked.DistanceAb > 0;
            return this;
        }
    }
}
