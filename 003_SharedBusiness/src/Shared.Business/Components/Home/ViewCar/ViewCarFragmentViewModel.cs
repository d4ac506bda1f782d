/*
 * Drives a car-view booking screen: it keeps the pickup and destination texts, sets visibility
 * flags from them, opens address search for a second destination and fetches a price and promotion
 * quote. The quote goes through CheckPriceAndSaleOffCode, BookingUtils.UpdateActiveBooked and then
 * CheckPriceAndSaleOffCodeSuccess. That last step writes promotion and distance onto the shared
 * ActiveBooked, recentres the map and passes a formatted price model to the caller's callback. A
 * config flag read once at construction decides whether a second destination also swaps the
 * right-side element and the end marker.
 */
using Shared.Business.Resources;
using System;
using Shared.Business.Models;
using Shared.Business.Storage.Constant;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Model;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.ViewCar.TcpProcess;
using Shared.Business.Config;
using Shared.Business.Utilities;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Utilities;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Components.Search;

namespace Shared.Business.Components.Home.ViewCar
{
    public class ViewCarFragmentViewModel : MainViewModel
    {
        private bool _isVisibleToAddress;
        private string _fromAddress;
        private string _toAddress;
        private string _toAddress2;
        private bool _isVisibleToAddress2;
        private bool _isVisibleRight;
        private bool _isVisibleRight2;
        /// <summary>
        /// Set only by the ToAddress2 setter when the destination module is on: empty while the
        /// right element shows, otherwise the end marker icon.
        /// </summary>
        protected string marker1;
        private readonly bool _isModuleAddDstAddress;

        public bool IsVisibleToAddress
        {
            get => _isVisibleToAddress;
            set => SetProperty(ref _isVisibleToAddress, value);
        }

        public string FromAddress
        {
            get => _fromAddress;
            set => SetProperty(ref _fromAddress, value);
        }

        public string ToAddress
        {
            get => _toAddress;
            set
            {
                SetProperty(ref _toAddress, value);
                // Null, empty or whitespace text hides the destination row.
                IsVisibleToAddress = !string.IsNullOrWhiteSpace(value);
            }
        }

        public string ToAddress2
        {
            get => _toAddress2;
            set
            {
                SetProperty(ref _toAddress2, value);
                IsVisibleToAddress2 = !string.IsNullOrWhiteSpace(value);
                // With the module off, a second destination only toggles its own row, and
                // IsVisibleRight and marker1 keep their values.
                if (!_isModuleAddDstAddress) return;
                // Filling the second destination hides the right element and selects the end
                // marker; clearing it shows the element and empties marker1.
                IsVisibleRight = !IsVisibleToAddress2;
                marker1 = IsVisibleRight ? string.Empty : Images.IcMarkerEnd1;
            }
        }

        public bool IsVisibleRight
        {
            get => _isVisibleRight;
            set => SetProperty(ref _isVisibleRight, value);
        }

        public bool IsVisibleRight2
        {
            get => _isVisibleRight2;
            set => SetProperty(ref _isVisibleRight2, value);
        }

        public bool IsVisibleToAddress2
        {
            get => _isVisibleToAddress2;
            set => SetProperty(ref _isVisibleToAddress2, value);
        }

        /// <summary>
        /// Returns the process held by BookingPageViewModel, so every view model using it shares
        /// one instance.
        /// </summary>
        public ViewCarTcpProcess ViewCarTcpProcess => BookingPageViewModel.ViewCarTcpProcess;

        protected ViewCarFragmentViewModel()
        {
            _isModuleAddDstAddress = ConfigParam.GetBoolean("MODULE_ADD_DST_ADDRESS");
        }

        public void SearchToAddress2(Action<BaAddress> action = null)
        {
            // The search opens on the current second destination, with the first destination as
            // its default.
            var param = new SearchAddressPageParams
            {
                CurrentAddress = ActiveBooked.DstAddress2,
                DefaultAddress = ActiveBooked.DstAddress,
                Source = SourceSearch.To,
                Back = PageMap.Back,
                HandleAddress = (address, textSearch) =>
                {
                    // Stores a new BaAddress built from the pick, then passes that same stored
                    // object to the optional action.
                    ActiveBooked.DstAddress2 = new BaAddress(address);
                    action?.Invoke(ActiveBooked.DstAddress2);
                }
            };

            PageMap.ShowSearchAddressPage(param);
        }

        protected async Task CheckPriceAndSaleOffCode(PromotionActionType type,
            Action<ViewCarPriceViewModel> callbackUpdateInfo)
        {
            // Sends the current promotion code, or null when no PromotionStore exists.
            var response = await BookingUtils.GetPriceAndSaleOffCodeV5(type, ActiveBooked.PromotionStore?.Code);
            // A null response counts as failure; the dialog can't be closed by tapping outside,
            // and accepting retries with Auto whatever the original type was.
            if (response == null)
            {
                await UnitDialog.Get()
                    .SetMessage(Strings.FeedbackFail)
                    .SetCloseWhenBackgroundIsClicked(false)
                    .SetAcceptAction(async popup => await CheckPriceAndSaleOffCode(PromotionActionType.Auto, callbackUpdateInfo))
                    .Show();
                return;
            }

            // The booking is updated first, so it reflects the response even when no child price
            // matches the vehicle below.
            BookingUtils.UpdateActiveBooked(response);
            CheckPriceAndSaleOffCodeSuccess(response, callbackUpdateInfo);
        }

        private void CheckPriceAndSaleOffCodeSuccess(CheckPriceAndSaleOffCodeResponseV5 response,
            Action<ViewCarPriceViewModel> callbackUpdateInfo)
        {
            // With no child price for the selected vehicle, the method returns before promotion,
            // distance, camera or callback are touched.
            var broker = response.ChildPrices?.Find(item => item.CarType == ActiveBooked.VehicleType.VehicleId);
            if (broker == null) return;
            ActiveBooked.PromotionStore = new PromotionStore(response);
            ActiveBooked.DistanceAb = response.Distance;
            var distanceText = "0km";
            // A distance of zero or less stays "0km"; otherwise 2500 is divided by 1000 to 2.5
            // before FormatDistanceV2 formats it.
            if (response.Distance > 0)
            {
                distanceText = $"{DoubleExtender.FormatDistanceV2(response.Distance / 1000f)}km";
            }

            var percentSale = ActiveBooked.PromotionStore.PercentSale;
            // Negative prices are clamped to 0 before formatting.
            var text = new ViewCarPriceViewModel
            {
                Distance = distanceText,
                Price = Utils.FormatMoneyByVnd(broker.Price < 0 ? 0 : broker.Price),
                TotalPrice = Utils.FormatMoneyByVnd(broker.DriverPrice < 0 ? 0 : broker.DriverPrice),
                PromotionPrice = Utils.FormatMoneyByVnd(ActiveBooked.PromotionStore.MoneySale),
                TitlePrice = ActiveBooked.IsValidPromotion()
                    ? string.Format(Strings.ViewCarPrice, Strings.SalesHasText)
                    : string.Format(Strings.ViewCarPrice, string.Empty),
                TitlePromotion = percentSale > 0
                    ? string.Format(Strings.ViewCarPromotion, $"({percentSale}%)")
                    : string.Format(Strings.ViewCarPromotion, string.Empty)
            };
            // The map is recentred on the pickup address before the callback receives the new
            // texts.
            MapManager.MoveCenterCamera(ActiveBooked.SrcAddress);
            callbackUpdateInfo?.Invoke(text);
        }
    }
}
