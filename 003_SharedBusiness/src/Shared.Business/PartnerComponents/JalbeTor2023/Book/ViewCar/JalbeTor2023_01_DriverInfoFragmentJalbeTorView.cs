/*
 * A driver-info panel view model for the active booking, built on the base driver-info fragment.
 * The constructor reads ActiveBooked straight away to build the note, bill and detail-toggle
 * labels, so ActiveBooked must already be non-null when the object is created. The overridden
 * update hooks then fill in the price, the driver and vehicle text, the company badge, the default
 * avatar tint and the estimated time, and two commands open pages or share views.
 * CompanyViewModelModel adds a bindable icon image to the company badge.
 */
using System;
using System.Collections.Generic;
using Shared.Business.Models;
using Shared.Core.MVVM;
using Shared.Core.Extender;
using Xamarin.Forms;
using FFImageLoading.Forms;
using Shared.Business.Components.Home.ViewCar;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Book.ViewCar
{
    public class DriverInfoFragmentJalbeTorViewModel : DriverInfoFragmentViewModel
    {
        #region Properties

        CompanyViewModelModel _company;
        public CompanyViewModelModel Company
        {
            get => _company;
            set => SetProperty(ref _company, value);
        }

        string _estimateTime;
        public string EstimateTime
        {
            get => _estimateTime;
            set => SetProperty(ref _estimateTime, value);
        }

        public LabelViewModel NoteViewModel { get; set; }

        public DelegateCommand EmergencyShareCommand { get; set; }

        public List<Storage.Bo.UtilitiesService> UtilitiesServices { get; set; }

        public LabelLabelViewModel EContactViewModel { get; set; }


        public LabelViewModel DetailInfoViewModel { get; set; }

        double _totalMoney;
        public double TotalMoney
        {
            get => _totalMoney;
            set => SetProperty(ref _totalMoney, value);

        }

        Color _linkAvatarTinColor;
        public Color LinkAvatarTinColor
        {
            get => _linkAvatarTinColor;
            set => SetProperty(ref _linkAvatarTinColor, value);
        }
        #endregion

        public DriverInfoFragmentJalbeTorViewModel()
        {
            // Assigned to the field rather than the property, so no change notification is raised
            // while the object is being constructed.
            _linkAvatarTinColor = Color.Transparent;
            // Starts hidden with the "show" caption; DetailDriverInfoExecute flips both the
            // visibility and the caption together.
            DetailInfoViewModel = new LabelViewModel(DetailDriverInfoExecute)
            {
                IsVisible = false,
                Text = Resources.Strings.ShowDriverInformation
            };

            EmergencyShareCommand = new DelegateCommand(EmergencyShareExecute);

            // The label is hidden when the comment is null or whitespace; tapping it opens the
            // note page with that same comment.
            NoteViewModel = new LabelViewModel(() => PageMap.Next(new Form.NotePage(ActiveBooked.Comment)))
            {
                Text = ActiveBooked.Comment,
                IsVisible = !string.IsNullOrWhiteSpace(ActiveBooked.Comment)
            };
            UtilitiesServices = ActiveBooked.UtilitiesServices;
            // The title falls back to a masked placeholder when BillCode is blank, and the text is
            // the caught time as day/month/year.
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
            VehicleInfo vehicleInfo = ActiveBooked.VehicleInfo;
            DriverInfo driverInfo = ActiveBooked.DriverInfo;
            // If either the driver or the vehicle is missing, nothing is updated and the previous
            // values stay shown.
            if (driverInfo == null || vehicleInfo == null) { return; }

            DriverName = driverInfo.Name;
            // The vehicle name is preferred; otherwise the seat count is used, e.g. plate
            // "51A-123" with no name and 7 seats gives "51A-123 - 7 " followed by the seats label.
            VehiclePlate = !string.IsNullOrWhiteSpace(vehicleInfo.VehicleName)
                ? $"{vehicleInfo.VehiclePlate} - {vehicleInfo.VehicleName}"
                : $"{vehicleInfo.VehiclePlate} - {vehicleInfo.SeatNumber} {Resources.Strings.SeatsNumber}";
            // The colour is shown when present; otherwise the vehicle number is shown instead.
            VehicleKind = !string.IsNullOrWhiteSpace(vehicleInfo.VehicleColor) ? vehicleInfo.VehicleColor : vehicleInfo.VehicleNo;

            Storage.Bo.Company company = Components.Home.Main.BookingUtils.GetCompany(this.ActiveBooked.DriverInfo?.CompanyId);

            // A new badge is built on every update; a company that is not found gives null text,
            // so the badge is hidden and its icon is never set.
            Company = new CompanyViewModelModel() { Text = company?.GetDisplayName() };
            Company.IsVisible = !string.IsNullOrWhiteSpace(Company.Text);
            if (Company.IsVisible)
                Company.Source = company?.GetIconSource();
        }

        protected override void UpdateDefaultAvatarLink()
        {
            LinkAvatar = string.Empty;
            // A blank link together with the primary colour as tint stands for the default avatar.
            LinkAvatarTinColor = Core.Resources.Colors.Primary;
        }

        protected override void UpdateUpdateEstimateTime(object o = null)
        {
            // A null argument removes the top view and leaves EstimateTime as it was; any other
            // value is shown through its ToString.
            if (o == null)
            {
                TopView = null;
                return;
            }
            EstimateTime = o.ToString();
        }

        private async void EContactExecute()
        {
            // The popup is closed before navigating. The URL template is filled in this order:
            // admin, current milliseconds, book code, then comment.
            await Core.Widget.LfPopupPage.DismissAsync();
            var paramater = new Form.WebViewPageParams()
            {
                Header = Resources.Strings.DriverInElectronicContact,
                WebUrl = string.Format(PageMap.NavigationNextPage.ElectronicContactLink,
                                       Storage.SessionStore.Net.Admin,
                                       DateTime.Now.CurrentMillis(),
                                       ActiveBooked.BookCode,
                                       ActiveBooked.Comment)
            };
            PageMap.Next(new Form.WebViewV2Page(paramater));
        }

        private void EmergencyShareExecute()
        {
            // Passes the vehicle's view-car link to the shared emergency-share helper.
            Components.Home.Main.BookingUtils.ShowEmergencyShare(ActiveBooked.VehicleInfo.LinkViewCar);
        }
        protected override void DetailDriverInfoExecute()
        {
            DetailInfoViewModel.IsVisible = !DetailInfoViewModel.IsVisible;
            DetailInfoViewModel.Text = DetailInfoViewModel.IsVisible ? Resources.Strings.HideDriverInformation : Resources.Strings.ShowDriverInformation;
        }
    }

    /// <summary>
    /// Keeps the icon as a bindable ImageSource, so setting it after creation updates the bound
    /// view.
    /// </summary>
    public class CompanyViewModelModel : IconTextViewModel<string, Storage.Bo.Company>
    {
        ImageSource _source;
        public ImageSource Source
        {
            get => _source;
            set => SetProperty(ref _source, value);
        }

        public CompanyViewModelModel(Action action = null) : base(action)
        {
        }
    }
}
