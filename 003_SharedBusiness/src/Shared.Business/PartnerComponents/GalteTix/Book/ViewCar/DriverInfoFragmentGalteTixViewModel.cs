/*
 * Holds the state for a booked trip's driver panel: price, estimated time, driver and vehicle
 * text, note, service list and an electronic-contact label. The constructor reads ActiveBooked
 * directly, so a booking must already be set when this view model is created. The overridden
 * update hooks refresh the bound properties from ActiveBooked. The commands open a note page, a
 * web page built from a link template, or the emergency share for the vehicle's view link.
 */
using System;
using System.Collections.Generic;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.ViewCar;
using Shared.Business.Form;
using Shared.Business.Models;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.GalteTix.Book.ViewCar
{
    public class DriverInfoFragmentGalteTixViewModel : DriverInfoFragmentViewModel
    {
        string _estimateTime;
        double _totalMoney;
        Color _linkAvatarTinColor;

        public string EstimateTime
        {
            get => _estimateTime;
            set => SetProperty(ref _estimateTime, value);
        }

        public double TotalMoney
        {
            get => _totalMoney;
            set => SetProperty(ref _totalMoney, value);
        }

        public LabelViewModel NoteViewModel { get; set; }

        public DelegateCommand EmergencyShareCommand { get; set; }

        public LabelViewModel DetailInfoViewModel { get; set; }

        public List<UtilitiesService> UtilitiesServices { get; set; }

        public LabelLabelViewModel EContactViewModel { get; set; }

        public Color LinkAvatarTinColor
        {
            get => _linkAvatarTinColor;
            set => SetProperty(ref _linkAvatarTinColor, value);
        }

        private void PushContactDetailGalteTix()
        {
            PageMap.Next(new NotePage(ActiveBooked.Comment));
        }

        public DriverInfoFragmentGalteTixViewModel()
        {
            // Starts transparent; UpdateDefaultAvatarLink switches it to the primary colour when
            // no avatar link is used.
            _linkAvatarTinColor = Color.Transparent;
            DetailInfoViewModel = new LabelViewModel(DetailDriverInfoExecute)
            {
                    IsVisible = false,
                    Text = Resources.Strings.ShowDriverInformation
            };
            EmergencyShareCommand = new DelegateCommand(EmergencyShareExecute);
            // Shown only when the comment has non-whitespace text; tapping it opens a NotePage
            // with that same comment.
            NoteViewModel = new LabelViewModel(PushContactDetailGalteTix)
            {
                    Text = ActiveBooked.Comment,
                    IsVisible = !string.IsNullOrWhiteSpace(ActiveBooked.Comment)
            };
            UtilitiesServices = ActiveBooked.UtilitiesServices;
            // Title uses a masked placeholder when BillCode is blank; Text formats CaughtTime as a
            // two-digit day and month and a four-digit year, separated by slashes.
            EContactViewModel = new LabelLabelViewModel(EContactExecute)
            {
                    Title = string.IsNullOrWhiteSpace(ActiveBooked.BillCode) ? "**********" : ActiveBooked.BillCode,
                    Text = ActiveBooked.CaughtTime.ToString("dd/MM/yyyy")
            };
        }

        public override void UpdatePrice()
        {
            TotalMoney = ActiveBooked.VehicleInfo.Price;
        }

        protected override void UpdateDriverDetail()
        {
            VehicleInfo vehicle = ActiveBooked.VehicleInfo;
            DriverInfo driver = ActiveBooked.DriverInfo;
            // Returns early without touching DriverName, VehiclePlate or VehicleKind if either
            // part is missing, so earlier values stay shown.
            if (driver == null || vehicle == null)
            {
                return;
            }
            DriverName = driver.Name;
            // Without a vehicle name the seat count is used instead; for example, plate "51A-123"
            // with 7 seats gives "51A-123 - 7 " followed by the SeatsNumber string.
            VehiclePlate = string.IsNullOrWhiteSpace(vehicle.VehicleName)
                    ? $"{vehicle.VehiclePlate} - {vehicle.SeatNumber} {Strings.SeatsNumber}"
                    : $"{vehicle.VehiclePlate} - {vehicle.VehicleName}";
            // The colour is preferred, and VehicleNo is used only when the colour is blank.
            VehicleKind = string.IsNullOrWhiteSpace(vehicle.VehicleColor) ? vehicle.VehicleNo : vehicle.VehicleColor;
        }

        protected override void UpdateDefaultAvatarLink()
        {
            // An empty link with a primary-colour tint replaces the downloaded avatar.
            LinkAvatar = string.Empty;
            LinkAvatarTinColor = Shared.Core.Resources.Colors.Primary;
        }

        protected override void UpdateUpdateEstimateTime(object o = null)
        {
            // A null argument hides the top view by clearing TopView and leaves EstimateTime as it
            // was.
            if (o == null)
            {
                TopView = null;
                return;
            }
            EstimateTime = o.ToString();
        }

        async void EContactExecute()
        {
            // The popup is dismissed and awaited before the web page is pushed.
            await LfPopupPage.DismissAsync();
            WebViewPageParams webParams = new WebViewPageParams {
                    Header = Strings.DriverInElectronicContact,
                    WebUrl = string.Format(PageMap.NavigationNextPage.ElectronicContactLink,
                            SessionStore.Net.Admin,
                            DateTime.Now.CurrentMillis(),
                            ActiveBooked.BookCode,
                            ActiveBooked.Comment)
            };
            PageMap.Next(new WebViewV2Page(webParams));
        }

        void EmergencyShareExecute()
        {
            BookingUtils.ShowEmergencyShare(ActiveBooked.VehicleInfo.LinkViewCar);
        }

        protected override void DetailDriverInfoExecute()
        {
            // Each tap inverts the visibility, and the text flips between the hide and show
            // strings to match.
            DetailInfoViewModel.IsVisible = !DetailInfoViewModel.IsVisible;
            DetailInfoViewModel.Text = DetailInfoViewModel.IsVisible
                    ? Strings.HideDriverInformation
                    : Strings.ShowDriverInformation;
        }

        private void DetailDriverInfoExecuteGalteTix()
        {
            PageMap.Next(new NotePage(ActiveBooked.Comment));
        }
    }
}
