/*
 * Shows a popup listing bookable vehicle types with their estimated prices and marks those the
 * wallet balance cannot cover. UpdateParam stores the price check results and the vehicle catalog,
 * then builds one row model per price. Each row takes its colors, strikethrough and alert flag
 * from the item's LowBalance flag. Cancel only closes the popup. Accept closes it and opens a
 * top-up web page whose URL is built from a configured format and the session's admin value.
 */
using System;
using System.Linq;
using Shared.Business.Components.Home.Main;
using Shared.Business.Form;
using Rg.Plugins.Popup.Services;
using Shared.Business.Resources;
using Strings = Shared.Business.Resources.Strings;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Syncfusion.DataSource.Extensions;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Confirm
{
    public class VehicleNotEnoughWalletViewModel : BindableLayoutViewModel<VehicleNotEnoughWalletModel>
    {
        public DelegateCommand CancelCommand { get; set; }

        public DelegateCommand AcceptCommand { get; set; }

        public VehicleNotEnoughWalletParam Param { get; set; }

        public VehicleNotEnoughWalletViewModel()
        {
            CancelCommand = new DelegateCommand(Dismiss);
            AcceptCommand = new DelegateCommand(AcceptExecute);
        }

        /// <summary>
        /// Param must hold both lists, non-null, before the rows are built, because UpdateVehicles
        /// reads them directly. Each call rebuilds the whole row set and resets the title.
        /// </summary>
        public void UpdateParam(VehicleNotEnoughWalletParam param)
        {
            Param = param;
            UpdateVehicles();
        }

        private void UpdateVehicles()
        {
            Title = Strings.SelectVehicleTitle;
            // Rows follow the order of Prices. Each price is paired with the first vehicle that
            // has the same VehicleId, and a price with no such vehicle is dropped: prices for IDs
            // 1 and 9 with only vehicle 1 known give one row.
            var models = Param.Prices.Select(vehiclePrice =>
                {
                    var vehicle = Param.VehicleTypes.Find(item => item.VehicleId == vehiclePrice.VehicleId);
                    return vehicle == null ? null : new VehicleNotEnoughWalletModel(vehicle, vehiclePrice);
                }).Where(model => model != null)
                .ToObservableCollection();
            DataSet = models;
        }

        /// <summary>
        /// Dismiss returns at its first await, so the page push starts while the popup removal may
        /// still be running.
        /// </summary>
        private async void AcceptExecute()
        {
            Dismiss();
            PageMap.Next(new WebViewPage(new WebViewPageParams
            {
                Header = Strings.TopUpToCard,
                WebUrl = ConfigSystem.WalletInfoUrl.Formats(SessionStore.Net.Admin)
            }));
        }

        private static async void Dismiss()
        {
            await PopupNavigation.Instance.PopAsync();
        }
    }
    
    public class VehicleNotEnoughWalletParam
    {
        public System.Collections.Generic.List<CheckBeforeBookOrderItem> Prices { get; set; }
        public System.Collections.Generic.List<VehicleType> VehicleTypes { get; set; }
    }

    public class VehicleNotEnoughWalletModel : ViewViewModel<VehicleType>
    {
        private string _priceEstimate;
        private string _vehicleName;
        private string _vehicleImage;
        private Color _tintColor;

        public string PriceEstimate
        {
            get => _priceEstimate;
            set => SetProperty(ref _priceEstimate, value);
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

        public DelegateCommand ErrorCommand { get; set; }

        public CheckBeforeBookOrderItem CheckBeforeBookOrderItem { get; set; }

        public bool IsVisibleAlert { get; set; }

        public TextDecorations TextDecorations { get; set; }

        public Color TextColor { get; set; }

        public Color UnitColor { get; set; }

        public new Color TintColor
        {
            get => _tintColor;
            set => SetProperty(ref _tintColor, value);
        }

        /// <summary>
        /// The tint starts transparent and stays so, with no image, when no vehicle resource is
        /// found. Item1 of the resource is the image and Item2 is the tint.
        /// </summary>
        public VehicleNotEnoughWalletModel(VehicleType vehicle, CheckBeforeBookOrderItem checkBeforeBookOrderItem) : base()
        {
            _tintColor = Color.Transparent;
            Model = vehicle;
            CheckBeforeBookOrderItem = checkBeforeBookOrderItem;
            var seatData = BookingUtils.GetVehicleResource(vehicle);
            if (seatData != null)
            {
                TintColor = seatData.Item2;
                VehicleImage = seatData.Item1;
            }

            // Falls back to the generic all-types label when no name exists for the session
            // language.
            VehicleName = BookingUtils.GetName(vehicle, SessionStore.Current.Language) ?? Strings.CarTypeAll;
           
            // Runs SetDefaultVehicleImage, which swaps in an icon chosen by seat count and tints
            // it with the primary color.
            ErrorCommand = new DelegateCommand(SetDefaultVehicleImage);

            PriceEstimate = Utils.FormatMoney((double)checkBeforeBookOrderItem.Price);
            // LowBalance sets four display values together. When true: red text and unit,
            // strikethrough, visible alert. When false: black text, gray unit, no decoration, no
            // alert. These plain properties raise no change notice, so they are fixed after
            // construction.
            TextColor = checkBeforeBookOrderItem.LowBalance
                ? Color.Red
                : Color.Black;
            UnitColor = checkBeforeBookOrderItem.LowBalance
              ? Color.Red
              : Shared.Business.Resources.Colors.ColorGray;
            TextDecorations = checkBeforeBookOrderItem.LowBalance
                ? TextDecorations.Strikethrough
                : TextDecorations.None;
            IsVisibleAlert = checkBeforeBookOrderItem.LowBalance;
        }

        private void SetDefaultVehicleImage()
        {
            TintColor = Shared.Core.Resources.Colors.Primary;
            VehicleImage = BookingUtils.GetIconBySeatNumber(Model.Seat);
        }
    }
}
