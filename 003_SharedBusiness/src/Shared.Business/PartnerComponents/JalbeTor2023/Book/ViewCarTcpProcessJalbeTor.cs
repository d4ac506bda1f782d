/*
 * Customizes the base view-car process with map pin titles and no-car cancellation dialogs. Pin
 * info windows show either a fixed one-minute label or a time formatted from the minimum distance.
 * When no car is found, a dialog lets the user call the operator or rebook. Each dialog shares two
 * local values with its callbacks: a retry flag and a parameter-store key. Retry actions set the
 * flag so the disappearing handler skips cleanup; otherwise disappearing stores the key as true
 * and returns to the booking screen.
 */
using System;
using Newtonsoft.Json;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.ViewCar.TcpProcess;
using Shared.Business.PartnerComponents.JalbeTor;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Constant;
using Shared.Connect;
using Shared.Connect.Tcp.Reader;
using Shared.Core.Dialog;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using PairDialog = Shared.Core.Dialog.PairDialog;
using Polyline = Xamarin.Forms.GoogleMaps.Polyline;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Book
{
    public class ViewCarTcpProcessJalbeTor2023 : ViewCarTcpProcessJalbeTor
    {
        /// <inheritdoc />
        public ViewCarTcpProcessJalbeTor2023(BookingPageViewModel viewModel) : base(viewModel)
        {

        }

        /// <summary>
        /// Ignores minDistance and always shows the one-minute label.
        /// </summary>
        protected override void ShowMarkerTitleCatcherUser(Pin pin, double minDistance)
        {
            ShowInfoWindow(pin, "1 " + Strings.BookComfirmMinuteLable);
        }

        protected override void ShowMarkerEstimateTime(Pin pin, double minDistance)
        {
            ShowInfoWindow(pin, FormatTimeForTitleMarker(minDistance));
        }

        /// <summary>
        /// Uses the operator's message when it has non-whitespace text. A null cancelMessage or a
        /// blank message falls back to the formatted text with the active booking's company
        /// reputation.
        /// </summary>
        protected override async void CancelBookingWhenNoCarWithAll(OperatorCancelMessage2151 cancelMessage = null)
        {
            var message = !string.IsNullOrWhiteSpace(cancelMessage?.Message)
                ? cancelMessage.Message
                : string.Format(Strings.ReLoginFailOperatorCancelNotCarInfo, ActiveBooked.Company.Reputation);

            await LfPopupPage.DismissAll();

            // Both locals are captured by the callbacks below. The key stays ReLoadPriceAndSaleOff
            // unless the call-operator action replaces it.
            var isRetry = false;
            ParameterStoreKey parameterStoreKey = ParameterStoreKey.ReLoadPriceAndSaleOff;
            // Closing is not automatic, so each action dismisses popups itself.
            await PairDialog.Get()
                .SetCloseWhenActionIsClicked(false)
                .SetMessage(message)
                .SetCancelLabel(Strings.CallOperator)
                .SetCancelAction(async popup =>
                {
                    // Only swaps the key, so a later disappearance stores NoCarPopupCallPhone
                    // instead of the default.
                    parameterStoreKey = ParameterStoreKey.NoCarPopupCallPhone;
                    await LfPopupPage.DismissAll();
                })
                .SetAcceptLabel(Strings.BookButtonNew)
                .SetAcceptAction(async popup =>
                {
                    // Set before dismissing so that, if disappearing runs, it skips the no-car
                    // cleanup while rebooking goes ahead.
                    isRetry = true;
                    await LfPopupPage.DismissAll();
                    BookOtherCompany();
                })
                .SetDisappearing(popup =>
                {
                    if (isRetry)
                    {
                        // Clears the flag so any later disappearance is handled normally.
                        isRetry = false;
                        return;
                    }

                    // Reached when the dialog closes through the call-operator action or any other
                    // path without a retry.
                    DisappearingBookingWhenNoCar(parameterStoreKey);
                })
                .Show();
        }

        protected override async void CancelBookingWhenNoCarWithFavorite()
        {
            await LfPopupPage.DismissAll();

            var isRetry = false;
            ParameterStoreKey parameterStoreKey = ParameterStoreKey.ReLoadPriceAndSaleOff;
            // Follows the same flow as the all-company dialog, with buttons stacked vertically.
            // The three choices are call the operator, retry the favorite company, or book another
            // company.
            await TripleDialog.Get()
                .SetHorizontal(false)
                .SetCloseWhenActionIsClicked(false)
                .SetMessage(Strings.NoCarWithFavoriteCompany)
                .SetAskLabel(Strings.CallOperator)
                .SetAskAction(async popup =>
                {
                    parameterStoreKey = ParameterStoreKey.NoCarPopupCallPhone;
                    await LfPopupPage.DismissAll();
                })
                .SetCancelLabel(Strings.BtnBookSelectedCompany)
                .SetCancelAction(async popup =>
                {
                    isRetry = true;
                    await LfPopupPage.DismissAll();
                    RetryFavoriteCompany();
                })
                .SetAcceptLabel(Strings.BtnBookOtherCompany)
                .SetAcceptAction(async popup =>
                {
                    isRetry = true;
                    await LfPopupPage.DismissAll();
                    RetryOtherCompany();
                })
                .SetDisappearing(popup =>
                {
                    if (isRetry)
                    {
                        isRetry = false;
                        return;
                    }

                    DisappearingBookingWhenNoCar(parameterStoreKey);
                })
                .Show();
        }

        /// <summary>
        /// Marks the chosen key true in the parameter store, then shows the booking screen in its
        /// back-from-view-car no-car mode.
        /// </summary>
        private void DisappearingBookingWhenNoCar(ParameterStoreKey parameterStoreKey)
        {
            ParameterStore.Set(parameterStoreKey, true);
            ShowBookTaxiFragmentByNoCar(BookingFragmentByTrip.BackFromViewCarWhenNoCar);
        }
    }
}
