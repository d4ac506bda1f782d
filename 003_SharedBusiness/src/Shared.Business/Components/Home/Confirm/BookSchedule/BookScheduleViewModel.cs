/*
 * Drives a scheduled-booking popup and calls the booking-schedule API. Each of the three commands
 * first dismisses BookSchedulePopup. One only closes it, one opens BookScheduleDetail and passes
 * Callback along, and one cancels the schedule on the server. RegisterBookingSchedule copies the
 * current booking from SessionStore.ActiveBooked into a request. CancelBookingSchedule sends only
 * the user's phone. Both static calls show a FeedbackFail dialog from their OnError handler. After
 * a successful cancel, the popup shows the server's message, removes the stored schedule and
 * clears the session copy.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Dao;
using Shared.Business.Utilities;
using Shared.Connect.Constant;
using Shared.Connect.Http.ApiSchedule;
using Shared.Connect.Model;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;

namespace Shared.Business.Components.Home.Confirm.BookSchedule
{
    public class BookScheduleViewModel : ViewModel
    {
        /// <summary>
        /// Runs when the user accepts the cancel-success dialog, and is handed on to
        /// BookScheduleDetail. It is invoked with ?. here, so it may be left null.
        /// </summary>
        public Action Callback { get; set; }

        public DelegateCommand ClosePopupCommand { get; set; }

        public DelegateCommand BookScheduleDetailCommand { get; set; }

        public DelegateCommand BookScheduleCancelCommand { get; set; }

        public BookScheduleViewModel()
        {
            ClosePopupCommand = new DelegateCommand(this.OnClosePopup);
            BookScheduleDetailCommand = new DelegateCommand(this.OnBookScheduleDetail);
            BookScheduleCancelCommand = new DelegateCommand(this.OnBookScheduleCancel);
        }

        private void OnClosePopup()
        {
            BookSchedulePopup.Dismiss();
        }

        private void OnBookScheduleDetail()
        {
            BookSchedulePopup.Dismiss();
            PageMap.Next(new BookScheduleDetail(this.Callback));
        }

        /// <summary>
        /// The popup closes before the request is awaited. A null result or any status other than
        /// Success shows the generic FeedbackFail dialog instead of the server's message.
        /// </summary>
        private async void OnBookScheduleCancel()
        {
            BookSchedulePopup.Dismiss();
            var result = await CancelBookingSchedule();
            if (result != null && result.Status == BookingScheduleCancelStatus.Success)
            {
                await UnitDialog.Get().SetMessage(result.Message).SetAcceptLabel(Business.Resources.Strings.AcceptBtn).SetAcceptAction(delegate { Callback?.Invoke(); }).Show();
                // Clears the schedule in both the DAO store and SessionStore, so neither keeps a
                // schedule that the server has cancelled.
                BookScheduleDao.Delete();
                SessionStore.Current.BookSchedule = null;
                return;
            }
            await UnitDialog.Get().SetMessage(Business.Resources.Strings.FeedbackFail).SetAcceptLabel(Business.Resources.Strings.AcceptBtn).Show();
        }

        /// <summary>
        /// The local result starts false and is set to true only inside OnComplete when the status
        /// is BookingScheduleStatus.Success. It stays false when only the error path runs.
        /// </summary>
        public static async Task<bool> RegisterBookingSchedule(DateTime BookScheduleDate)
        {
            var result = false;
            ActiveBookedStore activeBooked = SessionStore.ActiveBooked;
            BookingScheduleRequest request;
            // CompanyId falls back to 0 when either the region or its company is null.
            request = new BookingScheduleRequest()
            {
                CompanyId = activeBooked.ActiveRegion?.Company?.CompanyKey ?? 0,
            };

            // The seconds value is a double, and the cast to long truncates it, so 1.9 becomes 1
            // in CatchedTime.
            double seconds = DateTimeExtender.CurrentSeconds(BookScheduleDate);
            request.CatchedTime = (long)seconds;
            request.FromAddress = new Address()
            {
                Lat = activeBooked.SrcAddress.Lat,
                Lng = activeBooked.SrcAddress.Lng,
                FormattedAddress = activeBooked.SrcAddress.FormattedAddress,
                Name = activeBooked.SrcAddress.Name
            };
            request.CurrentLatLng = new Core.Model.LatLng(SessionStore.CurrentLat, SessionStore.CurrentLng);
            request.Mobile = SessionStore.User.Phone;
            // The byte cast keeps only the low 8 bits of CountCar, so 300 would be sent as 44.
            request.CountCar = (byte)activeBooked.CountCar;
            request.CarType = activeBooked.VehicleType?.VehicleId ?? 0;
            request.IsReceivedCall = activeBooked.IsReceiveCall;
            request.Comment = activeBooked.Comment;
            // The promotion code is sent only when IsValidPromotion passes, otherwise an empty
            // string is sent.
            request.SaleOffCode = activeBooked.IsValidPromotion() ? activeBooked.PromotionStore.Code : string.Empty;
            // The plate list is used only when VehicleInfo exists and has plates. Otherwise a new
            // empty list is sent, so VehiclesDeny is never null.
            request.VehiclesDeny = (activeBooked.VehicleInfo != null && !activeBooked.VehicleInfo.LstVehiclePlates.Empty()) ? activeBooked.VehicleInfo.LstVehiclePlates : new List<string>(1);
            request.BookTripType = (byte)TripType.Book1T;
            request.SearchType = (byte)SearchType.SearchOne;
            request.OldBookId = string.IsNullOrWhiteSpace(activeBooked.OldBookId) ? "00000000-0000-0000-0000-000000000000" : activeBooked.OldBookId;
            // A negative DistanceAb is clamped to 0, so -1 becomes 0f.
            request.Distance = (float)(activeBooked.DistanceAb < 0 ? 0 : activeBooked.DistanceAb);
            request.TripPrices = UiUtils.VehicleWithPriceV2ToVehicleWithPrice(activeBooked.ChildPrices);
            request.Password = SessionStore.User.Password;

            // An invalid destination is sent as an Address with no properties set rather than as
            // null. The second destination below follows the same rule.
            if (activeBooked.IsValidDstAddress())
            {
                request.ToAddress = new Address()
                {
                    Lat = activeBooked.DstAddress.Lat,
                    Lng = activeBooked.DstAddress.Lng,
                    FormattedAddress = activeBooked.DstAddress.FormattedAddress,
                    Name = activeBooked.DstAddress.Name
                };
            }
            else
            {
                request.ToAddress = new Address();
            }

            if (activeBooked.IsValidDstAddress2())
            {
                request.ToAddress2 = new Address()
                {
                    Lat = activeBooked.DstAddress2.Lat,
                    Lng = activeBooked.DstAddress2.Lng,
                    FormattedAddress = activeBooked.DstAddress2.FormattedAddress,
                    Name = activeBooked.DstAddress2.Name
                };
            }
            else
            {
                request.ToAddress2 = new Address();
            }

            // The callback chain is awaited before result is read, so the flag reflects whatever
            // OnComplete set.
            await new BookingScheduleController().IsWaiting().OnSubscribe(request)
                .OnError(async (i, response) =>
                {
                    await UnitDialog.Get()
                        .SetMessage(Business.Resources.Strings.FeedbackFail)
                        .SetAcceptLabel(Business.Resources.Strings.AcceptBtn)
                        .Show();
                })
                .OnComplete((response) =>
                {
                    if (response.Status == BookingScheduleStatus.Success)
                    {
                        result = true;
                    }
                });

            return result;
        }


        /// <summary>
        /// Returns the OnComplete response whatever its status, so the caller has to check Status
        /// itself. The result stays null if OnComplete never sets it.
        /// </summary>
        public static async Task<BookingScheduleCancelResponse> CancelBookingSchedule()
        {
            BookingScheduleCancelResponse result = null;

            BookingScheduleCancelRequest request = new BookingScheduleCancelRequest
            {
                Mobile = SessionStore.User.Phone
            };
            await new BookingScheduleCancelController().IsWaiting().OnSubscribe(request)
                .OnError(async (i, response) =>
                {
                    await UnitDialog.Get()
                        .SetMessage(Business.Resources.Strings.FeedbackFail)
                        .SetAcceptLabel(Business.Resources.Strings.AcceptBtn)
                        .Show();
                })
                .OnComplete((response) => { result = response; });

            return result;
        }
    }
}
