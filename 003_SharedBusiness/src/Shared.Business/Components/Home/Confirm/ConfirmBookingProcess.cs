/*
 * Runs the booking confirm step against the shared SessionStore.ActiveBooked state. ActionBookCar
 * passes a chain of guards: network, pickup address, destination and fare when needed, service
 * area, account, then a server promotion, wallet and off-time check. After that it either asks
 * whether the trip is for someone else or goes straight to the view-car screen. The
 * CheckPriceAndSaleOffCode overloads fetch price and promotion data, write it into the store,
 * redraw route polylines and refresh the estimate. The map, confirm-screen properties and
 * navigation are all reached through the injected IConfirmBookingProcess.
 */
using Rg.Plugins.Popup.Pages;
using Shared.Business.Components.Home.Confirm.BookOtherUser;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Business.Config;
using Shared.Business.Models.Extender;
using Shared.Business.PartnerComponents.GalteTix.Book.ViewCar;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Utilities;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Shared.Connect.Constant;
using Shared.Connect.Controller.Core;
using Shared.Connect.Controller.OrderTrip;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Components.Home.Confirm
{
    public sealed class ConfirmBookingProcess
    {
        /// <summary>
        /// Host that supplies the confirm properties, map manager and next fragment; the properties
        /// below read through it on every access, so they follow whatever the host returns at that
        /// moment.
        /// </summary>
        private readonly IConfirmBookingProcess _process;

        private BookingPageViewModel BookingPageViewModel { get; set; }

        private ConfirmBookingFragmentProperty ConfirmBookingProperty => _process.ConfirmBookingProperty;

        private MapManager MapManager => _process.MapManager;

        private NextFragment NextFragment => _process.NextFragment;

        /// <summary>
        /// Static, so every instance reads and mutates the same session booking state.
        /// </summary>
        private static ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

        public ConfirmBookingProcess(BookingPageViewModel bookingPageViewModel, IConfirmBookingProcess process)
        {
            BookingPageViewModel = bookingPageViewModel;
            this._process = process;
        }

        /// <summary>
        /// Async void, so callers cannot await it or catch its exceptions. beforeViewCar receives
        /// NoPrice when the user accepts the no-fare dialog, and None just before the view-car
        /// screen opens.
        /// </summary>
        public async void ActionBookCar(Action<ActionBookCarEnum> beforeViewCar = null)
        {
            // Cleared before any guard, so even an attempt that stops early leaves VehicleInfo
            // null.
            ActiveBooked.VehicleInfo = null;
            if (!Utils.IsNetConnected())
            {
                Toast.Show(Strings.BookConfirmNetworkError);
                return;
            }

            // A pickup whose formatted text equals the localized no-address placeholder counts as
            // missing.
            if (ActiveBooked.SrcAddress.FormattedAddress.Equals(Strings.NoAddress, StringComparison.CurrentCultureIgnoreCase))
            {
                Toast.Show(Strings.BookAddressFromEmpty);
                return;
            }

            // A destination and a positive maximum price are required when the vehicle type
            // demands them or another user pays by card.
            if (ActiveBooked.VehicleType.IsRequireDestAddress() || (ActiveBooked.OtherUser?.IsPayWithCard ?? false))
            {
                if (!ActiveBooked.IsValidDstAddress())
                {
                    Toast.Show(Strings.BookAddressToEmpty);
                    return;
                }

                // Zero or negative PriceMax means no fare is known; booking stops whether or not
                // the dialog is accepted.
                if (ActiveBooked.PriceMax <= 0)
                {
                    await UnitDialog.Get()
                        .SetMessage(Strings.BookCarNotFare)
                        .SetAcceptAction(async p =>
                        {
                            beforeViewCar?.Invoke(ActionBookCarEnum.NoPrice);
                        })
                        .Show();
                    return;
                }
            }

            // These helpers decide on their own; this method just stops when they return false.
            if (!BookingUtils.IsSupportArea())
            {
                return;
            }

            // check login
            if (!BookingUtils.IsValidAccount())
            {
                return;
            }

            // promotion, payment
            var checkSaleCode = await CheckSaleCode();
            if (!checkSaleCode)
            {
                return;
            }

            // Final step: show the taxi on the map, then report None and open the view-car screen.
            Action afterOtherBook = () =>
            {
                BookingUtils.ShowTaxiOnMap(() =>
                {
                    beforeViewCar?.Invoke(ActionBookCarEnum.None);
                    NextFragment.ShowViewCarFragment(BookingPageViewModel);
                });
            };
            // When CheckOtherBook opens its popup, the popup owns afterOtherBook and runs it from
            // its callback; otherwise it runs here, so it runs once either way.
            var checkOtherBook = await CheckOtherBook(afterOtherBook);
            if (!checkOtherBook)
            {
                afterOtherBook?.Invoke();
            }
        }

        /// <summary>
        /// Returns true only when other-user booking is enabled, OtherDistance is positive, a
        /// non-origin last location exists and the pickup is at least OtherDistance from it. With
        /// OtherDistance 500, a pickup 800 away opens the popup and returns true, while 300 away
        /// returns false. The popup is not awaited, so true comes back while it is still open.
        /// </summary>
        public async Task<bool> CheckOtherBook(Action action)
        {
            if (ConfirmBookingProperty.ConfirmConfig.IsOtherBook && ConfirmBookingProperty.ConfirmConfig.OtherDistance > 0)
            {
                var lastPosition = await LocationUpdateChanged.GetLastLocationByTime();
                if (lastPosition != null && !lastPosition.IsOrigin())
                {
                    var distance = MapManager.Distance(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng, lastPosition.Latitude, lastPosition.Longitude);
                    if (distance >= ConfirmBookingProperty.ConfirmConfig.OtherDistance)
                    {
                        LfPopupPage.ShowAsync(new BookCarForOtherUserPopup(() => action?.Invoke()));
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true only when booking may go on; every false path has already shown the user a
        /// dialog or popup.
        /// </summary>
        private async Task<bool> CheckSaleCode()
        {
            var isUseWallet = NextFragment.IsUseWallet;
            var isPayWithCardOtherUser = ActiveBooked.IsPayWithCardOtherUser();
            // Paying with another user's card counts as a wallet payment in the checks below.
            var isWallet = isUseWallet || isPayWithCardOtherUser;
            var isCheckOffTime = NextFragment.IsCheckOffTime;

            // voucher, wallet, OFF_TIME
            if (!ActiveBooked.IsValidPromotion() && !isWallet && !isCheckOffTime && !UiUtils.iOSReviewer(SessionStore.User))
            {
                return true;
            }

            var rPrice = await BookingUtils.CheckBeforeBookOrder(PromotionActionType.BookTrip, ActiveBooked.PromotionStore?.Code, isWallet);
            if (rPrice.ErrorCode != Connect.Http.Core.ErrorCode.Success)
            {
                await UnitDialog.Get().SetMessage(rPrice.Message).Show();
                return false;
            }

            // A success code with no data is still treated as a failure.
            if (rPrice.Data == null)
            {
                await UnitDialog.Get().SetMessage(Strings.AlertNotConnectServer).Show();
                return false;
            }

            var response = rPrice.Data;
            // Apply is the only server status that lets booking continue.
            if (response.SaleCodeStatus == PromotionStatus.Apply)
            {
                return true;
            }

            // off time
            if (response.SaleCodeStatus == PromotionStatus.OffTime && response.WorkTimeData is { IsOffTime: true })
            {
                var time = response.WorkTimeData;
                // For example, FromTime "06:00" and ToTime "22:00" give "06:00-22:00".
                var timeWork = time.FromTime + "-" + time.ToTime;
                await LfPopupPage.Show(new OffTimePopupGalteTix(timeWork));
                return false;
            }

            // payment via wallet
            if (response.SaleCodeStatus == PromotionStatus.CardNotFoundOrCardActive &&
                isWallet &&
                isPayWithCardOtherUser)
            {
                // The dialog is not awaited and nothing returns here, so this status falls through
                // to the reset-and-message branch at the end and the method still returns false.
                _ = UnitDialog.Get().SetMessage(Strings.CardNotAssociateWithAppNotify).ShowAsync();
            }
            // With a wallet payment this status blocks booking. Another user's card gets a balance
            // dialog, while the own wallet gets the per-vehicle wallet popup built from the
            // returned prices.
            if (response.SaleCodeStatus == PromotionStatus.EnoughBalance &&
                isWallet)
            {
                if (isPayWithCardOtherUser)
                {
                    await UnitDialog.Get()
                        .SetTitle(Strings.NotEnoughBalance)
                        .SetMessage(Strings.AccountDoesNotHaveEnoughMoney)
                        .Show();
                    return false;
                }
                else
                {
                    await PageMap.NavigationNextPage.ShowVehicleNotEnoughWalletPopup(response.Prices);
                    return false;
                }
            }

            // sale off code
            ActiveBooked.ResetPromotion();
            // Any remaining status drops the promotion and shows the server's message.
            await UnitDialog.Get().SetMessage(response.Message.GetServerString()).Show();
            return false;
        }

        /// <summary>
        /// Packs the arguments into a param object and builds the request from the current
        /// promotion code.
        /// </summary>
        public async Task CheckPriceAndSaleOffCode(PromotionActionType type, bool isChangeAddress, Action<bool> callback = null)
        {
            await CheckPriceAndSaleOffCode(new PriceAndSaleOffCodeParam
            {
                PromotionActionType = type,
                IsChangeAddress = isChangeAddress,
                CallSuccess = callback
            });
        }

        public async Task CheckPriceAndSaleOffCode(PriceAndSaleOffCodeParam param)
        {
            // A null param falls back to defaults, so the action type becomes ChangeAddress and
            // there is no callback.
            param ??= new PriceAndSaleOffCodeParam();

            var request = BookingUtils.GetCheckPriceAndSaleOffCodeRequestV5(param.PromotionActionType, ActiveBooked.PromotionStore?.Code);
            await CheckPriceAndSaleOffCode(param, request);
        }

        /// <summary>
        /// The callback gets false on a null response or a registration-required voucher, and true
        /// once the response has been handed to the update chain.
        /// </summary>
        public async Task CheckPriceAndSaleOffCode(PriceAndSaleOffCodeParam param, CheckPriceAndSaleOffCodeRequestV5 request)
        {
            param ??= new PriceAndSaleOffCodeParam();

            var response = await BookingUtils.GetPriceAndSaleOffCodeV5(request, param);
            if (response is null)
            {
                // With no response, the active vehicle model is rebuilt from the stored type and
                // the map is re-zoomed; the route is cleared only when the address changed.
                CheckPriceAndSaleOffCodeError(param.IsChangeAddress);
                param.CallSuccess?.Invoke(false);
            }
            else
            {
                // VOICHER_APPLY_REQUIRE_REGISTER
                if (response.SaleCodeStatus == PromotionStatus.VoucherApplyRequireRegister)
                {
                    BookingUtils.RequireRegister();
                    param.CallSuccess?.Invoke(false);
                    return;
                }

                UpdatePriceAndSaleOffCodeComplete(response);
                // UpdatePriceAndSaleOffCodeComplete is async void, so this runs once it yields,
                // and its promotion dialog may still be open.
                param.CallSuccess?.Invoke(true);
            }
        }

        public void CheckPriceAndSaleOffCodeError(bool isChangeAddress)
        {
            ConfirmBookingProperty.ActiveVehicleTypeModel = new VehicleTypeModel(ActiveBooked.VehicleType);
            if (isChangeAddress)
            {
                MapManager.ClearPolyline();
            }
            AnimatedZoomOutWhenFinishLayOut();
        }

        /// <summary>
        /// The store is updated first so the map and promotion steps below read the new prices and
        /// routes.
        /// </summary>
        private async void UpdatePriceAndSaleOffCodeComplete(CheckPriceAndSaleOffCodeResponseV5 response)
        {
            BookingUtils.UpdateActiveBooked(response);

            UpdatePriceAndSaleOffCodeCompleteWithMap(response);
            UpdatePriceAndSaleOffCodeCompleteWithPromotion(response);
        }

        /// <summary>
        /// On Apply it refreshes the estimate and, for an "all" vehicle type with a still-valid
        /// promotion, shows the type list. Otherwise it resets the promotion before refreshing, so
        /// the estimate excludes it, and then shows the server message.
        /// </summary>
        private async void UpdatePriceAndSaleOffCodeCompleteWithPromotion(CheckPriceAndSaleOffCodeResponseV5 response)
        {
            if (response.SaleCodeStatus == PromotionStatus.Apply)
            {
                UpdateEstimatePrice();

                if (ActiveBooked.VehicleType != null && BookingUtils.IsAll(ActiveBooked.VehicleType) && ActiveBooked.IsValidPromotion())
                {
                    ConfirmBookingProperty.ShowTypeCar();
                }
            }
            else
            {
                ActiveBooked.ResetPromotion();
                UpdateEstimatePrice();
                await UnitDialog.Get()
                    .SetMessage(response.Message.GetServerString())
                    .Show();
            }
        }

        /// <summary>
        /// Clears the old route and draws the new one. The second leg is drawn only when a second
        /// stop is valid and the server sent its polyline. Each polyline is kept on its address so
        /// UpdateWithBackWait can redraw without a server call. The zoom is posted to the main
        /// thread.
        /// </summary>
        private void UpdatePriceAndSaleOffCodeCompleteWithMap(CheckPriceAndSaleOffCodeResponseV5 response)
        {
            MapManager.ClearPolyline();
            if (ActiveBooked.IsValidDstAddress())
            {
                if (response.IsOverDistance)
                {
                    Toast.Show(Strings.SOverLong);
                }
                ActiveBooked.DstAddress.Polyline = MapManager.DrawPolyline(ActiveBooked.SrcAddress, ActiveBooked.DstAddress, response.Polyline);
                if (ActiveBooked.IsValidDstAddress2() && !string.IsNullOrEmpty(response.OtherPolyline))
                {
                    ActiveBooked.DstAddress2.Polyline = MapManager.DrawPolyline(ActiveBooked.DstAddress, ActiveBooked.DstAddress2, response.OtherPolyline);
                }
            }
            MainThread.BeginInvokeOnMainThread(() =>
            {
                MapManager.ZoomBoundPolylineV2(ActiveBooked.SrcAddress, ActiveBooked.DstAddress.Polyline, ActiveBooked.DstAddress, ActiveBooked.DstAddress2?.Polyline, ActiveBooked.DstAddress2);
            });
        }

        /// <summary>
        /// Restores the route from the stored polylines, with no server call, then refreshes the
        /// estimate.
        /// </summary>
        public void UpdateWithBackWait(ActiveBookedStore activeBooked)
        {
            MapManager.ClearPolyline();
            if (activeBooked.IsValidDstAddress())
            {
                MapManager.AddPolyline(activeBooked.DstAddress.Polyline);
                MapManager.AddPolyline(activeBooked.DstAddress2?.Polyline);
            }
            MainThread.BeginInvokeOnMainThread(() =>
            {
                MapManager.ZoomBoundPolylineV2(activeBooked.SrcAddress, activeBooked.DstAddress.Polyline, activeBooked.DstAddress, activeBooked.DstAddress2?.Polyline, activeBooked.DstAddress2);
            });

            UpdateEstimatePrice();
        }

        /// <summary>
        /// On Apply, a blank code resets the promotion first. A company-limited promotion stops
        /// with a toast; otherwise the response is applied, the confirm fragment is shown and the
        /// page goes back. A status that is neither Apply nor registration-required shows a dialog
        /// only when the server sent a message.
        /// </summary>
        public async void CheckPromotions(CheckPriceAndSaleOffCodeResponseV5 response, string code)
        {
            if (response.SaleCodeStatus == PromotionStatus.Apply)
            {
                if (string.IsNullOrWhiteSpace(code))
                {
                    ActiveBooked.ResetPromotion();
                }
                var hasPromotion = CheckDiscoverHasPromotion(response, ActiveBooked);
                if (!hasPromotion)
                {
                    Toast.Show(Strings.CompanySpecificPromoCodes);
                    return;
                }
                UpdatePriceAndSaleOffCodeComplete(response);
                ConfirmBookingProperty.UpdatePromotion();
                BookingPageViewModel.NextFragment.ShowConfirmFragment(null);
                PageMap.Back();
            }
            else if (response.SaleCodeStatus == PromotionStatus.VoucherApplyRequireRegister)
            {
                BookingUtils.RequireRegister();
            }
            else if (!string.IsNullOrEmpty(response.Message))
            {
                await UnitDialog.Get()
                    .SetMessage(response.Message.GetServerString())
                    .Show();
            }
        }

        public void AnimatedZoomOutWhenFinishLayOut()
        {
            ZoomBoundMapByLatLngAb();
        }

        /// <summary>
        /// With a destination the camera fits pickup and first destination; otherwise it centers on
        /// the pickup. The second stop is not included.
        /// </summary>
        public void ZoomBoundMapByLatLngAb(Thickness padding = default)
        {
            if (ActiveBooked.IsValidDstAddress())
            {
                var positions = new List<Position>() { new Position(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng), new Position(ActiveBooked.DstAddress.Lat, ActiveBooked.DstAddress.Lng) };
                MapManager.ZoomBoundCameraByLatLngs(positions);
            }
            else
            {
                MapManager.MoveCenterCamera(ActiveBooked.SrcAddress);
            }
        }

        public void UpdateEstimatePrice()
        {
            ConfirmBookingProperty.UpdatePromotion();
            ConfirmBookingProperty.UpdateActiveVehicle();
        }

        /// <summary>
        /// Returns false only when DISCOVERY_PROMOTION is on, the server lists company ids and at
        /// least one matches a known company. For example, ids "3,7" with only 7 known add both 3
        /// and 7 to CompanyIdsPromotion, collect one reputation, show the suggestion dialog and
        /// return false. Ids are appended on every call, and each entry must parse as an integer.
        /// </summary>
        private static bool CheckDiscoverHasPromotion(CheckPriceAndSaleOffCodeResponseV5 validatePro, ActiveBookedStore activeBooked)
        {
            var isDiscoveryPromotion = ConfigParam.GetBoolean("DISCOVERY_PROMOTION");
            if (!isDiscoveryPromotion)
            {
                return true;
            }

            if (string.IsNullOrEmpty(validatePro.PromoteCompanyIds))
            {
                return true;
            }

            var companyIds = validatePro.PromoteCompanyIds.Split(',');
            List<string> reputations = new List<string>();
            if (companyIds.Length == 0)
            {
                return true;
            }

            foreach (var companyIdStr in companyIds)
            {
                activeBooked.CompanyIdsPromotion ??= new List<int>();
                var companyId = int.Parse(companyIdStr);
                activeBooked.CompanyIdsPromotion.Add(companyId);
                var company = SessionStore.Current.Companies.Find(c => c.CompanyKey == companyId);
                if (company != null)
                {
                    reputations.Add(company.Reputation);
                }
            }

            if (reputations.Count <= 0)
            {
                return true;
            }

            // When no child price matches the vehicle, suggestCode is null and string.Format
            // renders it as empty text.
            var suggestCode = validatePro.ChildPrices?.Find(item => item.CarType == activeBooked.VehicleType.VehicleId)?.SuggestSaleCode;
            var message = string.Format(Strings.PromotionCodeApplyTrip, suggestCode, string.Join(", ", reputations));
            _ = UnitDialog.Get()
                .SetMessage(message)
                .ShowAsync();

            return false;
        }

        public async void ShowDirections()
        {
            if (!ActiveBooked.IsValidDstAddress())
            {
                return;
            }

            // dst1
            if (MapUtils.IsBetweenLatLng(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng, ActiveBooked.DstAddress.Lat, ActiveBooked.DstAddress.Lng, 0.0002f))
            {
                // A present but empty second stop gets the first-destination message; a missing
                // second stop gets the general same-route message.
                if (ActiveBooked.DstAddress2?.IsEmpty() ?? false)
                {
                    Toast.Show(Strings.FirstDestinationIsTheSameAsStartPoint);
                    return;
                }

                Toast.Show(Strings.ErrorSameRoute);
                return;
            }

            // dst2
            if (ActiveBooked.IsValidDstAddress2() && MapUtils.IsBetweenLatLng(ActiveBooked.DstAddress.Lat, ActiveBooked.DstAddress.Lng, ActiveBooked.DstAddress2.Lat, ActiveBooked.DstAddress2.Lng, 0.0002f))
            {
                Toast.Show(Strings.ErrorSameRoute2);
                return;
            }

            // Clears the route and vehicle price first, and passes IsChangeAddress true so a
            // failed request also clears polylines.
            RemoveDirections();
            await CheckPriceAndSaleOffCode(PromotionActionType.BookTrip, true);
        }

        public void RemoveDirections()
        {
            MapManager.ClearPolyline();
            ActiveBooked.ResetVehiclePrice();
        }
    }

    /// <summary>
    /// Whole object goes to BookingUtils.GetPriceAndSaleOffCodeV5, and CallSuccess reports whether
    /// the response was applied.
    /// </summary>
    public class PriceAndSaleOffCodeParam
    {
        public bool IsChangeAddress { get; set; }
        public Action<bool> CallSuccess { get; set; }
        public bool IsWaitingDialog { get; set; }
        /// <summary>
        /// Default used when CheckPriceAndSaleOffCode gets a null param.
        /// </summary>
        public PromotionActionType PromotionActionType { get; set; } = PromotionActionType.ChangeAddress;
    }
}
